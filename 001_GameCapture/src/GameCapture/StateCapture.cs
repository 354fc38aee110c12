namespace GameCapture
{
    /// <summary>
    /// StateChanged Event, carries current state
    /// </summary>
    /// <param name="state"></param>
    public delegate void StateChangedDelegate(long state);

    /// <summary>
    /// StateManagter type
    /// </summary>
    public enum StateManagerType
    {
        /// <summary>
        /// Capture medium
        /// </summary>
        Capture,

        /// <summary>
        /// Edit medium
        /// </summary>
        Edit
    }

    /// <summary>
    /// The capture state enum
    /// </summary>
    public enum StateCapture : long
    {
        /// <summary>
        /// Invalid state
        /// </summary>
        Invalid = 0x00000000,

        /// <summary>
        /// initialized sidebar
        /// </summary>
        SidebarInitialized = 0x00000001,

        /// <summary>
        /// A device is plugged in
        /// </summary>
        DevicePresent = 0x00000002,

        /// <summary>
        /// Device has Initialized
        /// </summary>
        DeviceInitialized = 0x00000004,

        /// <summary>
        /// Live preview is running
        /// </summary>
        PreviewRunning = 0x00000008,

        /// <summary>
        /// Preview is disabled
        /// </summary>
        PreviewDisabled = 0x00000010,

        /// <summary>
        /// There the video that has been detected is valid
        /// </summary>
        VideoPresent = 0x00000020,

        /// <summary>
        /// timeshifting
        /// </summary>
        Timeshifting = 0x00000040,

        /// <summary>
        /// Timeshift playing
        /// </summary>
        TimeshiftPlaying = 0x00000080,

        /// <summary>
        /// Timeshift fast forward
        /// </summary>
        TimeshiftFastForward = 0x00000100,

        /// <summary>
        /// Timeshift fast rewind
        /// </summary>
        TimeshiftFastRewind = 0x00000200,

        /// <summary>
        /// device is capturing
        /// </summary>
        Capturing = 0x00000400,

        /// <summary>
        /// Streaming pending to start etc...
        /// </summary>
        StreamingPending = 0x00000800,

        /// <summary>
        /// Streaming is transitioning
        /// </summary>
        StreamingTransitioning = 0x00001000,

        /// <summary>
        /// Streaming recording active
        /// </summary>
        StreamingRecording = 0x00002000,

        /// <summary>
        /// Streaming active
        /// </summary>
        Streaming = 0x00004000,

        /// <summary>
        /// Overdubbing active
        /// </summary>
        Dubbing = 0x00010000,

        /// <summary>
        /// Streaming virtual audio
        /// </summary>
        VirtualAudio = 0x00020000,

        /// <summary>
        /// Streaming external audio
        /// </summary>
        ExternalAudio = 0x00040000,

        /// <summary>
        /// No Timeshift playing
        /// </summary>
        NoTimeshiftPlaying = 0x0000000100000000,

        /// <summary>
        /// Enough space on the disk to capture...
        /// </summary>
        SufficientDiskSpace = 0x0000000200000000,

        /// <summary>
        /// HDCP Protection active
        /// </summary>
        HDCPProtectionOn = 0x0000000400000000,

        /// <summary>
        /// HDCP Protection failed
        /// </summary>
        HDCPFailed = 0x0000000800000000,

        /// <summary>
        /// HDCP Protection not capable
        /// </summary>
        HDCPNotCapable = 0x0000001000000000,

        /// <summary>
        /// Screen recording software found
        /// </summary>
        ScreenCapFound = 0x0000002000000000,

        /// <summary>
        /// Virtual environment present
        /// </summary>
        RunningInVM = 0x0000004000000000,

        /// <summary>
        /// Webcam on
        /// </summary>
        WebcamOn = 0x0000008000000000,

        /// <summary>
        /// Overlay EditMode
        /// </summary>
        OverlayEditMode = 0x0000010000000000,

        /// <summary>
        /// Game preview is shown
        /// </summary>
        GamePreview = 0x00008000,

        /// <summary>
        /// Device needs a firmware update
        /// </summary>
        DeviceFirmwareUpdateNeeded = 0x00080000,

        /// <summary>
        /// Device is paging
        /// </summary>
        Paging = 0x00100000,

        /// <summary>
        /// Boundary overlay enabled
        /// </summary>
        BoundaryOverlayEnabled = 0x00200000,

        /// <summary>
        /// Freeze frame overlay shown
        /// </summary>
        FreezeframeOverlay = 0x00400000,

        /// <summary>
        /// Recording too large for YouTube
        /// </summary>
        FileTooLargeForYouTube = 0x00800000,

        /// <summary>
        /// CDV overlay shown
        /// </summary>
        CDVOverlay = 0x01000000,

        /// <summary>
        /// CDV ready
        /// </summary>
        CDVReady = 0x02000000,

        /// <summary>
        /// Logo TV overlay shown
        /// </summary>
        LogoTVOverlay = 0x04000000,

        /// <summary>
        /// Freeze frame paused
        /// </summary>
        FreezeframePaused = 0x08000000,

        /// <summary>
        /// Audio preview is running
        /// </summary>
        AudioPreviewRunning = 0x10000000,

        /// <summary>
        /// Video preview is running
        /// </summary>
        VideoPreviewRunning = 0x20000000,

        /// <summary>
        /// Timeshift paused
        /// </summary>
        TimeshiftPaused = 0x40000000,

        /// <summary>
        /// Streaming in a critical state
        /// </summary>
        StreamingCritical = 0x0000020000000000,

        /// <summary>
        /// Video signal lost
        /// </summary>
        VideoSignalGone = 0x0000040000000000,

    };
}
