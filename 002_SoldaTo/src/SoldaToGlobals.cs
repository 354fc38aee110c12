using System;
using System.Diagnostics;
using System.Globalization;

namespace SoldaTo
{
	public static class SoldaToGlobals
	{
		#region definitions

		public static string COMPANY_NAME_SHORT = "Obvoto";

		public static string PRODUCT_NAME_SHORT = "Sound Capture";
		public static string PRODUCT_NAME_LONG = "Obvoto Sound Capture";
		public static string PRODUCT_CLIENT_NAME = "Obvoto Sound Capture Client";

		/// <summary>
		/// The name of the virtual audio endpoints, the same as Game Capture's PRODUCT_SOUND_CAPTURE_SHORT.
		/// </summary>
		public static string DEVICE_NAME = "Virtual Audio Input (Obvoto)";

		#endregion definitions

		#region files and folders

		public static string SETTINGS_FILENAME = "Settings.xml";
		public static string SETTINGS_BACKUPFOLDER_NAME = "SettingsBackup";
		public static string LOG_FOLDER = "Logs";
		public static string LOG_FILENAME = "SoundCapture.log";

		/// <summary>
		/// Named with the process id of the instance that is asked to close.
		/// </summary>
		public static string CLOSE_PROCESS_TOKEN = "ObvotoSoundCaptureClose_{0}";

		#endregion files and folders

		#region audio endpoints

		/// <summary>
		/// Pseudo endpoint ids for the device lists; no real endpoint id contains them.
		/// </summary>
		public static string AUDIO_ENDPOINT_TOKEN_NONE = "{SoundCapture.None}";
		public static string AUDIO_ENDPOINT_TOKEN_NO_DEVICES = "{SoundCapture.NoDevices}";
		public static string AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_CONSOLE = "{SoundCapture.DefaultDeviceConsole}";
		public static string AUDIO_ENDPOINT_TOKEN_DEFAULT_DEVICE_COMMUNICATION = "{SoundCapture.DefaultDeviceCommunication}";
		public static string AUDIO_ENDPOINT_TOKEN_OBVOTO_DEVICE = "{SoundCapture.ObvotoDevice}";

		/// <summary>
		/// Part of the endpoint name of the vendor's capture devices.
		/// </summary>
		public static string AUDIO_ENDPOINT_OBVOTO_SEARCH_TEXT = "Game Capture";

		#endregion audio endpoints

		#region visual sizes, limits and timings

		public static double MIN_VISIBLE_AUDIO_LEVEL_DB = -48;
		public static double MAX_VISIBLE_AUDIO_LEVEL_DB = 0;

		public static ushort TOOLTIPS_MAX_WIDTH = 300;

		#endregion visual sizes, limits and timings

		#region updater related

		public static string AUTOUPDATE_URL = "http://updates.vendor.example/soundcapture/autoupdate.aspx";
		public static string AUTOUPDATE_FALLBACK_URL = "http://mirror.updates.vendor.example/soundcapture/versions.xml";
		public static int AUTOUPDATE_INTERVAL = 24 * 60 * 60 * 1000; // once a day

		#endregion updater related

		#region Hockey App

		public static string HOCKEY_PACKAGE_NAME = "Sound Capture";
		public static string HOCKEY_ENCRYPTION_KEY = "YOUR_HOCKEY_ENCRYPTION_KEY";
		public static string HOCKEY_APP_ID = "YOUR_HOCKEY_APP_ID";

		#endregion Hockey App

		#region expiration date for beta versions

		public static TimeSpan ExpirationPriorWarning = new TimeSpan(7, 0, 0, 0); // exceeding date cause warning for this amount of time 
		public static DateTime ExpirationDate = new DateTime(9999, 12, 31, 23, 59, 59);

		#endregion expiration date for beta versions

		#region command line args

		public static string COMMAND_LINE_ARG_SILENT_INIT = "Obvoto.VideoCapture.SilentInit";
		public static string COMMAND_LINE_ARG_SILENT_RELEASE = "Obvoto.VideoCapture.Silent";
		public static string COMMAND_LINE_ARG_SILENT_RELEASE_STANDALONE = "Obvoto.SoundCapture.SilentStandalone";
		public static string COMMAND_LINE_ARG_CLOSE_ALL_INSTANCES = "Obvoto.VideoCapture.SoundCaptureCloseAllInstances";
		public static string COMMAND_LINE_ARG_ALLOW_MULTIPLE_INSTANCES = "Obvoto.SoundCapture.AllowMultipleInstances";
		public static string COMMAND_LINE_ARG_HIDE_SETTINGS = "Obvoto.SoundCapture.HideSettings";
		public static string COMMAND_LINE_ARG_USE_SOUNDCAPTURE_ACTIVATE = "Obvoto.SoundCapture.Activate";
		public static string COMMAND_LINE_ARG_USE_SOUNDCAPTURE_DEACTIVATE = "Obvoto.SoundCapture.Deactivate";
		/// <summary>
		/// Game Capture's switch (GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL):
		/// it starts the tray app with it, followed by True when the settings window is to be shown.
		/// </summary>
		public static string COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL = "Obvoto.VideoCapture.SoundCaptureShowControlPanel";

		#endregion command line args

		#region help links

		/// <summary>
		/// HelpPage.Undefined is the same value as HelpLinkType.NotSet, so both tests agree.
		/// </summary>
		public static class HelpPage
		{
			public const HelpLinkType Undefined = HelpLinkType.NotSet;
		}

		/// <summary>
		/// Opens the help page of the link type, in the given language and for the current region,
		/// with the shell and returns its address; NotSet opens nothing. A launch failure is only
		/// traced.
		/// </summary>
		public static string OpenHelpUrl(HelpLinkType type, string languageCode)
		{
			string url = "";
			if (type != HelpLinkType.NotSet)
			{
				url = "http://help.vendor.example/sound_capture/" + type.ToString().ToLower() + "?lang=" + languageCode + "&region=" + RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower();
				SoldaToApi.TraceLine(TraceLevel.Info, "Open help url " + url);

				try
				{
					Process.Start(url);
				}
				catch (Exception e)
				{
					SoldaToApi.TraceLine(TraceLevel.Error, e.Message);
				}
			}

			return url;
		}

		#endregion help links

		#region value conversions

		public static double TransformFromDecibel(double decibel)
		{
			return 0.0032 * Math.Pow(decibel, 2) + 0.297 * decibel;
		}

		#endregion value conversions
	}
}
