/*
 * Page-view names are exposed as strings read from the native library through static properties,
 * one P/Invoke call per read. The names form a hierarchy: top-level capture and edit pages, system
 * settings with general, capture, sharing, advanced and hotkey sub-pages, device settings with
 * capture, picture, audio, profile and advanced sub-pages, plus streaming, commentary and
 * sound-capture panels. No instance is needed to read them. An instance only owns a native object
 * of this type.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class UserStatisticsPageViewNames : IDisposable {
  /// <summary>
  /// Native pointer wrapped so this object stays reachable during native calls that use it; Dispose
  /// sets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, Dispose forgets the pointer without deleting the native object.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; whether Dispose frees it depends on cMemoryOwn.
  /// </summary>
  internal UserStatisticsPageViewNames(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Reached only if Dispose was never called.
  /// </summary>
  ~UserStatisticsPageViewNames() {
    Dispose();
  }

  public virtual void Dispose() {
    // Serialises disposal on the instance so concurrent calls cannot both reach the delete.
    lock(this) {
      // A zero handle means this wrapper was already disposed, so a repeat call does nothing
      // except suppress finalization.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the native delete so that a later Dispose cannot free the
          // object again.
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_UserStatisticsPageViewNames(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each read calls the native getter afresh and returns its string unchanged; the sub-page
  /// properties that follow work the same way.
  /// </summary>
  public static string PAGE_VIEW_PAGE_CAPTURE { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_PAGE_CAPTURE_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_PAGE_EDIT { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_PAGE_EDIT_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SYSTEM_SETTINGS { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SYSTEM_SETTINGS_GENERAL { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_GENERAL_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SYSTEM_SETTINGS_CAPTURE { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_CAPTURE_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SYSTEM_SETTINGS_SHARING { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_SHARING_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SYSTEM_SETTINGS_ADVANCED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_ADVANCED_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SYSTEM_SETTINGS_HOTKEYS { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SYSTEM_SETTINGS_HOTKEYS_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_DEVICE_SETTINGS { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_DEVICE_SETTINGS_CAPTURE { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_CAPTURE_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_DEVICE_SETTINGS_PICTURE { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_PICTURE_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_DEVICE_SETTINGS_AUDIO { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_AUDIO_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_DEVICE_SETTINGS_PROFILES { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_PROFILES_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_DEVICE_SETTINGS_ADVANCED { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_DEVICE_SETTINGS_ADVANCED_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_LIVE_STREAMING_SETTINGS { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_LIVE_STREAMING_SETTINGS_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_LIVE_COMMENTARY_SETTINGS { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_LIVE_COMMENTARY_SETTINGS_get();
      return ret;
    } 
  }

  public static string PAGE_VIEW_SOUNDCAPTURE_CONTROLPANEL { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsPageViewNames_PAGE_VIEW_SOUNDCAPTURE_CONTROLPANEL_get();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a native object and takes ownership of it.
  /// </summary>
  public UserStatisticsPageViewNames() : this(VideoCapturePluginPINVOKE.new_UserStatisticsPageViewNames(), true) {
  }

}

}
