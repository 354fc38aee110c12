using Obvoto.VideoCapture;

namespace GameCapture
{
	// The main window and the dialogs reach the application hub (Game) through GameCaptureGlobals
	// under these names; each name hands on to Game's own member.
	public static partial class GameCaptureGlobals
	{
		internal sealed class HubInstance
		{
			public SettingsContainer theSettingsContainer { get { return Game.Settings; } }
			public VideoCaptureApiEx theVideoCaptureApi { get { return Game.VideoCaptureApi; } }
			public UserInterfaceManager theSidebarCaptureForm { get { return Game.UiManager; } }
		}

		internal static readonly HubInstance theInstance = new HubInstance();

		internal static SettingsContainer Settings { get { return Game.Settings; } }
		internal static SettingsContainer instance { get { return Game.Settings; } }
		internal static VideoCaptureApiEx TheVideoCaptureDeviceManager { get { return Game.VideoCaptureApi; } }
		internal static VideoCaptureApiEx CaptureLib { get { return Game.VideoCaptureApi; } }
		internal static UserInterfaceManager ApplicationViewController { get { return Game.UiManager; } }

		internal static bool IsPerformanceSufficient_StreamCommand() { return Game.IsPerformanceSufficient_StreamCommand(); }
	}
}
