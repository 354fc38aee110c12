// Stand-in for Obvoto.BaseClasses.Streaming.StreamingManager (the maker's framework library, not
// served), the part the control bar calls: ending a broadcast on the platform. The platforms are
// not reachable here: the answer is "service unavailable", from a worker, without calling out.
using System.Net;
using System.Threading.Tasks;

namespace Obvoto.BaseClasses.Streaming
{
	public partial class StreamingManager
	{
		public void StopStreaming(string accessToken, bool waitForCompletion, HttpStatusDelegate answer)
		{
			Task.Run(() => answer?.Invoke(HttpStatusCode.ServiceUnavailable));
		}
	}
}
