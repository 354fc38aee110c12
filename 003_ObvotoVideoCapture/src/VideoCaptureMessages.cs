/*
 * Declares the structs that the managed side and the native capture engine pass by value: payloads
 * the engine reports and settings the application fills in and hands over. Field order is the
 * binary layout, so adding, removing or reordering a field changes what the other side reads.
 * Strings are inline fixed-size UTF-16 buffers (ByValTStr with CharSet.Unicode), and bools travel
 * as 4-byte Win32 BOOL. Lists cross as a count plus a raw pointer, and marshaling the struct does
 * not copy the memory behind that pointer. Structs without a StructLayout attribute still get the
 * default sequential layout of a C# struct.
 */
namespace Obvoto.VideoCapture
{
    using System;
    using System.Collections.Specialized;
    using System.Runtime.InteropServices;

    //
    //  Payloads of the engine messages (data pointer of the message callback) and the settings
    //  structs the engine reads. Sequential layout, as the engine writes and reads them.
    //

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_DeviceInfoData
    {
        public VideoCapture_DeviceInfoGeneric generic;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_DeviceInfoGeneric
    {
        public int deviceIndex;
        /// <summary>
        /// SizeConst counts UTF-16 characters including the terminating null, so deviceName holds
        /// at most 255 characters. A longer managed string is cut when it is marshaled to native.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string deviceName;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_DeviceResponse
    {
        /// <summary>
        /// UnmanagedType.Bool makes the flag four bytes wide, so deviceIndex starts at offset 4.
        /// </summary>
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public int deviceIndex;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_ExceptionInfo
    {
        public int code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string message;
    }

    public struct VideoCapture_Statistics
    {
        public int count;
        /// <summary>
        /// Only the count and the address cross. The entries behind values have to be read from
        /// native memory by whoever handles the message.
        /// </summary>
        public IntPtr values;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_StatisticsValue
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string name;
        public double frameRateFps;
        public double bitRateKbps;
    }

    public struct VideoCapture_DroppedFramesInfo
    {
        public int intervalMs;
        public int numFramesDropped;
        public int numFramesReceived;
        public double percentFramesDropped;
    }

    public struct VideoCapture_PreviewStartedResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public VideoCapture_AspectRatio aspectRatio;
    }

    public struct VideoCapture_PreviewOvThumbnailResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public int index;
    }

    public struct VideoCapture_RecordingState
    {
        public ulong durationMs; // recording duration in ms
        public ulong sizeKB; // recording size in KB
    }

    public struct VideoCapture_VideoFormatResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public VideoCapture_Format format;
    }

