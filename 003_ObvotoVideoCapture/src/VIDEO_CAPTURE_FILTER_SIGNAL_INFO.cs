/*
 * Lets managed code read and write a native structure describing an input signal: its state, frame
 * size, interlacing, frame rate and HDCP flag. Each property reads or writes the native field
 * through VideoCaptureLibPINVOKE at call time, so values are never cached in the object. The
 * public constructor allocates and owns the structure, and Dispose or the finalizer deletes it
 * only when owned.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {

  public class VIDEO_CAPTURE_FILTER_SIGNAL_INFO : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    /// <summary>
    /// Wraps an existing pointer. cMemoryOwn decides whether Dispose deletes it.
    /// </summary>
    internal VIDEO_CAPTURE_FILTER_SIGNAL_INFO(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    ~VIDEO_CAPTURE_FILTER_SIGNAL_INFO() {
      Dispose();
    }

    public virtual void Dispose() {
      lock(this) {
        // Deletes only an owned, non-zero pointer. The flag is cleared first, so the delete runs
        // at most once.
        if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          VideoCaptureLibPINVOKE.delete_VIDEO_CAPTURE_FILTER_SIGNAL_INFO(swigCPtr);
        }
        // Reset regardless of ownership, so later property calls pass a zero handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
        GC.SuppressFinalize(this);
      }
    }

    public VIDEO_CAPTURE_FILTER_SIGNAL_STATE signalState {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_signalState_set(swigCPtr, (int)value);
      } 
      get {
        // Cast from int without a range check, so a state the enum does not name comes back as an
        // unnamed value.
        return (VIDEO_CAPTURE_FILTER_SIGNAL_STATE)VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_signalState_get(swigCPtr);
      } 
    }

    public int videoWidth {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoWidth_set(swigCPtr, value);
      } 
      get {
        // Returned as a plain value, with no pending-exception or range check. The same holds for
        // the other numeric and bool fields.
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoWidth_get(swigCPtr);
      } 
    }

    public int videoHeight {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoHeight_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_videoHeight_get(swigCPtr);
      } 
    }

    public bool isInterlaced {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isInterlaced_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isInterlaced_get(swigCPtr);
      } 
    }

    public double frameRate {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_frameRate_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_frameRate_get(swigCPtr);
      } 
    }

    public bool isHdcpProtected {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isHdcpProtected_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SIGNAL_INFO_isHdcpProtected_get(swigCPtr);
      } 
    }

    /// <summary>
    /// Allocates a fresh native structure and takes ownership, so Dispose or the finalizer deletes
    /// it.
    /// </summary>
    public VIDEO_CAPTURE_FILTER_SIGNAL_INFO() : this(VideoCaptureLibPINVOKE.new_VIDEO_CAPTURE_FILTER_SIGNAL_INFO(), true) {
    }

  }

}
