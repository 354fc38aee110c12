/*
 * Names the help and information links the application can refer to. These span product pages,
 * device help, streaming services, platform updates and privacy.
 */
namespace GameCapture
{
    /// <summary>
    /// Kinds of help and information links
    /// </summary>
    public enum HelpLinkType
    {
        /// <summary>
        /// Members have implicit values counting up from 0 in declaration order, so ObvotoHome is 0
        /// and Help is 2. Inserting or reordering members changes the number behind every later
        /// name.
        /// </summary>
        ObvotoHome,
        ProductHome,
        Help,
        Hotkeys,
        DeviceHelp,
        InputDeviceHelp,
        AnalogVideoAdapter,
        YouTubeCreateChannel,
        YouTubeStreaming,
        YouTubeStreamingChannel,
        YouTubeActivateYouTubeStreaming,
        YouTubePlaylist,
        Streaming,
        LiveCommentary,
        VirtualAudio,
        MsXmlDownload,
        TvCompatibility,
        ConstantGuard,
        RemoteControlPresentation,
        CustomStreaming,
        UstreamStreaming,
        TwitchStreamingAdd,
        YouTubeStreamingAdd,
        UstreamStreamingAdd,
        CustomStreamingAdd,
        PS4ComingSoon,
        VersionExpired,
        RemoteControl,
        Windows7PlatformUpdate,
        Windows7PlatformUpdate32,
        Windows7PlatformUpdate64,
        DailymotionStreaming,
        ActivateDailymotionStreaming,
        YouTubeStreamingSignup,
        HardwareAcceleration,
        StreamingWarnings,
        YouTubeAccountFeatures,
        YouTubeLiveEvents,
        /// <summary>
        /// This is declared well after MsXmlDownload, so the two related members do not have
        /// adjacent numeric values.
        /// </summary>
        MsXmlDownloadx64,
        PrivacyPolicy,
        WebPageOverlays,
        Windows7Kb3033929MoreInfo,
        Windows7Kb4048957Download64,
        UsbLowFrameRate,
        TextOverlays,
        VideoOverlays,
        FacebookStreaming,
        RestreamIoStreaming,
        InputDeviceHelpPc,
        BeamStreaming,
        NonIFS_LPS,
        RivaTunerStatisticsServer,
        Download4KCaptureUtility,
        /// <summary>
        /// CameraPrivacy is the last member, so appending new names after it leaves every earlier
        /// value unchanged.
        /// </summary>
        CameraPrivacy
    }
}
