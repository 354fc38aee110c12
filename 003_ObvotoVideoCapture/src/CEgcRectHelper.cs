/*
 * Converts EGC points, sizes and rectangles to and from native JSON values and checks cropping
 * rectangles, all through static calls into native code. Each call reads VideoCapturePINVOKE's
 * pending-exception slot right after the native call and rethrows whatever the native side
 * recorded there. An instance only holds a native object, which Dispose deletes once.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class CEgcRectHelper : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CEgcRectHelper(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  ~CEgcRectHelper() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // Deletes only when owned and not yet deleted. The handle is zeroed either way, so later
      // calls do nothing.
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_CEgcRectHelper(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public static EGCPoint EgcPoint_FromJson(SWIGTYPE_p_TJSON inJson) {
    // The result wrapper is built before the pending check. When native code recorded an error,
    // the exception is thrown and the wrapper is left for the garbage collector.
    EGCPoint ret = new EGCPoint(VideoCapturePINVOKE.CEgcRectHelper_EgcPoint_FromJson(SWIGTYPE_p_TJSON.getCPtr(inJson)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_TJSON EgcPoint_ToJson(EGCPoint inPoint) {
    SWIGTYPE_p_TJSON ret = new SWIGTYPE_p_TJSON(VideoCapturePINVOKE.CEgcRectHelper_EgcPoint_ToJson(EGCPoint.getCPtr(inPoint)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static EGCSize EgcSize_FromJson(SWIGTYPE_p_TJSON inJson) {
    EGCSize ret = new EGCSize(VideoCapturePINVOKE.CEgcRectHelper_EgcSize_FromJson(SWIGTYPE_p_TJSON.getCPtr(inJson)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_TJSON EgcSize_ToJson(EGCSize inSize) {
    SWIGTYPE_p_TJSON ret = new SWIGTYPE_p_TJSON(VideoCapturePINVOKE.CEgcRectHelper_EgcSize_ToJson(EGCSize.getCPtr(inSize)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static EGCRect EgcRect_FromJson(SWIGTYPE_p_TJSON inJson) {
    EGCRect ret = new EGCRect(VideoCapturePINVOKE.CEgcRectHelper_EgcRect_FromJson(SWIGTYPE_p_TJSON.getCPtr(inJson)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_TJSON EgcRect_ToJson(EGCRect inRect) {
    SWIGTYPE_p_TJSON ret = new SWIGTYPE_p_TJSON(VideoCapturePINVOKE.CEgcRectHelper_EgcRect_ToJson(EGCRect.getCPtr(inRect)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing, so a rejected rectangle shows up only as the exception rethrown after the
  /// call.
  /// </summary>
  public static void Validate_Cropping_Rect(EGCRect inRect) {
    VideoCapturePINVOKE.CEgcRectHelper_Validate_Cropping_Rect(EGCRect.getCPtr(inRect));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Creates and owns a new native object, though none of the static methods needs an instance.
  /// </summary>
  public CEgcRectHelper() : this(VideoCapturePINVOKE.new_CEgcRectHelper(), true) {
  }

}

}
