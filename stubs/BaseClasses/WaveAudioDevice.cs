// Stand-in for Obvoto.BaseClasses.WaveAudioDevice and WasapiAudioDevice (the maker's framework
// library, not served): the system's audio device lists (WaveOut, WASAPI). A change of the
// capture device is announced to them while it runs, so they do not take the device's endpoints
// for removed meanwhile.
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

	public static partial class WasapiAudioDevice
	{
		public static bool ActiveDeviceChanging { get; private set; }

		public static void ActiveDevice_Changed(bool changing)
		{
			ActiveDeviceChanging = changing;
		}
	}
}
