/*
 * A native statistics-settings object is exposed here, and every field is read and written
 * straight through P/Invoke with no managed copy, so each get reflects the native state at that
 * moment. LoadConfiguration fills the object from a UserStatisticsInitParams wrapper by passing
 * that wrapper's native pointer. The browser overlay service entries are then read by index, with
 * GetNumberOfBrowserOverlayServices giving the count. String members check for a recorded native
 * error after each call and rethrow it, but the bool and int members do not check.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class UserStatisticsConfiguration : IDisposable {
  /// <summary>
  /// Pointer to the native settings object, paired with this wrapper so the wrapper cannot be
  /// collected during a native call; it is zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Decides whether Dispose deletes the native object; the public constructor sets it to true.
  /// </summary>
  protected bool swigCMemOwn;

  internal UserStatisticsConfiguration(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~UserStatisticsConfiguration() {
    Dispose();
  }

  public virtual void Dispose() {
    // Locking on the instance keeps a Dispose call on another thread from overlapping this one
    // while the ownership flag and handle are being changed.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the delete so that no later path can delete the object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_UserStatisticsConfiguration(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public bool enableLogging { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_enableLogging_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_enableLogging_set(swigCPtr, value);
    } 
  }

  public string token { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_token_get(swigCPtr);
      // Any error the native call stored is thrown here as a managed exception, before the
      // returned string is used.
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_token_set(swigCPtr, value);
      // The same check after a set surfaces a native failure to store the value as an exception at
      // the assignment.
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  /// <summary>
  /// logIntervalSeconds and logIntervalDays are separate native int fields; this wrapper neither
  /// converts one into the other nor checks their range.
  /// </summary>
  public int logIntervalSeconds { 
    get {
      int ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logIntervalSeconds_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logIntervalSeconds_set(swigCPtr, value);
    } 
  }

  public int logIntervalDays { 
    get {
      int ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logIntervalDays_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logIntervalDays_set(swigCPtr, value);
    } 
  }

  public bool logSystemInfo { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logSystemInfo_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logSystemInfo_set(swigCPtr, value);
    } 
  }

  public bool logSoftwareSettings { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logSoftwareSettings_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logSoftwareSettings_set(swigCPtr, value);
    } 
  }

  public bool logRecordings { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logRecordings_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logRecordings_set(swigCPtr, value);
    } 
  }

  public bool logStreaming { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logStreaming_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logStreaming_set(swigCPtr, value);
    } 
  }

  public bool logExports { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logExports_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logExports_set(swigCPtr, value);
    } 
  }

  public bool logPageViews { 
    get {
      bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logPageViews_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsConfiguration_logPageViews_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// getCPtr turns a null inConfig into a zero handle, so a null argument reaches native code as a
  /// null pointer instead of failing here; afterwards any error the native call recorded is
  /// rethrown.
  /// </summary>
  public bool LoadConfiguration(UserStatisticsInitParams inConfig) {
    bool ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_LoadConfiguration(swigCPtr, UserStatisticsInitParams.getCPtr(inConfig));
    if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetNumberOfBrowserOverlayServices() {
    int ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_GetNumberOfBrowserOverlayServices(swigCPtr);
    return ret;
  }

  /// <summary>
  /// idx goes to native code unchecked; the managed side does no range test against the count.
  /// </summary>
  public string GetNameOfBrowserOverlayServices(int idx) {
    string ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_GetNameOfBrowserOverlayServices(swigCPtr, idx);
    return ret;
  }

  public string GetRegexOfBrowserOverlayServices(int idx) {
    string ret = VideoCapturePluginPINVOKE.UserStatisticsConfiguration_GetRegexOfBrowserOverlayServices(swigCPtr, idx);
    return ret;
  }

  /// <summary>
  /// Creates and owns a new native settings object, which Dispose deletes once.
  /// </summary>
  public UserStatisticsConfiguration() : this(VideoCapturePluginPINVOKE.new_UserStatisticsConfiguration(), true) {
  }

}

}
