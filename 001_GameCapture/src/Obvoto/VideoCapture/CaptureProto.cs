/*
 * Declares message codes, enums and interop structs for video capture, preview, playback,
 * streaming and sharing. Message codes come in blocks: each block's first member has an explicit
 * value, and the members after it count up by one. Structs with sequential Unicode layout are
 * marshaled field by field. The structs whose names end in Managed pair one of those with Lists
 * that have no native layout. Many enums carry XmlEnum text, so XML settings store them by that
 * text and not by number.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obvoto.VideoCapture
{
    /// <summary>
    /// Blocks start at multiples of 100, apart from the browser overlay block. A member without an
    /// explicit value takes the previous value plus one, so inserting one renumbers every later
    /// member up to the next explicit value.
    /// </summary>
    public enum VideoCapture_Message
    {
        // Application level messages
        CommonExceptionDetected = 0x01,

        // Device level messages
        DeviceAdded = 0x64,
        DeviceRemoved,
        DeviceInitialized,
        DeviceReleased,
        DeviceReadEDID,
        DeviceWriteEDID,
        DeviceSetLatchPhase,
        DeviceSetColorRange,
        DeviceNewerFirmwareAvailable,
        DeviceWriteFirmware,
        DeviceDelayChanged,
        DeviceSetUsbPipeMode,
        DeviceGetStatistics,
        DeviceDroppedFramesInfo,
        /// <summary>
        /// DeviceDroppedFramesInfo is 113, so setting this to 0x73 (115) leaves 114 without a
        /// member.
        /// </summary>
        DeviceEnableInterlacedVideo = 0x73,

        // Preview level messages
        PreviewStarted = 0xc8,
        PreviewStopped,
        PreviewVideoWindowSet,
        PreviewVideoWindowUpdated,
        PreviewVideoWindowRedrawn,
        PreviewDisplayModeChanged,
        PreviewMuteSound,
        PreviewGetSnapshot,
        PreviewStartResizing,
        PreviewStopResizing,
        PreviewEnableDecoding,
        PreviewAspectRatioChanged,
        /// <summary>
        /// PreviewAspectRatioChanged is 211, so this jumps to 214 and the next five members are 215
        /// to 219.
        /// </summary>
        PreviewSetCropping = 0xd6,
        PreviewOverlayThumbnailCreated,
        VIDEO_CAPTURE_MESSAGE_PREVIEW_SHOW_OVERLAYS,
        PreviewAllOverlayThumbnailsCreated,
        VIDEO_CAPTURE_MESSAGE_PREVIEW_SELECT_AUDIO_TRACKS,
        VIDEO_CAPTURE_MESSAGE_PREVIEW_ENABLE_FULL_FRAME_RATE,

        // Timeshift Messages
        TimeshiftStart = 0xE6,
        TimeshiftSetDelayMsec = 0xE8,
        TimeshiftStop = 0xEb,

        // Capture level messages
        CaptureStarted = 0x12c,
        CaptureStopped,
        CaptureState,
        CaptureSettingsSet,
        CaptureGetOutputFormat,
        CaptureOutputFormatChanged,	

        // Video Input level messages
        VideoInputSet = 0x190,
        VideoSignalState,
        VideoBrightnessSet,		
        VideoContrastSet,
        VideoHueSet,
        VideoSaturationSet,
        VideoGetInputFormat,
        VideoInputFormatChanged,

        // Audio Inputt level messages
        AudioAnalogGainSet = 0x1f4,
        AudioLevel,
        AudioDigitalGainSet,		
        AudioModeSet,
        AudioSetOutputDevice,
        /// <summary>
        /// AudioSetOutputDevice is 504, and this restarts at 0x226 (550), so the dubbing and audio
        /// track codes are 550 to 555.
        /// </summary>
        VIDEO_CAPTURE_MESSAGE_DUBBING_GET_DEVICES = 0x226,
        VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_START,
        VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_STOP,
        VIDEO_CAPTURE_MESSAGE_DUBBING_LEVEL,
        VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_ADDED,
        VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_REMOVED,

        // Player level messages
        PlayerOpened = 0x258,
        PlayerClosed,
        PlayerSpeedChanged,
        /// <summary>
        /// With the explicit jumps, player codes are 600 to 602, 604, 606 to 610, 612 to 619, 621
        /// to 622 and 630 to 633. Find a code by counting from the nearest explicit value.
        /// </summary>
        PlayerPositionSet = 0x25c,
        PlayerVideoWindowSet = 0x25e,
        PlayerVideoWindowUpdated,
        PlayerVideoWindowRedrawn,
        PlayerDisplayModeChanged,
        PlayerEndOfFile,
        PlayerGetSnapshot = 0x264,
        PlayerMuteSound,
        PlayerAspectRatioChanged,
        PlayerGetThumbnail,
        VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE = 0x268,
        VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST,
        VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST,
        VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST,
        VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE = 0x26d,
        VIDEO_CAPTURE_MESSAGE_PLAYER_EXPORT_CLIP_TO_LIBRARY,
        VIDEO_CAPTURE_MESSAGE_PLAYER_ACTIVATE_HDCP = 0x276,
        VIDEO_CAPTURE_MESSAGE_PLAYER_DEACTIVATE_HDCP,
        VIDEO_CAPTURE_MESSAGE_PLAYER_GET_HDCP_STATUS,
        VIDEO_CAPTURE_MESSAGE_PLAYER_HDCP_STATUS_CHANGED,

        // Multiplexer message block
        MultiplexerStarted = 0x2BC,
        MultiplexerProgressUpdate,
        MultiplexerStoppedSuccess,
        MultiplexerStoppedAbort,
        MultiplexerStoppedError,
        MultiplexerStoppedErrorDiskSpace,
        MultiplexerStoppedAbortAll,
        /// <summary>
        /// The stopped codes end at 706, and MultiplexerQueued is set apart at 0x2C6 (710).
        /// </summary>
        MultiplexerQueued = 0x2C6,

        // Library message block
        LibraryGetGroupByMenuPropertyIds = 0x320,
        LibraryGetGroups,
        LibraryGetFilteredItems,
        LibrarySetPropertyItem,
        LibraryGetPropertyItem,
        LibraryAddPropertyItem,
        LibraryRemovePropertyItem,
        LibraryUpdateShareItem,
        LibrarySetDirectoryPath,
        LibraryGetAutoCompletionString,

        // Streaming messages
        StreamingStart = 0x384,
        StreamingStop,
        StreamingError,
        StreamingFirstDataSent,
        StreamingCaptureState,
        StreamingPreviewLiveStream,
        VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS,
        VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_ENCODERS_CHANGED,
        VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS,
        VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_DECODERS_CHANGED,
        VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_SENT,
        VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_ENCODED,

        // Webcam related messages
        VIDEO_CAPTURE_MESSAGE_WEBCAM_GET_DEVICES = 0x3E8,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_START,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_STOP,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_ADDED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_REMOVED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_TRACK_ENABLED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_FORMAT_CHANGED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_LIVE_PREVIEW_ENABLED,
        VIDEO_CAPTURE_MESSAGE_WEBCAM_NEW_PREVIEW_FRAME,

        // Browser Overlay related messages
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STARTED = 0x44D,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STOPPED,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_UPDATED,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_REDRAWN,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_SIZE_CHANGED,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_REFRESHED,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_LIVE_PREVIEW_ENABLED,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_RELOADED,
        VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_NEW_PREVIEW_FRAME,

        // Capture Lite related messages
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SELECT_SCENE = 0x4B0,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_RECORDING,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_RECORDING,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_SCREENSHOT,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_FLASHBACK_BUFFER,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_STREAMING,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_STREAMING,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_ACTIVATE_COMMENTARY,
        VIDEO_CAPTURE_MESSAGE_EGCAPILITE_DEACTIVATE_COMMENTARY
    }

    /// <summary>
    /// Levels are 0 to 5 in order. VideoCapture_ShareItem keeps privacyLevel as a plain int, so a
    /// cast is needed either way.
    /// </summary>
    public enum VideoCapture_PrivacyLevel
    {
        Privacy_Level_0 = 0,
        Privacy_Level_1,
        Privacy_Level_2,
        Privacy_Level_3,
        Privacy_Level_4,
        Privacy_Level_5
    }

   

    /// <summary>
    /// With Unicode CharSet, each ByValTStr field is an inline array of SizeConst UTF-16 characters
    /// that includes the terminating null. A 256 field therefore holds at most 255 characters, and
    /// longer strings are cut when marshaled. Field order and sizes set every offset, so reordering
    /// or resizing a field moves all fields after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_StreamingSettings
    {
        /// <summary>
        /// Enum fields marshal as their 4-byte int value, so RTP goes across as 0 and FTL as 4.
        /// </summary>
        public VideoCapture_StreamingProtocol protocol;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string companyName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string applicationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string applicationVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string serverUrl;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string serverBackupUrl;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string streamKey;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string timeshiftFolder;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string recordingFolder;
        /// <summary>
        /// UnmanagedType.Bool is a 4-byte value. The later bool fields without the attribute get
        /// the same 4-byte form by default.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool StreamingRecording;
        public int streamingDelayMs;
        [MarshalAs(UnmanagedType.Bool)]
        public bool useSoftwareTranscoding;
        public VIDEO_CAPTURE_VID_ENC_MODE videoEncoderMode;
        public int videoEncoderGpuIndex;
        public int customOverallBitrateKbps;
        /// <summary>
        /// Holds a single VideoCapture_VidEncProfile bit; for example, Profile_720 marshals as 8.
        /// </summary>
        public VideoCapture_VidEncProfile maxResolution;
        public double horizontalCroppingPercent;
        public double verticalCroppingPercent;
        [MarshalAs(UnmanagedType.Bool)]
        public bool useConstantBitrate;
        public int videoEncoderQuality;
        public bool allowFullFrameRate;
        public bool transferDataOnGpu;
        public bool forceSquarePixels;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string videoEncoderParameters;
    };

    /// <summary>
    /// Each path field holds up to 259 characters plus the terminating null.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_TimeshiftSettings
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string wszTimeshiftFolder;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string wszAudioDeviceIdOutput;
        public int nTimeshiftOffsetFromLiveMsec;
        public int nTimeshiftDetectionRangeAddOffsetMsec;
        /// <summary>
        /// IntPtr is pointer-sized, so the offsets of the doubles after it and the struct's total
        /// size differ between 32-bit and 64-bit processes.
        /// </summary>
        public IntPtr hVideoWindow;
        public double dbHorizontalCroppingPercent;
        public double dbVerticalCroppingPercent;
        public int use4GbSegmetnation;
    };


    /// <summary>
    /// provider and privacyLevel are plain ints, so enum values stored here need a cast. videoId
    /// fits 255 characters and contentUrl 1023.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_ShareItem
    {
        public int provider;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string videoId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string contentUrl;
        public int privacyLevel;
        public Int64 utcUploadDate;
    }
    
    /// <summary>
    /// Has no StructLayout and contains a List, so it cannot be marshaled as a whole. It keeps the
    /// share items beside propertyItem as managed values.
    /// </summary>
    public struct VideoCapture_PropertyItemManaged
    {
        public VideoCapture_PropertyItem propertyItem;
        public List<VideoCapture_ShareItem> shareItemList;
    }

    /// <summary>
    /// gopStartPositionsMs is a raw pointer, and numGopStartPositions gives its element count. With
    /// a count of zero, nothing should be read through it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_PlayerOpenResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string filename; //< Filename without path
        public UInt64 fileSize;
        public UInt64 durationMs;
        public Int32 aspectRatioX;
        public Int32 aspectRatioY;
        public IntPtr gopStartPositionsMs;
        public UInt32 numGopStartPositions;
        public VideoCapture_ClipList clipList;
    };

    /// <summary>
    /// Holds the GOP positions that data reaches only by pointer and count in a List&lt;UInt64&gt;,
    /// and holds clips in a List beside data.clipList. Like the other Managed struct, it cannot be
    /// marshaled.
    /// </summary>
    public struct VideoCapture_PlayerOpenResponseManaged
    {
        public VideoCapture_PlayerOpenResponse data;
        public List<UInt64> gopStartPositionsMs;
        public List<VideoCapture_Clip> clipList;
    };

    /// <summary>
    /// Values are implicit, 0 to 4 in declaration order, so inserting a member renumbers the ones
    /// after it.
    /// </summary>
    public enum VideoCapture_StreamingProtocol
    {
        [XmlEnum("RTP")]
        RTP,
        [XmlEnum("RTMP")]
        RTMP,
        [XmlEnum("HTTP")]
        HTTP,
        [XmlEnum("RTMP_libRTMP")]
        RTMP_libRTMP,
        [XmlEnum("FTL")]
        FTL
    };

    /// <summary>
    /// Inputs are single bits 1, 2, 4, 8, 16 and 32, with 0 as Invalid; Min is 1 and Max is 32. The
    /// later names reuse those numbers, and VideoInput_UsbPc equals HDMI_AnalogAudio_Deprecated at
    /// 32. Enum.ToString on a shared number such as 32 or 1 may therefore return any of its names.
    /// </summary>
    public enum VideoCapture_VideoInput
    {
        [XmlEnum("Invalid")]
        Invalid = 0,
        [XmlEnum("Composite")]
        Composite = 1,
        [XmlEnum("S-Video")]
        SVideo = 2,
        [XmlEnum("Component")]
        Component = 4,
        [XmlEnum("HDMI")]
        HDMI = 8,
        [XmlEnum("Scart")]
        Scart = 16,
        [XmlEnum("HDMI_Analog_Audio")]
        HDMI_AnalogAudio_Deprecated = 32,

        Min = Composite,
        Max = HDMI_AnalogAudio_Deprecated,
        // names the callers use for the values above
        VideoInput_Composite = Composite,
        VideoInput_Graph = Component,
        VideoInput_Game = HDMI,
        VideoInput_UsbPc = 32,
    };

    /// <summary>
    /// Present is 0 and the rest run 1 to 5 in order. The aliases add no new numbers.
    /// </summary>
    public enum VideoCapture_VideoSignalState
    {
        Present = 0,
        Lost,
        NotSupported,
        DolbyNotSupported,
        DeviceInUse,
        Usb3Required,
        // names the callers use for the values above
        Missing = Lost,
        VIDCAP_VSS_Ok = Present,
    }

    /// <summary>
    /// Implicit values 0 to 6 with Auto first. PAL_M and PAL_N are written with a hyphen, which
    /// member names cannot contain.
    /// </summary>
    public enum VideoCapture_TvFormat
    {
        [XmlEnum("Auto")]
        Auto,
        [XmlEnum("PAL")]
        PAL,
        [XmlEnum("NTSC")]
        NTSC,
        [XmlEnum("SECAM")]
        SECAM,
        [XmlEnum("PAL60")]
        PAL60,
        [XmlEnum("PAL-M")]
        PAL_M,
        [XmlEnum("PAL-N")]
        PAL_N
    }

    /// <summary>
    /// Isochronous is stored in XML as the short text Iso.
    /// </summary>
    public enum VideoCapture_UsbPipeMode
    {
        [XmlEnum("Auto")]
        Auto = 0,
        [XmlEnum("Iso")]
        Isochronous = 1,
        [XmlEnum("Bulk")]
        Bulk = 2
    };
    
    /// <summary>
    /// Each profile is one bit, from 1 for 240 up to 16 for 1080. The XML text is the number in the
    /// name, so Profile_720 is stored as 720 but numbered 8. Profile_Min and Profile_Max alias 1
    /// and 16.
    /// </summary>
    public enum VideoCapture_VidEncProfile
    {
        [XmlEnum("Invalid")]
        Profile_Invalid = 0,
        [XmlEnum("240")]
        Profile_240 = (1 << 0),
        [XmlEnum("360")]
        Profile_360 = (1 << 1),
        [XmlEnum("480")]
        Profile_480 = (1 << 2),
        [XmlEnum("720")]
        Profile_720 = (1 << 3),
        [XmlEnum("1080")]
        Profile_1080 = (1 << 4),
        Profile_Min = Profile_240, 
        Profile_Max = Profile_1080
    };

    /// <summary>
    /// Implicit values run 0 to 16 in declaration order, from None to
    /// SeparateFileExportSoundCapture. MMaker is written to XML under a different, longer text.
    /// </summary>
    public enum VideoCapture_ShareProvider
    {
        [XmlEnum("None")]
        None,
        [XmlEnum("YouTube")]
        YouTube,
        [XmlEnum("Facebook")]
        Facebook,
        [XmlEnum("Twitter")]
        Twitter,
        [XmlEnum("EMail")]
        EMail,
        [XmlEnum("IPhone")]
        IPhone,
        [XmlEnum("MovieMaker")]
        MMaker,
        [XmlEnum("FileExport")]
        FileExport,
        [XmlEnum("AppleTV")]
        AppleTV,
        [XmlEnum("iPad")]
        IPad,
        [XmlEnum("SonyVegasPro")]
        SonyVegasPro,
        [XmlEnum("AdobePremiere")]
        AdobePremiere,
        [XmlEnum("FileExportProgressive")]
        FileExportProgressive,
        [XmlEnum("SeparateFileExportGameAudio")]
        SeparateFileExportGameAudio,
        [XmlEnum("SeparateFileExportLiveCommentary")]
        SeparateFileExportLiveCommentary,
        [XmlEnum("SeparateFileExportWebcam")]
        SeparateFileExportWebcam,
        [XmlEnum("SeparateFileExportSoundCapture")]
        SeparateFileExportSoundCapture
    }
};
