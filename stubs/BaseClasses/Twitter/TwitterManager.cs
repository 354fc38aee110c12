// Stand-in for Obvoto.BaseClasses.Twitter.TwitterManager (the maker's framework library, not
// served): a tweet with a video. The service is not reachable from here: the upload ends as not
// allowed ("not available") without calling out.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Twitter
{
	public partial class TwitterManager : UploadManager
	{
		public TwitterManager(int providerId, string consumerKey, string consumerSecret, int chunkSizeBytes)
			: base(providerId)
		{
		}
	}
}
