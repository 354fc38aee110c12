/*
 * Client-name strings are read from the native video-capture library through static properties,
 * with one P/Invoke call made on every read. Because the properties are static, callers never need
 * an instance to use them. An instance only owns a native object of the same type, which the
 * public constructor creates and Dispose, or failing that the finalizer, releases.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class UserStatisticsClientNames : IDisposable {
  /// <summary>
  /// HandleRef names this wrapper as the pointer's owner, so the wrapper stays reachable while a
  /// P/Invoke call that receives it is running; Dispose resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; with false, Dispose just forgets
  /// the pointer.
  /// </summary>
  protected bool swigCMemOwn;

  internal UserStatisticsClientNames(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~UserStatisticsClientNames() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle marks the wrapper as already disposed, so a repeat call, including one from
      // the finalizer, skips the native delete.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so this wrapper can never free the native
          // object twice.
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_UserStatisticsClientNames(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Nothing is cached: every read calls the native getter again and returns whatever string it
  /// hands back.
  /// </summary>
  public static string EGCM { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_EGCM_get();
      return ret;
    } 
  }

  public static string EGCW_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_EGCW_32_get();
      return ret;
    } 
  }

  public static string EGCW_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_EGCW_64_get();
      return ret;
    } 
  }

  public static string OBS_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_OBS_32_get();
      return ret;
    } 
  }

  public static string OBS_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_OBS_64_get();
      return ret;
    } 
  }

  public static string OBS_MP_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_OBS_MP_32_get();
      return ret;
    } 
  }

  public static string OBS_MP_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_OBS_MP_64_get();
      return ret;
    } 
  }

  public static string XSPLIT_BC_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_XSPLIT_BC_32_get();
      return ret;
    } 
  }

  public static string XSPLIT_GC_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_XSPLIT_GC_32_get();
      return ret;
    } 
  }

  public static string TS_GAMESHOW_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_TS_GAMESHOW_64_get();
      return ret;
    } 
  }

  public static string VMIX_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_VMIX_32_get();
      return ret;
    } 
  }

  public static string VMIX_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_VMIX_64_get();
      return ret;
    } 
  }

  public static string INFINISCENE_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_INFINISCENE_32_get();
      return ret;
    } 
  }

  public static string GRAPHEDT_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_GRAPHEDT_32_get();
      return ret;
    } 
  }

  public static string GRAPHEDT_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_GRAPHEDT_64_get();
      return ret;
    } 
  }

  public static string STREAMLABS_OBS { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_STREAMLABS_OBS_get();
      return ret;
    } 
  }

  public static string VCF_OTHER { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_VCF_OTHER_get();
      return ret;
    } 
  }

  public static string EGSC_32 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_EGSC_32_get();
      return ret;
    } 
  }

  public static string EGSC_64 { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsClientNames_EGSC_64_get();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native object and passes true, so this wrapper owns it and Dispose deletes
  /// it.
  /// </summary>
  public UserStatisticsClientNames() : this(VideoCapturePluginPINVOKE.new_UserStatisticsClientNames(), true) {
  }

}

}
