// Part of the stand-in for Obvoto.BaseClasses.Win32 (the maker's framework library, not served): the
// calls of the main window and the dialogs (keyboard hook, clipboard viewer chain, focus, dialog
// windows, browser session). Where user32, dwmapi or wininet is not there (Mono), they do nothing
// and answer "none".
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Obvoto.BaseClasses
{
	public static partial class Win32
	{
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
	}
}
