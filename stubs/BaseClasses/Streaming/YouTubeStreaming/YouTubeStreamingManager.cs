// Stand-in for Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager (the maker's
// framework library, not served): YouTube live streaming. YouTube's services are not reachable
// here (see StreamingManager): sign-in is refused, no categories, no live stream.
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
	}
}
