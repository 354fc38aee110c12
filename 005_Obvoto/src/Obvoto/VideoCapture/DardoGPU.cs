using System;
using System.Runtime.InteropServices;
using Obvoto.VideoCapture;

#pragma warning disable
namespace Obvoto.VideoCapture
{
    /// <summary>
    /// Receives a raw buffer pointer and its size in bytes; the memory belongs to the caller and
    /// should be copied before the callback returns.
    /// </summary>
    public delegate void CEF_BROWSER_BUFFER_CALLBACK(IntPtr data, int size);


    /// <summary>
    /// LPTStr follows the platform character set, which is UTF-16 on Windows under .NET Framework.
    /// </summary>
    public delegate void CEF_URL_UPDATE_CALLBACK([In] [MarshalAs(UnmanagedType.LPTStr)] string url);

    /// <summary>
    /// Field order and the one-byte booleans must match the native layout exactly, or every later
    /// field is read at the wrong offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct EGCAPILiteServerData
    {
        /// <summary>
        /// Gets the boolean value indicating whether GC Lite is running
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool isRunning;

        /// <summary>
        /// Gets the bitfield value indicating the functional constraints under which GC Lite application is currently running
        /// </summary>
        public uint featureFlags;

        /// <summary>
        /// Gets the bitfield value indicating the available capabilities that the Capture API surface is currently supporting under the active feature flag
        /// </summary>
        public uint capabilityFlags;

        /// <summary>
        /// Gets the number of available scenes in the GC Lite application
        /// </summary>
        public uint numScenes;

        /// <summary>
        /// Gets the index of the currently selected scene in the GC Lite application
        /// </summary>
        public int selectedSceneIndex;

        /// <summary>
        /// Gets the boolean indicating whether the GC Lite application is currently recording
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool isRecording;

        /// <summary>
        /// Gets the boolean indicating whether the GC Lite application is currently streaming
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool isStreaming;

        /// <summary>
        /// Gets the boolean indicating whether the GC Lite application is currently monitoring commentary (even when no microphone is set)
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool isCommentaryActive;
    }

    /// <summary>
    /// Feature flags marking GC Lite license constraints
    /// </summary>
    public enum EGCAPILite_FeatureFlag
    {
        /// <summary>
        /// Flag when the scene selection is available under current license constraints
        /// </summary>
        Scenes = 1,

        /// <summary>
        /// Flag when video recording is available under current license constraints
        /// </summary>
        Recording = 2,

        /// <summary>
        /// Flag when save screenshot is available under current license constraints
        /// </summary>
        Screenshot = 4,

        /// <summary>
        /// Flag when save flashback mp4 is available under current license constraints
        /// </summary>
        SaveFlashbackBuffer = 8,

        /// <summary>
        /// Flag when live streaming is available under current license constraints
        /// </summary>
        Streaming = 16,

        /// <summary>
        /// Flag when commentary is available under current license constraints
        /// </summary>
        Commentary = 32
    }

    /// <summary>
    /// Available API capabilities flags - considers feature flag constraints
    /// </summary>
    public enum EGCAPILite_CapabilityFlag
    {
        /// <summary>
        /// Flag indicating an API capability to set current selected scene
        /// </summary>
        SelectScene = 1,

        /// <summary>
        /// Flag indicating an API capability to set toggle recording state
        /// </summary>
        ToggleRecording = 2,

        /// <summary>
        /// Flag indicating an API capability to set save screenshot
        /// </summary>
        SaveScreenshot = 4,

        /// <summary>
        /// Flag indicating an API capability to set save flashback MP4 file
        /// </summary>
        SaveFlashbackBuffer = 8,

        /// <summary>
        /// Flag indicating an API capability to set toggle streaming state (considers the commentary flag setting)
        /// </summary>
        ToggleStreaming = 16,

