using Obvoto.BaseClasses.Localization;
using Obvoto.VideoCapture;
using GameCapture.UsageStatistics;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// The names under which the control bar's partial files reach the application hub; each
	/// forwards to <see cref="Game"/>.
	/// </summary>
	public partial class GameCaptureControlBar
	{
		private static VideoCaptureApiEx myApi => Game.VideoCaptureApi;
		private static VideoCaptureApiEx kAPI => Game.VideoCaptureApi;
		private static VideoCaptureApiEx kTracer => Game.VideoCaptureApi;
		private VideoCaptureApiEx VideoCaptureApiEx => Game.VideoCaptureApi;
		private static SettingsContainer aVideoCaptureDevice => Game.Settings;
		private static SettingsContainer kState => Game.Settings;
		private static SettingsContainer m_TargetVideoSettings => Game.Settings;
		private SettingsContainer GameCaptureSettingsManager => Game.Settings;
		private static StateManager State => Game.CaptureStateManager;
		private static StateManager myStateManager => Game.CaptureStateManager;
		private static StateManager kSession => Game.CaptureStateManager;
		private static StateManager m_SidebarCapture => Game.CaptureStateManager;
		private static UserInterfaceManager kFormMain => Game.UiManager;
		private static UserInterfaceManager m_TargetCapture => Game.UiManager;
		private static System.Windows.Forms.ToolTip tooltip => Game.ToolTips;
		private static System.Windows.Forms.ToolTip toolTipCaptureStatus => Game.ToolTips;

		private static int TIMER_INTERVAL_MS => adf;
		private ApplicationInsightsEgcw UserStatisticsController => Game.UserStatistics;

		private void TraceLine(System.Diagnostics.TraceLevel level, string text)
		{
			Game.VideoCaptureApi.TraceLine(level, text);
		}

		private bool IsPerformanceSufficient_SoftwareTranscoding(VideoCapture_VidEncProfile profile)
		{
			return Game.IsPerformanceSufficient_SoftwareTranscoding(profile);
		}

		private static void DumpException(System.Exception ex, bool reportException, bool isHandledException)
		{
			Game.DumpException(ex, reportException, isHandledException);
		}

		private static class app
		{
			public static VideoCaptureApiEx GameCaptureApi => Game.VideoCaptureApi;
			public static SettingsContainer Settings => Game.Settings;
			public static UserInterfaceManager SideBar => Game.UiManager;
			public static StateManager VideoCaptureAppState => Game.CaptureStateManager;
		}

		private static class GameCaptureRM
		{
			public static string GetMessage(string key) { return Loc.GetString(key); }
		}
	}

	/// <summary>
	/// The capture state asked of the capture API, as the streaming part of the control bar does;
	/// the capture state manager keeps it.
	/// </summary>
	internal static class VideoCaptureApiExState
	{
		public static bool HasState(this VideoCaptureApiEx api, StateCapture flag)
		{
			return Game.CaptureStateManager.HasState(flag);
		}

		public static void SetState(this VideoCaptureApiEx api, StateCapture flag, bool add, bool force)
		{
			Game.CaptureStateManager.SetState(flag, add, force);
		}

		/// <summary>
		/// The service a web page overlay shows, for the usage statistics: the host of its address
		/// without "www.", or the address itself when it is no URL.
		/// </summary>
		public static string GetServiceNameOfWebAddress(this VideoCaptureApiEx api, string address)
		{
			System.Uri uri;
			if (!System.Uri.TryCreate(address, System.UriKind.Absolute, out uri) || string.IsNullOrEmpty(uri.Host)) return address;
			return uri.Host.StartsWith("www.") ? uri.Host.Substring(4) : uri.Host;
		}
	}
}
