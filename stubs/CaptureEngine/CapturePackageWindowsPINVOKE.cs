// Stand-in for the native entry points behind CapturePackageWindows (capture engine DLL, not available):
// field access and constants of the SWIG objects, kept in SwigStore.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class CapturePackageWindowsPINVOKE
	{
		public static class SWIGPendingException
		{
			public static bool Pending => false;
			public static Exception Retrieve() => null;
		}

		public static void delete_IOverlaySourceChangeListener(HandleRef self) => SwigStore.Delete(self);
		public static IntPtr new_IOverlaySourceChangeListener() => SwigStore.New("IOverlaySourceChangeListener");
	}
}
