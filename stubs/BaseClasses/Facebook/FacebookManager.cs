// Stand-in for Obvoto.BaseClasses.Facebook.FacebookManager (the maker's framework library, not
// served): a post or video upload to Facebook. The service is not reachable from here: the upload
// ends as not allowed ("not available") without calling out.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Facebook
{
	public partial class FacebookManager : UploadManager
	{
		public FacebookManager(int providerId, object streamingManager, UpdateTokensInSettingsDelegate updateTokens, bool videoUploadEnabled)
			: base(providerId)
		{
		}

		public FacebookPrivacy FacebookPrivacyLevel { get; set; }
	}
}
