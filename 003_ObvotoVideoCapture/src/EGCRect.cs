/*
 * Wraps a native rectangle made of an EGCPoint origin and an EGCSize size, keeping its address in
 * swigCPtr and forwarding every access to VideoCapturePINVOKE. Reading origin or size wraps the
 * returned pointer without taking ownership, while setting them passes the given wrapper's handle
 * to native code. Ownership and Dispose follow the same pattern as EGCPoint: only wrappers made by
 * the public constructors free the native rectangle.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {
    public class EGCRect : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal EGCRect(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(EGCRect obj) {
            if (obj != null) {
                return obj.swigCPtr;
            }
            return new HandleRef(null, IntPtr.Zero);
        }


        ~EGCRect() {
            Dispose();
        }


        public virtual void Dispose() {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        VideoCapturePINVOKE.delete_EGCRect(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }


        public EGCPoint origin {
            get {
                IntPtr cPtr = VideoCapturePINVOKE.EGCRect_origin_get(swigCPtr);
                // The returned point has cMemoryOwn false, so disposing it frees nothing. It holds
                // no reference to this rect, so it must not be used after this rect is disposed or
                // collected.
                return (cPtr == IntPtr.Zero) ? null : new EGCPoint(cPtr, false);
            }


            set {
                // A null value reaches native code as a zero handle through EGCPoint.getCPtr.
                VideoCapturePINVOKE.EGCRect_origin_set(swigCPtr, EGCPoint.getCPtr(value));
            }
        }

        public EGCSize size {
            get {
                IntPtr cPtr = VideoCapturePINVOKE.EGCRect_size_get(swigCPtr);
                // Same non-owning wrap as origin, here for the size part, with a zero pointer
                // turned into null.
                return (cPtr == IntPtr.Zero) ? null : new EGCSize(cPtr, false);
            }


            set {
                VideoCapturePINVOKE.EGCRect_size_set(swigCPtr, EGCSize.getCPtr(value));
            }
        }

        public EGCRect()
            : this(VideoCapturePINVOKE.new_EGCRect__SWIG_0(), true) {
        }

        public EGCRect(double inWidth, double inHeight)
            : this(VideoCapturePINVOKE.new_EGCRect__SWIG_1(inWidth, inHeight), true) {
        }

        /// <summary>
        /// Argument order is width, height, x, y, which differs from EGCPoint(inX, inY); since all
        /// four are doubles, swapped arguments still compile and build a different rectangle.
        /// </summary>
        public EGCRect(double inWidth, double inHeight, double inX, double inY)
            : this(VideoCapturePINVOKE.new_EGCRect__SWIG_2(inWidth, inHeight, inX, inY), true) {
        }

        public bool IsEqual(EGCRect rhs) {
            bool result = VideoCapturePINVOKE.EGCRect_IsEqual(swigCPtr, EGCRect.getCPtr(rhs));
            if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            return result;
        }

        public bool IsNotEqual(EGCRect rhs) {
            bool result = VideoCapturePINVOKE.EGCRect_IsNotEqual(swigCPtr, EGCRect.getCPtr(rhs));
            if (VideoCapturePINVOKE.SWIGPendingException.Pending) throw VideoCapturePINVOKE.SWIGPendingException.Retrieve();
            return result;
        }

        public string toString() {
            return VideoCapturePINVOKE.EGCRect_toString(swigCPtr);
        }

    }

}
