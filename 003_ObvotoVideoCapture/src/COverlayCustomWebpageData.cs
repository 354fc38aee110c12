/*
 * A managed wrapper around a native web page overlay settings object, reached through
 * VideoCapturePINVOKE on swigCPtr. Each getter and setter forwards to a native call and keeps no
 * managed copy. swigCMemOwn decides whether Dispose deletes the native object. The public
 * constructor creates and owns one, while the internal constructor lets the caller choose. Dispose
 * zeroes the handle, so a later Dispose or the finalizer does no native work.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Settings of a web page overlay: page path, text format, custom template data, scaling and looping.
/// </summary>
public class COverlayCustomWebpageData : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper must delete the native object.
  /// </summary>
  protected bool swigCMemOwn;

  internal COverlayCustomWebpageData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(COverlayCustomWebpageData obj) {
    // A null wrapper maps to a zero handle, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~COverlayCustomWebpageData() {
    // Finalizer path for wrappers that were never disposed.
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so the native object is deleted at most once.
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_COverlayCustomWebpageData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Cleanup is done, so the finalizer is no longer needed.
      GC.SuppressFinalize(this);
    }
  }

  public COverlayCustomWebpageData() : this(VideoCapturePINVOKE.new_COverlayCustomWebpageData(), true) {
  }

  public string GetPath() {
    return VideoCapturePINVOKE.COverlayCustomWebpageData_GetPath(swigCPtr);
  }

  public void SetPath(string inPath) {
    VideoCapturePINVOKE.COverlayCustomWebpageData_SetPath(swigCPtr, inPath);
  }

  public string GetTextFormat() {
    return VideoCapturePINVOKE.COverlayCustomWebpageData_GetTextFormat(swigCPtr);
  }

  public void SetTextFormat(string inFormat) {
    VideoCapturePINVOKE.COverlayCustomWebpageData_SetTextFormat(swigCPtr, inFormat);
  }

  public void SetCustomDataFromString(string inJson) {
    VideoCapturePINVOKE.COverlayCustomWebpageData_SetCustomDataFromString(swigCPtr, inJson);
  }

  public bool mAutoScaling {
    set {
      VideoCapturePINVOKE.COverlayCustomWebpageData_mAutoScaling_set(swigCPtr, value);
    }
    get {
      return VideoCapturePINVOKE.COverlayCustomWebpageData_mAutoScaling_get(swigCPtr);
    }
  }

  public bool mLoop {
    set {
      VideoCapturePINVOKE.COverlayCustomWebpageData_mLoop_set(swigCPtr, value);
    }
    get {
      return VideoCapturePINVOKE.COverlayCustomWebpageData_mLoop_get(swigCPtr);
    }
  }
}

}
