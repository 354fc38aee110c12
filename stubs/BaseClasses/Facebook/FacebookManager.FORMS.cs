// Stand-in for Obvoto.BaseClasses.Facebook.FacebookManager (the maker's framework library, not
// served): the Graph API version the library speaks, and whether video uploads publish actions.
namespace Obvoto.BaseClasses.Facebook
{
	public partial class FacebookManager
	{
		public const string FACEBOOK_API_VERSION = "v2.8";

		public const bool FACEBOOK_VIDEO_UPLOAD_ENABLE_PUBLISH_ACTIONS = false;
	}
}
