// Stand-in for Obvoto.BaseClasses.WasapiAudioDevice (the maker's framework library, not served): the
// system's WASAPI audio device list. A change of the capture device is announced to it while it
// runs, so it does not take the device's endpoints for removed meanwhile.
namespace Obvoto.BaseClasses
{
	public static partial class WasapiAudioDevice
	{
		public static bool ActiveDeviceChanging { get; private set; }

		public static void ActiveDevice_Changed(bool changing)
		{
			ActiveDeviceChanging = changing;
		}
	}
}
