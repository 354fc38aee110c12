/*
 * Names 54 help-link targets as int values 0 through 53, each written out explicitly, with no gaps
 * and no duplicates.
 */
using System.Xml.Serialization;
using GameCapture;

namespace GameCapture
{
/// <summary>
/// Each member has its own literal rather than being counted from its neighbour, so reordering
/// lines or inserting a member in the middle changes no existing value; a new member needs an
/// unused number such as 54.
/// </summary>
public enum HelpLinkType : int
{
    ObvotoHome = 0,
    ProductHome = 1,
    Help = 2,
    Hotkeys = 3,
    DeviceHelp = 4,
    InputDeviceHelp = 5,
    AnalogVideoAdapter = 6,
    YouTubeCreateChannel = 7,
    YouTubeStreaming = 8,
    YouTubeStreamingChannel = 9,
    YouTubeActivateYouTubeStreaming = 10,
    YouTubePlaylist = 11,
    Streaming = 12,
    LiveCommentary = 13,
    VirtualAudio = 14,
    MsXmlDownload = 15,
    TvCompatibility = 16,
    ConstantGuard = 17,
    RemoteControlPresentation = 18,
    CustomStreaming = 19,
    UstreamStreaming = 20,
    TwitchStreamingAdd = 21,
    YouTubeStreamingAdd = 22,
    UstreamStreamingAdd = 23,
    CustomStreamingAdd = 24,
    PS4ComingSoon = 25,
    VersionExpired = 26,
    RemoteControl = 27,
    Windows7PlatformUpdate = 28,
    Windows7PlatformUpdate32 = 29,
    Windows7PlatformUpdate64 = 30,
    DailymotionStreaming = 31,
    ActivateDailymotionStreaming = 32,
    YouTubeStreamingSignup = 33,
    HardwareAcceleration = 34,
    StreamingWarnings = 35,
    YouTubeAccountFeatures = 36,
    YouTubeLiveEvents = 37,
    MsXmlDownloadx64 = 38,
    PrivacyPolicy = 39,
    WebPageOverlays = 40,
    Windows7Kb3033929MoreInfo = 41,
    Windows7Kb4048957Download64 = 42,
    UsbLowFrameRate = 43,
    TextOverlays = 44,
    VideoOverlays = 45,
    FacebookStreaming = 46,
    RestreamIoStreaming = 47,
    InputDeviceHelpPc = 48,
    BeamStreaming = 49,
    NonIFS_LPS = 50,
    RivaTunerStatisticsServer = 51,
    Download4KCaptureUtility = 52,
    CameraPrivacy = 53,
}
}
