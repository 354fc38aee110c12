/*
 * Exposes a native video capture API to .NET. An Api instance owns a native object made by its
 * public constructor, and each instance method forwards to a VideoCapturePINVOKE call along with
 * that object's handle. Static members call native functions that need no instance. Dispose,
 * whether called directly or from the finalizer, deletes the native object at most once and then
 * clears the handle. The nested enums hold the integer values passed to native code. Several
 * members are extra names for one value, and XmlEnum attributes set the text that XmlSerializer
 * writes.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

public class Api : IDisposable {
  /// <summary>
  /// Handle to the native object. HandleRef keeps this wrapper reachable while a native call that
  /// receives it is running, so the finalizer cannot delete the object mid-call. It is zero once
  /// the object is disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. When false the pointer is borrowed, and
  /// Dispose only forgets the handle.
  /// </summary>
  protected bool swigCMemOwn;

  internal Api(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~Api() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock makes Dispose calls on one instance run one at a time. Ownership is cleared before
    // the delete and the handle is zeroed after it, so a second call does nothing.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_Api(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Implicit values follow the previous member. INVALID is -1, so MP4 is 0 and MPEGTS is 1, while
  /// ANALYZER is fixed at 100.
  /// </summary>
  public enum VIDEO_CAPTURE_CONTAINER_FORMAT {
    [XmlEnum("Invalid")] VIDEO_CAPTURE_CONTAINER_FORMAT_INVALID = -1,
    [XmlEnum("MP4")] VIDEO_CAPTURE_CONTAINER_FORMAT_MP4,
    [XmlEnum("MPEG-TS")] VIDEO_CAPTURE_CONTAINER_FORMAT_MPEGTS,
    [XmlEnum("Analyzer")] VIDEO_CAPTURE_CONTAINER_FORMAT_ANALYZER = 100
  }

  public enum VIDEO_CAPTURE_MIXER_TRACK {
    VIDEO_CAPTURE_MIXER_TRACK_MIX = 0,
    VIDEO_CAPTURE_MIXER_TRACK_BASE = 1,
    VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER = 2,
    VIDEO_CAPTURE_MIXER_TRACK_SOUND_CAPTURE = 3,
    VIDEO_CAPTURE_MIXER_TRACK_EXT_AUDIO = 4,
    VIDEO_CAPTURE_MIXER_TRACK_OVERLAY = 5,
    VIDEO_CAPTURE_MIXER_TRACK_EXT_AUDIO_SC = 6,
    /// <summary>
    /// This is the count of the real tracks 0 through 6, for use as an array size or loop bound
    /// rather than as a track.
    /// </summary>
    VIDEO_CAPTURE_MIXER_NUM_TRACKS = 7,
    // names the callers use for the values above
    COMMENTARY = VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER,
    COMMENTARY_AUDIO = VIDEO_CAPTURE_MIXER_TRACK_EXT_AUDIO,
    DUBBING = VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER,
    LiveCommentary = VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER,
    VIDEO_CAPTURE_MIXER_TRACK_DUBBING = VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER,
    PhysicalAudioTrack = VIDEO_CAPTURE_MIXER_TRACK_VOICE_OVER,
    SOUND_CAPTURE = VIDEO_CAPTURE_MIXER_TRACK_SOUND_CAPTURE,
    SOUND_CAPTURE_INPUT = VIDEO_CAPTURE_MIXER_TRACK_EXT_AUDIO_SC,
    VIRTUAL_AUDIO = VIDEO_CAPTURE_MIXER_TRACK_SOUND_CAPTURE,
    VIDEO_CAPTURE_MIXER_TRACK_VIRTUAL_AUDIO = VIDEO_CAPTURE_MIXER_TRACK_SOUND_CAPTURE,
    VirtualAudioTrack = VIDEO_CAPTURE_MIXER_TRACK_SOUND_CAPTURE,
    ExternalAudioTrack = VIDEO_CAPTURE_MIXER_TRACK_EXT_AUDIO,
    VIDEO_CAPTURE_MIXER_TRACK_EXTERNAL_AUDIO = VIDEO_CAPTURE_MIXER_TRACK_EXT_AUDIO,
  }

  /// <summary>
  /// Bit flags combined with |, so GAME|VOICE is 3. ALL is -1, which has every bit set and so
  /// includes any flag; NONE is 0.
  /// </summary>
  public enum VIDEO_CAPTURE_TRACK_EXPORT_AUDIO {
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_ALL = -1,
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_NONE = 0,
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_GAME = 1 << 0,
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_VOICE = 1 << 1,
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_SOUNDCAPTURE = 1 << 2,
    // names the callers use for the values above
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_GAMEAUDIO = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_GAME,
    VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_LIVECOMMENTARY = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_VOICE,
  }

  /// <summary>
  /// MULTIPLEX is 0, SEPARATE_FILE 1, BOTH 2 and OFF 3. Every alias below resolves to one of these
  /// four values.
  /// </summary>
  public enum VIDEO_CAPTURE_TRACK_EXPORT_MODE {
    [XmlEnum("Multiplex")] VIDEO_CAPTURE_TRACK_EXPORT_MODE_MULTIPLEX,
    [XmlEnum("Separate File")] VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE_FILE,
    [XmlEnum("Both")] VIDEO_CAPTURE_TRACK_EXPORT_MODE_BOTH,
    [XmlEnum("Off")] VIDEO_CAPTURE_TRACK_EXPORT_MODE_OFF,
    // names the callers use for the values above
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_ON = VIDEO_CAPTURE_TRACK_EXPORT_MODE_MULTIPLEX,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_MIX = VIDEO_CAPTURE_TRACK_EXPORT_MODE_MULTIPLEX,
    AlwaysMix = VIDEO_CAPTURE_TRACK_EXPORT_MODE_MULTIPLEX,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOVIDEO = VIDEO_CAPTURE_TRACK_EXPORT_MODE_MULTIPLEX,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_COPY = VIDEO_CAPTURE_TRACK_EXPORT_MODE_MULTIPLEX,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE_FILE,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOEXTERNALFILE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE_FILE,
    INCLUDE_AS_SEPARATE_FILE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE_FILE,
    INCLUDE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE_FILE,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE_FILE,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_TOVIDEOANDTOEXTERNALFILE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_BOTH,
    VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE = VIDEO_CAPTURE_TRACK_EXPORT_MODE_BOTH,
    NeverExport = VIDEO_CAPTURE_TRACK_EXPORT_MODE_OFF,
  }

  public enum VIDEO_CAPTURE_TRACK_EXPORT_VIDEO {
    VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_ALL = -1,
    VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_NONE = 0,
    VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_GAME = 1 << 0,
    VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_WEBCAM = 1 << 1,
    // names the callers use for the values above
    VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_ORIGINAL = VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_GAME,
  }

  /// <summary>
  /// Values run from NONE at 0 through PRESERVE at 7, then TWITTER at 8. TWITTER has no XmlEnum, so
  /// XmlSerializer writes its member name.
  /// </summary>
  public enum VIDEO_CAPTURE_VID_TRANS_PROFILE {
    [XmlEnum("None")] VIDEO_CAPTURE_VID_TRANS_PROFILE_NONE,
    [XmlEnum("Mobile")] VIDEO_CAPTURE_VID_TRANS_PROFILE_MOBILE,
    [XmlEnum("480P")] VIDEO_CAPTURE_VID_TRANS_PROFILE_480P,
    [XmlEnum("Tablet")] VIDEO_CAPTURE_VID_TRANS_PROFILE_TABLET,
    [XmlEnum("720P")] VIDEO_CAPTURE_VID_TRANS_PROFILE_720P,
    [XmlEnum("1080P")] VIDEO_CAPTURE_VID_TRANS_PROFILE_1080P,
    [XmlEnum("Streaming")] VIDEO_CAPTURE_VID_TRANS_PROFILE_STREAMING,
    [XmlEnum("Preserve")] VIDEO_CAPTURE_VID_TRANS_PROFILE_PRESERVE,
    VIDEO_CAPTURE_VID_TRANS_PROFILE_TWITTER,
    // names the callers use for the values above
    VIDEO_CAPTURE_VID_TRANS_PROFILE_DEFAULT = VIDEO_CAPTURE_VID_TRANS_PROFILE_NONE,
    VIDEO_CAPTURE_VID_TRANS_PROFILE_IPHONE = VIDEO_CAPTURE_VID_TRANS_PROFILE_MOBILE,
    MP4_640_360_H264_AAC = VIDEO_CAPTURE_VID_TRANS_PROFILE_MOBILE,
    VIDEO_CAPTURE_VID_TRANS_PROFILE_IPHONE_1080 = VIDEO_CAPTURE_VID_TRANS_PROFILE_1080P,
    VIDEO_CAPTURE_VID_TRANS_PROFILE_DVD = VIDEO_CAPTURE_VID_TRANS_PROFILE_480P,
  }
  
  public void SwigTest(string pszMessage) {
    VideoCapturePINVOKE.Api_SwigTest(swigCPtr, pszMessage);
  }

  public bool IsWindows7PlatformUpdateRequired() {
    bool ret = VideoCapturePINVOKE.Api_IsWindows7PlatformUpdateRequired(swigCPtr);
    return ret;
  }

  public bool IsAtLeastWindows7WithPlatformUpdate() {
    bool ret = VideoCapturePINVOKE.Api_IsAtLeastWindows7WithPlatformUpdate(swigCPtr);
    return ret;
  }

  public bool DoesGraphicsDriverSupportDX11() {
    bool ret = VideoCapturePINVOKE.Api_DoesGraphicsDriverSupportDX11(swigCPtr);
    return ret;
  }

  public static bool IsGameCaptureDevice(int vid, int pid) {
    bool ret = VideoCapturePINVOKE.Api_IsGameCaptureDevice(vid, pid);
    return ret;
  }

  public static void SetForceYUY2(bool fForceYUY2) {
    VideoCapturePINVOKE.Api_SetForceYUY2(fForceYUY2);
  }

  /// <summary>
  /// Read from native code once, when the type's static fields are initialized. If that call
  /// throws, the failure surfaces as a TypeInitializationException.
  /// </summary>
  public static readonly int MAX_EXPORT_TRACKS = VideoCapturePINVOKE.Api_MAX_EXPORT_TRACKS_get();

  public static int Device_GetMaxDelayMsec(int nDeviceIdx, bool forCompressedData) {
    int ret = VideoCapturePINVOKE.Api_Device_GetMaxDelayMsec(nDeviceIdx, forCompressedData);
    return ret;
  }

  /// <summary>
  /// Both enums are cast to int, so native code receives their numeric member values.
  /// </summary>
  public static void SetDecoderMode(ES_VIDEO_CODEC_TYPE decoderType, ES_VIDEO_DECODER_MODE decoderMode) {
    VideoCapturePINVOKE.Api_SetDecoderMode((int)decoderType, (int)decoderMode);
  }

  public void UpdateOverlayTimeline(COverlayTimeline pTimeLine) {
    VideoCapturePINVOKE.Api_UpdateOverlayTimeline(swigCPtr, COverlayTimeline.getCPtr(pTimeLine));
  }

  /// <summary>
  /// Creates a new native object and takes ownership of it, so Dispose or the finalizer deletes it.
  /// </summary>
  public Api() : this(VideoCapturePINVOKE.new_Api(), true) {
  }

}

}
