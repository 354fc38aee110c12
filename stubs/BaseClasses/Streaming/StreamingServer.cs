// Stand-in for Obvoto.BaseClasses.Streaming.StreamingServer (the maker's framework library, not
// served): an ingest server of a streaming service, as stored in the settings, and its ping. The
// servers are not reachable here: a ping answers "not connected" at once, without calling out.
using System;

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

		public ResponseStatus Status = ResponseStatus.None;
		public long ResponseMs = -1;

		public event EventHandler StatusChanged;

		public void StartResponseTimer(int timeoutMs, int count = 1)
		{
			ResponseMs = -1;
			Status = ResponseStatus.NotConnected;
			StatusChanged?.Invoke(this, EventArgs.Empty);
		}

		public void StopResponseTimer()
		{
		}
	}
}
