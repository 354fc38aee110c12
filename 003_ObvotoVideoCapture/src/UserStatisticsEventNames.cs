/*
 * Event-name strings are read from the native library through static properties, and each read is
 * a separate P/Invoke call. Most names come in started and stopped pairs for the same activity,
 * alongside single events for edits, deletions, scene selection, update checks and overlay
 * creation. The properties need no instance. An instance only manages a native object of this
 * type: the public constructor allocates and owns it, and Dispose releases it once.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class UserStatisticsEventNames : IDisposable {
  /// <summary>
  /// Native pointer held through HandleRef, so this wrapper stays alive while the pointer is in use
  /// by a native call; it is replaced with a zero handle on Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Ownership flag: only when it is true does Dispose call the native delete.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; with cMemoryOwn false, Dispose drops the pointer but leaves
  /// the native memory for its real owner.
  /// </summary>
  internal UserStatisticsEventNames(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A safety net for instances that were never disposed; an explicit Dispose suppresses it.
  /// </summary>
  ~UserStatisticsEventNames() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // The zero-handle test makes Dispose idempotent: a second call skips straight to suppressing
      // finalization.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership before the native delete means the same native object is never
          // freed twice through this wrapper.
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_UserStatisticsEventNames(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// No value is cached: each read returns the string the native getter produces at that moment,
  /// and the same pattern holds for every event name below.
  /// </summary>
  public static string USER_EVENT_APP_STARTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_APP_STARTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_APP_STOPPED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_APP_STOPPED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_RECORDING_STARTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_RECORDING_STARTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_RECORDING_STOPPED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_RECORDING_STOPPED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_STREAMING_STARTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_STREAMING_STARTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_STREAMING_STOPPED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_STREAMING_STOPPED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_LIVECOMMENTARY_STARTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_LIVECOMMENTARY_STARTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_LIVECOMMENTARY_STOPPED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_LIVECOMMENTARY_STOPPED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_RECORDING_EDITED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_RECORDING_EDITED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_RECORDING_PROPERTY_CHANGED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_RECORDING_PROPERTY_CHANGED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_RECORDING_DELETED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_RECORDING_DELETED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_EXPORT_STARTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_EXPORT_STARTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_EXPORT_STOPPED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_EXPORT_STOPPED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_UPDATE_CHECK { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_UPDATE_CHECK_get();
      return ret;
    } 
  }

  public static string USER_EVENT_SCENE_SELECTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_SCENE_SELECTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_SOUNDCAPTURE_STARTED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_SOUNDCAPTURE_STARTED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_SOUNDCAPTURE_STOPPED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_SOUNDCAPTURE_STOPPED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_TEXT_OVERLAY_CREATED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_TEXT_OVERLAY_CREATED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_VIDEO_OVERLAY_CREATED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_VIDEO_OVERLAY_CREATED_get();
      return ret;
    } 
  }

  public static string USER_EVENT_CUSTOM_OVERLAY_CREATED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsEventNames_USER_EVENT_CUSTOM_OVERLAY_CREATED_get();
      return ret;
    } 
  }

  /// <summary>
  /// Passing true makes this wrapper the owner of the newly allocated native object.
  /// </summary>
  public UserStatisticsEventNames() : this(VideoCapturePluginPINVOKE.new_UserStatisticsEventNames(), true) {
  }

}

}
