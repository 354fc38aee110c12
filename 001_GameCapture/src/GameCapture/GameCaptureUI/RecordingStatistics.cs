using System;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// Duration, size and start time of the running recording or stream copy, as the control bar
	/// shows them and hands them to the usage statistics.
	/// </summary>
	public class RecordingStatistics
	{
		public ulong recordingDurationMs = 0;
		public long recordingSizeKB = 0;
		public DateTime recordingStarted = DateTime.MinValue;
		public DateTime streamingStarted = DateTime.MinValue;
	}
}
