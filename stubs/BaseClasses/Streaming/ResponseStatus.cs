// Stand-in for Obvoto.BaseClasses.Streaming.ResponseStatus (the maker's framework library, not
// served): how a streaming server answered its last ping.
namespace Obvoto.BaseClasses.Streaming
{
	public enum ResponseStatus
	{
		None,
		NotConnected,
		Connected,
		Timeout,
		Error
	}
}
