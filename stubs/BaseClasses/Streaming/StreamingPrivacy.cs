// Stand-in for Obvoto.BaseClasses.Streaming.StreamingPrivacy (the maker's framework library, not
// served): who may watch a stream.
namespace Obvoto.BaseClasses.Streaming
{
	public enum StreamingPrivacy
	{
		Public,
		Unlisted,
		Private,
		Limited,
		Friends,
		Subscribers,
		Fans,
		Me,
		Group,
		EveryOne
	}
}
