// Stand-in for Obvoto.BaseClasses.Twitter.TwitterUploadSettings (the maker's framework library, not
// served): a tweet's settings.
using Obvoto.BaseClasses.Upload;

namespace Obvoto.BaseClasses.Twitter
{
	public partial class TwitterUploadSettings : UploadSettings
	{
	}
}
