// Stand-in for Obvoto.BaseClasses.Util.OSInfo (the maker's framework library, not served): which
// operating system runs the program.
using System;

namespace Obvoto.BaseClasses.Util
{
	public static partial class OSInfo
	{
		public static bool IsVistaOrGreater()
		{
			return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
		}
	}
}
