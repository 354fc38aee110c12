using System.Collections.Generic;

namespace VideoCaptureFilterProperties.Localization
{
    internal static class Strings_English
    {
        internal static readonly Dictionary<string, string> TRANSLATIONS = new Dictionary<string, string>
        {
            { "InputDeviceXbox1", "Xbox One" },
            { "InputDeviceXbox360", "Xbox 360" },
            { "InputDevicePlaystation4", "PlayStation 4" },
            { "InputDevicePlaystation3", "PlayStation 3" },
            { "InputDevicePC", "PC" },
            { "InputDeviceIPad", "iPad" },
            { "InputDevice-i-Pod", "iPod / iPhone" },
            { "InputDeviceWiiU", "Wii U" },
            { "InputDeviceSwitch", "Switch" },
            { "InputDeviceAnyOther", "Other" },
            { "VideoInputHDMI", "HDMI" },
            { "VideoInputComponent", "Component" },
            { "VideoInputComposite", "Composite" },
            { "VideoInputSVideo", "S-Video" },
            { "VideoProfile480", "480p" },
            { "VideoProfile720p", "720p" },
            { "VideoProfile1080p", "1080p" },
            { "AudioGainM90dB", "Muted" },
            { "VideoModeUnknown", "Unknown video mode" },
            { "StatusNoDevice", "No device connected" },
            { "StatusNoAudioDevice", "No audio device" },
            { "StatusBlockedAt", "Signal blocked at {0}" },
            { "NoDevice", "Nothing attached to the input" },
            { "DroppedFrames", "Dropped frames: {0} fps" },
            { "Prefer full frame rate when available (up to {0}fps).", "Prefer full frame rate when available (up to {0}fps)." },
            { "CheckUpdatesErrorTitle", "Update check failed" },
            { "CheckUpdatesErrorMessage", "The update server could not be reached." },
            { "CheckUpdatesErrorButtonOk", "OK" },
            { "GC_FormAbout_WindowText", "About" },
        };
    }
}
