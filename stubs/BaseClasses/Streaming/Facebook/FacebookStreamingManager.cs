// Stand-in for Obvoto.BaseClasses.Streaming.Facebook.FacebookStreamingManager (the maker's
// framework library, not served): Facebook live streaming, not reachable here (see
// StreamingManager). A stream never starts, so it never reaches its maximum duration.
namespace Obvoto.BaseClasses.Streaming.Facebook
{
	public delegate void FacebookMaxDurationDelegate(string destinationId, int maximumDurationSeconds);

	public enum FacebookPublishingType
	{
		TIMELINE,
		PAGE,
		GROUP,
		EVENT,
		OBVOTO_PAGE
	}

	public partial class FacebookStreamingManager : StreamingManager
	{
		public event FacebookMaxDurationDelegate ReachedMaximumDuration;

		public FacebookStreamingManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}
	}
}
