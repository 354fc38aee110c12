/*
 * A managed wrapper around a native overlay set, with the same owned-handle dispose pattern as the
 * other wrappers. Its higher-level helpers are built from GetOverlayByID, GetOverlayAt and Add. A
 * lookup creates a temporary COverlay, lets native code fill it, reads it and disposes it. A
 * change fetches a copy, alters it and writes it back with Add. GetCopyOfOverlaysForUI gives the
 * caller a COverlayVector of copies that it owns. The canvas size and aspect ratio are read from
 * the native width and height fields.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// A scene: the overlays shown together, in z-order, under one id and name.
/// </summary>
public class COverlaySet : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native set on Dispose.
  /// </summary>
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
    // Asks native code for the count each time; nothing is cached.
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

  public bool ContainsOverlay(uint inId) {
    // The temporary overlay is only a place for the lookup to write into, and it is disposed right
    // after.
    using (COverlay overlay = new COverlay())
      return GetOverlayByID(inId, overlay);
  }

  public bool ContainsWebcamOverlay(uint inId) {
    // The && short-circuits, so IsWebcam is asked only when the id was found.
    using (COverlay overlay = new COverlay())
      return GetOverlayByID(inId, overlay) && overlay.IsWebcam();
  }

  public bool ContainsWebcam() {
    // Each copy is disposed as the loop passes it. The loop returns on the first webcam, and an
    // empty set gives false.
    foreach (COverlay overlay in GetCopyOfOverlaysForUI())
      using (overlay)
        if (overlay.IsWebcam())
          return true;
    return false;
  }

  public bool ContainsWebcam(string inWebcamId) {
    // A webcam counts as present when its lookup returns anything other than the invalid id
    // constant.
    return GetOverlayIDForWebcam(inWebcamId) != SwigVideoCaptureApi.EGC_OVL_ID_INVALID;
  }

  /// <summary>The webcam id of the overlay's source; empty when the overlay isn't in the set.</summary>
  public string GetWebcamIDForOverlayID(uint inId) {
    using (COverlay overlay = new COverlay())
      return GetOverlayByID(inId, overlay) ? overlay.GetOverlaySourceForUI().mWebcamId : "";
  }

  /// <summary>The overlay of the same id in the set takes over the settings of inOverlay.</summary>
  public void UpdateOverlaySettings(COverlay inOverlay) {
    using (COverlay overlay = new COverlay()) {
      // Nothing happens when no overlay in the set has that id.
      if (GetOverlayByID(inOverlay.GetId(), overlay)) {
        overlay.UpdateOverlaySettings(inOverlay);
        // The changed copy is written back with Add; without this step the change would stay in
        // the temporary copy only.
        Add(overlay);
      }
    }
  }

  /// <summary>Copies of the overlays in z-order, to be read without holding the set.</summary>
  public COverlayVector GetCopyOfOverlaysForUI() {
    COverlayVector copy = new COverlayVector();
    // GetCount is read again on every pass. Indices where GetOverlayAt fails are skipped, so with
    // 3 overlays and index 1 failing the result holds 2 copies.
    for (uint i = 0; i < GetCount(); i++) {
      COverlay overlay = new COverlay();
      if (GetOverlayAt(i, overlay))
        copy.Add(overlay);
    }
    return copy;
  }

  public void Remove(uint inId) {
    VideoCapturePINVOKE.COverlaySet_Remove(swigCPtr, inId);
  }

  public void MoveOverlayOneTowardsFront(uint inId) {
    // The step goes to native MoveOverlay as +1 toward the front or -1 toward the back.
    VideoCapturePINVOKE.COverlaySet_MoveOverlay(swigCPtr, inId, 1);
  }

  public void MoveOverlayOneTowardsBack(uint inId) {
    VideoCapturePINVOKE.COverlaySet_MoveOverlay(swigCPtr, inId, -1);
  }

  /// <summary>The canvas (in pixels) the set's scene was loaded for.</summary>
  public EGCSize GetCanvasSize() {
    return new EGCSize(VideoCapturePINVOKE.COverlaySet_canvasWidth_get(swigCPtr), VideoCapturePINVOKE.COverlaySet_canvasHeight_get(swigCPtr));
  }

  public double GetCanvasAspectRatio() {
    double height = VideoCapturePINVOKE.COverlaySet_canvasHeight_get(swigCPtr);
    // A zero height gives 0 instead of dividing by zero; 1920 over 1080 gives about 1.778.
    return height == 0 ? 0 : VideoCapturePINVOKE.COverlaySet_canvasWidth_get(swigCPtr) / height;
  }

  /// <summary>The canvas keeps its height and takes the width of the new aspect ratio.</summary>
  public void SetCanvasAspectRatio(double inAspectRatio) {
    // For example, a height of 1080 and a ratio of 4/3 set the width to 1440.
    VideoCapturePINVOKE.COverlaySet_canvasWidth_set(swigCPtr, VideoCapturePINVOKE.COverlaySet_canvasHeight_get(swigCPtr) * inAspectRatio);
  }

  /// <summary>The aspect ratio of the game video overlay; 0 without one.</summary>
  public double GetGameAspectRatio() {
    // Only the first game overlay in z-order counts; without one the result is 0.
    foreach (COverlay overlay in GetCopyOfOverlaysForUI())
      using (overlay)
        if (overlay.IsGame())
          return overlay.mAspectRatio;
    return 0;
  }

  public void SetGameAspectRatio(double inAspectRatio) {
    // Every game overlay gets the new ratio and is written back through Add.
    foreach (COverlay overlay in GetCopyOfOverlaysForUI())
      using (overlay)
        if (overlay.IsGame()) {
          overlay.mAspectRatio = inAspectRatio;
          Add(overlay);
        }
  }

  /// <summary>Writes the set's overlays to the trace, under the given title.</summary>
  public void Dump(string inTitle) {
    // Logs the title and friendly name at verbose level, then each overlay indented by two spaces.
    Obvoto.BaseClasses.Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Verbose, inTitle + ": " + mFriendlyName);
    foreach (COverlay overlay in GetCopyOfOverlaysForUI())
      using (overlay)
        Obvoto.BaseClasses.Log.Instance.TraceLine(System.Diagnostics.TraceLevel.Verbose, "  " + overlay.toString());
  }
}

/// <summary>
/// Overlays copied out of a set (COverlaySet.GetCopyOfOverlaysForUI), in z-order.
/// </summary>
public class COverlayVector : System.Collections.Generic.List<COverlay>, IDisposable {
  /// <summary>
  /// Disposes each copy, then clears the list, so a second Dispose finds nothing to free.
  /// </summary>
  public void Dispose() {
    foreach (COverlay overlay in this)
      overlay.Dispose();
    Clear();
  }
}

}
