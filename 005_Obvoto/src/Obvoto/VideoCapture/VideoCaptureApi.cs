/*
 * Declares the enumerations and structures that carry capture, encoding, playback and export
 * settings between managed code and a native library. Each structure uses sequential layout with
 * explicit string, array and boolean marshaling, so field order and sizes must stay matched to the
 * native definitions. The enumerations use XmlEnum attributes so that XmlSerializer reads and
 * writes the given strings rather than the member names. Several enumerations also define alias
 * members (Min, Max, Invalid) that share a value with another member. The code has no methods; it
 * only defines data shapes.
 */
namespace Obvoto.VideoCapture
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.ComponentModel;
    using System.Drawing;

    #region Enumerations

    //-------------------------------------------------------------------------
    //  Audio Encoder Options
    //-------------------------------------------------------------------------
    //
    //  Automatic encoder selection and specific encoder types
    //
    public enum VideoCapture_AudEncProvider
    {
        [System.Xml.Serialization.XmlEnum("Def")]
        Def = 0,
        /// <summary>
        /// XmlSerializer writes this member as "McDef", not "Mc", so stored settings must use that
        /// string to round-trip.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("McDef")]
        Mc = 1,
        [System.Xml.Serialization.XmlEnum("McFhg")]
        McFhg = 2,
        /// <summary>
        /// The explicit values leave gaps (3 to 5, 7 to 9), so an integer from outside that falls
        /// in a gap casts to a value with no name.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("FFMPEG")]
        FFMPEG = 6,
        [System.Xml.Serialization.XmlEnum("Mf")]
        Mf = 10,

    };

    //
    //  Audio encoding formats
    //
    public enum VideoCapture_AudEncType
    {
        [System.Xml.Serialization.XmlEnum("Auto")]
        Auto,
        [System.Xml.Serialization.XmlEnum("AAC")]
        AAC,
        [System.Xml.Serialization.XmlEnum("MPEG")]
        MPEG,
        /// <summary>
        /// Min and Max span only AAC (1) to MPEG (2); Auto (0) lies below Min, so a loop from Min
        /// to Max visits only the two concrete formats. Because these aliases share values,
        /// Enum.ToString may return either name for 1 or 2.
        /// </summary>
        Min = VideoCapture_AudEncType.AAC,
        Max = VideoCapture_AudEncType.MPEG,
    };

    //-------------------------------------------------------------------------
    //  Video Capture Settings
    //-------------------------------------------------------------------------
    //
    //  Aspect ratio
    //
    public enum VideoCapture_AspectRatio
    {
        [System.Xml.Serialization.XmlEnum("Invalid")]
        Invalid = -1,
        [System.Xml.Serialization.XmlEnum("4:3")]
        Format_4_3 = 0,
        /// <summary>
        /// The XmlEnum strings "4:3" and "16:9" are what serialized settings contain. The alias
        /// below has the value 1, so it compares equal to Format_16_9.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("16:9")]
        Format_16_9 = 1,
        // names the callers use for the values above
        VideoCapture_AspectRatio_16to9 = Format_16_9,
    }

    //
    //  Audio sources for video capture
    //
    public enum VideoCapture_AudioInput
    {
        [System.Xml.Serialization.XmlEnum("Invalid")]
        Invalid = 0x00,
        /// <summary>
        /// The values are single bits (1, 2, 4), but the enum has no Flags attribute, so ToString
        /// on a combination such as 3 prints the number. A range walk from Min (1) to Max (4) also
        /// passes 3, which has no name.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("Embedded_HDMI")]
        Embedded_HDMI = 0x01,
        [System.Xml.Serialization.XmlEnum("Embedded_Analog")]
        Embedded_Analog = 0x02,
        [System.Xml.Serialization.XmlEnum("SoundCard")]
        SoundCard = 0x04,
        Min = VideoCapture_AudioInput.Embedded_HDMI,
        Max = VideoCapture_AudioInput.SoundCard,
    }

    //
    //  Color Range
    //
    public enum VideoCapture_ColorRange
    {
        /// <summary>
        /// Invalid below aliases Unspecified, so a check against Invalid also matches 0 as read
        /// from serialized or native data.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("Unspecified")]
        Unspecified = 0
      , [System.Xml.Serialization.XmlEnum("Full")]
        Full = 1
      , [System.Xml.Serialization.XmlEnum("Limited")]
        Limited = 2
      , [System.Xml.Serialization.XmlEnum("Shoot")]
        Shoot = 3,
        // names the callers use for the values above
        Invalid = Unspecified,
    }

    //
    //  Selectable features in the configuration UI
    //
    public enum VideoCapture_DeviceSetting
    {
        /// <summary>
        /// Each member occupies one bit, 0x1 through 0x800, so several settings combine into one
        /// mask and are tested with a bitwise AND. For example, ColorRange | Leds gives 0x50. None
        /// serializes as "Invalid".
        /// </summary>
        [System.Xml.Serialization.XmlEnum("Invalid")]
        None = 0
      , [System.Xml.Serialization.XmlEnum("FirmwareUpdate")]
        FirmwareUpdate = 0x00000001
      , [System.Xml.Serialization.XmlEnum("ChargePump")]
        ChargePump = 0x00000002
      , [System.Xml.Serialization.XmlEnum("LatchDelay")]
        LatchDelay = 0x00000004
      , [System.Xml.Serialization.XmlEnum("AnalogAudioGain")]
        AnalogAudioGain = 0x00000008
      , [System.Xml.Serialization.XmlEnum("ColorRange")]
        ColorRange = 0x00000010
      , [System.Xml.Serialization.XmlEnum("1080p60")]
        Enc1080p60 = 0x00000020
      , [System.Xml.Serialization.XmlEnum("Leds")]
        Leds = 0x00000040
      , [System.Xml.Serialization.XmlEnum("ProgressiveEncodingOnly")]
        ProgressiveEncodingOnly = 0x00000080
      , [System.Xml.Serialization.XmlEnum("1080pFrom1080i")]
        Enc1080pFrom1080i = 0x00000100
      , [System.Xml.Serialization.XmlEnum("UsbPipeMode")]
        UsbPipeMode = 0x00000200
      , [System.Xml.Serialization.XmlEnum("AudioFrameBufferSize")]
        AudioFrameBufferSize = 0x00000400
      , [System.Xml.Serialization.XmlEnum("InterlacedVideo")]
        InterlacedVideo = 0x00000800
    };

    //
    //  Obvoto device types
    //
    public enum VideoCapture_DeviceType
    {
        [System.Xml.Serialization.XmlEnum("Invalid")]
        Invalid = 0x0,
        [System.Xml.Serialization.XmlEnum("SwEncoder")]
        SwEncoder = 0x1,
        [System.Xml.Serialization.XmlEnum("GameCaptureHd")]
        GameCaptureHd = 0x2,
        [System.Xml.Serialization.XmlEnum("Pecorino")]
        Pecorino = 0x3,
        [System.Xml.Serialization.XmlEnum("Pastorino")]
        Pastorino = 0x4,
        [System.Xml.Serialization.XmlEnum("GameCaptureHd60S")]
        GameCaptureHd60S = 0x5,
        /// <summary>
        /// Values 0x6 and 0x7 are not assigned, so the numbering jumps from GameCaptureHd60S (5) to
        /// 8.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("GameCaptureHd60")]
        GameCaptureHd60 = 0x08,
        [System.Xml.Serialization.XmlEnum("GameCaptureHd60Pro")]
        GameCaptureHd60Pro = 0x09,
        [System.Xml.Serialization.XmlEnum("GameCaptureHdM03")]
        GameCaptureHdM03 = 0x0A,
        [System.Xml.Serialization.XmlEnum("GameCapture4K")]
        GameCapture4K = 0x0B,
        [System.Xml.Serialization.XmlEnum("CamLink")]
        CamLink = 0x0C,
        /// <summary>
        /// This XmlEnum string contains a space, unlike the member name.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("CamLink 4K")]
        CamLink4K = 0x0D,
        [System.Xml.Serialization.XmlEnum("UnsupportedObvotoDevice")]
        UnsupportedObvotoDevice = 0x0E,

    };

    //
    //  Graph type
    //
    public enum VideoCapture_GraphType
    {
        /// <summary>
        /// Max is 4, one past Filter, so it works as a count of the real graph types.
        /// </summary>
        Default = 0
      , Render = 1
      , Timeshift = 2
      , Filter = 3
      , Max = 4
    }

    //-------------------------------------------------------------------------
    //  Logging options
    //-------------------------------------------------------------------------
    //
    //  Device debug output options
    //
    public enum VideoCaptureTraceLevel
    {
        /// <summary>
        /// The values rise from Off (0) to Verbose (4), so a level check such as level &gt;=
        /// Warning includes Warning and Error and leaves out Info and Verbose.
        /// </summary>
        Off = 0,
        Error,
        Warning,
        Info,
        Verbose
    }

    #endregion Enumerations

    #region Structs

    //
    //  Audio endpoint that can be selected by the user
    //
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VIDEO_CAPTURE_AUDIO_ENDPOINT
    {
        /// <summary>
        /// Each ByValTStr field is stored inline as 256 UTF-16 characters, so the four strings take
        /// 2048 bytes before the 4-byte Type. The marshaler cuts a longer string down to fit with
        /// its null terminator.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )]
        public string Id;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )]
        public string DeviceName;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )]
        public string InputName;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )]
        public string Description;
        public int Type;
    }

    /// <summary>
    /// C# structs default to sequential layout. pcItems points to NumItems native endpoint records,
    /// which are read one by one, for example with Marshal.PtrToStructure at steps of
    /// Marshal.SizeOf of the item struct.
    /// </summary>
    public struct VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY
    {
        public int NumItems;
        public IntPtr pcItems;
    }
    
    //
    //  Webcam that can be selected by the user
    //
    public struct VIDEO_CAPTURE_WEBCAM_ARRAY
    {
        /// <summary>
        /// This has the same count-and-pointer shape as the endpoint array; the pointer refers to
        /// memory on the native side.
        /// </summary>
        public int NumItems;
        public IntPtr pcItems;
    }

    //
    //  Result returned from load2D overlay request
    //
    public struct VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE
    {
        public System.IntPtr overlay;
        /// <summary>
        /// UnmanagedType.Bool marshals as a 4-byte Win32 BOOL, not a 1-byte value, which keeps the
        /// layout that follows the pointer in step.
        /// </summary>
        [MarshalAs( UnmanagedType.Bool )]
        public bool success;
    }

    #endregion Structs

    #region Structs
    /// <summary>
    /// The nested structs are embedded inline rather than by pointer, so any change to a nested
    /// struct shifts every later field here too.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VideoCapture_DeviceInitSettings
    {
        public int deviceIdx;
        public VideoCapture_VideoInput videoInput;
        public VideoCapture_AudioInputSettings audioInputSettings;
        /// <summary>
        /// The output audio device ID is limited to 256 characters, including the terminator.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )]
        public string audioDeviceIdOutput;
        [MarshalAs( UnmanagedType.Bool )]
        public bool correctAudioTimestamps;
        [MarshalAs( UnmanagedType.Bool )]
        public bool overwriteEDID;
        [MarshalAs( UnmanagedType.Bool )]
        public bool enableSeparateAudioTracks;
        public VideoCapture_TvFormat tvFormat;
        public VideoCapture_GraphType graphType;
        public VideoCapture_EncoderSettings encoderSettings;
        [MarshalAs( UnmanagedType.Bool )]
        public bool resetPreviewOnce;
        public VideoCapture_UsbPipeMode usbPipeMode;
        [MarshalAs( UnmanagedType.Bool )]
        public bool enableInterlacedVideo;
        [MarshalAs( UnmanagedType.Bool )]
        public bool previewEnableFullFrameRate;
        [MarshalAs( UnmanagedType.Bool )]
        public bool previewAllowDXVA;
        public int audioFrameBufferSize;
    };

    /// <summary>
    /// Every bool here is a 4-byte BOOL and every double is 8 bytes, so adding, removing or
    /// reordering a field changes the offsets the native side reads.
    /// </summary>
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VideoCapture_EncoderSettings
    {
        public ES_VIDEO_CODEC_TYPE videoEncoderType;
        public VIDEO_CAPTURE_VID_ENC_MODE videoEncoderMode;
        public int videoEncoderGpuIndex;
        public VideoCapture_AudEncType audioEncoderType;
        public VideoCapture_AudEncProvider audioEncoderProvider;
        public VideoCapture_VidEncProfile videoEncoderProfile;
        public VideoCapture_AspectRatio aspectRatio;
        [MarshalAs( UnmanagedType.Bool )]
        public bool preserveNativeFormat;
        [MarshalAs( UnmanagedType.Bool )]
        public bool enableFullFrameRate;
        public double videoBitrateFactor;
        [MarshalAs( UnmanagedType.Bool )]
        public bool useCustomOverallBitrate;
        public int customOverallBitrateKbps;
        [MarshalAs( UnmanagedType.Bool )]
        public bool lowLatencyMode;
        [MarshalAs( UnmanagedType.Bool )]
        public bool useConstantBitrate;
        public double horizontalCroppingPercent;
        public double verticalCroppingPercent;
        public int quality;
        public int maxCPBDelayMs;
        /// <summary>
        /// The free-form encoder parameter string is stored inline as 512 UTF-16 characters; longer
        /// text is truncated to fit with the terminator.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 512 )]
        public string videoEncoderParameters;
    };
    
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VideoCapture_Format
    {
        /// <summary>
        /// This struct describes a video format as a set of fields. The width and height are plain
        /// ints, and the aspect ratio is carried separately as an enum rather than derived from
        /// them.
        /// </summary>
        public int videoWidth;
        public int videoHeight;
        public VideoCapture_AspectRatio aspectRatio;
        [MarshalAs( UnmanagedType.Bool )]
        public bool isInterlaced;
        public double frameRate;
        public int videoBitrateKbps;
        public int audioBitrateKbps;
        [MarshalAs( UnmanagedType.Bool )]
        public bool hdcpProtected;
        public int nBits;
        public int nFourCC;
    };

    ////////
    //-- Fileplayer
    ////////
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VIDEO_CAPTURE_PLAYBACK_STATE
    {
        /// <summary>
        /// Success is a 4-byte BOOL, which places PlayerId at offset 4 under the struct's
        /// sequential layout.
        /// </summary>
        [MarshalAs( UnmanagedType.Bool )]
        public bool Success;
        public int PlayerId;
        [MarshalAs( UnmanagedType.Bool )]
        public bool IsLive;
        public long SizeBytes;
        public long SizeMsec;
        public long PosMsec;
        public int Speed;
        // the names the player's callers read them under
        public int playSpeed { get { return Speed; } }
        /// <summary>
        /// These are properties rather than fields, so they add nothing to the marshaled layout;
        /// each just returns the matching field.
        /// </summary>
        public long position { get { return PosMsec; } }
        public long duration { get { return SizeMsec; } }
    };

    ////////
    //-- (FilePlayer) Store image
    ////////
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VIDEO_CAPTURE_PLAYER_STORE_IMAGE
    {
        /// <summary>
        /// 260 characters is the Windows MAX_PATH length, so the source and destination paths must
        /// fit within it, terminator included.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
        public string SourceFile;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
        public string DestinationFile;
        public long RequestedPositionMs;
        public int ImageHeight;
    };

    //
    //  Track export item
    //
    public struct VIDEO_CAPTURE_TRACK_EXPORT_ITEM
    {
        /// <summary>
        /// No StructLayout attribute is given, so the struct uses the C# default sequential layout.
        /// It holds one group of export selections made of video tracks, audio tracks and a mode.
        /// </summary>
        public Api.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO videoTracks;
        public Api.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO audioTracks;
        public Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE mode;
    };

    //
    //  Config for export
    //
    [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
    public struct VIDEO_CAPTURE_REMULTIPLEXER_CONFIG
    {
        public Api.VIDEO_CAPTURE_CONTAINER_FORMAT format;
        public Api.VIDEO_CAPTURE_VID_TRANS_PROFILE transcodingProfile;
        public double videoBitrateFactor;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
        public string inputFilename;
        /// <summary>
        /// The title holds at most 49 characters plus its terminator; longer titles are truncated
        /// during marshaling.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 50 )]
        public string title;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 256 )]
        public string description;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
        public string coverFile;
        [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
        public string outputFilename;
        [MarshalAs( UnmanagedType.Bool )]
        public bool overwrite;
        public double horizontalCroppingPercent;
        public double verticalCroppingPercent;
        [MarshalAs( UnmanagedType.Bool )]
        public bool enableGopCacheForExport;
        [MarshalAs( UnmanagedType.Bool )]
        public bool videoFrameCompensation;
        [MarshalAs( UnmanagedType.Bool )]
        public bool audioFrameCompensation;
        [MarshalAs( UnmanagedType.Bool )]
        public bool usePerformanceThrottling;
        [MarshalAs( UnmanagedType.Bool )]
        public bool usePerformanceThrottlingIfNotTranscoding;
        [MarshalAs( UnmanagedType.Bool )]
        public bool useHardwareDecoding;
        [MarshalAs( UnmanagedType.Bool )]
        public bool automaticExport;
        /// <summary>
        /// The track list is stored inline as exactly 8 items. The native side always sees 8 slots,
        /// and marshaling back creates an 8-element array.
        /// </summary>
        [MarshalAs( UnmanagedType.ByValArray, SizeConst = 8, ArraySubType = UnmanagedType.Struct )]
        public VIDEO_CAPTURE_TRACK_EXPORT_ITEM[] exportTracks;
    };

    /// <summary>
    /// A streaming resolution the encoder keeps up with; Fps in thousandths of a frame per second.
    /// </summary>
    public class StreamingResolution
    {
        /// <summary>
        /// This is a class, not a struct, so instances are passed by reference. As an example of
        /// the unit, 59940 means 59.94 frames per second and 60000 means 60.
        /// </summary>
        public uint Fps;
    };
    #endregion Structs
}
