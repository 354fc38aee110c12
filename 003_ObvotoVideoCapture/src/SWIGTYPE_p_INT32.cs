using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {

/// <summary>
/// Opaque handle to a native value the wrapper does not expose as a class.
/// </summary>
public class SWIGTYPE_p_INT32 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_INT32(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_INT32() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_INT32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
