// Stand-in for Obvoto.BaseClasses.YouTube.YouTubeUploadSettings (the maker's framework library, not
// served): a YouTube upload's settings, with the account it goes to.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.YouTube
{
	public partial class YouTubeUploadSettings : UploadSettings
	{
		public Common.AccessToken accessToken;
	}
}
