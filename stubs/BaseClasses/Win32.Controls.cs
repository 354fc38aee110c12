// Stand-in for Obvoto.BaseClasses.Win32 (maker's framework library, not served): the user32 and
// gdi32 calls the project makes. On Windows they are made; where the system has no user32 (Mono on
// Linux) they do nothing and answer zero. Partial: RECT and SIZE stand in Win32.cs,
// ShowWindow and SetWindowPos in Win32.Core.cs.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.BaseClasses
{
    public static partial class Win32
    {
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
