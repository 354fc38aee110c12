// Stand-in for Obvoto.BaseClasses.VideoCaptureEncoderProfiles (the maker's framework library, not
// served): which of the system's media encoders the encoder profiles may use.
namespace Obvoto.BaseClasses
{
	public enum VideoCapture_MediaEncoders
	{
		None,
		AllCapture
	}

	public static partial class VideoCaptureEncoderProfiles
	{
		public static VideoCapture_MediaEncoders MediaEncodersEnabled { get; set; } = VideoCapture_MediaEncoders.None;
	}
}
