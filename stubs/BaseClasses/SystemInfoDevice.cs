// Stand-in for Obvoto.BaseClasses.SystemInfoDevice (the maker's framework library): one device of a device class.
namespace Obvoto.BaseClasses
{
	public class SystemInfoDevice
	{
		public string deviceId = "";
		public string manufacturer = "";
		public string name = "";
	}
}
