using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// The names under which the capture sidebar's partial files reach the application hub; each
	/// forwards to <see cref="Game"/>.
	/// </summary>
	public partial class GameCaptureSidebarCapture
	{
		private static VideoCaptureApiEx Api => Game.VideoCaptureApi;
		private static VideoCaptureApiEx ApiEx => Game.VideoCaptureApi;
		private static VideoCaptureApiEx preview => Game.VideoCaptureApi;
		private static VideoCaptureApiEx m_VideoCapture => Game.VideoCaptureApi;
		private static VideoCaptureApiEx s_VideoCaptureApiEx => Game.VideoCaptureApi;
		private static SettingsContainer Settings => Game.Settings;
		internal StateManager State => Game.CaptureStateManager;
		private static StateManager PipelineManager => Game.CaptureStateManager;
		private static UserInterfaceManager m_primarySidebarForm => Game.UiManager;
		private System.Windows.Forms.ToolTip toolTip => Game.ToolTips;
		private static System.Windows.Forms.ToolTip m_toolTip => Game.ToolTips;
		internal System.Windows.Forms.ToolTip tipSharedInstance => Game.ToolTips;
		private static readonly FormMainAccess s_FormMain = new FormMainAccess();

		private static readonly SettingsAccess m_settings = new SettingsAccess();

		private class SettingsAccess
		{
			public SettingsContainer cache => Game.Settings;
		}

		private static class GC
		{
			public static VideoCaptureApiEx Api => Game.VideoCaptureApi;
			public static SettingsContainer Settings => Game.Settings;
			public static StateManager DeviceNotification => Game.CaptureStateManager;
			public static UserInterfaceManager UserInterface => Game.UiManager;
		}

		private static class GameCaptureForm
		{
			public static VideoCaptureApiEx GameCaptureApi => Game.VideoCaptureApi;
			public static SettingsContainer Settings => Game.Settings;
			public static UserInterfaceManager ThisForm => Game.UiManager;
			public static System.Windows.Forms.ToolTip ToolTipSidebars => Game.ToolTips;
			public static void OpenHelpUrl(HelpLinkType type, string languageCode) { Game.OpenHelpUrl(type, languageCode); }
		}

		private class FormMainAccess
		{
			public SettingsContainer m_Settings => Game.Settings;
			public GameCaptureControlBar ControlBar => Game.UiManager.ControlBar;
			public System.Windows.Forms.ToolTip m_SidebarToolTip => Game.ToolTips;
			public string m_ApplicationUniqueID => GameCaptureGlobals.TWITCH_CLIENT_ID;
			public string m_TwitchTVAppKey => GameCaptureGlobals.TWITCH_CLIENT_SECRET;
			public string m_ApplicationName => GameCaptureGlobals.PRODUCT_NAME_LONG;
			public string m_EncryptionPassword => GameCaptureGlobals.TWITCH_ENCRYPTION_KEY;
		}
	}
}
