// Stand-in for the native entry points behind VideoCapture (capture engine DLL, not available):
// field access and constants of the SWIG objects, kept in SwigStore.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCapturePINVOKE
	{
		/// <summary>
		/// In this stub no exception is ever pending: Pending is always false and Retrieve always
		/// gives null. SWIG's generated class instead keeps a per-thread exception raised on the
		/// native side, reports it through Pending, and hands it out through Retrieve, clearing it
		/// as it does so. As a result, wrapper code that checks Pending after each native call
		/// never rethrows anything here.
		/// </summary>
		public static class SWIGPendingException
		{
			public static bool Pending => false;
			public static Exception Retrieve() => null;
		}

		public static int Api_MAX_EXPORT_TRACKS_get() => 8;
		public static double COverlay_mAspectRatio_get(HandleRef self) => SwigStore.Get<double>(self, "mAspectRatio");
		public static void COverlay_mAspectRatio_set(HandleRef self, double value) => SwigStore.Set(self, "mAspectRatio", value);
		public static IntPtr COverlay_mCenter_get(HandleRef self) => SwigStore.Child(self, "mCenter");
		public static void COverlay_mCenter_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "mCenter", value);
		public static double COverlay_mChromaCorrect_get(HandleRef self) => SwigStore.Get<double>(self, "mChromaCorrect");
		public static void COverlay_mChromaCorrect_set(HandleRef self, double value) => SwigStore.Set(self, "mChromaCorrect", value);
		public static double COverlay_mChromaFeather_get(HandleRef self) => SwigStore.Get<double>(self, "mChromaFeather");
		public static void COverlay_mChromaFeather_set(HandleRef self, double value) => SwigStore.Set(self, "mChromaFeather", value);
		public static IntPtr COverlay_mChromaKeyColor_get(HandleRef self) => SwigStore.Child(self, "mChromaKeyColor");
		public static void COverlay_mChromaKeyColor_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "mChromaKeyColor", value);
		public static double COverlay_mChromaTolerance_get(HandleRef self) => SwigStore.Get<double>(self, "mChromaTolerance");
		public static void COverlay_mChromaTolerance_set(HandleRef self, double value) => SwigStore.Set(self, "mChromaTolerance", value);
		public static IntPtr COverlay_mCropping_get(HandleRef self) => SwigStore.Child(self, "mCropping");
		public static void COverlay_mCropping_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "mCropping", value);
		public static double COverlay_mDeltaCScale_get(HandleRef self) => SwigStore.Get<double>(self, "mDeltaCScale");
		public static void COverlay_mDeltaCScale_set(HandleRef self, double value) => SwigStore.Set(self, "mDeltaCScale", value);
		public static string COverlay_mFriendlyName_get(HandleRef self) => SwigStore.Get<string>(self, "mFriendlyName");
		public static void COverlay_mFriendlyName_set(HandleRef self, string value) => SwigStore.Set(self, "mFriendlyName", value);
		public static bool COverlay_mImageForThumbnails_get(HandleRef self) => SwigStore.Get<bool>(self, "mImageForThumbnails");
		public static void COverlay_mImageForThumbnails_set(HandleRef self, bool value) => SwigStore.Set(self, "mImageForThumbnails", value);
		public static double COverlay_mOriginalAspectRatio_get(HandleRef self) => SwigStore.Get<double>(self, "mOriginalAspectRatio");
		public static void COverlay_mOriginalAspectRatio_set(HandleRef self, double value) => SwigStore.Set(self, "mOriginalAspectRatio", value);
		public static bool COverlay_mRenderImageHQForThumbnail_get(HandleRef self) => SwigStore.Get<bool>(self, "mRenderImageHQForThumbnail");
		public static void COverlay_mRenderImageHQForThumbnail_set(HandleRef self, bool value) => SwigStore.Set(self, "mRenderImageHQForThumbnail", value);
		public static bool COverlay_mRenderOverlay_get(HandleRef self) => SwigStore.Get<bool>(self, "mRenderOverlay");
		public static void COverlay_mRenderOverlay_set(HandleRef self, bool value) => SwigStore.Set(self, "mRenderOverlay", value);
		public static IntPtr COverlay_mSize_get(HandleRef self) => SwigStore.Child(self, "mSize");
		public static void COverlay_mSize_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "mSize", value);
		public static bool COverlay_mTagNoCropNoWarp_get(HandleRef self) => SwigStore.Get<bool>(self, "mTagNoCropNoWarp");
		public static void COverlay_mTagNoCropNoWarp_set(HandleRef self, bool value) => SwigStore.Set(self, "mTagNoCropNoWarp", value);
		public static double COverlay_mTransparency_get(HandleRef self) => SwigStore.Get<double>(self, "mTransparency");
		public static void COverlay_mTransparency_set(HandleRef self, double value) => SwigStore.Set(self, "mTransparency", value);
		public static bool COverlay_mUseChromaKey_get(HandleRef self) => SwigStore.Get<bool>(self, "mUseChromaKey");
		public static void COverlay_mUseChromaKey_set(HandleRef self, bool value) => SwigStore.Set(self, "mUseChromaKey", value);
		public static int COverlay_mZOrder_get(HandleRef self) => SwigStore.Get<int>(self, "mZOrder");
		public static void COverlay_mZOrder_set(HandleRef self, int value) => SwigStore.Set(self, "mZOrder", value);
		public static double EGCPoint_x_get(HandleRef self) => SwigStore.Get<double>(self, "x");
		public static void EGCPoint_x_set(HandleRef self, double value) => SwigStore.Set(self, "x", value);
		public static double EGCPoint_y_get(HandleRef self) => SwigStore.Get<double>(self, "y");
		public static void EGCPoint_y_set(HandleRef self, double value) => SwigStore.Set(self, "y", value);
		public static IntPtr EGCRect_origin_get(HandleRef self) => SwigStore.Child(self, "origin");
		public static void EGCRect_origin_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "origin", value);
		public static IntPtr EGCRect_size_get(HandleRef self) => SwigStore.Child(self, "size");
		public static void EGCRect_size_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "size", value);
		public static double EGCSize_height_get(HandleRef self) => SwigStore.Get<double>(self, "height");
		public static void EGCSize_height_set(HandleRef self, double value) => SwigStore.Set(self, "height", value);
		public static double EGCSize_width_get(HandleRef self) => SwigStore.Get<double>(self, "width");
		public static void EGCSize_width_set(HandleRef self, double value) => SwigStore.Set(self, "width", value);
		public static double ObvotoVideoEncoderSettings_dbFramerate_get(HandleRef self) => SwigStore.Get<double>(self, "dbFramerate");
		public static void ObvotoVideoEncoderSettings_dbFramerate_set(HandleRef self, double value) => SwigStore.Set(self, "dbFramerate", value);
		public static double ObvotoVideoEncoderSettings_dbHorizontalCropping_get(HandleRef self) => SwigStore.Get<double>(self, "dbHorizontalCropping");
		public static void ObvotoVideoEncoderSettings_dbHorizontalCropping_set(HandleRef self, double value) => SwigStore.Set(self, "dbHorizontalCropping", value);
		public static double ObvotoVideoEncoderSettings_dbVerticalCropping_get(HandleRef self) => SwigStore.Get<double>(self, "dbVerticalCropping");
		public static void ObvotoVideoEncoderSettings_dbVerticalCropping_set(HandleRef self, double value) => SwigStore.Set(self, "dbVerticalCropping", value);
		public static int ObvotoVideoEncoderSettings_encoderMode_get(HandleRef self) => SwigStore.Get<int>(self, "encoderMode");
		public static void ObvotoVideoEncoderSettings_encoderMode_set(HandleRef self, int value) => SwigStore.Set(self, "encoderMode", value);
		public static IntPtr ObvotoVideoEncoderSettings_fConstantBitrate_get(HandleRef self) => SwigStore.Child(self, "fConstantBitrate");
		public static void ObvotoVideoEncoderSettings_fConstantBitrate_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "fConstantBitrate", value);
		public static IntPtr ObvotoVideoEncoderSettings_fDisableBFrames_get(HandleRef self) => SwigStore.Child(self, "fDisableBFrames");
		public static void ObvotoVideoEncoderSettings_fDisableBFrames_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "fDisableBFrames", value);
		public static IntPtr ObvotoVideoEncoderSettings_fDisableMultithreading_get(HandleRef self) => SwigStore.Child(self, "fDisableMultithreading");
		public static void ObvotoVideoEncoderSettings_fDisableMultithreading_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "fDisableMultithreading", value);
		public static IntPtr ObvotoVideoEncoderSettings_fIFrameOnly_get(HandleRef self) => SwigStore.Child(self, "fIFrameOnly");
		public static void ObvotoVideoEncoderSettings_fIFrameOnly_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "fIFrameOnly", value);
		public static IntPtr ObvotoVideoEncoderSettings_fOverrideFramerate_get(HandleRef self) => SwigStore.Child(self, "fOverrideFramerate");
		public static void ObvotoVideoEncoderSettings_fOverrideFramerate_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "fOverrideFramerate", value);
		public static IntPtr ObvotoVideoEncoderSettings_fUseInputThreadedBuffer_get(HandleRef self) => SwigStore.Child(self, "fUseInputThreadedBuffer");
		public static void ObvotoVideoEncoderSettings_fUseInputThreadedBuffer_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "fUseInputThreadedBuffer", value);
		public static int ObvotoVideoEncoderSettings_gpuIndex_get(HandleRef self) => SwigStore.Get<int>(self, "gpuIndex");
		public static void ObvotoVideoEncoderSettings_gpuIndex_set(HandleRef self, int value) => SwigStore.Set(self, "gpuIndex", value);
		public static int ObvotoVideoEncoderSettings_nDestAspectRatioX_get(HandleRef self) => SwigStore.Get<int>(self, "nDestAspectRatioX");
		public static void ObvotoVideoEncoderSettings_nDestAspectRatioX_set(HandleRef self, int value) => SwigStore.Set(self, "nDestAspectRatioX", value);
		public static int ObvotoVideoEncoderSettings_nDestAspectRatioY_get(HandleRef self) => SwigStore.Get<int>(self, "nDestAspectRatioY");
		public static void ObvotoVideoEncoderSettings_nDestAspectRatioY_set(HandleRef self, int value) => SwigStore.Set(self, "nDestAspectRatioY", value);
		public static int ObvotoVideoEncoderSettings_nDestHeight_get(HandleRef self) => SwigStore.Get<int>(self, "nDestHeight");
		public static void ObvotoVideoEncoderSettings_nDestHeight_set(HandleRef self, int value) => SwigStore.Set(self, "nDestHeight", value);
		public static int ObvotoVideoEncoderSettings_nDestWidth_get(HandleRef self) => SwigStore.Get<int>(self, "nDestWidth");
		public static void ObvotoVideoEncoderSettings_nDestWidth_set(HandleRef self, int value) => SwigStore.Set(self, "nDestWidth", value);
		public static int ObvotoVideoEncoderSettings_nFormat_get(HandleRef self) => SwigStore.Get<int>(self, "nFormat");
		public static void ObvotoVideoEncoderSettings_nFormat_set(HandleRef self, int value) => SwigStore.Set(self, "nFormat", value);
		public static int ObvotoVideoEncoderSettings_nGOPLength_get(HandleRef self) => SwigStore.Get<int>(self, "nGOPLength");
		public static void ObvotoVideoEncoderSettings_nGOPLength_set(HandleRef self, int value) => SwigStore.Set(self, "nGOPLength", value);
		public static int ObvotoVideoEncoderSettings_nLevel_get(HandleRef self) => SwigStore.Get<int>(self, "nLevel");
		public static void ObvotoVideoEncoderSettings_nLevel_set(HandleRef self, int value) => SwigStore.Set(self, "nLevel", value);
		public static int ObvotoVideoEncoderSettings_nMaxVideoBitrateBps_get(HandleRef self) => SwigStore.Get<int>(self, "nMaxVideoBitrateBps");
		public static void ObvotoVideoEncoderSettings_nMaxVideoBitrateBps_set(HandleRef self, int value) => SwigStore.Set(self, "nMaxVideoBitrateBps", value);
		public static int ObvotoVideoEncoderSettings_nProfile_get(HandleRef self) => SwigStore.Get<int>(self, "nProfile");
		public static void ObvotoVideoEncoderSettings_nProfile_set(HandleRef self, int value) => SwigStore.Set(self, "nProfile", value);
		public static int ObvotoVideoEncoderSettings_nQuality_get(HandleRef self) => SwigStore.Get<int>(self, "nQuality");
		public static void ObvotoVideoEncoderSettings_nQuality_set(HandleRef self, int value) => SwigStore.Set(self, "nQuality", value);
		public static int ObvotoVideoEncoderSettings_nVideoBitrateBps_get(HandleRef self) => SwigStore.Get<int>(self, "nVideoBitrateBps");
		public static void ObvotoVideoEncoderSettings_nVideoBitrateBps_set(HandleRef self, int value) => SwigStore.Set(self, "nVideoBitrateBps", value);
		public static int ObvotoVideoEncoderSettings_streamType_get(HandleRef self) => SwigStore.Get<int>(self, "streamType");
		public static void ObvotoVideoEncoderSettings_streamType_set(HandleRef self, int value) => SwigStore.Set(self, "streamType", value);
		public static IntPtr ObvotoVideoEncoderSettings_szEncoderParameters_get(HandleRef self) => SwigStore.Child(self, "szEncoderParameters");
		public static void ObvotoVideoEncoderSettings_szEncoderParameters_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "szEncoderParameters", value);
		public static void delete_Api(HandleRef self) => SwigStore.Delete(self);
		public static void delete_CEgcRectHelper(HandleRef self) => SwigStore.Delete(self);
		public static void delete_COverlay(HandleRef self) => SwigStore.Delete(self);
		public static void delete_EGCPoint(HandleRef self) => SwigStore.Delete(self);
		public static void delete_EGCRect(HandleRef self) => SwigStore.Delete(self);
		public static void delete_EGCSize(HandleRef self) => SwigStore.Delete(self);
		public static void delete_IOverlayEventListener(HandleRef self) => SwigStore.Delete(self);
		public static void delete_ObvotoVideoEncoderSettings(HandleRef self) => SwigStore.Delete(self);
		public static IntPtr new_Api() => SwigStore.New("Api");
		public static IntPtr new_CEgcRectHelper() => SwigStore.New("CEgcRectHelper");
		public static IntPtr new_EGCPoint__SWIG_0() => SwigStore.New("EGCPoint");
		public static IntPtr new_EGCRect__SWIG_0() => SwigStore.New("EGCRect");
		public static IntPtr new_EGCSize__SWIG_0() => SwigStore.New("EGCSize");
		public static IntPtr new_ObvotoVideoEncoderSettings() => SwigStore.New("ObvotoVideoEncoderSettings");
	}
}
