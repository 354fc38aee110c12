/*
 * Wraps a native overlay that holds center, size, cropping, z-order, transparency and chroma-key
 * settings, so managed code can create, copy, compare, serialize and position overlays within a
 * canvas rectangle. Constructors build a native object that this wrapper owns, then rethrow any
 * error native code recorded in VideoCapturePINVOKE's pending-exception slot. The same check
 * follows most calls that pass objects or strings. Properties read and write the native fields on
 * every access, with nothing cached in the wrapper. Geometry queries return new rectangle
 * wrappers, and Dispose deletes the native overlay at most once when it is owned.
 */
namespace Obvoto.VideoCapture {

using System;
using System.Runtime.InteropServices;

public class COverlay : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper alive for the length of each native call that uses the handle.
  /// The handle is set to zero after Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When false the native overlay belongs elsewhere, as with wrappers made with a false flag, and
  /// Dispose leaves it alive.
  /// </summary>
  protected bool swigCMemOwn;

  internal COverlay(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass an overlay to native code. A null overlay becomes a zero handle, so
  /// native code receives a null pointer and no NullReferenceException is raised here.
  /// </summary>
  internal static HandleRef getCPtr(COverlay obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~COverlay() {
    Dispose();
  }

  /// <summary>
  /// Locked so concurrent or finalizer-driven calls cannot delete twice. Ownership is cleared
  /// before the delete and the handle zeroed after it, which turns any later call into a no-op.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          VideoCapturePINVOKE.delete_COverlay(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public COverlay() : this(VideoCapturePINVOKE.new_COverlay__SWIG_0(), true) {
  }

  /// <summary>
  /// The wrapper already exists, owning whatever pointer native code returned, when the pending
  /// check runs. If native code failed, the constructor throws and that wrapper is left to its
  /// finalizer.
  /// </summary>
  public COverlay(SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlaySourceWindows_t inSource) : this(VideoCapturePINVOKE.new_COverlay__SWIG_1(SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlaySourceWindows_t.getCPtr(inSource)), true) {
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same as the shared-pointer overload but takes a source wrapper. The two map to different
  /// native constructors.
  /// </summary>
  public COverlay(COverlaySourceWindows inSource) : this(VideoCapturePINVOKE.new_COverlay__SWIG_2(COverlaySourceWindows.getCPtr(inSource)), true) {
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds from a shared-pointer overlay and passes inAssignNewId unchanged to native code.
  /// </summary>
  public COverlay(SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t inOverlay, bool inAssignNewId) : this(VideoCapturePINVOKE.new_COverlay__SWIG_3(SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t.getCPtr(inOverlay), inAssignNewId), true) {
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The one-argument copy form omits the id flag entirely, and native code decides what happens to
  /// the id.
  /// </summary>
  public COverlay(COverlay inOverlay) : this(VideoCapturePINVOKE.new_COverlay__SWIG_4(COverlay.getCPtr(inOverlay)), true) {
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  public COverlay(COverlay inOverlay, bool inAssignNewId) : this(VideoCapturePINVOKE.new_COverlay__SWIG_5(COverlay.getCPtr(inOverlay), inAssignNewId), true) {
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t GetRecursiveCopyPtr() {
    SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t ret = new SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t(VideoCapturePINVOKE.COverlay_GetRecursiveCopyPtr(swigCPtr), true);
    return ret;
  }

  public uint GetId() {
    uint ret = VideoCapturePINVOKE.COverlay_GetId(swigCPtr);
    return ret;
  }

  public bool IsCanvas() {
    bool ret = VideoCapturePINVOKE.COverlay_IsCanvas(swigCPtr);
    return ret;
  }

  public bool IsGame() {
    bool ret = VideoCapturePINVOKE.COverlay_IsGame(swigCPtr);
    return ret;
  }

  public bool IsWebcam() {
    bool ret = VideoCapturePINVOKE.COverlay_IsWebcam(swigCPtr);
    return ret;
  }

  public bool IsBrowser() {
    bool ret = VideoCapturePINVOKE.COverlay_IsBrowser(swigCPtr);
    return ret;
  }

  public bool IsSizeLockedBrowser() {
    bool ret = VideoCapturePINVOKE.COverlay_IsSizeLockedBrowser(swigCPtr);
    return ret;
  }

  public bool IsUncroppedFullscreen() {
    bool ret = VideoCapturePINVOKE.COverlay_IsUncroppedFullscreen(swigCPtr);
    return ret;
  }

  public bool IsCropped() {
    bool ret = VideoCapturePINVOKE.COverlay_IsCropped(swigCPtr);
    return ret;
  }

  /// <summary>
  /// A null argument reaches native code as a zero handle through getCPtr. Any error it records is
  /// thrown here.
  /// </summary>
  public virtual void UpdateGeometryFromOverlay(COverlay inOverlay) {
    VideoCapturePINVOKE.COverlay_UpdateGeometryFromOverlay(swigCPtr, COverlay.getCPtr(inOverlay));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument handling as UpdateGeometryFromOverlay, and it also throws any error native code
  /// recorded.
  /// </summary>
  public virtual void UpdateOverlaySettings(COverlay inOverlay) {
    VideoCapturePINVOKE.COverlay_UpdateOverlaySettings(swigCPtr, COverlay.getCPtr(inOverlay));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The name is lower-case, so it does not override object.ToString. Formatting a COverlay as a
  /// string still gives the type name.
  /// </summary>
  public virtual string toString() {
    string ret = VideoCapturePINVOKE.COverlay_toString(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The bool comes from native code. Separately, any error native code recorded is thrown before
  /// that value is returned.
  /// </summary>
  public virtual bool FromJson(SWIGTYPE_p_TJSON inJson) {
    bool ret = VideoCapturePINVOKE.COverlay_FromJson(swigCPtr, SWIGTYPE_p_TJSON.getCPtr(inJson));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual string ToJsonString() {
    string ret = VideoCapturePINVOKE.COverlay_ToJsonString(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Takes a shared-pointer overlay, not a COverlay wrapper as IsLess does.
  /// </summary>
  public bool IsEqualOverlay(SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t rhs) {
    bool ret = VideoCapturePINVOKE.COverlay_IsEqualOverlay(swigCPtr, SWIGTYPE_p_std__shared_ptrT_EGC_Overlays__COverlay_t.getCPtr(rhs));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A null rhs is passed as a zero handle, and native errors are rethrown after the call.
  /// </summary>
  public bool IsLess(COverlay rhs) {
    bool ret = VideoCapturePINVOKE.COverlay_IsLess(swigCPtr, COverlay.getCPtr(rhs));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Strings are marshaled across the boundary, and unlike the numeric properties below, this one
  /// checks for a pending native exception after both set and get.
  /// </summary>
  public string mFriendlyName {
    set {
      VideoCapturePINVOKE.COverlay_mFriendlyName_set(swigCPtr, value);
      if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = VideoCapturePINVOKE.COverlay_mFriendlyName_get(swigCPtr);
      if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool mTagNoCropNoWarp {
    set {
      VideoCapturePINVOKE.COverlay_mTagNoCropNoWarp_set(swigCPtr, value);
    } 
    get {
      bool ret = VideoCapturePINVOKE.COverlay_mTagNoCropNoWarp_get(swigCPtr);
      return ret;
    } 
  }

  public bool mImageForThumbnails {
    set {
      VideoCapturePINVOKE.COverlay_mImageForThumbnails_set(swigCPtr, value);
    } 
    get {
      bool ret = VideoCapturePINVOKE.COverlay_mImageForThumbnails_get(swigCPtr);
      return ret;
    } 
  }

  public bool mRenderImageHQForThumbnail {
    set {
      VideoCapturePINVOKE.COverlay_mRenderImageHQForThumbnail_set(swigCPtr, value);
    } 
    get {
      bool ret = VideoCapturePINVOKE.COverlay_mRenderImageHQForThumbnail_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Each access goes straight to the native field. Reading right after writing gives whatever
  /// native code stored.
  /// </summary>
  public int mZOrder {
    set {
      VideoCapturePINVOKE.COverlay_mZOrder_set(swigCPtr, value);
    } 
    get {
      int ret = VideoCapturePINVOKE.COverlay_mZOrder_get(swigCPtr);
      return ret;
    } 
  }

  public double mAspectRatio {
    set {
      VideoCapturePINVOKE.COverlay_mAspectRatio_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mAspectRatio_get(swigCPtr);
      return ret;
    } 
  }

  public double mOriginalAspectRatio {
    set {
      VideoCapturePINVOKE.COverlay_mOriginalAspectRatio_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mOriginalAspectRatio_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Get wraps the returned pointer without ownership, so disposing the point deletes nothing
  /// native. A zero pointer yields null. Set passes the value's handle, and a null value becomes a
  /// zero handle.
  /// </summary>
  public EGCPoint mCenter {
    set {
      VideoCapturePINVOKE.COverlay_mCenter_set(swigCPtr, EGCPoint.getCPtr(value));
    } 
    get {
      IntPtr cPtr = VideoCapturePINVOKE.COverlay_mCenter_get(swigCPtr);
      EGCPoint ret = (cPtr == IntPtr.Zero) ? null : new EGCPoint(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Same non-owning, null-on-zero pattern as mCenter.
  /// </summary>
  public EGCSize mSize {
    set {
      VideoCapturePINVOKE.COverlay_mSize_set(swigCPtr, EGCSize.getCPtr(value));
    } 
    get {
      IntPtr cPtr = VideoCapturePINVOKE.COverlay_mSize_get(swigCPtr);
      EGCSize ret = (cPtr == IntPtr.Zero) ? null : new EGCSize(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Same non-owning, null-on-zero pattern as mCenter and mSize.
  /// </summary>
  public EGCRect mCropping {
    set {
      VideoCapturePINVOKE.COverlay_mCropping_set(swigCPtr, EGCRect.getCPtr(value));
    } 
    get {
      IntPtr cPtr = VideoCapturePINVOKE.COverlay_mCropping_get(swigCPtr);
      EGCRect ret = (cPtr == IntPtr.Zero) ? null : new EGCRect(cPtr, false);
      return ret;
    } 
  }

  public bool mRenderOverlay {
    set {
      VideoCapturePINVOKE.COverlay_mRenderOverlay_set(swigCPtr, value);
    } 
    get {
      bool ret = VideoCapturePINVOKE.COverlay_mRenderOverlay_get(swigCPtr);
      return ret;
    } 
  }

  public double mTransparency {
    set {
      VideoCapturePINVOKE.COverlay_mTransparency_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mTransparency_get(swigCPtr);
      return ret;
    } 
  }

  public bool mUseChromaKey {
    set {
      VideoCapturePINVOKE.COverlay_mUseChromaKey_set(swigCPtr, value);
    } 
    get {
      bool ret = VideoCapturePINVOKE.COverlay_mUseChromaKey_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Unlike the geometry properties, get always builds a new wrapper with the ownership flag set,
  /// never null. Both accessors check for a pending native exception.
  /// </summary>
  public SWIGTYPE_p_uint32_t mChromaKeyColor {
    set {
      VideoCapturePINVOKE.COverlay_mChromaKeyColor_set(swigCPtr, SWIGTYPE_p_uint32_t.getCPtr(value));
      if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_uint32_t ret = new SWIGTYPE_p_uint32_t(VideoCapturePINVOKE.COverlay_mChromaKeyColor_get(swigCPtr), true);
      if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public double mChromaTolerance {
    set {
      VideoCapturePINVOKE.COverlay_mChromaTolerance_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mChromaTolerance_get(swigCPtr);
      return ret;
    } 
  }

  public double mChromaFeather {
    set {
      VideoCapturePINVOKE.COverlay_mChromaFeather_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mChromaFeather_get(swigCPtr);
      return ret;
    } 
  }

  public double mChromaCorrect {
    set {
      VideoCapturePINVOKE.COverlay_mChromaCorrect_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mChromaCorrect_get(swigCPtr);
      return ret;
    } 
  }

  public double mDeltaCScale {
    set {
      VideoCapturePINVOKE.COverlay_mDeltaCScale_set(swigCPtr, value);
    } 
    get {
      double ret = VideoCapturePINVOKE.COverlay_mDeltaCScale_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Returns a new rectangle wrapper with the ownership flag set, and throws if native code
  /// recorded an error.
  /// </summary>
  public virtual EGCRect RectForAspectRatioInRect(double aspectRatio, EGCRect inCanvasRect, bool inAllowPlacingOutsideOfCanvas) {
    EGCRect ret = new EGCRect(VideoCapturePINVOKE.COverlay_RectForAspectRatioInRect__SWIG_0(swigCPtr, aspectRatio, EGCRect.getCPtr(inCanvasRect), inAllowPlacingOutsideOfCanvas), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload leaves out inAllowPlacingOutsideOfCanvas, and native code picks the behavior for
  /// that case.
  /// </summary>
  public virtual EGCRect RectForAspectRatioInRect(double aspectRatio, EGCRect inCanvasRect) {
    EGCRect ret = new EGCRect(VideoCapturePINVOKE.COverlay_RectForAspectRatioInRect__SWIG_1(swigCPtr, aspectRatio, EGCRect.getCPtr(inCanvasRect)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static method. Results come back only through the three double-pointer wrappers, which the
  /// caller passes in and reads afterwards; nothing is returned directly.
  /// </summary>
  public static void HeightAndPositionForRectInRect(EGCRect inTalkingHeadBox, EGCRect containerBox, SWIGTYPE_p_double outHeight, SWIGTYPE_p_double outHPos, SWIGTYPE_p_double outVPos) {
    VideoCapturePINVOKE.COverlay_HeightAndPositionForRectInRect(EGCRect.getCPtr(inTalkingHeadBox), EGCRect.getCPtr(containerBox), SWIGTYPE_p_double.getCPtr(outHeight), SWIGTYPE_p_double.getCPtr(outHPos), SWIGTYPE_p_double.getCPtr(outVPos));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same overload pair shape as RectForAspectRatioInRect, but without an aspect ratio argument.
  /// </summary>
  public virtual EGCRect GetRectInCanvas(EGCRect inCanvasRect, bool inAllowPlacingOutsideOfCanvas) {
    EGCRect ret = new EGCRect(VideoCapturePINVOKE.COverlay_GetRectInCanvas__SWIG_0(swigCPtr, EGCRect.getCPtr(inCanvasRect), inAllowPlacingOutsideOfCanvas), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual EGCRect GetRectInCanvas(EGCRect inCanvasRect) {
    EGCRect ret = new EGCRect(VideoCapturePINVOKE.COverlay_GetRectInCanvas__SWIG_1(swigCPtr, EGCRect.getCPtr(inCanvasRect)), true);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public virtual double GetAspectRatioForCroppedPart() {
    double ret = VideoCapturePINVOKE.COverlay_GetAspectRatioForCroppedPart(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The native int is cast to OverlayType with no range check. An unknown native value becomes an
  /// unnamed enum value rather than an error.
  /// </summary>
  public OverlayType GetOverlaySourceType() {
    OverlayType ret = (OverlayType)VideoCapturePINVOKE.COverlay_GetOverlaySourceType(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Same unchecked int-to-enum cast as GetOverlaySourceType.
  /// </summary>
  public VideoOverlayType GetOverlaySourceVideoType() {
    VideoOverlayType ret = (VideoOverlayType)VideoCapturePINVOKE.COverlay_GetOverlaySourceVideoType(swigCPtr);
    return ret;
  }

  public COverlaySourceWindows GetOverlaySourceForUI() {
    // Built without a zero check and without ownership. The result is never null, and disposing it
    // leaves the native source alone.
    COverlaySourceWindows ret = new COverlaySourceWindows(VideoCapturePINVOKE.COverlay_GetOverlaySourceForUI(swigCPtr), false);
    return ret;
  }

  public bool UpdateSource(COverlaySourceWindows inSource) {
    bool ret = VideoCapturePINVOKE.COverlay_UpdateSource(swigCPtr, COverlaySourceWindows.getCPtr(inSource));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void SetSourceSize(EGCSize inSize) {
    VideoCapturePINVOKE.COverlay_SetSourceSize(swigCPtr, EGCSize.getCPtr(inSize));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  public void SwapResourcePath(string oldResourcePath, string newResourcePath) {
    VideoCapturePINVOKE.COverlay_SwapResourcePath(swigCPtr, oldResourcePath, newResourcePath);
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  public void UpdateAspectRatioFromSource() {
    VideoCapturePINVOKE.COverlay_UpdateAspectRatioFromSource(swigCPtr);
  }

  public COverlayCustomWebpageData GetCustomSource() {
    // Unlike GetOverlaySourceForUI, the result is wrapped with the ownership flag set.
    COverlayCustomWebpageData ret = new COverlayCustomWebpageData(VideoCapturePINVOKE.COverlay_GetCustomSource(swigCPtr), true);
    return ret;
  }

  public void SetCustomSource(COverlayCustomWebpageData inCustomSource) {
    VideoCapturePINVOKE.COverlay_SetCustomSource(swigCPtr, COverlayCustomWebpageData.getCPtr(inCustomSource));
    if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the key color as one int, while SetChromaKeyColorChannels takes it as three separate
  /// channels.
  /// </summary>
  public int GetChromaColorAsInt() {
    int ret = VideoCapturePINVOKE.COverlay_GetChromaColorAsInt(swigCPtr);
    return ret;
  }

  /// <summary>
  /// No pending-exception check follows this call, unlike the mChromaKeyColor setter.
  /// </summary>
  public void SetChromaKeyColorChannels(int colorR, int colorG, int colorB) {
    VideoCapturePINVOKE.COverlay_SetChromaKeyColorChannels(swigCPtr, colorR, colorG, colorB);
  }

}

}
