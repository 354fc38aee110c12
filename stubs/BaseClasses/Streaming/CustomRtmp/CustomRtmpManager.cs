// Stand-in for Obvoto.BaseClasses.Streaming.CustomRtmp.CustomRtmpManager (the maker's framework
// library, not served): streaming to an RTMP server the user names; no account service, so its
// token (the stream key) is answered as valid, without calling out; the server itself takes the key
// or refuses it when the stream starts.
namespace Obvoto.BaseClasses.Streaming.CustomRtmp
{
	public partial class CustomRtmpManager : StreamingManager
	{
		public override void ValidateAccessToken(string accessToken, BoolDelegate validated)
		{
			Answer(() => validated?.Invoke(true));
		}
	}
}
