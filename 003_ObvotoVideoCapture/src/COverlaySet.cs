namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A scene: the overlays shown together, in z-order, under one id and name.
/// </summary>
public class COverlaySet : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal COverlaySet(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(COverlaySet obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~COverlaySet() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_COverlaySet(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public COverlaySet() : this(VideoCapturePINVOKE.new_COverlaySet(), true) {
  }

  public uint GetId() {
    return VideoCapturePINVOKE.COverlaySet_GetId(swigCPtr);
  }

  public uint GetCount() {
    return VideoCapturePINVOKE.COverlaySet_GetCount(swigCPtr);
  }

  public bool IsEmpty() {
    return VideoCapturePINVOKE.COverlaySet_GetCount(swigCPtr) == 0;
  }

  public void Add(COverlay inOverlay) {
    VideoCapturePINVOKE.COverlaySet_Add(swigCPtr, COverlay.getCPtr(inOverlay));
  }

  public bool GetOverlayAt(uint inIndex, COverlay outOverlay) {
    return VideoCapturePINVOKE.COverlaySet_GetOverlayAt(swigCPtr, inIndex, COverlay.getCPtr(outOverlay));
  }

  public bool GetOverlayByID(uint inId, COverlay outOverlay) {
    return VideoCapturePINVOKE.COverlaySet_GetOverlayByID(swigCPtr, inId, COverlay.getCPtr(outOverlay));
  }

  public uint GetOverlayIDForWebcam(string inWebcamId) {
    return VideoCapturePINVOKE.COverlaySet_GetOverlayIDForWebcam(swigCPtr, inWebcamId);
  }

  public void ChangeWebcamId(string inOldId, string inNewId) {
    VideoCapturePINVOKE.COverlaySet_ChangeWebcamId(swigCPtr, inOldId, inNewId);
  }

  public string mFriendlyName {
    set {
      VideoCapturePINVOKE.COverlaySet_mFriendlyName_set(swigCPtr, value);
    }
    get {
      return VideoCapturePINVOKE.COverlaySet_mFriendlyName_get(swigCPtr);
    }
  }
}

}
