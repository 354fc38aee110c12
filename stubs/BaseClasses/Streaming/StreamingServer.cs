// Stand-in for Obvoto.BaseClasses.Streaming.StreamingServer (the maker's framework library, not
// served): an ingest server of a streaming service, as stored in the settings.
namespace Obvoto.BaseClasses.Streaming
{
	public partial class StreamingServer
	{
		public string name = "";
		public string url_template = "";

		public override string ToString()
		{
			return name;
		}
	}
}
