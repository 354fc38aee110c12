/*
 * Listener whose three virtual callbacks, for a changed overlay set, a changed overlay and a
 * changed selected overlay set, each forward an id and a millisecond timestamp to the matching
 * native function using swigCPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture {
    public class IOverlayEventListener : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        ~IOverlayEventListener() {
            Dispose();
        }


        /// <summary>
        /// Frees the native listener only when this wrapper owns it, then zeroes the handle so
        /// repeated calls do nothing.
        /// </summary>
        public virtual void Dispose() {
            lock (this) {
                if (swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        VideoCapturePINVOKE.delete_IOverlayEventListener(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }


        /// <summary>
        /// An override that does not call this base method does not reach the native listener.
        /// </summary>
        public virtual void OnOverlaySetChanged(uint inOverlaySetId, long inEventTimestampMsec) {
            VideoCapturePINVOKE.IOverlayEventListener_OnOverlaySetChanged(swigCPtr, inOverlaySetId, inEventTimestampMsec);
        }

        public virtual void OnOverlayChanged(uint inOverlayId, long inEventTimestampMsec) {
            VideoCapturePINVOKE.IOverlayEventListener_OnOverlayChanged(swigCPtr, inOverlayId, inEventTimestampMsec);
        }

        public virtual void OnSelectedOverlaySetChanged(uint inOverlayId, long inEventTimestampMsec) {
            VideoCapturePINVOKE.IOverlayEventListener_OnSelectedOverlaySetChanged(swigCPtr, inOverlayId, inEventTimestampMsec);
        }

    }

}
