/*
 * Wraps a native change-listener pointer, forwarding calls through CapturePackageWindowsPINVOKE
 * and deleting the native object on Dispose or finalization only when this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {

public class IOverlaySourceChangeListener : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal IOverlaySourceChangeListener(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(IOverlaySourceChangeListener obj) {
    // A null wrapper maps to a zero handle, so native calls get a null pointer rather than a
    // NullReferenceException.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IOverlaySourceChangeListener() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deleting, so a later Dispose or finalizer run cannot
          // delete twice.
          swigCMemOwn = false;
          CapturePackageWindowsPINVOKE.delete_IOverlaySourceChangeListener(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public virtual void OnOverlaySourceContentDidChange(COverlaySourceWindows sender) {
    CapturePackageWindowsPINVOKE.IOverlaySourceChangeListener_OnOverlaySourceContentDidChange(swigCPtr, COverlaySourceWindows.getCPtr(sender));
  }

  /// <summary>
  /// Creates a fresh native listener and marks it owned, so Dispose deletes it.
  /// </summary>
  public IOverlaySourceChangeListener() : this(CapturePackageWindowsPINVOKE.new_IOverlaySourceChangeListener(), true) {
  }

}

}
