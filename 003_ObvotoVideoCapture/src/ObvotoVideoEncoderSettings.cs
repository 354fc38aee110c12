/*
 * Exposes a native video encoder settings record field by field: each property get or set calls a
 * VideoCapturePINVOKE accessor with swigCPtr, so the managed object holds no copies and changes go
 * to native memory at once. Enum-typed fields cross the boundary as int and are cast back, while
 * numeric fields pass unchanged. The SWIGTYPE_p_BOOL fields are wrapped in a new object on every
 * read and check for a pending native exception after each call, and szEncoderParameters is
 * exposed as a pointer wrapper. An instance from the public constructor owns the native record and
 * frees it in Dispose or the finalizer.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {
    public class ObvotoVideoEncoderSettings : IDisposable {
        /// <summary>
        /// Handle to the native record; every accessor below passes it, so after Dispose zeroes it
        /// they all pass a zero handle.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True when Dispose must delete the native record; set from the constructor argument and
        /// cleared before the delete.
        /// </summary>
        protected bool swigCMemOwn;

        /// <summary>
        /// Used where a native pointer already exists; cMemoryOwn decides whether this wrapper
        /// frees it.
        /// </summary>
        internal ObvotoVideoEncoderSettings(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        ~ObvotoVideoEncoderSettings() {
            Dispose();
        }


        public virtual void Dispose() {
            // Locking on this makes concurrent Dispose calls run one at a time, so the native
            // delete happens at most once.
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        VideoCapturePINVOKE.delete_ObvotoVideoEncoderSettings(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Called even when the handle was already zero, so a disposed object is not
                // finalized again.
                GC.SuppressFinalize(this);
            }
        }


        public ES_VIDEO_CODEC_TYPE streamType {
            get {
                // The native int is cast without checks: a number with no matching
                // ES_VIDEO_CODEC_TYPE member comes back as that raw value, not as an error.
                return (ES_VIDEO_CODEC_TYPE)VideoCapturePINVOKE.ObvotoVideoEncoderSettings_streamType_get(swigCPtr);
            }


            set {
                // The enum is sent as its underlying int, so the native side receives whatever
                // number the member holds.
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_streamType_set(swigCPtr, (int)value);
            }
        }

        public VIDEO_CAPTURE_VID_ENC_MODE encoderMode {
            get {
                return (VIDEO_CAPTURE_VID_ENC_MODE)VideoCapturePINVOKE.ObvotoVideoEncoderSettings_encoderMode_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_encoderMode_set(swigCPtr, (int)value);
            }
        }

        /// <summary>
        /// Passed through as a plain int with no range check on this side.
        /// </summary>
        public int gpuIndex {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_gpuIndex_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_gpuIndex_set(swigCPtr, value);
            }
        }

        public ObvotoVideoEncoderFormat nFormat {
            get {
                // Same unchecked int-to-enum cast as streamType, here for
                // ObvotoVideoEncoderFormat.
                return (ObvotoVideoEncoderFormat)VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nFormat_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nFormat_set(swigCPtr, (int)value);
            }
        }

        /// <summary>
        /// nDestAspectRatioX and nDestAspectRatioY are separate native fields, so each needs its
        /// own call, and this setter touches only the X field.
        /// </summary>
        public int nDestAspectRatioX {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestAspectRatioX_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestAspectRatioX_set(swigCPtr, value);
            }
        }

        public int nDestAspectRatioY {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestAspectRatioY_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestAspectRatioY_set(swigCPtr, value);
            }
        }

        public int nDestWidth {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestWidth_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestWidth_set(swigCPtr, value);
            }
        }

        public int nDestHeight {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestHeight_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nDestHeight_set(swigCPtr, value);
            }
        }

        public SWIGTYPE_p_BOOL fConstantBitrate {
            get {
                // A new SWIGTYPE_p_BOOL is built on every read, with true as its second argument,
                // so two reads give two distinct objects even when the field is unchanged.
                SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fConstantBitrate_get(swigCPtr), true);
                // The pending-exception check runs after the wrapper is built, so a native error
                // still throws before the caller gets the object.
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }


            set {
                // The value's handle is passed via SWIGTYPE_p_BOOL.getCPtr, and any error the
                // native setter records is thrown right after.
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fConstantBitrate_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Bitrate fields are plain ints, so values are limited to int range, at most 2147483647;
        /// nothing here checks that nVideoBitrateBps stays at or below nMaxVideoBitrateBps.
        /// </summary>
        public int nVideoBitrateBps {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nVideoBitrateBps_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nVideoBitrateBps_set(swigCPtr, value);
            }
        }

        public int nMaxVideoBitrateBps {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nMaxVideoBitrateBps_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nMaxVideoBitrateBps_set(swigCPtr, value);
            }
        }

        public int nProfile {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nProfile_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nProfile_set(swigCPtr, value);
            }
        }

        public int nLevel {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nLevel_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nLevel_set(swigCPtr, value);
            }
        }

        public int nGOPLength {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nGOPLength_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nGOPLength_set(swigCPtr, value);
            }
        }

        public SWIGTYPE_p_BOOL fDisableBFrames {
            get {
                // Same fresh-wrapper read and pending-exception check as fConstantBitrate;
                // fIFrameOnly, fOverrideFramerate, fDisableMultithreading and
                // fUseInputThreadedBuffer repeat it.
                SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fDisableBFrames_get(swigCPtr), true);
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fDisableBFrames_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public SWIGTYPE_p_BOOL fIFrameOnly {
            get {
                SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fIFrameOnly_get(swigCPtr), true);
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fIFrameOnly_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public SWIGTYPE_p_BOOL fOverrideFramerate {
            get {
                SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fOverrideFramerate_get(swigCPtr), true);
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fOverrideFramerate_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Read and written as a double with no link on this side to fOverrideFramerate; the two
        /// are set by separate calls.
        /// </summary>
        public double dbFramerate {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_dbFramerate_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_dbFramerate_set(swigCPtr, value);
            }
        }

        public int nQuality {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nQuality_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_nQuality_set(swigCPtr, value);
            }
        }

        public SWIGTYPE_p_BOOL fDisableMultithreading {
            get {
                SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fDisableMultithreading_get(swigCPtr), true);
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fDisableMultithreading_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// The two cropping values are separate doubles, each with its own native accessor and no
        /// range check here.
        /// </summary>
        public double dbHorizontalCropping {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_dbHorizontalCropping_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_dbHorizontalCropping_set(swigCPtr, value);
            }
        }

        public double dbVerticalCropping {
            get {
                return VideoCapturePINVOKE.ObvotoVideoEncoderSettings_dbVerticalCropping_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_dbVerticalCropping_set(swigCPtr, value);
            }
        }

        public SWIGTYPE_p_BOOL fUseInputThreadedBuffer {
            get {
                SWIGTYPE_p_BOOL ret = new SWIGTYPE_p_BOOL(VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fUseInputThreadedBuffer_get(swigCPtr), true);
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }


            set {
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_fUseInputThreadedBuffer_set(swigCPtr, SWIGTYPE_p_BOOL.getCPtr(value));
                if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public SWIGTYPE_p_TCHAR szEncoderParameters {
            get {
                // Unlike the SWIGTYPE_p_BOOL fields, a zero pointer is mapped to null here, and a
                // non-zero one is wrapped with false as its second argument and no
                // pending-exception check.
                IntPtr cPtr = VideoCapturePINVOKE.ObvotoVideoEncoderSettings_szEncoderParameters_get(swigCPtr);
                return (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TCHAR(cPtr, false);
            }


            set {
                // The setter passes only the wrapper's handle, so the native field receives the
                // pointer value held by the given SWIGTYPE_p_TCHAR.
                VideoCapturePINVOKE.ObvotoVideoEncoderSettings_szEncoderParameters_set(swigCPtr, SWIGTYPE_p_TCHAR.getCPtr(value));
            }
        }

        /// <summary>
        /// Creates a new native record through new_ObvotoVideoEncoderSettings and takes ownership
        /// of it, so Dispose frees it.
        /// </summary>
        public ObvotoVideoEncoderSettings()
            : this(VideoCapturePINVOKE.new_ObvotoVideoEncoderSettings(), true) {
        }

    }

}
