/*
 * Defines the values shared between the properties program and the native capture filter. These
 * are name constants, plain enums for user-facing choices, bit-flag enums for the capture API, and
 * sequential Unicode structs whose field order, sizes and marshalling attributes set their
 * unmanaged layout. Two static helpers turn the plain choices into API flag values. The expanded
 * settings struct embeds the standard one, then its own fields, a fixed reserved block, and a
 * trailing version number.
 */
using System.Runtime.InteropServices;

using Obvoto.VideoCapture;

namespace VideoCaptureFilterProperties
{
    /// <summary>
    /// Entire class VideoCaptureFilterSettings
    /// 
    /// The class VideoCaptureFilterSettings defines several expected constant string components
    /// used throughout our capture and testing tools ...
    /// 
    /// Additionally, a multitude of enumerations are defined.  Most of these should be self explanatory.
    /// The "SettingsEx" is the expanded settings structure, while "Settings" is the standard settings
    /// structure ...
    /// 
    /// </summary>

	public class VideoCaptureFilterSettings
	{
        #region Constants

        public const string VIDEO_CAPTURE_FILTER_PROPERTIES_WINDOW_NAME = @"Game Capture HD - Properties";
        public const string VIDEO_CAPTURE_FILTER_COMPANY_NAME_SHORT = @"Obvoto";
        public const string VIDEO_CAPTURE_FILTER_COMPANY_NAME_LONG = @"Obvoto Systems";
        public const string VIDEO_CAPTURE_FILTER_PRODUCT_NAME_LONG = @"Game Capture HD";
        public const string VIDEO_CAPTURE_FILTER_NAME_SHORT = @"VideoCaptureFilter";
        public const string VIDEO_CAPTURE_FILTER_SETTINGS_FILENAME = @"Settings.xml";
        public const string VIDEO_CAPTURE_FILTER_FILENAME = @"VideoCaptureFilter.ax";
        public const string VIDEO_CAPTURE_FILTER_WINDOW_NAME = @"VideoCaptureFilterMessageWindow";
        public const string VIDEO_CAPTURE_FILTER_SETTINGS_APP_FILENAME = @"VideoCaptureFilterProperties.exe";

        #endregion // Constants

        #region Public Enumerations

        /// <summary>
        /// Members take implicit values from Invalid = 0 upward, which makes Invalid the default in
        /// a fresh Settings. Inserting a member anywhere but the end would renumber later ones and
        /// change the integers written into marshalled settings.
        /// </summary>
        public enum InputDevice
        {
            Invalid,
            Xbox360,
            Playstation3,
            iPad,
            iPodiPhone,
            Wii,
            Other,
            WiiU,
            XBox_One,
            Playstation4,
            PC,
            Switch,
        }

        public enum VideoInput
        {
            Invalid,
            Composite,
            SVideo,
            Component,
            Hdmi,
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SignalInfo
        {
            public VIDEO_CAPTURE_FILTER_SIGNAL_STATE signalState;
            public int videoWidth;
            public int videoHeight;
            [MarshalAs(UnmanagedType.I1)]
            public bool isInterlaced;
            public double frameRate;
            [MarshalAs(UnmanagedType.I1)]
            public bool isHdcpProtected;
        }

        /// <summary>
        /// Each profile is a single bit (1, 2, 4, 8, 16), so profiles can be combined as a mask;
        /// for example Profile_480 | Profile_720 is 4 + 8 = 12.
        /// </summary>
        public enum VidEncProfile
        {
            Profile_Invalid = 0,
            Profile_240 = 1 << 0,
            Profile_360 = 1 << 1,
            Profile_480 = 1 << 2,
            Profile_720 = 1 << 3,
            Profile_1080 = 1 << 4,
        }

        public enum VIDEO_CAPTURE_VIDEO_INPUT
        {
            VIDEO_CAPTURE_VIDEO_INPUT_INVALID = 0,

            VIDEO_CAPTURE_VIDEO_INPUT_COMPOSITE = 1 << 0,                                           // composite
            VIDEO_CAPTURE_VIDEO_INPUT_SVIDEO = 1 << 1,                                              // s-video
            VIDEO_CAPTURE_VIDEO_INPUT_COMPONENT = 1 << 2,                                           // component
            VIDEO_CAPTURE_VIDEO_INPUT_HDMI = 1 << 3,                                                // hdmi
            VIDEO_CAPTURE_VIDEO_INPUT_SCART = 1 << 4,                                               // scart
            VIDEO_CAPTURE_VIDEO_INPUT_HDMI_ANALOG_AUDIO_DEPRECATED = 1 << 5,                        // hdmi, but with analog audio support (deprecated)

            /// <summary>
            /// MIN and MAX are aliases of the first and last flags, spanning 1 to 32, not extra
            /// values. A switch that lists both MIN and COMPOSITE as cases will not compile because
            /// the constants are equal.
            /// </summary>
            VIDEO_CAPTURE_VIDEO_INPUT_MIN = VIDEO_CAPTURE_VIDEO_INPUT_COMPOSITE,
            VIDEO_CAPTURE_VIDEO_INPUT_MAX = VIDEO_CAPTURE_VIDEO_INPUT_HDMI_ANALOG_AUDIO_DEPRECATED
        }

        public enum VIDEO_CAPTURE_AUDIO_INPUT
        {
            VIDEO_CAPTURE_AUDIO_INPUT_INVALID = 0,

            VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_HDMI = 1 << 0,                                       // embedded audio data in hdmi
            VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_ANALOG = 1 << 1,                                     // embedded audio data in analog stream
            VIDEO_CAPTURE_AUDIO_INPUT_SOUND_CARD = 1 << 2,                                          // sound card

            /// <summary>
            /// The audio range likewise runs from 1 (EMBEDDED_HDMI) to 4 (SOUND_CARD).
            /// </summary>
            VIDEO_CAPTURE_AUDIO_INPUT_MIN = VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_HDMI,
            VIDEO_CAPTURE_AUDIO_INPUT_MAX = VIDEO_CAPTURE_AUDIO_INPUT_SOUND_CARD
        }

        /// <summary>
        /// NotSet is -1, outside the sequence, and Waiting is 0, so the rest count on from 1
        /// (NoDevice) to 6 (NoAudioDevice). A default Mode value is Waiting, not NotSet.
        /// </summary>
        public enum Mode
        {
            NotSet = -1,
            Waiting = 0,

            NoDevice,
            NoSignal,
            FormatNotSupported,
            Streaming,
            DeviceInUse,

            NoAudioDevice,
        }
        
        public enum ColorRange
        {
            Invalid,
            Full,
            Limited,
            Shoot
        }      

        /// <summary>
        /// This is the standard settings structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
        public struct Settings
        {
            /// <summary>
            /// With the Unicode charset this becomes an inline buffer of 256 UTF-16 characters (512
            /// bytes). That holds at most 255 characters plus the terminator, and longer names are
            /// truncated when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=256)]
            public string deviceName;
            public InputDevice inputDevice;
            public VideoInput videoInput;
            public VidEncProfile profile;
            
            /// <summary>
            /// UnmanagedType.Bool marshals as a 4-byte value. SignalInfo instead uses one-byte I1
            /// bools, so the two structs differ deliberately in bool width.
            /// </summary>
            [MarshalAs(UnmanagedType.Bool)]
            public bool useAnalogAudioInput;
            public ColorRange hdmiColorRange;
            public int brightness;
            public int contrast;
            public int saturation;
            public int hue;
            public int analogAudioGain;
            public int digitalAudioGain;
            [MarshalAs(UnmanagedType.Bool)]
            public bool preserveInputFormat;
            [MarshalAs(UnmanagedType.Bool)]
            public bool stretchStandardDefinitionInput;
        }

        /// <summary>
        /// This is the expanded settings structure, which wraps the standard settings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SettingsEx
        {
            public Settings settings;
            [MarshalAs(UnmanagedType.Bool)]
            public bool enableFullFrameRate;
            public int deviceIndex;

            /// <summary>
            /// This field has no MarshalAs attribute. A bool inside a marshalled struct defaults to
            /// the same 4-byte form as its neighbours.
            /// </summary>
            public bool audioGainshowDb;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string lastSkippedUpdate;
            [MarshalAs(UnmanagedType.Bool)]
            public bool checkForBetaVersions;
            /// <summary>
            /// This fills fixed space between the named fields and interfaceVersion, which keeps
            /// the total size constant. A field added before it must be taken out of this block; a
            /// new 4-byte int, for example, would need SizeConst to drop to 19940.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19944)]
            public byte[] reserved;
            public uint interfaceVersion;              // this must be last in order to make sure that the sizes won't change with new members
        }

        #endregion // Public Enumerations

        #region Helper Methods

        /// <summary>
        /// Each plain VideoInput maps to its single-bit API flag. Invalid or any undefined value
        /// falls to the default branch and yields the 0 flag, and SCART and the deprecated
        /// HDMI-analog flag are never returned.
        /// </summary>
        public static VIDEO_CAPTURE_VIDEO_INPUT GetVideoInput_Api(VideoInput videoInput)
        {
            switch (videoInput)
            {
                case VideoInput.Composite:
                    return VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_COMPOSITE;
                case VideoInput.SVideo:
                    return VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_SVIDEO;
                case VideoInput.Component:
                    return VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_COMPONENT;
                case VideoInput.Hdmi:
                    return VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_HDMI;
                default:
                    return VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_INVALID;
            }
        }

        /// <summary>
        /// Only two of the three audio flags can come out: true gives EMBEDDED_ANALOG (2), false
        /// gives EMBEDDED_HDMI (1), and SOUND_CARD is never produced.
        /// </summary>
        public static VIDEO_CAPTURE_AUDIO_INPUT GetAudioInput_Api(bool useAnalogAudioInput)
        {
            return useAnalogAudioInput ? VIDEO_CAPTURE_AUDIO_INPUT.VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_ANALOG : VIDEO_CAPTURE_AUDIO_INPUT.VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_HDMI;
        }

        #endregion // Helper Methods
        
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct AudioLevel
        {
            /// <summary>
            /// The form's audio level handler sends leftDb to the brightness bar and rightDb to the
            /// contrast bar.
            /// </summary>
            public float leftDb, rightDb;
        }

        #region Stats for Nerds

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct DroppedFramesInfo
        {
            public int intervalMs;
            public int numFramesDropped;
            public int numFramesReceived;
            /// <summary>
            /// Under default sequential packing this double aligns to 8 bytes. After the three
            /// ints, which end at offset 12, it starts at 16 and the struct is 24 bytes.
            /// </summary>
            public double percentFramesDropped;
        }

        #endregion // Stats for Nerds
    } // <<< End public class VideoCaptureFilterSettings
} // <<< End namespace VideoCaptureFilterProperties
