// Stand-in for Obvoto.BaseClasses.Resources.Strings (the maker's framework library, not served):
// the library's own texts that its callers show.
namespace Obvoto.BaseClasses.Resources
{
	public static partial class Strings
	{
		public static string CaptureUI_AudioGain_DBString { get { return " dB"; } }

		public static string UsageStatistics_SoundCaptureEventType_Audio { get { return "Sound Capture Audio ({0})"; } }
	}
}
