/*
 * Client name, client version, a configuration URL and a data folder are held as string fields on
 * a native object. UserStatisticsConfiguration.LoadConfiguration consumes them by taking this
 * object's pointer through getCPtr. Every string get and set checks afterwards for a native error
 * and rethrows it. IsValid leaves the validity judgement to native code.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class UserStatisticsInitParams : IDisposable {
  /// <summary>
  /// Read by getCPtr, so after Dispose other wrappers receive a zero handle for this object.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal UserStatisticsInitParams(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Hands other wrappers the native pointer; null maps to a zero handle rather than throwing, and
  /// a disposed wrapper also yields zero because Dispose resets swigCPtr.
  /// </summary>
  internal static HandleRef getCPtr(UserStatisticsInitParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~UserStatisticsInitParams() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // The native delete runs only for owning wrappers, and the flag is cleared first so it
        // runs at most once.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_UserStatisticsInitParams(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public string clientName { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsInitParams_clientName_get(swigCPtr);
      // Rethrows any error the native getter recorded, so a failed read never returns silently.
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
    set {
      // The value is copied into the native field; if the native side records an error, the next
      // line throws it.
      VideoCapturePluginPINVOKE.UserStatisticsInitParams_clientName_set(swigCPtr, value);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  public string clientVersion { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsInitParams_clientVersion_get(swigCPtr);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsInitParams_clientVersion_set(swigCPtr, value);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  public string configUrl { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsInitParams_configUrl_get(swigCPtr);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsInitParams_configUrl_set(swigCPtr, value);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  public string dataFolder { 
    get {
      string ret = VideoCapturePluginPINVOKE.UserStatisticsInitParams_dataFolder_get(swigCPtr);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.UserStatisticsInitParams_dataFolder_set(swigCPtr, value);
      if (VideoCapturePluginPINVOKE.SWIGPendingException.Pending) throw VideoCapturePluginPINVOKE.SWIGPendingException.Retrieve();
    } 
  }

  /// <summary>
  /// The result comes entirely from native code using the current field values; this class does not
  /// call IsValid before the object is passed to LoadConfiguration.
  /// </summary>
  public bool IsValid() {
    bool ret = VideoCapturePluginPINVOKE.UserStatisticsInitParams_IsValid(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Allocates and owns a new native parameter object.
  /// </summary>
  public UserStatisticsInitParams() : this(VideoCapturePluginPINVOKE.new_UserStatisticsInitParams(), true) {
  }

}

}
