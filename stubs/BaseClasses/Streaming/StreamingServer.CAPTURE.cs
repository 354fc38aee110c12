using System;

namespace Obvoto.BaseClasses.Streaming
{
	// The ping of an ingest server. The servers are not reachable here: a ping answers "not
	// connected" at once, without calling out.
	public partial class StreamingServer
	{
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
