// Stand-in for Obvoto.BaseClasses.Win32 (the maker's framework library, not served): the Win32 structs and calls the project uses.
using System.Runtime.InteropServices;

namespace Obvoto.BaseClasses
{
	public static partial class Win32
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct SIZE
		{
			public int cx;
			public int cy;
		}
	}
}
