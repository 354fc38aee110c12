// Stand-in for Obvoto.BaseClasses.Win32 (the maker's framework library): the user32 calls are made on
// Windows only; elsewhere they do nothing.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.BaseClasses
{
	public static class Win32
	{
		public const int CS_DROPSHADOW = 0x20000;
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HTCAPTION = 0x2;

		static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		static extern bool NativeReleaseCapture();

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		static extern IntPtr NativeSendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		public static bool ReleaseCapture()
		{
			return IsWindows && NativeReleaseCapture();
		}

		public static IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
		{
			return IsWindows ? NativeSendMessage(hWnd, msg, (IntPtr)wParam, (IntPtr)lParam) : IntPtr.Zero;
		}
	}
}
