/*
 * A managed wrapper for one native overlay template descriptor, with the usual owned-handle
 * Dispose. Its only public constructor makes a native copy of another descriptor, and the wrapper
 * owns that copy. The getters return the template name, its file name and its custom data as a
 * JSON string, each read from native code on every call.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// One custom HTML overlay template found by CustomOverlayTemplateManager.
/// </summary>
public class CustomOverlayTemplateDescriptor : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CustomOverlayTemplateDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CustomOverlayTemplateDescriptor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CustomOverlayTemplateDescriptor() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_CustomOverlayTemplateDescriptor(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// getCPtr turns a null argument into a zero handle before the native copy is made.
  /// </summary>
  public CustomOverlayTemplateDescriptor(CustomOverlayTemplateDescriptor inDescriptor) : this(VideoCapturePINVOKE.new_CustomOverlayTemplateDescriptor(getCPtr(inDescriptor)), true) {
  }

  public string GetTemplateName() {
    return VideoCapturePINVOKE.CustomOverlayTemplateDescriptor_GetTemplateName(swigCPtr);
  }

  public string GetTemplateFileName() {
    return VideoCapturePINVOKE.CustomOverlayTemplateDescriptor_GetTemplateFileName(swigCPtr);
  }

  public string GetJsonStringForCustomData() {
    return VideoCapturePINVOKE.CustomOverlayTemplateDescriptor_GetJsonStringForCustomData(swigCPtr);
  }
}

}
