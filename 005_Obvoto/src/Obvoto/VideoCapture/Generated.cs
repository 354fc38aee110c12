/*
 * Defines integer message codes, option enums and fixed-layout structs for passing capture,
 * playback, timeshift and streaming data between managed code and unmanaged memory. The structs
 * use sequential layout with Unicode strings stored inline at fixed character widths. Each one
 * therefore marshals to a single flat block whose size and field offsets follow from declaration
 * order. Enums marked with XmlEnum give XmlSerializer fixed text that is independent of member
 * names. Two structs named Managed pair a raw struct with List fields for variable-length data,
 * which a fixed layout cannot hold inline.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Xml.Serialization;
using GameCapture;
using GameCaptureHelper;
using StreamingServices;

namespace Obvoto.VideoCapture
{
/// <summary>
/// Codes come in bands that mostly start at a literal multiple of 100. Within a band, most members
/// are the previous member plus an offset, so changing one value moves every later member of that
/// chain. For example, setting DeviceRemoved to 105 would make DeviceInitialized 106 and
/// DeviceEnableInterlacedVideo 119, while PreviewStarted stays 200. Offsets above 1 leave numbers
/// with no member, such as 114, and Enum.IsDefined returns false for them.
/// </summary>
public enum VideoCapture_Message : int
{
    CommonExceptionDetected = 1,
    DeviceAdded = 100,
    DeviceRemoved = 101,
    DeviceInitialized = (DeviceRemoved + 1),  // 102
    DeviceReleased = (DeviceInitialized + 1),  // 103
    DeviceReadEDID = (DeviceReleased + 1),  // 104
    DeviceWriteEDID = (DeviceReadEDID + 1),  // 105
    DeviceSetLatchPhase = (DeviceWriteEDID + 1),  // 106
    DeviceSetColorRange = (DeviceSetLatchPhase + 1),  // 107
    DeviceNewerFirmwareAvailable = (DeviceSetColorRange + 1),  // 108
    DeviceWriteFirmware = (DeviceNewerFirmwareAvailable + 1),  // 109
    DeviceDelayChanged = (DeviceWriteFirmware + 1),  // 110
    DeviceSetUsbPipeMode = (DeviceDelayChanged + 1),  // 111
    DeviceGetStatistics = (DeviceSetUsbPipeMode + 1),  // 112
    DeviceDroppedFramesInfo = (DeviceGetStatistics + 1),  // 113
    DeviceEnableInterlacedVideo = (DeviceDroppedFramesInfo + 2),  // 115
    PreviewStarted = 200,
    PreviewStopped = (PreviewStarted + 1),  // 201
    PreviewVideoWindowSet = (PreviewStopped + 1),  // 202
    PreviewVideoWindowUpdated = (PreviewVideoWindowSet + 1),  // 203
    PreviewVideoWindowRedrawn = (PreviewVideoWindowUpdated + 1),  // 204
    PreviewDisplayModeChanged = (PreviewVideoWindowRedrawn + 1),  // 205
    PreviewMuteSound = (PreviewDisplayModeChanged + 1),  // 206
    PreviewGetSnapshot = (PreviewMuteSound + 1),  // 207
    PreviewStartResizing = (PreviewGetSnapshot + 1),  // 208
    PreviewStopResizing = (PreviewStartResizing + 1),  // 209
    PreviewEnableDecoding = (PreviewStopResizing + 1),  // 210
    PreviewAspectRatioChanged = (PreviewEnableDecoding + 1),  // 211
    /// <summary>
    /// The +3 leaves 212 and 213 without a member; any change to a preview value above here also
    /// shifts this code and the five chained after it.
    /// </summary>
    PreviewSetCropping = (PreviewAspectRatioChanged + 3),  // 214
    PreviewOverlayThumbnailCreated = (PreviewSetCropping + 1),  // 215
    VIDEO_CAPTURE_MESSAGE_PREVIEW_SHOW_OVERLAYS = (PreviewOverlayThumbnailCreated + 1),  // 216
    PreviewAllOverlayThumbnailsCreated = (VIDEO_CAPTURE_MESSAGE_PREVIEW_SHOW_OVERLAYS + 1),  // 217
    VIDEO_CAPTURE_MESSAGE_PREVIEW_SELECT_AUDIO_TRACKS = (PreviewAllOverlayThumbnailsCreated + 1),  // 218
    VIDEO_CAPTURE_MESSAGE_PREVIEW_ENABLE_FULL_FRAME_RATE = (VIDEO_CAPTURE_MESSAGE_PREVIEW_SELECT_AUDIO_TRACKS + 1),  // 219
    /// <summary>
    /// This literal sits above the preview chain's last value, 219, so that chain can grow by ten
    /// codes before reaching 230. C# accepts duplicate enum values without error, so a longer chain
    /// would compile and silently give two names one code.
    /// </summary>
    TimeshiftStart = 230,
    /// <summary>
    /// The +2 here and the +3 on the next line leave 231, 233 and 234 unassigned.
    /// </summary>
    TimeshiftSetDelayMsec = (TimeshiftStart + 2),  // 232
    TimeshiftStop = (TimeshiftSetDelayMsec + 3),  // 235
    CaptureStarted = 300,
    CaptureStopped = (CaptureStarted + 1),  // 301
    CaptureState = (CaptureStopped + 1),  // 302
    CaptureSettingsSet = (CaptureState + 1),  // 303
    CaptureGetOutputFormat = (CaptureSettingsSet + 1),  // 304
    CaptureOutputFormatChanged = (CaptureGetOutputFormat + 1),  // 305
    VideoInputSet = 400,
    VideoSignalState = (VideoInputSet + 1),  // 401
    VideoBrightnessSet = (VideoSignalState + 1),  // 402
    VideoContrastSet = (VideoBrightnessSet + 1),  // 403
    VideoHueSet = (VideoContrastSet + 1),  // 404
    VideoSaturationSet = (VideoHueSet + 1),  // 405
    VideoGetInputFormat = (VideoSaturationSet + 1),  // 406
    VideoInputFormatChanged = (VideoGetInputFormat + 1),  // 407
    /// <summary>
    /// These five are literals, unlike the chained bands, so editing one moves none of the others.
    /// </summary>
    AudioAnalogGainSet = 500,
    AudioLevel = 501,
    AudioDigitalGainSet = 502,
    AudioModeSet = 503,
    AudioSetOutputDevice = 504,
    /// <summary>
    /// Derived as 504 + 46 = 550, so changing AudioSetOutputDevice moves this code and the five
    /// chained after it, even though they form a separate band.
    /// </summary>
    VIDEO_CAPTURE_MESSAGE_DUBBING_GET_DEVICES = (AudioSetOutputDevice + 46),  // 550
    VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_START = (VIDEO_CAPTURE_MESSAGE_DUBBING_GET_DEVICES + 1),  // 551
    VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_STOP = (VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_START + 1),  // 552
    VIDEO_CAPTURE_MESSAGE_DUBBING_LEVEL = (VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_STOP + 1),  // 553
    VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_ADDED = (VIDEO_CAPTURE_MESSAGE_DUBBING_LEVEL + 1),  // 554
    VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_REMOVED = (VIDEO_CAPTURE_MESSAGE_DUBBING_DEVICE_ADDED + 1),  // 555
    PlayerOpened = 600,
    PlayerClosed = (PlayerOpened + 1),  // 601
    PlayerSpeedChanged = (PlayerClosed + 1),  // 602
    /// <summary>
    /// The +2 here, at PlayerVideoWindowSet and at PlayerGetSnapshot leaves 603, 605 and 611
    /// unassigned.
    /// </summary>
    PlayerPositionSet = (PlayerSpeedChanged + 2),  // 604
    PlayerVideoWindowSet = (PlayerPositionSet + 2),  // 606
    PlayerVideoWindowUpdated = (PlayerVideoWindowSet + 1),  // 607
    PlayerVideoWindowRedrawn = (PlayerVideoWindowUpdated + 1),  // 608
    PlayerDisplayModeChanged = (PlayerVideoWindowRedrawn + 1),  // 609
    PlayerEndOfFile = (PlayerDisplayModeChanged + 1),  // 610
    PlayerGetSnapshot = (PlayerEndOfFile + 2),  // 612
    PlayerMuteSound = (PlayerGetSnapshot + 1),  // 613
    PlayerAspectRatioChanged = (PlayerMuteSound + 1),  // 614
    PlayerGetThumbnail = (PlayerAspectRatioChanged + 1),  // 615
    VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE = (PlayerGetThumbnail + 1),  // 616
    VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST = (VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE + 1),  // 617
    VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST = (VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST + 1),  // 618
    VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST = (VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST + 1),  // 619
    /// <summary>
    /// The +2 leaves 620 unassigned.
    /// </summary>
    VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE = (VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST + 2),  // 621
    VIDEO_CAPTURE_MESSAGE_PLAYER_EXPORT_CLIP_TO_LIBRARY = (VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE + 1),  // 622
    /// <summary>
    /// The +8 leaves 623 through 629 unassigned, but the four codes from here to 633 still hang on
    /// the chain that begins at PlayerOpened, so any earlier player edit moves them.
    /// </summary>
    VIDEO_CAPTURE_MESSAGE_PLAYER_ACTIVATE_HDCP = (VIDEO_CAPTURE_MESSAGE_PLAYER_EXPORT_CLIP_TO_LIBRARY + 8),  // 630
    VIDEO_CAPTURE_MESSAGE_PLAYER_DEACTIVATE_HDCP = (VIDEO_CAPTURE_MESSAGE_PLAYER_ACTIVATE_HDCP + 1),  // 631
    VIDEO_CAPTURE_MESSAGE_PLAYER_GET_HDCP_STATUS = (VIDEO_CAPTURE_MESSAGE_PLAYER_DEACTIVATE_HDCP + 1),  // 632
    VIDEO_CAPTURE_MESSAGE_PLAYER_HDCP_STATUS_CHANGED = (VIDEO_CAPTURE_MESSAGE_PLAYER_GET_HDCP_STATUS + 1),  // 633
    MultiplexerStarted = 700,
    MultiplexerProgressUpdate = (MultiplexerStarted + 1),  // 701
    MultiplexerStoppedSuccess = (MultiplexerProgressUpdate + 1),  // 702
    MultiplexerStoppedAbort = (MultiplexerStoppedSuccess + 1),  // 703
    MultiplexerStoppedError = (MultiplexerStoppedAbort + 1),  // 704
    MultiplexerStoppedErrorDiskSpace = (MultiplexerStoppedError + 1),  // 705
    MultiplexerStoppedAbortAll = (MultiplexerStoppedErrorDiskSpace + 1),  // 706
    /// <summary>
    /// The +4 puts this at 710, leaving 707 through 709 between the stop codes and the queued code.
    /// </summary>
    MultiplexerQueued = (MultiplexerStoppedAbortAll + 4),  // 710
    LibraryGetGroupByMenuPropertyIds = 800,
    LibraryGetGroups = (LibraryGetGroupByMenuPropertyIds + 1),  // 801
    LibraryGetFilteredItems = (LibraryGetGroups + 1),  // 802
    LibrarySetPropertyItem = (LibraryGetFilteredItems + 1),  // 803
    LibraryGetPropertyItem = (LibrarySetPropertyItem + 1),  // 804
    LibraryAddPropertyItem = (LibraryGetPropertyItem + 1),  // 805
    LibraryRemovePropertyItem = (LibraryAddPropertyItem + 1),  // 806
    LibraryUpdateShareItem = (LibraryRemovePropertyItem + 1),  // 807
    LibrarySetDirectoryPath = (LibraryUpdateShareItem + 1),  // 808
    LibraryGetAutoCompletionString = (LibrarySetDirectoryPath + 1),  // 809
    StreamingStart = 900,
    StreamingStop = (StreamingStart + 1),  // 901
    StreamingError = (StreamingStop + 1),  // 902
    StreamingFirstDataSent = (StreamingError + 1),  // 903
    StreamingCaptureState = (StreamingFirstDataSent + 1),  // 904
    StreamingPreviewLiveStream = (StreamingCaptureState + 1),  // 905
    VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS = (StreamingPreviewLiveStream + 1),  // 906
    VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_ENCODERS_CHANGED = (VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS + 1),  // 907
    VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS = (VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_ENCODERS_CHANGED + 1),  // 908
    VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_DECODERS_CHANGED = (VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS + 1),  // 909
    VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_SENT = (VIDEO_CAPTURE_MESSAGE_STREAMING_AVAILABLE_DECODERS_CHANGED + 1),  // 910
    VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_ENCODED = (VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_SENT + 1),  // 911
    VIDEO_CAPTURE_MESSAGE_WEBCAM_GET_DEVICES = 1000,
    VIDEO_CAPTURE_MESSAGE_WEBCAM_START = (VIDEO_CAPTURE_MESSAGE_WEBCAM_GET_DEVICES + 1),  // 1001
    VIDEO_CAPTURE_MESSAGE_WEBCAM_STOP = (VIDEO_CAPTURE_MESSAGE_WEBCAM_START + 1),  // 1002
    VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_STOP + 1),  // 1003
    VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN = (VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED + 1),  // 1004
    VIDEO_CAPTURE_MESSAGE_WEBCAM_ADDED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN + 1),  // 1005
    VIDEO_CAPTURE_MESSAGE_WEBCAM_REMOVED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_ADDED + 1),  // 1006
    VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET = (VIDEO_CAPTURE_MESSAGE_WEBCAM_REMOVED + 1),  // 1007
    VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET = (VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET + 1),  // 1008
    VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET = (VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET + 1),  // 1009
    VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET = (VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET + 1),  // 1010
    VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET + 1),  // 1011
    VIDEO_CAPTURE_MESSAGE_WEBCAM_TRACK_ENABLED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED + 1),  // 1012
    VIDEO_CAPTURE_MESSAGE_WEBCAM_FORMAT_CHANGED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_TRACK_ENABLED + 1),  // 1013
    VIDEO_CAPTURE_MESSAGE_WEBCAM_LIVE_PREVIEW_ENABLED = (VIDEO_CAPTURE_MESSAGE_WEBCAM_FORMAT_CHANGED + 1),  // 1014
    VIDEO_CAPTURE_MESSAGE_WEBCAM_NEW_PREVIEW_FRAME = (VIDEO_CAPTURE_MESSAGE_WEBCAM_LIVE_PREVIEW_ENABLED + 1),  // 1015
    /// <summary>
    /// A literal 1101 rather than a chained value, so the webcam chain ending at 1015 can grow
    /// without moving these codes.
    /// </summary>
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STARTED = 1101,
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STOPPED = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STARTED + 1),  // 1102
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_UPDATED = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STOPPED + 1),  // 1103
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_REDRAWN = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_UPDATED + 1),  // 1104
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_SIZE_CHANGED = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_REDRAWN + 1),  // 1105
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_REFRESHED = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_SIZE_CHANGED + 1),  // 1106
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_LIVE_PREVIEW_ENABLED = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_REFRESHED + 1),  // 1107
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_RELOADED = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_LIVE_PREVIEW_ENABLED + 1),  // 1108
    VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_NEW_PREVIEW_FRAME = (VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_RELOADED + 1),  // 1109
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SELECT_SCENE = 1200,
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_RECORDING = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SELECT_SCENE + 1),  // 1201
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_RECORDING = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_RECORDING + 1),  // 1202
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_SCREENSHOT = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_RECORDING + 1),  // 1203
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_FLASHBACK_BUFFER = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_SCREENSHOT + 1),  // 1204
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_STREAMING = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_SAVE_FLASHBACK_BUFFER + 1),  // 1205
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_STREAMING = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_START_STREAMING + 1),  // 1206
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_ACTIVATE_COMMENTARY = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_STOP_STREAMING + 1),  // 1207
    VIDEO_CAPTURE_MESSAGE_EGCAPILITE_DEACTIVATE_COMMENTARY = (VIDEO_CAPTURE_MESSAGE_EGCAPILITE_ACTIVATE_COMMENTARY + 1),  // 1208
}

/// <summary>
/// Sequential layout keeps the fields in declared order. The success bool marshals as a 4-byte
/// Win32 BOOL because of its MarshalAs attribute.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct VideoCapture_PlayerOpenResponse {
  [MarshalAs(UnmanagedType.Bool)]
  public bool success;
  /// <summary>
  /// Stored inline as 260 UTF-16 characters, which is 520 bytes; ByValTStr cuts longer text so that
  /// a terminating null fits, leaving at most 259 characters.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
  public string filename;
  public ulong fileSize;
  public ulong durationMs;
  public int aspectRatioX;
  public int aspectRatioY;
  /// <summary>
  /// A raw address whose element count is numGopStartPositions. A reader must copy that many 8-byte
  /// values from it, and a count of 0 means nothing is read. The struct itself holds no code that
  /// allocates or frees this memory.
  /// </summary>
  public IntPtr gopStartPositionsMs;
  public uint numGopStartPositions;
  public VideoCapture_ClipList clipList;
}
/// <summary>
/// Holds List fields, which have no fixed-size unmanaged form, next to the raw response in data.
/// The lists use the element types of the pointer field and clipList. Copying this struct copies
/// the list references, so both copies share the same lists.
/// </summary>
public struct VideoCapture_PlayerOpenResponseManaged {
  public VideoCapture_PlayerOpenResponse data;
  public List<ulong> gopStartPositionsMs;
  public List<VideoCapture_Clip> clipList;
}

/// <summary>
/// Values 0 to 5 are contiguous. Int fields such as VideoCapture_ShareItem.privacyLevel need a cast
/// to or from this enum, and nothing limits such a field to this range.
/// </summary>
public enum VideoCapture_PrivacyLevel : int
{
    Privacy_Level_0 = 0,
    Privacy_Level_1 = 1,
    Privacy_Level_2 = 2,
    Privacy_Level_3 = 3,
    Privacy_Level_4 = 4,
    Privacy_Level_5 = 5,
}
/// <summary>
/// List is a reference type, so copying this struct copies only the reference, and both copies add
/// to and read the same share-item list.
/// </summary>
public struct VideoCapture_PropertyItemManaged {
  public VideoCapture_PropertyItem propertyItem;
  public List<VideoCapture_ShareItem> shareItemList;
}

/// <summary>
/// With Unicode inline strings, the two text fields alone take (256 + 1024) * 2 = 2560 bytes. The
/// provider and privacyLevel fields are plain ints, so marshaling applies no enum check to them.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct VideoCapture_ShareItem {
  public int provider;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
  public string videoId;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
  public string contentUrl;
  public int privacyLevel;
  public long utcUploadDate;
}
/// <summary>
/// XmlSerializer writes the XmlEnum text rather than the member name, and reading text that matches
/// no entry throws InvalidOperationException. A member can therefore be renamed freely, but its
/// string must stay the same for saved XML to load; MMaker already differs from its text.
/// </summary>
public enum VideoCapture_ShareProvider : int
{
    [XmlEnum("None")]
    None = 0,
    [XmlEnum("YouTube")]
    YouTube = 1,
    [XmlEnum("Facebook")]
    Facebook = 2,
    [XmlEnum("Twitter")]
    Twitter = 3,
    [XmlEnum("EMail")]
    EMail = 4,
    [XmlEnum("IPhone")]
    IPhone = 5,
    [XmlEnum("MovieMaker")]
    MMaker = 6,
    [XmlEnum("FileExport")]
    FileExport = 7,
    [XmlEnum("AppleTV")]
    AppleTV = 8,
    [XmlEnum("iPad")]
    IPad = 9,
    [XmlEnum("SonyVegasPro")]
    SonyVegasPro = 10,
    [XmlEnum("AdobePremiere")]
    AdobePremiere = 11,
    [XmlEnum("FileExportProgressive")]
    FileExportProgressive = 12,
    [XmlEnum("SeparateFileExportGameAudio")]
    SeparateFileExportGameAudio = 13,
    [XmlEnum("SeparateFileExportLiveCommentary")]
    SeparateFileExportLiveCommentary = 14,
    [XmlEnum("SeparateFileExportWebcam")]
    SeparateFileExportWebcam = 15,
}

/// <summary>
/// Fields of this type marshal as a 4-byte int, the enum's underlying type, while XML uses the
/// listed text for values 0 to 4.
/// </summary>
public enum VideoCapture_StreamingProtocol : int
{
    [XmlEnum("RTP")]
    RTP = 0,
    [XmlEnum("RTMP")]
    RTMP = 1,
    [XmlEnum("HTTP")]
    HTTP = 2,
    [XmlEnum("RTMP_libRTMP")]
    RTMP_libRTMP = 3,
    [XmlEnum("FTL")]
    FTL = 4,
}

/// <summary>
/// Every field is inline, so the block has a fixed size. Reordering, inserting or removing a field
/// changes the offsets of all later fields as seen from unmanaged memory. The 256-, 260- and
/// 512-character strings keep at most 255, 259 and 511 characters after marshaling.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct VideoCapture_StreamingSettings {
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
  [MarshalAs(UnmanagedType.Bool)]
  public bool StreamingRecording;
  public int streamingDelayMs;
  [MarshalAs(UnmanagedType.Bool)]
  public bool useSoftwareTranscoding;
  public VIDEO_CAPTURE_VID_ENC_MODE videoEncoderMode;
  public int videoEncoderGpuIndex;
  public int customOverallBitrateKbps;
  public VideoCapture_VidEncProfile maxResolution;
  public double horizontalCroppingPercent;
  public double verticalCroppingPercent;
  [MarshalAs(UnmanagedType.Bool)]
  public bool useConstantBitrate;
  public int videoEncoderQuality;
  /// <summary>
  /// Without a MarshalAs attribute these three bools still marshal as 4-byte Win32 BOOL values, the
  /// default for bool fields, which gives them the same width as the explicitly marked ones above.
  /// </summary>
  public bool allowFullFrameRate;
  public bool transferDataOnGpu;
  public bool forceSquarePixels;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
  public string videoEncoderParameters;
}

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct VideoCapture_TimeshiftSettings {
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
  public string wszTimeshiftFolder;
  [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
  public string wszAudioDeviceIdOutput;
  public int nTimeshiftOffsetFromLiveMsec;
  public int nTimeshiftDetectionRangeAddOffsetMsec;
  /// <summary>
  /// Pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. The offsets of the following
  /// doubles, including any padding before them, and the struct's total size therefore differ
  /// between the two.
  /// </summary>
  public IntPtr hVideoWindow;
  public double dbHorizontalCroppingPercent;
  public double dbVerticalCroppingPercent;
  public int use4GbSegmetnation;
}

/// <summary>
/// C# identifiers cannot contain a hyphen, so PAL_M and PAL_N map to "PAL-M" and "PAL-N". Saved XML
/// must contain that text, not the member names.
/// </summary>
public enum VideoCapture_TvFormat : int
{
    [XmlEnum("Auto")]
    Auto = 0,
    [XmlEnum("PAL")]
    PAL = 1,
    [XmlEnum("NTSC")]
    NTSC = 2,
    [XmlEnum("SECAM")]
    SECAM = 3,
    [XmlEnum("PAL60")]
    PAL60 = 4,
    [XmlEnum("PAL-M")]
    PAL_M = 5,
    [XmlEnum("PAL-N")]
    PAL_N = 6,
}
/// <summary>
/// Isochronous is written to XML as "Iso". Auto is 0, so a default-initialized field reads as Auto.
/// </summary>
public enum VideoCapture_UsbPipeMode : int
{
    [XmlEnum("Auto")]
    Auto = 0,
    [XmlEnum("Iso")]
    Isochronous = 1,
    [XmlEnum("Bulk")]
    Bulk = 2,
}
/// <summary>
/// The real profiles use distinct powers of two, so several can be combined in an int mask; for
/// example, Profile_480 | Profile_720 = 12. Profile_Invalid is 0, the default value.
/// </summary>
public enum VideoCapture_VidEncProfile : int
{
    [XmlEnum("Invalid")]
    Profile_Invalid = 0,
    [XmlEnum("240")]
    Profile_240 = 1,
    [XmlEnum("360")]
    Profile_360 = 2,
    [XmlEnum("480")]
    Profile_480 = 4,
    [XmlEnum("720")]
    Profile_720 = 8,
    [XmlEnum("1080")]
    Profile_1080 = 16,
    /// <summary>
    /// These alias Profile_240 and Profile_1080, so Enum.ToString on 1 or 16 may return either
    /// name. Stepping by doubling from Min to Max visits 1, 2, 4, 8 and 16.
    /// </summary>
    Profile_Min = 1,
    Profile_Max = 16,
}
/// <summary>
/// Inputs are single bits, so a mask such as Composite | HDMI = 9 can list several of them. Min and
/// Max bound that range from 1 to 32 and alias Composite and HDMI_AnalogAudio_Deprecated.
/// </summary>
public enum VideoCapture_VideoInput : int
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
    /// <summary>
    /// Because the XmlEnum text is kept, saved XML containing "HDMI_Analog_Audio" still
    /// deserializes to 32.
    /// </summary>
    [XmlEnum("HDMI_Analog_Audio")]
    HDMI_AnalogAudio_Deprecated = 32,
    Min = 1,
    Max = 32,
}

/// <summary>
/// Present is 0, so a default-initialized value reads as Present. The other states run contiguously
/// from 1 to 5 and have no XmlEnum text, so XmlSerializer would write their member names.
/// </summary>
public enum VideoCapture_VideoSignalState : int
{
    Present = 0,
    Lost = 1,
    NotSupported = 2,
    DolbyNotSupported = 3,
    DeviceInUse = 4,
    Usb3Required = 5,
}
}
