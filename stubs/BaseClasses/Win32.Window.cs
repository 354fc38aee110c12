// Part of the stand-in for Obvoto.BaseClasses.Win32 (the maker's framework library, not served): the window calls.
// Where user32 is not there (Mono), they do nothing.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.BaseClasses
{
	public static partial class Win32
	{
		public const int CS_DROPSHADOW = 0x20000;
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HTCAPTION = 0x2;

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		private static extern bool NativeReleaseCapture();

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		public static bool ReleaseCapture()
		{
			try { return NativeReleaseCapture(); }
			catch (Exception) { return false; }
		}

		public static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
		{
			try { return NativeSendMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam); }
			catch (Exception) { return IntPtr.Zero; }
		}
	}
}
