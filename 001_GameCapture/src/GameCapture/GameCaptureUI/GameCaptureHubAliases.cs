using System;
using System.Collections.Generic;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using GameCapture.UsageStatistics;

namespace GameCapture
{
	/// <summary>
	/// The name under which the control bar's overlay and streaming files reach the application
	/// hub. Each member forwards to <see cref="Game"/>.
	/// </summary>
	internal static class GameCaptureApplication
	{
		public static GameCaptureApplicationInstance instance { get; } = new GameCaptureApplicationInstance();
		public static VideoCaptureApiEx VideoCaptureApi => Game.VideoCaptureApi;
		public static VideoCaptureApiEx VideoCaptureAPI => Game.VideoCaptureApi;
		public static SettingsContainer ProfileUserSettings => Game.Settings;
		public static ApplicationInsightsEgcw VideoCaptureService => Game.UserStatistics;
		public static GameCaptureUI.GameCaptureControlBar ControlBar => Game.UiManager.ControlBar;
		public static MainFormAccess MainForm { get; } = new MainFormAccess();
		public static GameCaptureUI.GameCaptureFormMain MainApplicationWindow => Game.UiManager.MainForm;
		public static string GetOverlaysFolder() { return Game.GetOverlaysFolder(); }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
	}

	/// <summary>
	/// The main window as the control bar's capture part asks it: theme, preview panel, sidebar
	/// panel, and the edit page's last clip.
	/// </summary>
	internal class MainFormAccess
	{
		public System.IntPtr Handle => Game.UiManager.MainForm.Handle;
		public GameCapture.Appearance Theme => Game.Appearance;
		public Obvoto.BaseClasses.UI.VideoPanel VideoPanelCapture => Game.UiManager.VideoPanelCapture;
		public System.Windows.Forms.Control SidebarPanel => Game.UiManager.SidebarCapture?.Parent;
		public void Close() { Game.UiManager.MainForm.Close(); }
		public void Edit_SelectLastClipAsync()
		{
			GameCaptureUI.GameCaptureSidebarEdit sidebarEdit = Game.UiManager.SidebarEdit;
			sidebarEdit.BeginInvoke(new System.Windows.Forms.MethodInvoker(sidebarEdit.ListBoxClips_SelectLastItem));
		}
	}

	internal class RibbonAccess
	{
		public ApplicationInsightsEgcw AppMenu => Game.UserStatistics;
	}

