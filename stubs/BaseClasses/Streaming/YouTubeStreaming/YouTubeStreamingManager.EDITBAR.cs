// Stand-in for Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager (the maker's
// framework library, not served), the part the control bar and the edit sidebar call. YouTube is not
// reachable here: no broadcast exists (no address, not the default one), no strike against the
// channel is known, and long uploads are not confirmed (answered from a worker, without calling out).
using System.Threading.Tasks;

namespace Obvoto.BaseClasses.Streaming.YouTubeStreaming
{
	public partial class YouTubeStreamingManager
	{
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
	}
}
