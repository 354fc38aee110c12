// Stand-in for Obvoto.BaseClasses.SystemDescriptionDevice (the maker's framework library): one of the maker's devices on this machine.
namespace Obvoto.BaseClasses
{
	public class SystemDescriptionDevice
	{
		public string name = "";
		public int vid;
		public int pid;
	}
}
