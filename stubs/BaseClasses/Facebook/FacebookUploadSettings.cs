// Stand-in for Obvoto.BaseClasses.Facebook.FacebookUploadSettings (the maker's framework library,
// not served): a Facebook post's settings: the account, a video (media) or a link, and who sees it.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Facebook
{
	public partial class FacebookUploadSettings : UploadSettings
	{
		public Common.AccessToken accessToken;
		public bool isMedia;
		public FacebookPrivacy privacy;
	}
}
