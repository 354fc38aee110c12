// Stand-in for Obvoto.BaseClasses.Streaming.RestreamIo.RestreamIoManager (the maker's framework library, not served):
// the RestreamIo platform's streaming services, which are not reachable here (see StreamingManager).
namespace Obvoto.BaseClasses.Streaming.RestreamIo
{
	public partial class RestreamIoManager : StreamingManager
	{
		public RestreamIoManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}
	}
}
