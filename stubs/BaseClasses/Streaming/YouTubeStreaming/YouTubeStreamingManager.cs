// Stand-in for Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager (the maker's
// framework library, not served): YouTube live streaming. YouTube's services are not reachable here
// (see StreamingManager): sign-in is refused, no categories, no live stream; no broadcast exists
// (no address, not the default one), no strike against the channel is known, and long uploads are
// not confirmed (answered from a worker, without calling out). The service addresses the main
// window sets from the remote configuration are kept; the service is not called.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obvoto.BaseClasses.Streaming.YouTubeStreaming
{
	public partial class YouTubeStreamingManager : StreamingManager
	{
		public const int LIVE_TRANSITION_DURATION_MS = 10000;

		public YouTubeStreamingManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}

		public string CredentialBasePath { get; set; } = "";
		public string AuthCodeRegEx { get; set; } = "";
		public bool UseMonitorStream { get; set; }
		public string LiveStreamId { get; private set; } = "";
		public int LastTransitionDurationMs { get; private set; }

		public List<YouTubeVideoCategory> GetVideoCategories(string accessToken, string regionCode, string languageCode)
		{
			return new List<YouTubeVideoCategory>();
		}

		public Task<DialogResult> UseManagedBrowserToLoginAsync(string logoutUrl)
		{
			return Task.FromResult(DialogResult.Cancel);
		}

		public Task<string> ChangeCredentials(string user, bool forceLogin)
		{
			return Task.FromResult<string>(null);
		}

		public Task ClearCredentials(string user)
		{
			return Task.CompletedTask;
		}

		public string LiveStreamUrl
		{
			get { return ""; }
		}

		public bool WasDefaultLiveBroadcast
		{
			get { return false; }
		}

		public bool IsChannelInGoodStanding(string accessToken)
		{
			return true;
		}

		public void AreLongUploadsAllowed(string accessToken, BoolDelegate answer)
		{
			Task.Run(() => answer?.Invoke(false));
		}

		public string RevokeTokenUrl { get; set; } = "";

		public string LiveControlRoomUrl { get; set; } = "";
	}
}
