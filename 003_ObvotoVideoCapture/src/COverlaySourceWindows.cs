/*
 * A subclass that holds a second handle to the same native pointer as its base. Its own members
 * use that handle, while inherited members use the base one. Dispose clears its own handle and
 * then leaves the native delete to the base, which deletes only when the wrapper owns the object.
 * It has three public constructors, each creating an owned native source. Two take a type, a pixel
 * size and bits per pixel, with the size lock defaulting to 0; one takes a resource path and a
 * size.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Overlay source of the Windows build: an image or web resource path, or a live video of the given pixel size.
/// </summary>
public class COverlaySourceWindows : COverlaySource {
  private HandleRef swigCPtr;

  internal COverlaySourceWindows(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    // Both handles point to the same native object.
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(COverlaySourceWindows obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~COverlaySourceWindows() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      // Only this class's handle is cleared here; the base Dispose decides from its own flag
      // whether to delete.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  /// <summary>
  /// Same as the four-argument constructor with inSizeLocked set to 0.
  /// </summary>
  public COverlaySourceWindows(OverlayType inType, EGCSize inSize, int inBitsPerPixel) : this(VideoCapturePINVOKE.new_COverlaySourceWindows__SWIG_0((int)inType, EGCSize.getCPtr(inSize), inBitsPerPixel, 0), true) {
  }

  public COverlaySourceWindows(OverlayType inType, EGCSize inSize, int inBitsPerPixel, int inSizeLocked) : this(VideoCapturePINVOKE.new_COverlaySourceWindows__SWIG_0((int)inType, EGCSize.getCPtr(inSize), inBitsPerPixel, inSizeLocked), true) {
  }

  public COverlaySourceWindows(string inResourcePath, EGCSize inSize) : this(VideoCapturePINVOKE.new_COverlaySourceWindows__SWIG_1(inResourcePath, EGCSize.getCPtr(inSize)), true) {
  }

  public string GetResourcePath() {
    return VideoCapturePINVOKE.COverlaySourceWindows_GetResourcePath(swigCPtr);
  }

  public void SetResourcePath(string inPath) {
    VideoCapturePINVOKE.COverlaySourceWindows_SetResourcePath(swigCPtr, inPath);
  }

  public bool IsBrowserSource() {
    return VideoCapturePINVOKE.COverlaySourceWindows_IsBrowserSource(swigCPtr);
  }

  public double mFPS {
    set {
      // The native accessors carry the base name but get this class's handle.
      VideoCapturePINVOKE.COverlaySource_mFPS_set(swigCPtr, value);
    }
    get {
      return VideoCapturePINVOKE.COverlaySource_mFPS_get(swigCPtr);
    }
  }

  public int mSizeLocked {
    set {
      VideoCapturePINVOKE.COverlaySource_mSizeLocked_set(swigCPtr, value);
    }
    get {
      return VideoCapturePINVOKE.COverlaySource_mSizeLocked_get(swigCPtr);
    }
  }

  public EGCSize mOriginalSizePixel {
    set {
      VideoCapturePINVOKE.COverlaySource_mOriginalSizePixel_set(swigCPtr, EGCSize.getCPtr(value));
    }
    get {
      IntPtr cPtr = VideoCapturePINVOKE.COverlaySource_mOriginalSizePixel_get(swigCPtr);
      // A zero pointer gives null. Otherwise the EGCSize does not own its memory, so disposing it
      // frees nothing native.
      return (cPtr == IntPtr.Zero) ? null : new EGCSize(cPtr, false);
    }
  }
}

}
