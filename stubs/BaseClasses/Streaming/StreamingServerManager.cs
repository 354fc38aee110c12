// Stand-in for Obvoto.BaseClasses.Streaming.StreamingServerManager (the maker's framework library,
// not served): where the platforms' server lists are downloaded from. Nothing is downloaded here.
namespace Obvoto.BaseClasses.Streaming
{
	public partial class StreamingServerManager
	{
		public class StreamingServerApi
		{
			public string StreamingServersUrl { get; private set; }

			public void SetStreamingServers(string url)
			{
				StreamingServersUrl = url;
			}
		}
	}
}
