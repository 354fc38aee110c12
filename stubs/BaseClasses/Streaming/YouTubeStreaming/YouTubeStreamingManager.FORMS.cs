// Stand-in for Obvoto.BaseClasses.Streaming.YouTubeStreaming.YouTubeStreamingManager (the maker's
// framework library, not served): the service addresses the main window sets from the remote
// configuration. They are kept; the service is not called.
namespace Obvoto.BaseClasses.Streaming.YouTubeStreaming
{
	public partial class YouTubeStreamingManager
	{
		public string RevokeTokenUrl { get; set; } = "";

		public string LiveControlRoomUrl { get; set; } = "";
	}
}
