// Stand-in for Obvoto.BaseClasses.YouTube.IYouTubeManager (the maker's framework library, not
// served): what every YouTube upload reports besides the upload itself.
namespace Obvoto.BaseClasses.YouTube
{
	public partial interface IYouTubeManager
	{
		bool IsPrivate { get; }
	}
}
