// Stand-in for Obvoto.BaseClasses.Win32 (the maker's framework library, not served): the Win32
// structs and the user32, gdi32, dwmapi and wininet calls the project makes (windows, focus,
// keyboard hook, clipboard viewer chain, dialog windows, browser session). On Windows they are made;
// where the system has not got them (Mono on Linux) they do nothing and answer zero or "none". The
// window calls of the single-instance check do nothing, as other programs' windows are not reachable
// here, and no layered network provider is found.
using System;
using System.Runtime.InteropServices;
using System.Text;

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

		public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);
		public static readonly IntPtr HWND_NOTOPMOST = new IntPtr(-2);

		/// <summary>
		/// These five calls do nothing in this stub: each returns false or zero and leaves the
		/// window as it is, unlike the user32 functions of the same names, which show, move, bring
		/// forward, focus or activate the window.
		/// </summary>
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

		public const int WM_KEYDOWN = 0x0100;
		public const int WM_KEYUP = 0x0101;
		public const int WM_SYSKEYDOWN = 0x0104;
		public const int WM_SYSKEYUP = 0x0105;
		public const int LVM_SETICONSPACING = 0x1035;

		public enum HookType
		{
			WH_KEYBOARD_LL = 13,
			WH_MOUSE_LL = 14
		}

		public delegate int HookProc(int code, IntPtr wParam, IntPtr lParam);

		[StructLayout(LayoutKind.Sequential)]
		public struct KBDLLHOOKSTRUCT
		{
			public int vkCode;
			public int scanCode;
			public int flags;
			public int time;
			public IntPtr dwExtraInfo;
		}

		[DllImport("user32.dll", EntryPoint = "SetWindowsHookEx")]
		private static extern IntPtr NativeSetWindowsHookEx(HookType hookType, HookProc proc, IntPtr module, int threadId);

		[DllImport("user32.dll", EntryPoint = "UnhookWindowsHookEx")]
		private static extern bool NativeUnhookWindowsHookEx(IntPtr hook);

		[DllImport("user32.dll", EntryPoint = "CallNextHookEx")]
		private static extern int NativeCallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SetClipboardViewer")]
		private static extern int NativeSetClipboardViewer(int hwnd);

		[DllImport("user32.dll", EntryPoint = "ChangeClipboardChain")]
		private static extern bool NativeChangeClipboardChain(IntPtr remove, IntPtr next);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr NativeSendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "GetFocus")]
		private static extern IntPtr NativeGetFocus();

		[DllImport("user32.dll", EntryPoint = "EnableWindow")]
		private static extern bool NativeEnableWindow(IntPtr hWnd, bool enable);

		[DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Unicode)]
		private static extern IntPtr NativeFindWindow(string className, string caption);

		[DllImport("user32.dll", EntryPoint = "FindWindowEx", CharSet = CharSet.Unicode)]
		private static extern IntPtr NativeFindWindowEx(IntPtr parent, IntPtr after, string className, string caption);

		[DllImport("user32.dll", EntryPoint = "ToUnicode")]
		private static extern int NativeToUnicode(uint virtualKey, uint scanCode, byte[] keyState, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder buffer, int bufferSize, uint flags);

		[DllImport("user32.dll", EntryPoint = "MapVirtualKey")]
		private static extern uint NativeMapVirtualKey(uint code, uint mapType);

		[DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
		private static extern int NativeDwmIsCompositionEnabled(out bool enabled);

		[DllImport("wininet.dll", EntryPoint = "InternetSetOption", SetLastError = true)]
		private static extern bool NativeInternetSetOption(IntPtr handle, int option, IntPtr buffer, int length);

		public static IntPtr SetWindowsHookEx(HookType hookType, HookProc proc, IntPtr module, int threadId)
		{
			try { return NativeSetWindowsHookEx(hookType, proc, module, threadId); }
			catch (Exception) { return IntPtr.Zero; }
		}

		public static bool UnhookWindowsHookEx(IntPtr hook)
		{
			try { return hook != IntPtr.Zero && NativeUnhookWindowsHookEx(hook); }
			catch (Exception) { return false; }
		}

		public static int CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam)
		{
			try { return NativeCallNextHookEx(hook, code, wParam, lParam); }
			catch (Exception) { return 0; }
		}

		public static int SetClipboardViewer(int hwnd)
		{
			try { return NativeSetClipboardViewer(hwnd); }
			catch (Exception) { return 0; }
		}

		public static bool ChangeClipboardChain(IntPtr remove, IntPtr next)
		{
			try { return NativeChangeClipboardChain(remove, next); }
			catch (Exception) { return false; }
		}

		public static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			if (hWnd == IntPtr.Zero)
				return IntPtr.Zero;
			try { return NativeSendMessage(hWnd, msg, wParam, lParam); }
			catch (Exception) { return IntPtr.Zero; }
		}

		public static IntPtr GetFocus()
		{
			try { return NativeGetFocus(); }
			catch (Exception) { return IntPtr.Zero; }
		}

		public static bool EnableWindow(IntPtr hWnd, bool enable)
		{
			try { return NativeEnableWindow(hWnd, enable); }
			catch (Exception) { return false; }
		}

		public static IntPtr FindWindowByCaption(IntPtr zero, string caption)
		{
			try { return NativeFindWindow(null, caption); }
			catch (Exception) { return IntPtr.Zero; }
		}

		public static IntPtr FindWindowEx(IntPtr parent, IntPtr after, string className, string caption)
		{
			try { return NativeFindWindowEx(parent, after, className, caption); }
			catch (Exception) { return IntPtr.Zero; }
		}

		public static int MakeLong(short low, short high)
		{
			return (int)(((ushort)low) | ((uint)(ushort)high << 16));
		}

		/// <summary>
		/// The character the key types on the current keyboard layout, or "" where none is known.
		/// </summary>
		public static string GetUnicodeStringFromKeyCode(uint keyCode)
		{
			try
			{
				StringBuilder buffer = new StringBuilder(8);
				int count = NativeToUnicode(keyCode, NativeMapVirtualKey(keyCode, 0), new byte[256], buffer, buffer.Capacity, 0);
				return count > 0 ? buffer.ToString(0, count) : "";
			}
			catch (Exception)
			{
				return "";
			}
		}

		public static bool DwmIsCompositionEnabled()
		{
			try
			{
				bool enabled;
				return NativeDwmIsCompositionEnabled(out enabled) == 0 && enabled;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool InternetSetOption(IntPtr handle, int option, IntPtr buffer, int length)
		{
			try { return NativeInternetSetOption(handle, option, buffer, length); }
			catch (Exception) { return false; }
		}

		/// <summary>
		/// Keeps the browser's session cookies from being written to disk (wininet option 3).
		/// </summary>
		public static bool SuppressCookiePersist()
		{
			IntPtr option = Marshal.AllocHGlobal(sizeof(int));
			try
			{
				Marshal.WriteInt32(option, 3); // INTERNET_SUPPRESS_COOKIE_PERSIST
				return InternetSetOption(IntPtr.Zero, 81, option, sizeof(int)); // INTERNET_OPTION_SUPPRESS_BEHAVIOR
			}
			finally
			{
				Marshal.FreeHGlobal(option);
			}
		}

        private static readonly bool IsWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        public const int GWL_EXSTYLE = -20;
        public static readonly IntPtr HWND_TOP = IntPtr.Zero;
        public const uint SWP_NOSIZE = 0x0001;
        public const uint SWP_NOMOVE = 0x0002;
        public const uint SWP_NOACTIVATE = 0x0010;

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT { public int x; public int y; }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION { public byte BlendOp; public byte BlendFlags; public byte SourceConstantAlpha; public byte AlphaFormat; }

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public IntPtr hdc;
            public bool fErase;
            public RECT rcPaint;
            public bool fRestore;
            public bool fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] rgbReserved;
        }

        public static IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex)
        {
            if (!IsWindows) return IntPtr.Zero;
            return IntPtr.Size == 8 ? NativeGetWindowLongPtr(hWnd, nIndex) : new IntPtr(NativeGetWindowLong(hWnd, nIndex));
        }

        public static IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
        {
            if (!IsWindows) return IntPtr.Zero;
            return IntPtr.Size == 8 ? NativeSetWindowLongPtr(hWnd, nIndex, dwNewLong) : new IntPtr(NativeSetWindowLong(hWnd, nIndex, dwNewLong.ToInt32()));
        }

        public static bool GetWindowRect(IntPtr hWnd, ref RECT rect) { return IsWindows && NativeGetWindowRect(hWnd, ref rect); }

        public static IntPtr BeginPaint(IntPtr hWnd, ref PAINTSTRUCT paint) { return IsWindows ? NativeBeginPaint(hWnd, ref paint) : IntPtr.Zero; }

        public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paint) { return IsWindows && NativeEndPaint(hWnd, ref paint); }

        public static IntPtr GetForegroundWindow() { return IsWindows ? NativeGetForegroundWindow() : IntPtr.Zero; }

        public static IntPtr GetDC(IntPtr hWnd) { return IsWindows ? NativeGetDC(hWnd) : IntPtr.Zero; }

        public static int ReleaseDC(IntPtr hWnd, IntPtr hDC) { return IsWindows ? NativeReleaseDC(hWnd, hDC) : 0; }

        public static IntPtr CreateCompatibleDC(IntPtr hDC) { return IsWindows ? NativeCreateCompatibleDC(hDC) : IntPtr.Zero; }

        public static IntPtr SelectObject(IntPtr hDC, IntPtr hObject) { return IsWindows ? NativeSelectObject(hDC, hObject) : IntPtr.Zero; }

        public static bool DeleteObject(IntPtr hObject) { return IsWindows && NativeDeleteObject(hObject); }

        public static bool DeleteDC(IntPtr hDC) { return IsWindows && NativeDeleteDC(hDC); }

        public static bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pprSrc, int crKey, ref BLENDFUNCTION pblend, uint dwFlags)
        {
            return IsWindows && NativeUpdateLayeredWindow(hwnd, hdcDst, ref pptDst, ref psize, hdcSrc, ref pprSrc, crKey, ref pblend, dwFlags);
        }

        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr")] private static extern IntPtr NativeGetWindowLongPtr(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "GetWindowLong")] private static extern int NativeGetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr")] private static extern IntPtr NativeSetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")] private static extern int NativeSetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")] private static extern bool NativeGetWindowRect(IntPtr hWnd, ref RECT rect);
        [DllImport("user32.dll", EntryPoint = "BeginPaint")] private static extern IntPtr NativeBeginPaint(IntPtr hWnd, ref PAINTSTRUCT paint);
        [DllImport("user32.dll", EntryPoint = "EndPaint")] private static extern bool NativeEndPaint(IntPtr hWnd, ref PAINTSTRUCT paint);
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")] private static extern IntPtr NativeGetForegroundWindow();
        [DllImport("user32.dll", EntryPoint = "GetDC")] private static extern IntPtr NativeGetDC(IntPtr hWnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")] private static extern int NativeReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("user32.dll", EntryPoint = "UpdateLayeredWindow")] private static extern bool NativeUpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref POINT pptDst, ref SIZE psize, IntPtr hdcSrc, ref POINT pprSrc, int crKey, ref BLENDFUNCTION pblend, uint dwFlags);
        [DllImport("gdi32.dll", EntryPoint = "CreateCompatibleDC")] private static extern IntPtr NativeCreateCompatibleDC(IntPtr hDC);
        [DllImport("gdi32.dll", EntryPoint = "SelectObject")] private static extern IntPtr NativeSelectObject(IntPtr hDC, IntPtr hObject);
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")] private static extern bool NativeDeleteObject(IntPtr hObject);
        [DllImport("gdi32.dll", EntryPoint = "DeleteDC")] private static extern bool NativeDeleteDC(IntPtr hDC);
	}
}