	internal class GameCaptureApplicationInstance
	{
		public SettingsContainer Settings => Game.Settings;
		public VideoCaptureApiEx VideoCapture => Game.VideoCaptureApi;
		public GameCaptureUI.GameCaptureSidebarCapture SidebarCapture => Game.UiManager.SidebarCapture;
		public Controls.AdvancedVideoWindow VideoWindowCapture => Game.UiManager.VideoWindowCapture;
		public RibbonAccess Ribbon { get; } = new RibbonAccess();
		public System.Windows.Forms.DialogResult ShowMessageBox(bool showOnRemoteClient, string message, string explanation, string info, string buttonOk, System.Windows.Forms.MessageBoxIcon icon)
		{
			return Game.UiManager.ShowMessageBox(showOnRemoteClient, message, explanation, info, buttonOk, icon);
		}
	}
}

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// The hub under the names the sidebar and control-bar files use for it; every member
	/// forwards to <see cref="Game"/>.
	/// </summary>
	internal static class aa
	{
		public static ApplicationInsightsEgcw cwa => Game.UserStatistics;
		public static VideoCaptureApiEx cwb => Game.VideoCaptureApi;
		public static SettingsContainer cwc => Game.Settings;
		public static GameCapture.Appearance cwd => Game.Appearance;
		public static UserInterfaceManager cwf => Game.UiManager;
		public static StateManager cwh => Game.CaptureStateManager;
		public static StateManager cwi => Game.EditStateManager;
		public static System.Windows.Forms.ToolTip cwj => Game.ToolTips;
		public static System.Drawing.FontFamily cwk => Game.DigitalFontFamily;
		public static void DumpException(Exception ex, bool reportException, bool isHandledException) { Game.DumpException(ex, reportException, isHandledException); }
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
	}

	internal static class GameCaptureContext
	{
		public static VideoCaptureApiEx Api => Game.VideoCaptureApi;
		public static SettingsContainer Settings => Game.Settings;
		public static StateManager State => Game.CaptureStateManager;
		public static System.Windows.Forms.ToolTip ToolTip => Game.ToolTips;
		public static GameCapture.Appearance Skin => Game.Appearance;
		public static System.Drawing.FontFamily CustomFontFamily => Game.CustomFontFamily;
	}

	internal static class GameCaptureMain
	{
		public static SettingsContainer globalState => Game.Settings;
		public static VideoCaptureApiEx videoCaptureDevice => Game.VideoCaptureApi;
		public static StateManager guiState => Game.CaptureStateManager;
		public static UserInterfaceManager globalForm => Game.UiManager;
		public static System.Windows.Forms.ToolTip mainToolTip => Game.ToolTips;
	}

	internal static class GameCap
	{
		public static SettingsContainer Settings => Game.Settings;
		public static VideoCaptureApiEx CaptureApi => Game.VideoCaptureApi;
		public static StateManager StateManager => Game.CaptureStateManager;
		public static ApplicationInsightsEgcw Statistics => Game.UserStatistics;
		public static System.Windows.Forms.ToolTip ToolTip => Game.ToolTips;
	}

	internal static class GameCaptureRoot
	{
		public static UserInterfaceManager cfmMain => Game.UiManager;
		public static SettingsContainer cfmSettings => Game.Settings;
		public static GameCaptureFormMain AuthHostName => Game.UiManager.MainForm;
		public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
	}

	internal static class AssemblyInfo
	{
		public static VideoCaptureApiEx Api => Game.VideoCaptureApi;
		public static GameCapture.Appearance Design => Game.Appearance;
		public static SettingsContainer Settings => Game.Settings;
		public static StateManager StateMachine => Game.EditStateManager;
		public static System.Windows.Forms.ToolTip ToolTip => Game.ToolTips;
	}

	internal static class GameCaptureVideoCapture
	{
		public static VideoCaptureApiEx instance => Game.VideoCaptureApi;
	}

	internal static class Config
	{
		public static SettingsContainer current => Game.Settings;
	}

	internal static class Globals
	{
		public static VideoCaptureApiEx VideoCaptureApi => Game.VideoCaptureApi;
		public static VideoCaptureApiEx videoCaptureAPI => Game.VideoCaptureApi;
		public static StateManager CaptureState => Game.CaptureStateManager;
		public static StateManager AppState => Game.CaptureStateManager;
		public static SettingsContainer Product => Game.Settings;
		public static SettingsContainer Settings => Game.Settings;
		public static System.Windows.Forms.ToolTip ToolTip => Game.ToolTips;
		public static UserInterfaceManager Window => Game.UiManager;
		public static UserInterfaceManager AppForm => Game.UiManager;
		public static void CopyDefaultOverlayScene(int index) { Game.CopyDefaultOverlayScene(index); }
		public static List<Common.AccessToken> TwitchAccessTokens { get { return Game.Settings.TwitchAccessTokens; } set { Game.Settings.TwitchAccessTokens = value; } }
		public static List<Common.AccessToken> YouTubeStreamingAccessTokens { get { return Game.Settings.YouTubeStreamingAccessTokens; } set { Game.Settings.YouTubeStreamingAccessTokens = value; } }
		public static List<Common.AccessToken> UstreamAccessTokens { get { return Game.Settings.UstreamAccessTokens; } set { Game.Settings.UstreamAccessTokens = value; } }
		public static List<Common.AccessToken> DailymotionAccessTokens { get { return Game.Settings.DailymotionAccessTokens; } set { Game.Settings.DailymotionAccessTokens = value; } }
		public static List<Common.AccessToken> FacebookStreamingAccessTokens { get { return Game.Settings.FacebookStreamingAccessTokens; } set { Game.Settings.FacebookStreamingAccessTokens = value; } }
		public static List<Common.AccessToken> RestreamIoAccessTokens { get { return Game.Settings.RestreamIoAccessTokens; } set { Game.Settings.RestreamIoAccessTokens = value; } }
		public static List<Common.AccessToken> CustomRtmpAccessTokens { get { return Game.Settings.CustomRtmpAccessTokens; } set { Game.Settings.CustomRtmpAccessTokens = value; } }
		public static bool TwitchUseOauthLogin => Game.Settings.TwitchUseOauthLogin;
	}

	internal static class ApplicationManager
	{
		public static ApplicationManagerInstance Instance { get; } = new ApplicationManagerInstance();
	}

	internal class ApplicationManagerInstance
	{
		public VideoCaptureApiEx VideoCaptureApiEx => Game.VideoCaptureApi;
		public UserInterfaceManager target => Game.UiManager;
		public System.Windows.Forms.ToolTip ToolTip => Game.ToolTips;
		public SettingsContainer OverlayImages => Game.Settings;
		public bool Application_EnableTimeshift => Game.Settings.Application_EnableTimeshift;
		public bool Application_EnableStreamCommand { get { return Game.Settings.Application_EnableStreamCommand; } set { Game.Settings.Application_EnableStreamCommand = value; } }
		public bool Application_ControlBarCollpased { get { return Game.Settings.Application_ControlBarCollpased; } set { Game.Settings.Application_ControlBarCollpased = value; } }
		public string GetOverlaysFolder() { return Game.GetOverlaysFolder(); }
	}
}
