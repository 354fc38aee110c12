// Stand-in for Obvoto.BaseClasses.Facebook.FacebookManager (the maker's framework library, not
// served): Facebook's sharing service. Its switches as the library keeps them; the service itself
// is not reachable here.
namespace Obvoto.BaseClasses.Facebook
{
	public partial class FacebookManager
	{
		public const string FACEBOOK_API_VERSION = "v2.12";
		public const bool FACEBOOK_VIDEO_UPLOAD_ENABLE_PUBLISH_ACTIONS = false;

		// Lets the application ask for the publish permission although the library does not.
		public static bool PublishActionsOverride { get; set; }
	}
}
