// Stand-in for Obvoto.BaseClasses.Streaming.StreamingSettings (the maker's framework library, not
// served): how a stream is sent (transport, encoder profile, delay, frame rate, archive).
namespace Obvoto.BaseClasses.Streaming
{
	public enum StreamingType
	{
		HTTP,
		RTMP,
		RTP,
		FTL
	}

	public enum StreamingFormat
	{
		Profile0,
		Profile1,
		Profile2,
		Profile3,
		Profile4
	}

	public partial class StreamingSettings
	{
		public StreamingType Type = StreamingType.RTMP;
		public StreamingFormat Format = StreamingFormat.Profile2;
		public int DelayStreamMs;
		public double frameRate;
		public bool archiveOnline;
	}
}
