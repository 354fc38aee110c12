// Stand-in for the native entry points behind VideoCaptureLib (capture engine DLL, not available):
// field access and constants of the SWIG objects, kept in SwigStore.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCaptureLibPINVOKE
	{
		/// <summary>
		/// In SWIG-generated code, this class holds an exception raised on the native side for the
		/// current thread until the proxy retrieves and rethrows it. In this stub, Pending is
		/// always false and Retrieve always returns null, so no native-side error ever reaches a
		/// caller.
		/// </summary>
		public static class SWIGPendingException
		{
			public static bool Pending => false;
			public static Exception Retrieve() => null;
		}

		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_Settings_get(HandleRef self) => SwigStore.Child(self, "Settings");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_Settings_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "Settings", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_audioGainshowDb_get(HandleRef self) => SwigStore.Child(self, "audioGainshowDb");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_audioGainshowDb_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "audioGainshowDb", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_checkForBetaVersions_get(HandleRef self) => SwigStore.Child(self, "checkForBetaVersions");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_checkForBetaVersions_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "checkForBetaVersions", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_deviceIndex_get(HandleRef self) => SwigStore.Child(self, "deviceIndex");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_deviceIndex_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "deviceIndex", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_enableFullFrameRate_get(HandleRef self) => SwigStore.Child(self, "enableFullFrameRate");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_enableFullFrameRate_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "enableFullFrameRate", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_interfaceVersion_get(HandleRef self) => SwigStore.Child(self, "interfaceVersion");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_interfaceVersion_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "interfaceVersion", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_lastSkippedUpdate_get(HandleRef self) => SwigStore.Child(self, "lastSkippedUpdate");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_lastSkippedUpdate_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "lastSkippedUpdate", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_EX_reserved_get(HandleRef self) => SwigStore.Child(self, "reserved");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_EX_reserved_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "reserved", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_analogAudioGain_get(HandleRef self) => SwigStore.Get<int>(self, "analogAudioGain");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_analogAudioGain_set(HandleRef self, int value) => SwigStore.Set(self, "analogAudioGain", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_brightness_get(HandleRef self) => SwigStore.Get<int>(self, "brightness");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_brightness_set(HandleRef self, int value) => SwigStore.Set(self, "brightness", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_contrast_get(HandleRef self) => SwigStore.Get<int>(self, "contrast");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_contrast_set(HandleRef self, int value) => SwigStore.Set(self, "contrast", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_deviceName_get(HandleRef self) => SwigStore.Child(self, "deviceName");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_deviceName_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "deviceName", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_digitalAudioGain_get(HandleRef self) => SwigStore.Get<int>(self, "digitalAudioGain");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_digitalAudioGain_set(HandleRef self, int value) => SwigStore.Set(self, "digitalAudioGain", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_hdmiColorRange_get(HandleRef self) => SwigStore.Get<int>(self, "hdmiColorRange");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_hdmiColorRange_set(HandleRef self, int value) => SwigStore.Set(self, "hdmiColorRange", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_hue_get(HandleRef self) => SwigStore.Get<int>(self, "hue");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_hue_set(HandleRef self, int value) => SwigStore.Set(self, "hue", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_inputDevice_get(HandleRef self) => SwigStore.Get<int>(self, "inputDevice");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_inputDevice_set(HandleRef self, int value) => SwigStore.Set(self, "inputDevice", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_preserveInputFormat_get(HandleRef self) => SwigStore.Child(self, "preserveInputFormat");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_preserveInputFormat_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "preserveInputFormat", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_profile_get(HandleRef self) => SwigStore.Get<int>(self, "profile");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_profile_set(HandleRef self, int value) => SwigStore.Set(self, "profile", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_saturation_get(HandleRef self) => SwigStore.Get<int>(self, "saturation");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_saturation_set(HandleRef self, int value) => SwigStore.Set(self, "saturation", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_stretchStandardDefinitionInput_get(HandleRef self) => SwigStore.Child(self, "stretchStandardDefinitionInput");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_stretchStandardDefinitionInput_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "stretchStandardDefinitionInput", value);
		public static IntPtr VIDEO_CAPTURE_FILTER_SETTINGS_useAnalogAudioInput_get(HandleRef self) => SwigStore.Child(self, "useAnalogAudioInput");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_useAnalogAudioInput_set(HandleRef self, HandleRef value) => SwigStore.Assign(self, "useAnalogAudioInput", value);
		public static int VIDEO_CAPTURE_FILTER_SETTINGS_videoInput_get(HandleRef self) => SwigStore.Get<int>(self, "videoInput");
		public static void VIDEO_CAPTURE_FILTER_SETTINGS_videoInput_set(HandleRef self, int value) => SwigStore.Set(self, "videoInput", value);
		public static double VIDEO_CAPTURE_FILTER_SIGNAL_INFO_frameRate_get(HandleRef self) => SwigStore.Get<double>(self, "frameRate");
		public static void VIDEO_CAPTURE_FILTER_SIGNAL_INFO_frameRate_set(HandleRef self, double value) => SwigStore.Set(self, "frameRate", value);
		public static bool VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isHdcpProtected_get(HandleRef self) => SwigStore.Get<bool>(self, "isHdcpProtected");
		public static void VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isHdcpProtected_set(HandleRef self, bool value) => SwigStore.Set(self, "isHdcpProtected", value);
		public static bool VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isInterlaced_get(HandleRef self) => SwigStore.Get<bool>(self, "isInterlaced");
		public static void VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isInterlaced_set(HandleRef self, bool value) => SwigStore.Set(self, "isInterlaced", value);
		public static int VIDEO_CAPTURE_FILTER_SIGNAL_INFO_signalState_get(HandleRef self) => SwigStore.Get<int>(self, "signalState");
		public static void VIDEO_CAPTURE_FILTER_SIGNAL_INFO_signalState_set(HandleRef self, int value) => SwigStore.Set(self, "signalState", value);
		public static int VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoHeight_get(HandleRef self) => SwigStore.Get<int>(self, "videoHeight");
		public static void VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoHeight_set(HandleRef self, int value) => SwigStore.Set(self, "videoHeight", value);
		public static int VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoWidth_get(HandleRef self) => SwigStore.Get<int>(self, "videoWidth");
		public static void VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoWidth_set(HandleRef self, int value) => SwigStore.Set(self, "videoWidth", value);
		public static void delete_VIDEO_CAPTURE_FILTER_SETTINGS(HandleRef self) => SwigStore.Delete(self);
		public static void delete_VIDEO_CAPTURE_FILTER_SETTINGS_EX(HandleRef self) => SwigStore.Delete(self);
		public static void delete_VIDEO_CAPTURE_FILTER_SIGNAL_INFO(HandleRef self) => SwigStore.Delete(self);
		public static IntPtr new_VIDEO_CAPTURE_FILTER_SETTINGS() => SwigStore.New("VIDEO_CAPTURE_FILTER_SETTINGS");
		public static IntPtr new_VIDEO_CAPTURE_FILTER_SETTINGS_EX() => SwigStore.New("VIDEO_CAPTURE_FILTER_SETTINGS_EX");
		public static IntPtr new_VIDEO_CAPTURE_FILTER_SIGNAL_INFO() => SwigStore.New("VIDEO_CAPTURE_FILTER_SIGNAL_INFO");
	}
}
