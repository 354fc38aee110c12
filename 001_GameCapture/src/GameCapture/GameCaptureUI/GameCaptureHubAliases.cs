using System;
using System.Drawing;
using System.Windows.Forms;
using GameCapture.UsageStatistics;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
	// The main window and the dialogs reach the application hub (Game) under these names; each
	// name hands on to Game's own member.

	internal static class aa
	{
		public static ApplicationInsightsEgcw cwa { get { return Game.UserStatistics; } }
		public static VideoCaptureApiEx cwb { get { return Game.VideoCaptureApi; } }
		public static SettingsContainer cwc { get { return Game.Settings; } }
		public static Appearance cwd { get { return Game.Appearance; } }
		public static UserInterfaceManager cwf { get { return Game.UiManager; } }
		public static StateManager cwh { get { return Game.CaptureStateManager; } }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
		public static void DumpException(Exception ex, bool reportException, bool isHandledException) { Game.DumpException(ex, reportException, isHandledException); }
	}

	internal static class GCApplication
	{
		public static VideoCaptureApiEx Api { get { return Game.VideoCaptureApi; } }
		public static SettingsContainer AppConfig { get { return Game.Settings; } }
		public static Appearance AppLayout { get { return Game.Appearance; } }
		public static StateManager AppState { get { return Game.EditStateManager; } }
		public static ToolTip ToolTipManager { get { return Game.ToolTips; } }
		public static Icon AppIcon { get { return Game.AppIcon; } }
	}

	internal static class GameCaptureApp
	{
		public static VideoCaptureApiEx Api { get { return Game.VideoCaptureApi; } }
		public static VideoCaptureApiEx Capture { get { return Game.VideoCaptureApi; } }
		public static VideoCaptureApiEx VideoCaptureApi { get { return Game.VideoCaptureApi; } }
		public static SettingsContainer Settings { get { return Game.Settings; } }
		public static UserInterfaceManager Host { get { return Game.UiManager; } }
		public static UserInterfaceManager FormManager { get { return Game.UiManager; } }
		public static StateManager Session { get { return Game.CaptureStateManager; } }
		public static ApplicationInsightsEgcw Statistics { get { return Game.UserStatistics; } }
		public static ToolTip ToolTipTemplate { get { return Game.ToolTips; } }
		public static Icon AppIcon { get { return Game.AppIcon; } }
		public static Icon GetAppIcon() { return Game.AppIcon; }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
		public static void DumpException(Exception ex, bool reportException, bool isHandledException) { Game.DumpException(ex, reportException, isHandledException); }
		public static void UpdateTooltipSize(ToolTip tooltipControl, object sender, PopupEventArgs e) { Game.UpdateTooltipSize(tooltipControl, sender, e); }
	}

	internal static class CriticalLayoutFactory
	{
		public static VideoCaptureApiEx videoCaptureApi { get { return Game.VideoCaptureApi; } }
		public static SettingsContainer gameCapture { get { return Game.Settings; } }
		public static UserInterfaceManager layoutInstance { get { return Game.UiManager; } }
		public static bool useStagingServer { get { return Game.UseStagingServer; } }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
	}

	internal static class App
	{
		public static VideoCaptureApiEx video { get { return Game.VideoCaptureApi; } }
		public static SettingsContainer mc { get { return Game.Settings; } }
		public static ToolTip mc_tmp { get { return Game.ToolTips; } }
		public static UserInterfaceManager mainForm { get { return Game.UiManager; } }
		public static ApplicationInsightsEgcw mainWindow { get { return Game.UserStatistics; } }
		public static StateManager state { get { return Game.CaptureStateManager; } }
		public static Icon mainIcon { get { return Game.AppIcon; } }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
		public static void UpdateTooltipSize(ToolTip tooltipControl, object sender, PopupEventArgs e) { Game.UpdateTooltipSize(tooltipControl, sender, e); }
	}

	internal sealed class GameCaptureAppAdapter
	{
		public static readonly GameCaptureAppAdapter Instance = new GameCaptureAppAdapter();
		public VideoCaptureApiEx gameCaptureInterface { get { return Game.VideoCaptureApi; } }
		public SettingsContainer gameCaptureWrapper { get { return Game.Settings; } }
	}

	internal static class GlobalStuff
	{
		public static VideoCaptureApiEx enDev { get { return Game.VideoCaptureApi; } }
		public static SettingsContainer enDeviceManager { get { return Game.Settings; } }
		public static UserInterfaceManager theApplication { get { return Game.UiManager; } }
		public static ToolTip gcToolTip { get { return Game.ToolTips; } }
		public static ApplicationInsightsEgcw logPages { get { return Game.UserStatistics; } }
		public static bool IsPerformanceSufficient_SoftwareEncoding(VideoCapture_VidEncProfile profile, double frameRate) { return Game.IsPerformanceSufficient_SoftwareEncoding(profile, frameRate); }
		public static bool IsPerformanceSufficient_VideoBitrateFactor(double videoBitrateFactor) { return Game.IsPerformanceSufficient_VideoBitrateFactor(videoBitrateFactor); }
	}

	internal static class GCApp
	{
		public static SettingsContainer captureSettings { get { return Game.Settings; } }
		public static UserInterfaceManager userInterfaceManager { get { return Game.UiManager; } }
		public static ApplicationInsightsEgcw gameCaptureWindow { get { return Game.UserStatistics; } }
		public static Icon gameCaptureToolsMenuIcon { get { return Game.AppIcon; } }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
	}

	// The device dialog's name for the hidden-string lookup.
	internal static class StringHelper
	{
		public static string GetString(int id) { return StringResources.LookupString(id); }
	}

	// The keys of a picture settings profile, as the device dialog names them.
	internal static class HelperNoPlugIn
	{
		public const string ISETTING_GLOBAL_BRIGHTNESS = PictureSettingsProfile.brightnessString;
		public const string ISETTING_GLOBAL_CONTRAST = PictureSettingsProfile.contrastString;
		public const string ISETTING_GLOBAL_SATURATION = PictureSettingsProfile.saturationString;
		public const string ISETTING_GLOBAL_GAMMA = PictureSettingsProfile.hueString;
		public const string ISETTING_GLOBAL_VIDEOQUALITY = PictureSettingsProfile.hdmiColorRangeLimitedString;
		public const string ISETTING_VIDEO_QUALITY = PictureSettingsProfile.captureQualityString;
	}
}
