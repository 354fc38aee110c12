/*
 * Lets managed code read and write a native video capture filter settings structure. An instance
 * holds a native pointer and an ownership flag. Every property getter and setter passes that
 * pointer to a matching VideoCaptureLibPINVOKE accessor, so the values live in native memory
 * rather than in the object. The public constructor allocates a new native structure and owns it.
 * The internal constructor wraps an existing pointer, owned or not. Dispose, called directly or
 * from the finalizer, frees the structure only when it is owned and then clears the pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {

  public class VIDEO_CAPTURE_FILTER_SETTINGS : IDisposable {
    /// <summary>
    /// Native address wrapped in a HandleRef, which keeps this wrapper reachable for the duration
    /// of each native call that receives it. It becomes the zero handle after Dispose.
    /// </summary>
    private HandleRef swigCPtr;
    /// <summary>
    /// True only when this wrapper must delete the native structure. Dispose clears it before
    /// deleting, so a second Dispose never deletes twice.
    /// </summary>
    protected bool swigCMemOwn;

    internal VIDEO_CAPTURE_FILTER_SETTINGS(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    /// <summary>
    /// Gives other wrappers the raw handle to pass to native calls. A null argument maps to a zero
    /// handle, so a caller such as the extended settings Settings setter can pass null without
    /// checking for it first.
    /// </summary>
    internal static HandleRef getCPtr(VIDEO_CAPTURE_FILTER_SETTINGS obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Runs only when Dispose was never called, because Dispose suppresses finalization.
    /// </summary>
    ~VIDEO_CAPTURE_FILTER_SETTINGS() {
      Dispose();
    }

    public virtual void Dispose() {
      // Locking serializes concurrent Dispose calls, so the ownership check and the delete happen
      // at most once.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
          swigCMemOwn = false;
          VideoCaptureLibPINVOKE.delete_VIDEO_CAPTURE_FILTER_SETTINGS(swigCPtr);
        }
        // Reset even when the structure is not owned, so a disposed wrapper no longer refers to
        // native memory. Any later property call passes a zero handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
        GC.SuppressFinalize(this);
      }
    }

    public SWIGTYPE_p_wchar_t deviceName {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_deviceName_set(swigCPtr, SWIGTYPE_p_wchar_t.getCPtr(value));
      } 
      get {
        IntPtr cPtr = VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_deviceName_get(swigCPtr);
        // The returned wrapper is built with ownership false, so disposing it does not delete the
        // string storage. A zero pointer from native yields null.
        return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_wchar_t(cPtr, false);
      } 
    }

    public VIDEO_CAPTURE_FILTER_INPUT_DEVICE inputDevice {
      set {
        // The enum crosses as its int value. The getter casts back without a range check, so an
        // int the enum does not name comes back as an unnamed enum value. This holds for every
        // enum property here.
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_inputDevice_set(swigCPtr, (int)value);
      } 
      get {
        return (VIDEO_CAPTURE_FILTER_INPUT_DEVICE)VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_inputDevice_get(swigCPtr);
      } 
    }

    public VIDEO_CAPTURE_FILTER_VIDEO_INPUT videoInput {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_videoInput_set(swigCPtr, (int)value);
      } 
      get {
        return (VIDEO_CAPTURE_FILTER_VIDEO_INPUT)VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_videoInput_get(swigCPtr);
      } 
    }

    public VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE profile {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_profile_set(swigCPtr, (int)value);
      } 
      get {
        return (VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE)VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_profile_get(swigCPtr);
      } 
    }

    public SWIGTYPE_p_BOOL useAnalogAudioInput {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_useAnalogAudioInput_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
        // A native accessor may record a pending exception instead of throwing across the
        // boundary. This check rethrows it in managed code right after the call.
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // Unlike the string getter, this wrapper is built with ownership true. It is created
        // before the pending-exception check, so on a throw it is dropped without being returned.
        SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_useAnalogAudioInput_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public VIDEO_CAPTURE_FILTER_COLOR_RANGE hdmiColorRange {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_hdmiColorRange_set(swigCPtr, (int)value);
      } 
      get {
        return (VIDEO_CAPTURE_FILTER_COLOR_RANGE)VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_hdmiColorRange_get(swigCPtr);
      } 
    }

    public int brightness {
      set {
        // Passed straight to native with no range check in managed code. The same holds for
        // contrast, saturation, hue and both gain values.
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_brightness_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_brightness_get(swigCPtr);
      } 
    }

    public int contrast {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_contrast_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_contrast_get(swigCPtr);
      } 
    }

    public int saturation {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_saturation_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_saturation_get(swigCPtr);
      } 
    }

    public int hue {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_hue_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_hue_get(swigCPtr);
      } 
    }

    public int analogAudioGain {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_analogAudioGain_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_analogAudioGain_get(swigCPtr);
      } 
    }

    public int digitalAudioGain {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_digitalAudioGain_set(swigCPtr, value);
      } 
      get {
        return VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_digitalAudioGain_get(swigCPtr);
      } 
    }

    public SWIGTYPE_p_BOOL preserveInputFormat {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_preserveInputFormat_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_preserveInputFormat_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public SWIGTYPE_p_BOOL stretchStandardDefinitionInput {
      set {
        VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_stretchStandardDefinitionInput_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCaptureLibPINVOKE.VIDEO_CAPTURE_FILTER_SETTINGS_stretchStandardDefinitionInput_get(swigCPtr), true);
        if (VideoCaptureLibPINVOKE.SWIGPendingException.Pending) throw VideoCaptureLibPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a fresh native structure and takes ownership, so Dispose or the finalizer deletes
    /// it.
    /// </summary>
    public VIDEO_CAPTURE_FILTER_SETTINGS() : this(VideoCaptureLibPINVOKE.new_VIDEO_CAPTURE_FILTER_SETTINGS(), true) {
    }

  }

}
