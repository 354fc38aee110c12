namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureControlBar
	{
		/// <summary>
		/// Selects the edit page's last clip once the main window's queued work has run.
		/// </summary>
		private void Edit_SelectLastClipAsync()
		{
			GameCaptureSidebarEdit sidebarEdit = Game.UiManager.SidebarEdit;
			sidebarEdit.BeginInvoke(new System.Windows.Forms.MethodInvoker(sidebarEdit.ListBoxClips_SelectLastItem));
		}

		/// <summary>
		/// The service a web page overlay shows, for the usage statistics: the host of its address
		/// without "www.", or the address itself when it is no URL.
		/// </summary>
		private static string GetServiceNameOfWebAddress(string address)
		{
			System.Uri uri;
			if (!System.Uri.TryCreate(address, System.UriKind.Absolute, out uri) || string.IsNullOrEmpty(uri.Host)) return address;
			return uri.Host.StartsWith("www.") ? uri.Host.Substring(4) : uri.Host;
		}

		/// <summary>
		/// Logs an event of the overlay code to the given API's trace, at the level's trace level.
		/// </summary>
		private static void LogEvent(Obvoto.VideoCapture.VideoCaptureApiEx api, Obvoto.BaseClasses.LogLevelType level, int code, string text)
		{
			System.Diagnostics.TraceLevel traceLevel = level == Obvoto.BaseClasses.LogLevelType.log_Error ? System.Diagnostics.TraceLevel.Error : level == Obvoto.BaseClasses.LogLevelType.log_Warning ? System.Diagnostics.TraceLevel.Warning : System.Diagnostics.TraceLevel.Info;
			if (api != null)
				api.TraceLine(traceLevel, code == 0 ? text : code + ": " + text);
		}
	}
}
