using Obvoto.VideoCapture;
using GameCapture.UsageStatistics;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// The names under which the edit sidebar's partial files reach the application hub; each
	/// forwards to <see cref="Game"/>.
	/// </summary>
	public partial class GameCaptureSidebarEdit
	{
		private static VideoCaptureApiEx videoCaptureApi => Game.VideoCaptureApi;
		private static SettingsContainer videoCaptureEditApi => Game.Settings;
		private static ApplicationInsightsEgcw videoCaptureOutput => Game.UserStatistics;
		private static VideoCaptureApiEx g => Game.VideoCaptureApi;
		private readonly VideoControlsController m_videoControlsController = new VideoControlsController();

		private class VideoControlsController
		{
			public VideoCaptureApiEx m_api => Game.VideoCaptureApi;
			public SettingsContainer m_appSettings => Game.Settings;
		}

		private static class Instance
		{
			public static class Core
			{
				public static VideoCaptureApiEx API => Game.VideoCaptureApi;
				public static SettingsContainer Data => Game.Settings;
				public static UserInterfaceManager Renderer => Game.UiManager;
			}
		}

		private static class GameCaptureApp
		{
			public static VideoCaptureApiEx Controller => Game.VideoCaptureApi;
			public static SettingsContainer VideoCaptureApi => Game.Settings;
		}

		/// <summary>
		/// Loc keys of the delete-recording questions.
		/// </summary>
		private static class LocDefs
		{
			public static class GlobalDefs
			{
				public const string StringKey_DeleteRecordingMessage = "StringKey_DeleteRecordingMessage";
				public const string StringKey_DeleteMultipleRecordingsMessage = "StringKey_DeleteMultipleRecordingsMessage";
				public const string StringKey_DeleteRecordingTitle = "StringKey_DeleteRecordingTitle";
				public const string StringKey_YesNo = "StringKey_YesNo";
				public const string StringKey_No = "StringKey_No";
			}
		}

		private static class AppGlobals
		{
			public static SettingsContainer Settings => Game.Settings;
		}

		private static class Logger
		{
			public static void TraceLine(System.Diagnostics.TraceLevel level, string text) { Game.VideoCaptureApi.TraceLine(level, text); }
		}
	}
}
