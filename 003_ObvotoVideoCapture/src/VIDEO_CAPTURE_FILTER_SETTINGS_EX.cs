/*
 * Lets managed code read and write a native extended settings structure. It exposes a
 * VIDEO_CAPTURE_FILTER_SETTINGS through Settings, along with further flags, a device index, a
 * wide-string field, a reserved byte field and an interface version. Like the basic settings
 * wrapper, it keeps a native pointer and an ownership flag, forwards every property to a
 * VideoCaptureLibPINVOKE accessor, and frees the structure in Dispose only when owned. The
 * Settings property links the two types: its setter hands native the inner wrapper's handle
 * through getCPtr, and its getter wraps the returned pointer without ownership.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {

  public class VIDEO_CAPTURE_FILTER_SETTINGS_EX : IDisposable {
    /// <summary>
    /// Native address of the extended structure. It becomes the zero handle after Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True when the object was created through the public constructor, or when the internal
    /// constructor was given true. Dispose clears it before the native delete.
    /// </summary>
    protected bool swigCMemOwn;

    internal VIDEO_CAPTURE_FILTER_SETTINGS_EX(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    ~VIDEO_CAPTURE_FILTER_SETTINGS_EX() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        // Deletes only a non-zero pointer this wrapper owns. The flag is cleared first, so a
        // repeated call or a later finalizer call skips the delete.
        if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          VideoCaptureLibPINVOKE.delete_VIDEO_CAPTURE_FILTER_SETTINGS_EX(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
        GC.SuppressFinalize(this);
      }
    }

    public VIDEO_CAPTURE_FILTER_SETTINGS Settings {
      set {
        // A null value reaches native as a zero handle through getCPtr.
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_Settings_set(swigCPtr, VIDEO_CAPTURE_FILTER_SETTINGS.getCPtr(value));
      } 
      get {
        IntPtr cPtr = VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_Settings_get(swigCPtr);
        // Each read builds a new wrapper over the pointer native returns. That wrapper is
        // non-owning, so disposing it never deletes the settings it points to.
        return (cPtr == IntPtr.Zero) ? null : new VIDEO_CAPTURE_FILTER_SETTINGS(cPtr, false);
      } 
    }

    public SWIGTYPE_p_BOOL enableFullFrameRate {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_enableFullFrameRate_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
        // Rethrows any exception the native setter recorded. The other BOOL, INT32 and DWORD
        // pointer properties below do the same.
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Built with ownership true and before the pending-exception check, like the other BOOL,
        // INT32 and DWORD pointer getters in this type.
        SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_enableFullFrameRate_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_INT32 deviceIndex {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_deviceIndex_set(swigCPtr, SWIGTYPE_p_INT32.getCPtr(value));
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SWIGTYPE_p_INT32 ret = new SWIGTYPE_p_INT32(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_deviceIndex_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_BOOL audioGainshowDb {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_audioGainshowDb_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_audioGainshowDb_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_wchar_t lastSkippedUpdate {
      set {
        // This wide-string property and reserved do no pending-exception check. Their getters
        // return null for a zero pointer and a non-owning wrapper otherwise.
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_lastSkippedUpdate_set(swigCPtr, SWIGTYPE_p_wchar_t.getCPtr(value));
      } 
      get {
        IntPtr cPtr = VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_lastSkippedUpdate_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_wchar_t(cPtr, false);
      } 
    }

    public SWIGTYPE_p_BOOL checkForBetaVersions {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_checkForBetaVersions_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_checkForBetaVersions_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_BYTE reserved {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_reserved_set(swigCPtr, SWIGTYPE_p_BYTE.getCPtr(value));
      } 
      get {
        IntPtr cPtr = VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_reserved_get(swigCPtr);
        return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_BYTE(cPtr, false);
      } 
    }

    public SWIGTYPE_p_DWORD interfaceVersion {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_interfaceVersion_set(swigCPtr, SWIGTYPE_p_DWORD.getCPtr(value));
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SWIGTYPE_p_DWORD ret = new SWIGTYPE_p_DWORD(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_EX_interfaceVersion_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a fresh native extended structure and owns it, so Dispose or the finalizer deletes
    /// it.
    /// </summary>
    public VIDEO_CAPTURE_FILTER_SETTINGS_EX() : this(VideoCaptureLibPINVOKE.new_VIDEO_CAPTURE_FILTER_SETTINGS_EX(), true) {
    }

  }

}
