// Stand-in for Obvoto.BaseClasses.WaveAudioDevice (the maker's framework library, not served): the
// system's WaveOut audio device list. A change of the capture device is announced to it while it
// runs, so it does not take the device's endpoints for removed meanwhile.
namespace Obvoto.BaseClasses
{
	public static partial class WaveAudioDevice
	{
		public static bool ActiveDeviceChanging { get; private set; }

		public static void ActiveDevice_Changed(bool changing)
		{
			ActiveDeviceChanging = changing;
		}
	}
}
