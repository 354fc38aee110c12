// Stand-in for Obvoto.BaseClasses.Streaming.CustomRtmp.CustomRtmpManager (the maker's framework
// library, not served): streaming to an RTMP server the user names; no account service.
namespace Obvoto.BaseClasses.Streaming.CustomRtmp
{
	public partial class CustomRtmpManager : StreamingManager
	{
	}
}
