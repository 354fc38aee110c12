// Stand-in for Obvoto.BaseClasses.Facebook.FacebookManager (the maker's framework library, not
// served): a post or video upload to Facebook, the Graph API version the library speaks and whether
// video uploads publish actions. The service is not reachable from here: the upload ends as not
// allowed ("not available") without calling out.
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

		public const string FACEBOOK_API_VERSION = "v2.8";

		public const bool FACEBOOK_VIDEO_UPLOAD_ENABLE_PUBLISH_ACTIONS = false;

		// Lets the application ask for the publish permission although the library does not.
		public static bool PublishActionsOverride { get; set; }
	}
}