    public struct VideoCapture_VideoInputResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public VideoCapture_VideoInput videoInput;
    }

    /// <summary>
    /// value is -1 when the setting could not be applied.
    /// </summary>
    public struct VideoCapture_VideoSetResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public int value;
    }

    public struct VideoCapture_AudioGainResponse
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public int value;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_AudioInputSettings
    {
        /// <summary>
        /// audioInput comes first and the inline device-id buffer starts right after it. DeviceId
        /// holds up to 255 characters.
        /// </summary>
        public VideoCapture_AudioInput audioInput;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DeviceId;
        public int audioClientBufferSizeMs;
        public float srcMaxClump;
        public int srcMemoryTarget;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_StreamingError
    {
        /// <summary>
        /// This uses the same layout as VideoCapture_ExceptionInfo: an int code followed by a
        /// 512-character message buffer.
        /// </summary>
        public int code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public string message;

        public override string ToString()
        {
            // With message "timeout" and code 3, this returns "timeout (3)".
            return message + " (" + code + ")";
        }
    }

    public struct VideoCapture_StreamingFrameRate
    {
        public double expectedFrameRate;
        public double actualFrameRate;
        // the measured rate as the control bar reads it from the sent and the encoded data
        public double Adjusted { get { return actualFrameRate; } }
        /// <summary>
        /// Properties take no space in the marshaled layout; only the two doubles cross.
        /// </summary>
        public double Encoded { get { return actualFrameRate; } }
    }

    public struct VIDEO_CAPTURE_AUDIO_LEVEL
    {
        public float peakLeft;
        public float peakRight;
        /// <summary>
        /// Each array is seven floats laid out inline after the two peak values, so the struct
        /// carries 2 + 4 × 7 = 30 floats in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public float[] dubbingAudioPeakDb_left;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public float[] dubbingAudioPeakDb_right;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public float[] dubbingAudioRmsDb_left;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
        public float[] dubbingAudioRmsDb_right;
    }

    public struct VIDEO_CAPTURE_DUBBING_RESPONSE
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool Success;
        public Api.VIDEO_CAPTURE_MIXER_TRACK TrackId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_WEBCAM
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string Id;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string DeviceName;
    }

    //
    //  Settings shared by all overlays the engine renders (webcam, browser)
    //
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_OVERLAY_SETTINGS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string uniqueId;
        public IntPtr previewWindow;
        // The application's video presenter (COM) the engine renders the overlay into.
        [MarshalAs(UnmanagedType.Interface)]
        public Obvoto.BaseClasses.COM.IMFVideoPresenter customPresenter;
        public int delayOffsetMs;
        public uint overlayId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_WEBCAM_SETTINGS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string webcamId;
        /// <summary>
        /// The shared overlay block sits inline after the 256-character id rather than behind a
        /// pointer, so its fields follow webcamId directly in memory.
        /// </summary>
        public VIDEO_CAPTURE_OVERLAY_SETTINGS overlaySettings;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool success;
        public IntPtr overlay;
        public VideoCapture_Format format;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string uniqueId;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS
    {
        /// <summary>
        /// A 2048-character buffer, including the terminating null, bounds the URL the engine can
        /// receive.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public string url;
        public uint width;
        public uint height;
        public VIDEO_CAPTURE_OVERLAY_SETTINGS overlaySettings;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_CEF_BROWSER_SETTINGS
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
        public string url;
        public uint width;
        public uint height;
        public uint fps;
        [MarshalAs(UnmanagedType.Bool)]
        public bool deleteCookies;
        /// <summary>
        /// Delegates are marshaled as native function pointers. The caller has to keep them
        /// referenced for as long as the engine may call them, or the garbage collector can collect
        /// them while native code still holds the pointer.
        /// </summary>
        public CEF_BROWSER_BUFFER_CALLBACK bufferCallback;
        public CEF_URL_UPDATE_CALLBACK urlCallback;
    }

    public struct VideoCapture_NormalizedRect
    {
        public float left;
        public float top;
        public float right;
        public float bottom;
    }

    public struct VideoCapture_OverlayEffects
    {
        [MarshalAs(UnmanagedType.Bool)]
        public bool UseChromaKey;
        [MarshalAs(UnmanagedType.Bool)]
        public bool NoTransparency;
        /// <summary>
        /// ChromaKey is four floats stored inline. A default-constructed struct leaves this array
        /// null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public float[] ChromaKey;
        public float Tolerance;
        public float Feather;
        public float ChromaCorrect;
        public float DeltaCScale;
    }

    public struct VideoCapture_PlayerMuteSoundResponse
    {
        public int PlayerId;
        [MarshalAs(UnmanagedType.Bool)]
        public bool muted;
    }

    public struct VideoCapture_PlayerGetThumbnailResponse
    {
        public IntPtr bitmap;
        public ulong requestedPositionMs;
        public ulong originalPositionMs;
        public uint processingTimeMs;
    }

    public struct VideoCapture_MuxProgressResponse
    {
        public IntPtr handle;
        public int percent;
    }

    public struct VIDEO_CAPTURE_PLAYER_INT_RESPONSE
    {
        public int PlayerId;
        public int Value;
    }

    public struct VideoCapture_Clip
    {
        public int clipId;
        public ulong startTimeMs;
        public ulong stopTimeMs;
        public ulong originalStartTimeMs;
        public ulong originalStopTimeMs;
        public long UserData;

        /// <summary>
        /// A new clip of the timeline; with newId it gets an id of its own, by which the player
        /// finds it (export to the library).
        /// </summary>
        public VideoCapture_Clip(bool newId) : this()
        {
            // Without newId, every field (clipId included) stays zero from this(). With newId, the
            // AND with int.MaxValue clears the sign bit of the GUID's hash, so the id is never
            // negative: a hash of -5 (0xFFFFFFFB) becomes 0x7FFFFFFB, which is 2147483643.
            if (newId)
                clipId = Guid.NewGuid().GetHashCode() & int.MaxValue;
        }
    }

    public struct VideoCapture_ClipList
    {
        public int count;
        public IntPtr clipList;
    }

    /// <summary>
    /// strings points to count pointers, each to a zero-terminated UTF-16 string.
    /// </summary>
    public struct VideoCapture_StringList
    {
        public int count;
        public IntPtr strings;

        /// <summary>
        /// Copies every string into managed memory; the native buffers are left where they are.
        /// </summary>
        public StringCollection ToCollection()
        {
            StringCollection collection = new StringCollection();
            // Pointer i sits at byte offset i × IntPtr.Size, so in a 64-bit process the third
            // string's pointer is read at offset 16. A count of zero or less gives an empty
            // collection, and a zero pointer adds null.
            for (int i = 0; i < count; i++)
                collection.Add(Marshal.PtrToStringUni(Marshal.ReadIntPtr(strings, i * IntPtr.Size)));
            return collection;
        }
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_AutoCompletionResponse
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string propertyKey;
        /// <summary>
        /// The count and pointer are stored inline; ToCollection has to turn them into strings
        /// while the native memory is still valid.
        /// </summary>
        public VideoCapture_StringList stringList;
    }

    public struct VideoCapture_CodecList
    {
        public int count;
        public IntPtr codecs;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VideoCapture_PropertyItem
    {
        /// <summary>
        /// handle is 64 bits wide on every platform, unlike IntPtr.
        /// </summary>
        public long handle;
        /// <summary>
        /// The thirteen string buffers take 4872 UTF-16 characters (9744 bytes), so every copy of
        /// this struct to or from native code moves that much, however short the text is.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string baseFilename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string originalFilename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string itemTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string description;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string gameTitle;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string gameLevel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string tags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string captureDevice;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string gamingDevice;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string configuration;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string originalFrameFormat;
        public long utcDateCreation;
        public long utcDateModification;
        public long originalSizeByte;
        public long currentDurationMs;
        // Bit flags of the tracks recorded apart (audio: 1 game, 2 live commentary, 4 sound
        // capture; video: 2 webcam).
        public int separateAudioTracks;
        public int separateVideoTracks;
        // The streaming service a stream copy or master copy was recorded for ("" when none).
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string streamCopy;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string masterCopy;
        public double horizontalCroppingPercent;
        public double verticalCroppingPercent;
        /// <summary>
        /// Here the pointer comes before its count, whereas the list structs above put the count
        /// first.
        /// </summary>
        public IntPtr shareItems;
        public int shareItemsCount;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_STACK_FRAME
    {
        /// <summary>
        /// moduleFileName holds up to 259 characters plus the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string moduleFileName;
        public ulong offsetAddress;
    }
}
