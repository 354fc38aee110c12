// Stand-in for Obvoto.BaseClasses.Streaming.StreamingStatistics (the maker's framework library, not
// served): what a streaming service reports about a running stream.
namespace Obvoto.BaseClasses.Streaming
{
	public partial class StreamingStatistics
	{
		public int numViews;
	}
}
