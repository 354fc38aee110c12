// Stand-in for Obvoto.BaseClasses.Streaming.RestreamIo.RestreamIoManager (the maker's framework
// library, not served): the ingest-server list address the main window sets from the remote
// configuration. It is kept; the service is not called.
namespace Obvoto.BaseClasses.Streaming.RestreamIo
{
	public partial class RestreamIoManager
	{
		public string IngestServersUrl { get; set; } = "";
	}
}
