/*
 * Wraps a native width and height pair, holding its address in swigCPtr and forwarding property
 * access, comparisons and toString to VideoCapturePINVOKE without storing values in managed
 * fields. Wrappers made by the public constructors own the native size and free it once, in
 * Dispose or the finalizer. Those made by the internal constructor with cMemoryOwn false, as
 * EGCRect.size does, leave the memory to its owner.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {
    public class EGCSize : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal EGCSize(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null wrapper maps to a zero handle, so native functions such as EGCSize_IsEqual
        /// receive a null pointer instead of a managed null.
        /// </summary>
        internal static HandleRef getCPtr(EGCSize obj) {
            if (obj != null) {
                return obj.swigCPtr;
            }
            return new HandleRef(null, IntPtr.Zero);
        }


        ~EGCSize() {
            Dispose();
        }


        public virtual void Dispose() {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        VideoCapturePINVOKE.delete_EGCSize(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }


        public double width {
            get {
                return VideoCapturePINVOKE.EGCSize_width_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.EGCSize_width_set(swigCPtr, value);
            }
        }

        public double height {
            get {
                return VideoCapturePINVOKE.EGCSize_height_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.EGCSize_height_set(swigCPtr, value);
            }
        }

        public EGCSize()
            : this(VideoCapturePINVOKE.new_EGCSize__SWIG_0(), true) {
        }

        public EGCSize(double inWidth, double inHeight)
            : this(VideoCapturePINVOKE.new_EGCSize__SWIG_1(inWidth, inHeight), true) {
        }

        public bool IsEqual(EGCSize rhs) {
            bool result = VideoCapturePINVOKE.EGCSize_IsEqual(swigCPtr, EGCSize.getCPtr(rhs));
            // Comparison errors from native code are stored as pending and thrown here; the width
            // and height accessors make no such check.
            if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            return result;
        }

        public bool IsNotEqual(EGCSize rhs) {
            bool result = VideoCapturePINVOKE.EGCSize_IsNotEqual(swigCPtr, EGCSize.getCPtr(rhs));
            if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            return result;
        }

        public string toString() {
            return VideoCapturePINVOKE.EGCSize_toString(swigCPtr);
        }

    }

}
