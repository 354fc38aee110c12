/*
 * A native record of frame statistics is wrapped here: a measurement interval in milliseconds,
 * counts of dropped and received frames, and a dropped percentage. Each field is read from or
 * written to native memory on every access, so no managed copy exists. The public constructor
 * creates and owns the record; Dispose frees it once, and only when the wrapper owns it.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero handle marks the wrapper as disposed, so repeat calls skip the delete.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePluginPINVOKE.delete_VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// The value is passed as a plain int; nothing here ties it to the two frame counts or checks
  /// that it is positive.
  /// </summary>
  public int intervalMs { 
    get {
      int ret = VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_intervalMs_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_intervalMs_set(swigCPtr, value);
    } 
  }

  public int numFramesDropped { 
    get {
      int ret = VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesDropped_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesDropped_set(swigCPtr, value);
    } 
  }

  public int numFramesReceived { 
    get {
      int ret = VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesReceived_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_numFramesReceived_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// Stored as its own native field and settable on its own; this wrapper never derives it from
  /// numFramesDropped and numFramesReceived, so the four values agree only if whoever fills the
  /// record keeps them consistent.
  /// </summary>
  public double percentFramesDropped { 
    get {
      double ret = VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_percentFramesDropped_get(swigCPtr);
      return ret;
    } 
    set {
      VideoCapturePluginPINVOKE.VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO_percentFramesDropped_set(swigCPtr, value);
    } 
  }

  /// <summary>
  /// Allocates a new native record owned by this wrapper.
  /// </summary>
  public VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO() : this(VideoCapturePluginPINVOKE.new_VIDEO_CAPTURE_FILTER_DROPPED_FRAMES_INFO(), true) {
  }

}

}
