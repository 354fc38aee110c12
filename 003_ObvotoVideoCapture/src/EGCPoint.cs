/*
 * Wraps a native point of two doubles, x and y, keeping its address in swigCPtr. Property reads
 * and writes, comparisons and toString each call a VideoCapturePINVOKE function with that handle,
 * so no values are held on the managed side. Wrappers from the public constructors own the native
 * point and free it in Dispose. Those made through the internal constructor with cMemoryOwn false,
 * as EGCRect.origin does, leave it to its owner.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {
    public class EGCPoint : IDisposable {
        /// <summary>
        /// Native address paired with this wrapper, so the wrapper stays reachable while a native
        /// call runs; it is zeroed once disposed.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal EGCPoint(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(EGCPoint obj) {
            if (obj != null) {
                return obj.swigCPtr;
            }
            return new HandleRef(null, IntPtr.Zero);
        }


        ~EGCPoint() {
            Dispose();
        }


        public virtual void Dispose() {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        // Ownership is dropped before the native delete and the handle is zeroed
                        // after it, so any later Dispose call finds nothing to free.
                        VideoCapturePINVOKE.delete_EGCPoint(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }


        public double x {
            get {
                return VideoCapturePINVOKE.EGCPoint_x_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.EGCPoint_x_set(swigCPtr, value);
            }
        }

        public double y {
            get {
                return VideoCapturePINVOKE.EGCPoint_y_get(swigCPtr);
            }


            set {
                VideoCapturePINVOKE.EGCPoint_y_set(swigCPtr, value);
            }
        }

        public EGCPoint()
            : this(VideoCapturePINVOKE.new_EGCPoint__SWIG_0(), true) {
        }

        public EGCPoint(double inX, double inY)
            : this(VideoCapturePINVOKE.new_EGCPoint__SWIG_1(inX, inY), true) {
        }

        public bool IsEqual(EGCPoint rhs) {
            bool result = VideoCapturePINVOKE.EGCPoint_IsEqual(swigCPtr, EGCPoint.getCPtr(rhs));
            // The native side may record an exception during the comparison; it is rethrown here
            // before the result is returned.
            if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            return result;
        }

        public bool IsNotEqual(EGCPoint rhs) {
            bool result = VideoCapturePINVOKE.EGCPoint_IsNotEqual(swigCPtr, EGCPoint.getCPtr(rhs));
            if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            return result;
        }

        public string toString() {
            return VideoCapturePINVOKE.EGCPoint_toString(swigCPtr);
        }

    }

}
