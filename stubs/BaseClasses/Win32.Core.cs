// Stand-in for Obvoto.BaseClasses.Win32 (the maker's framework library): the window calls of the
// single-instance check and the network-provider check. Other windows are not reachable here.
using System;

namespace Obvoto.BaseClasses
{
	public static partial class Win32
	{
		public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
		public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

		public static bool ShowWindow(IntPtr hWnd, int command) { return false; }
		public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags) { return false; }
		public static bool SetForegroundWindow(IntPtr hWnd) { return false; }
		public static IntPtr SetFocus(IntPtr hWnd) { return IntPtr.Zero; }
		public static IntPtr SetActiveWindow(IntPtr hWnd) { return IntPtr.Zero; }

		/// <summary>
		/// Layered network service providers are a Winsock feature: none is found here.
		/// </summary>
		public static bool DetectNonIFS_LSP(out string providerName)
		{
			providerName = "";
			return false;
		}
	}
}
