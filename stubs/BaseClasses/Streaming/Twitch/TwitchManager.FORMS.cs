// Stand-in for Obvoto.BaseClasses.Streaming.Twitch.TwitchManager (the maker's framework library, not
// served): the ingest-server list address the main window sets from the remote configuration. It is
// kept; the service is not called.
namespace Obvoto.BaseClasses.Streaming.Twitch
{
	public partial class TwitchManager
	{
		public string IngestServersUrl { get; set; } = "";
	}
}
