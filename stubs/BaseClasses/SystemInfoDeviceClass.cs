// Stand-in for Obvoto.BaseClasses.SystemInfoDeviceClass (the maker's framework library): the devices of one class.
using System.Collections.Generic;

namespace Obvoto.BaseClasses
{
	public class SystemInfoDeviceClass
	{
		public string name = "";
		public List<SystemInfoDevice> devices = new List<SystemInfoDevice>();
	}
}
