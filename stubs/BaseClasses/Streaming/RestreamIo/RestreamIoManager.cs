// Stand-in for Obvoto.BaseClasses.Streaming.RestreamIo.RestreamIoManager (the maker's framework
// library, not served): the RestreamIo platform's streaming services, which are not reachable here
// (see StreamingManager). The ingest-server list address the main window sets from the remote
// configuration is kept; the service is not called.
namespace Obvoto.BaseClasses.Streaming.RestreamIo
{
	public partial class RestreamIoManager : StreamingManager
	{
		public RestreamIoManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}

		public string IngestServersUrl { get; set; } = "";
	}
}
