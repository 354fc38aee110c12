using System;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// Recording statistics of the running recording or stream copy, as the control bar shows
	/// them and hands them to the usage statistics: duration in ms, size in KB, start time.
	/// </summary>
	public class RecordingStatistics
	{
		public ulong durationMs = 0;
		public long sizeKB = 0;
		public DateTime recordingStarted = DateTime.MinValue;
		public DateTime streamingStarted = DateTime.MinValue;
	}
}
