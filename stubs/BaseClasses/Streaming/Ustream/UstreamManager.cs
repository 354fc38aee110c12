// Stand-in for Obvoto.BaseClasses.Streaming.Ustream.UstreamManager (the maker's framework library, not served):
// the Ustream platform's streaming services, which are not reachable here (see StreamingManager).
namespace Obvoto.BaseClasses.Streaming.Ustream
{
	public partial class UstreamManager : StreamingManager
	{
		public UstreamManager(string clientId, string clientSecret) : base(clientId, clientSecret)
		{
		}
	}
}
