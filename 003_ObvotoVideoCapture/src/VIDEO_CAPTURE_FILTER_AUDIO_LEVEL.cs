/*
 * A native record of left and right channel levels, held as floats, is wrapped here, and each
 * value is read from or written to the native memory at every access. The public constructor
 * allocates and owns the record. The internal constructor can wrap a pointer without owning it,
 * and in that case Dispose leaves the native memory alone.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class VIDEO_CAPTURE_FILTER_AUDIO_LEVEL : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VIDEO_CAPTURE_FILTER_AUDIO_LEVEL(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // The wrapper is tied to the pointer so it is not collected during a native call that uses it.
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~VIDEO_CAPTURE_FILTER_AUDIO_LEVEL() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_VIDEO_CAPTURE_FILTER_AUDIO_LEVEL(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Values pass through unconverted; no unit or range check happens on the managed side.
  /// </summary>
  public float leftDb { 
    get {
      float ret = VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_leftDb_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_leftDb_set(swigCPtr, value);
    } 
  }

  public float rightDb { 
    get {
      float ret = VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_rightDb_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_AUDIO_LEVEL_rightDb_set(swigCPtr, value);
    } 
  }

  public VIDEO_CAPTURE_FILTER_AUDIO_LEVEL() : this(VideoCapturePluginPINVOKE.new_VIDEO_CAPTURE_FILTER_AUDIO_LEVEL(), true) {
  }

}

}
