// Stand-in for Obvoto.BaseClasses.Streaming.StreamingTags (the maker's framework library, not
// served): what a live channel is told about the stream.
namespace Obvoto.BaseClasses.Streaming
{
	public partial class StreamingTags
	{
		public string Title;
		public string Status;
		public string Description;
		public string Game;
		public string Tags;
		public string CategoryId;
		public string Language;
		public StreamingPrivacy Privacy;
	}
}
