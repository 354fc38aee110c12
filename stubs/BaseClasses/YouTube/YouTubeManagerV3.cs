// Stand-in for Obvoto.BaseClasses.YouTube.YouTubeManagerV3 (the maker's framework library, not
// served): an upload to YouTube. The service is not reachable from here: the upload ends as not
// allowed ("not available") without calling out.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.YouTube
{
	public partial class YouTubeManagerV3 : UploadManager, IYouTubeManager
	{
		public YouTubeManagerV3(int providerId, object streamingManager, BoolDelegate createChannel, UpdateTokensInSettingsDelegate updateTokens)
			: base(providerId)
		{
		}

		public bool WatchdogEnabled { get; set; }
		public bool IsPrivate { get; set; }
	}
}
