// Stand-in for the native entry points behind VideoCapturePlugin (capture engine DLL, not available):
// field access and constants of the SWIG objects, kept in SwigStore.
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
	internal static partial class VideoCapturePluginPINVOKE
	{
		/// <summary>
		/// In this stub no exception is ever pending: Pending is always false and Retrieve always
		/// gives null. SWIG's generated class instead keeps a per-thread exception raised on the
		/// native side, reports it through Pending, and returns and clears it through Retrieve. As
		/// a result, the plugin wrappers' checks after each native call never rethrow anything
		/// here.
		/// </summary>
		public static class SWIGPendingException
		{
			public static bool Pending => false;
			public static Exception Retrieve() => null;
		}

		public static string UserStatisticsClientNames_EGCM_get() => "EGCM";
		public static string UserStatisticsClientNames_EGCW_32_get() => "EGCW_32";
		public static string UserStatisticsClientNames_EGCW_64_get() => "EGCW_64";
		public static string UserStatisticsClientNames_EGSC_32_get() => "EGSC_32";
		public static string UserStatisticsClientNames_EGSC_64_get() => "EGSC_64";
		public static string UserStatisticsClientNames_GRAPHEDT_32_get() => "GRAPHEDT_32";
		public static string UserStatisticsClientNames_GRAPHEDT_64_get() => "GRAPHEDT_64";
		public static string UserStatisticsClientNames_INFINISCENE_32_get() => "INFINISCENE_32";
		public static string UserStatisticsClientNames_OBS_32_get() => "OBS_32";
		public static string UserStatisticsClientNames_OBS_64_get() => "OBS_64";
		public static string UserStatisticsClientNames_OBS_MP_32_get() => "OBS_MP_32";
		public static string UserStatisticsClientNames_OBS_MP_64_get() => "OBS_MP_64";
		public static string UserStatisticsClientNames_STREAMLABS_OBS_get() => "STREAMLABS_OBS";
		public static string UserStatisticsClientNames_TS_GAMESHOW_64_get() => "TS_GAMESHOW_64";
		public static string UserStatisticsClientNames_VCF_OTHER_get() => "VCF_OTHER";
		public static string UserStatisticsClientNames_VMIX_32_get() => "VMIX_32";
		public static string UserStatisticsClientNames_VMIX_64_get() => "VMIX_64";
		public static string UserStatisticsClientNames_XSPLIT_BC_32_get() => "XSPLIT_BC_32";
		public static string UserStatisticsClientNames_XSPLIT_GC_32_get() => "XSPLIT_GC_32";
		public static bool UserStatisticsConfiguration_enableLogging_get(HandleRef self) => SwigStore.Get<bool>(self, "enableLogging");
		public static void UserStatisticsConfiguration_enableLogging_set(HandleRef self, bool value) => SwigStore.Set(self, "enableLogging", value);
		public static bool UserStatisticsConfiguration_logExports_get(HandleRef self) => SwigStore.Get<bool>(self, "logExports");
		public static void UserStatisticsConfiguration_logExports_set(HandleRef self, bool value) => SwigStore.Set(self, "logExports", value);
		public static int UserStatisticsConfiguration_logIntervalDays_get(HandleRef self) => SwigStore.Get<int>(self, "logIntervalDays");
		public static void UserStatisticsConfiguration_logIntervalDays_set(HandleRef self, int value) => SwigStore.Set(self, "logIntervalDays", value);
		public static int UserStatisticsConfiguration_logIntervalSeconds_get(HandleRef self) => SwigStore.Get<int>(self, "logIntervalSeconds");
		public static void UserStatisticsConfiguration_logIntervalSeconds_set(HandleRef self, int value) => SwigStore.Set(self, "logIntervalSeconds", value);
		public static bool UserStatisticsConfiguration_logPageViews_get(HandleRef self) => SwigStore.Get<bool>(self, "logPageViews");
		public static void UserStatisticsConfiguration_logPageViews_set(HandleRef self, bool value) => SwigStore.Set(self, "logPageViews", value);
		public static bool UserStatisticsConfiguration_logRecordings_get(HandleRef self) => SwigStore.Get<bool>(self, "logRecordings");
		public static void UserStatisticsConfiguration_logRecordings_set(HandleRef self, bool value) => SwigStore.Set(self, "logRecordings", value);
		public static bool UserStatisticsConfiguration_logSoftwareSettings_get(HandleRef self) => SwigStore.Get<bool>(self, "logSoftwareSettings");
		public static void UserStatisticsConfiguration_logSoftwareSettings_set(HandleRef self, bool value) => SwigStore.Set(self, "logSoftwareSettings", value);
		public static bool UserStatisticsConfiguration_logStreaming_get(HandleRef self) => SwigStore.Get<bool>(self, "logStreaming");
		public static void UserStatisticsConfiguration_logStreaming_set(HandleRef self, bool value) => SwigStore.Set(self, "logStreaming", value);
		public static bool UserStatisticsConfiguration_logSystemInfo_get(HandleRef self) => SwigStore.Get<bool>(self, "logSystemInfo");
		public static void UserStatisticsConfiguration_logSystemInfo_set(HandleRef self, bool value) => SwigStore.Set(self, "logSystemInfo", value);
		public static string UserStatisticsConfiguration_token_get(HandleRef self) => SwigStore.Get<string>(self, "token");
		public static void UserStatisticsConfiguration_token_set(HandleRef self, string value) => SwigStore.Set(self, "token", value);
		public static string UserStatisticsEventNames_USER_EVENT_APP_STARTED_get() => "USER_EVENT_APP_STARTED";
		public static string UserStatisticsEventNames_USER_EVENT_APP_STOPPED_get() => "USER_EVENT_APP_STOPPED";
		public static string UserStatisticsEventNames_USER_EVENT_CUSTOM_OVERLAY_CREATED_get() => "USER_EVENT_CUSTOM_OVERLAY_CREATED";
		public static string UserStatisticsEventNames_USER_EVENT_EXPORT_STARTED_get() => "USER_EVENT_EXPORT_STARTED";
		public static string UserStatisticsEventNames_USER_EVENT_EXPORT_STOPPED_get() => "USER_EVENT_EXPORT_STOPPED";
		public static string UserStatisticsEventNames_USER_EVENT_LIVECOMMENTARY_STARTED_get() => "USER_EVENT_LIVECOMMENTARY_STARTED";
		public static string UserStatisticsEventNames_USER_EVENT_LIVECOMMENTARY_STOPPED_get() => "USER_EVENT_LIVECOMMENTARY_STOPPED";
		public static string UserStatisticsEventNames_USER_EVENT_RECORDING_DELETED_get() => "USER_EVENT_RECORDING_DELETED";
		public static string UserStatisticsEventNames_USER_EVENT_RECORDING_EDITED_get() => "USER_EVENT_RECORDING_EDITED";
		public static string UserStatisticsEventNames_USER_EVENT_RECORDING_PROPERTY_CHANGED_get() => "USER_EVENT_RECORDING_PROPERTY_CHANGED";
		public static string UserStatisticsEventNames_USER_EVENT_RECORDING_STARTED_get() => "USER_EVENT_RECORDING_STARTED";
		public static string UserStatisticsEventNames_USER_EVENT_RECORDING_STOPPED_get() => "USER_EVENT_RECORDING_STOPPED";
		public static string UserStatisticsEventNames_USER_EVENT_SCENE_SELECTED_get() => "USER_EVENT_SCENE_SELECTED";
		public static string UserStatisticsEventNames_USER_EVENT_SOUNDCAPTURE_STARTED_get() => "USER_EVENT_SOUNDCAPTURE_STARTED";
		public static string UserStatisticsEventNames_USER_EVENT_SOUNDCAPTURE_STOPPED_get() => "USER_EVENT_SOUNDCAPTURE_STOPPED";
		public static string UserStatisticsEventNames_USER_EVENT_STREAMING_STARTED_get() => "USER_EVENT_STREAMING_STARTED";
		public static string UserStatisticsEventNames_USER_EVENT_STREAMING_STOPPED_get() => "USER_EVENT_STREAMING_STOPPED";
		public static string UserStatisticsEventNames_USER_EVENT_TEXT_OVERLAY_CREATED_get() => "USER_EVENT_TEXT_OVERLAY_CREATED";
		public static string UserStatisticsEventNames_USER_EVENT_UPDATE_CHECK_get() => "USER_EVENT_UPDATE_CHECK";
		public static string UserStatisticsEventNames_USER_EVENT_VIDEO_OVERLAY_CREATED_get() => "USER_EVENT_VIDEO_OVERLAY_CREATED";
		public static string UserStatisticsInitParams_clientName_get(HandleRef self) => SwigStore.Get<string>(self, "clientName");
		public static void UserStatisticsInitParams_clientName_set(HandleRef self, string value) => SwigStore.Set(self, "clientName", value);
		public static string UserStatisticsInitParams_clientVersion_get(HandleRef self) => SwigStore.Get<string>(self, "clientVersion");
		public static void UserStatisticsInitParams_clientVersion_set(HandleRef self, string value) => SwigStore.Set(self, "clientVersion", value);
		public static string UserStatisticsInitParams_configUrl_get(HandleRef self) => SwigStore.Get<string>(self, "configUrl");
		public static void UserStatisticsInitParams_configUrl_set(HandleRef self, string value) => SwigStore.Set(self, "configUrl", value);
		public static string UserStatisticsInitParams_dataFolder_get(HandleRef self) => SwigStore.Get<string>(self, "dataFolder");
		public static void UserStatisticsInitParams_dataFolder_set(HandleRef self, string value) => SwigStore.Set(self, "dataFolder", value);
		public static string UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_ADVANCED_get() => "PAGE_VIEW_DEVICE_SETTINGS_ADVANCED";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_AUDIO_get() => "PAGE_VIEW_DEVICE_SETTINGS_AUDIO";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_CAPTURE_get() => "PAGE_VIEW_DEVICE_SETTINGS_CAPTURE";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_PICTURE_get() => "PAGE_VIEW_DEVICE_SETTINGS_PICTURE";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_PROFILES_get() => "PAGE_VIEW_DEVICE_SETTINGS_PROFILES";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_get() => "PAGE_VIEW_DEVICE_SETTINGS";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_LIVE_COMMENTARY_SETTINGS_get() => "PAGE_VIEW_LIVE_COMMENTARY_SETTINGS";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_LIVE_STREAMING_SETTINGS_get() => "PAGE_VIEW_LIVE_STREAMING_SETTINGS";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_PAGE_CAPTURE_get() => "PAGE_VIEW_PAGE_CAPTURE";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_PAGE_EDIT_get() => "PAGE_VIEW_PAGE_EDIT";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SOUNDCAPTURE_CONTROLPANEL_get() => "PAGE_VIEW_SOUNDCAPTURE_CONTROLPANEL";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_ADVANCED_get() => "PAGE_VIEW_SYSTEM_SETTINGS_ADVANCED";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_CAPTURE_get() => "PAGE_VIEW_SYSTEM_SETTINGS_CAPTURE";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_GENERAL_get() => "PAGE_VIEW_SYSTEM_SETTINGS_GENERAL";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_HOTKEYS_get() => "PAGE_VIEW_SYSTEM_SETTINGS_HOTKEYS";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_SHARING_get() => "PAGE_VIEW_SYSTEM_SETTINGS_SHARING";
		public static string UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_get() => "PAGE_VIEW_SYSTEM_SETTINGS";
		public static float VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_leftDb_get(HandleRef self) => SwigStore.Get<float>(self, "leftDb");
		public static void VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_leftDb_set(HandleRef self, float value) => SwigStore.Set(self, "leftDb", value);
		public static float VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_rightDb_get(HandleRef self) => SwigStore.Get<float>(self, "rightDb");
		public static void VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_rightDb_set(HandleRef self, float value) => SwigStore.Set(self, "rightDb", value);
		public static int VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_intervalMs_get(HandleRef self) => SwigStore.Get<int>(self, "intervalMs");
		public static void VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_intervalMs_set(HandleRef self, int value) => SwigStore.Set(self, "intervalMs", value);
		public static int VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesDropped_get(HandleRef self) => SwigStore.Get<int>(self, "numFramesDropped");
		public static void VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesDropped_set(HandleRef self, int value) => SwigStore.Set(self, "numFramesDropped", value);
		public static int VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesReceived_get(HandleRef self) => SwigStore.Get<int>(self, "numFramesReceived");
		public static void VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesReceived_set(HandleRef self, int value) => SwigStore.Set(self, "numFramesReceived", value);
		public static double VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_percentFramesDropped_get(HandleRef self) => SwigStore.Get<double>(self, "percentFramesDropped");
		public static void VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_percentFramesDropped_set(HandleRef self, double value) => SwigStore.Set(self, "percentFramesDropped", value);
		public static void delete_UserStatisticsClientNames(HandleRef self) => SwigStore.Delete(self);
		public static void delete_UserStatisticsConfiguration(HandleRef self) => SwigStore.Delete(self);
		public static void delete_UserStatisticsEventNames(HandleRef self) => SwigStore.Delete(self);
		public static void delete_UserStatisticsInitParams(HandleRef self) => SwigStore.Delete(self);
		public static void delete_UserStatisticsPageViewNames(HandleRef self) => SwigStore.Delete(self);
		public static void delete_VIDEO_CAPTURE_FILTER_AUDIO_LEVEL(HandleRef self) => SwigStore.Delete(self);
		public static void delete_VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO(HandleRef self) => SwigStore.Delete(self);
		public static IntPtr new_UserStatisticsClientNames() => SwigStore.New("UserStatisticsClientNames");
		public static IntPtr new_UserStatisticsConfiguration() => SwigStore.New("UserStatisticsConfiguration");
		public static IntPtr new_UserStatisticsEventNames() => SwigStore.New("UserStatisticsEventNames");
		public static IntPtr new_UserStatisticsInitParams() => SwigStore.New("UserStatisticsInitParams");
		public static IntPtr new_UserStatisticsPageViewNames() => SwigStore.New("UserStatisticsPageViewNames");
		public static IntPtr new_VIDEO_CAPTURE_FILTER_AUDIO_LEVEL() => SwigStore.New("VIDEO_CAPTURE_FILTER_AUDIO_LEVEL");
		public static IntPtr new_VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO() => SwigStore.New("VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO");
	}
}