        /// <summary>
        /// Flag indicating an API capability to set toggle commentary monitoring state
        /// </summary>
        ToggleCommentary = 32
    }

    /// <summary>
    /// Contains information about a video codec type being used with NVIDIA hw encoder or decoder.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ES_VIDEO_CODEC_DESCRIPTION
    {
        /// <summary>
        /// A value from the ES_VIDEO_CODEC_TYPE enumeration indicating the stream type being encoded/decoded.
        /// </summary>
        public ES_VIDEO_CODEC_TYPE streamType;

        /// <summary>
        /// A union of enumerations encapsulating an encoder or decoder mode value.
        /// </summary>
        public ES_VIDEO_CODEC_MODE mode;

        /// <summary>
        /// The GPU index used with the encoder or decoder.
        /// </summary>
        public int gpuIndex;

        /// <summary>
        /// The GPU name used with the encoder or decoder.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string gpuName;
    }

    /// <summary>
    /// Both fields share offset zero, so the struct acts as a native union: only the member
    /// matching the codec direction is meaningful, and writing one overwrites the other.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct ES_VIDEO_CODEC_MODE
    {
        [FieldOffset(0)] public ES_VIDEO_DECODER_MODE decoderMode;

        [FieldOffset(0)] public VIDEO_CAPTURE_VID_ENC_MODE encoderMode;
    }

    /// <summary>
    /// specifies the settings for a specific <see cref="T:Obvoto.VideoCapture.VIDEO_CAPTURE_AUDIOTRACK_SETTINGS" />
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_AUDIOTRACK_SETTINGS
    {
        /// <summary>
        /// endpoint ID from Windows Sound Settings app.<br />
        /// (By default, this setting is empty.)
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EndpointId;

        /// <summary>
        /// <seealso cref="Api.VIDEO_CAPTURE_MIXER_TRACK" /> association.
        /// </summary>
        public Api.VIDEO_CAPTURE_MIXER_TRACK TrackId;

        /// <summary>
        /// Input gain in dB. The minimum gain value is limited to -96 dB.<br />
        /// (By default, this setting is set to zero.)
        /// </summary>
        public float InputGainDb;

        /// <summary>
        /// True to apply mono mix, false otherwise.<br />
        /// (By default, this setting is true.)
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool ApplyMonoMix;

        /// <summary>
        /// apply audio delay offset in msecs.<br />
        /// (By default, this setting is set to zero.)
        /// </summary>
        public int AudioDelayOffsetMsec;

        /// <summary>
        /// value of in dB between 0.0 and -96.0.<br />
        /// (By default, this setting is 0.0, meaning no attenuation.)
        /// </summary>
        public float AttenuationDb;

        /// <summary>
        /// true to enable volume ducking, false otherwise.<br />
        /// (By default, this setting is false.)
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool EnableDucking;

        /// <summary>
        /// threshold to apply ducking in dB between 0.0 and -96.0.<br />
        /// (By default, this setting is -20.0).
        /// </summary>
        public float DuckingThresholdDb;

        /// <summary>
        /// fade out time in milliseconds.<br />
        /// (By default, this setting is 250).
        /// </summary>
        public int DuckingFadeOutMsec;

        /// <summary>
        /// fade in time in milliseconds.<br />
        /// (By default, this setting is 1000).
        /// </summary>
        public int DuckingFadeInMsec;

        /// <summary>
        /// audio client buffer size in milliseconds.<br />
        /// If supported by device.<br />
        /// (By default, this setting is 300).
        /// </summary>
        public int AudioClientBuffersizeMs;

        /// <summary>
        /// SRC maximum clump value.<br />
        /// If supported by device.<br />
        /// (By default, this setting is 1.0).
        /// </summary>
        public float SrcMaxClump;

        /// <summary>
        /// SRC memory target value.<br />
        /// If supported by device.<br />
        /// (By default, this setting is 40).
        /// </summary>
        public int SrcMemoryTarget;
    }
}
