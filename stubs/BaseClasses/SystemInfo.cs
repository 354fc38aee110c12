// Stand-in for Obvoto.BaseClasses.SystemInfo (the maker's framework library, not served): the
// Windows version checks; away from Windows the newest behaviour is taken.
using System;

namespace Obvoto.BaseClasses
{
	public static class SystemInfo
	{
		public static bool IsWindows8OrHigher()
		{
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				return true;

			return Environment.OSVersion.Version >= new Version(6, 2);
		}
	}
}
