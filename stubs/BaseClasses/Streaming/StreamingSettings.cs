// Stand-in for Obvoto.BaseClasses.Streaming.StreamingSettings (the maker's framework library, not
// served): the transport, picture profile, delay, frame rate and archiving of a live stream.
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
		public StreamingType Type;
		public StreamingFormat Format;
		public int DelayStreamMs;
		public double frameRate;
		public bool archiveOnline;
	}
}
