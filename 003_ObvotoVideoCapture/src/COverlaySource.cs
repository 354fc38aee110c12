/*
 * A managed wrapper for a native overlay source, with the usual owned-handle Dispose. Its
 * properties forward to native getters and setters and keep no managed copy. The enum properties
 * cross as int, which is cast on the way in and on the way out. Besides the internal constructor,
 * instances come from subclasses such as COverlaySourceWindows.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Describes where the pixels of an overlay come from: its kind, video kind and, for webcams, the webcam id.
/// </summary>
public class COverlaySource : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal COverlaySource(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(COverlaySource obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~COverlaySource() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_COverlaySource(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public OverlayType mType {
    set {
      // The enum is sent as its int value and cast back on read.
      VideoCapturePINVOKE.COverlaySource_mType_set(swigCPtr, (int)value);
    }
    get {
      return (OverlayType)VideoCapturePINVOKE.COverlaySource_mType_get(swigCPtr);
    }
  }

  public VideoOverlayType mVideoType {
    set {
      VideoCapturePINVOKE.COverlaySource_mVideoType_set(swigCPtr, (int)value);
    }
    get {
      return (VideoOverlayType)VideoCapturePINVOKE.COverlaySource_mVideoType_get(swigCPtr);
    }
  }

  public string mWebcamId {
    set {
      VideoCapturePINVOKE.COverlaySource_mWebcamId_set(swigCPtr, value);
    }
    get {
      return VideoCapturePINVOKE.COverlaySource_mWebcamId_get(swigCPtr);
    }
  }

  public static string GetGameVideoWebcamId() {
    // Returns the fixed EGC_GAME_VIDEO_WEBCAM_ID constant, not a value from any instance.
    return SwigVideoCaptureApi.EGC_GAME_VIDEO_WEBCAM_ID;
  }
}

}
