/*
 * Exposes audio, dubbing, protection and webcam notifications as events whose subscriber lists
 * live in per-event private delegate fields. Each add or remove accessor passes its own field by
 * reference to one of two generic helpers. The helpers update the field without taking a lock:
 * they build a new combined or reduced delegate and publish it only if no other thread changed the
 * field in the meantime. Code that raises an event can therefore copy the field once and invoke
 * that copy, since a published delegate is replaced by a new one rather than changed in place.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Obvoto.BaseClasses;
using System.Windows.Forms;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Activation and deactivation share a delegate type but keep separate fields, so
        /// subscribing to one never delivers the other.
        /// </summary>
        public event ProtectionActivationChanged_Delegate ProtectionActivatedEvent
        {
            add { AttachHandler(ref protectionActivatedHandler, value); }
            remove { DetachHandler(ref protectionActivatedHandler, value); }
        }

        public event ProtectionActivationChanged_Delegate ProtectionDeactivatedEvent
        {
            add { AttachHandler(ref protectionDeactivatedHandler, value); }
            remove { DetachHandler(ref protectionDeactivatedHandler, value); }
        }

        public event AudioGainResponse_Delegate AudioAnalogGainSet
        {
            add { AttachHandler(ref audioAnalogGainHandler, value); }
            remove { DetachHandler(ref audioAnalogGainHandler, value); }
        }

        public event AudioGainResponse_Delegate AudioDigitalGainSet
        {
            add { AttachHandler(ref audioDigitalGainHandler, value); }
            remove { DetachHandler(ref audioDigitalGainHandler, value); }
        }

        public event BoolDelegate AudioModeSet
        {
            add { AttachHandler(ref audioModeHandler, value); }
            remove { DetachHandler(ref audioModeHandler, value); }
        }

        public event AudioLevel_Delegate AudioLevel
        {
            add { AttachHandler(ref audioLevelHandler, value); }
            remove { DetachHandler(ref audioLevelHandler, value); }
        }

        public event DubbingResponse_Delegate DubbingStarted
        {
            add { AttachHandler(ref dubbingStartedHandler, value); }
            remove { DetachHandler(ref dubbingStartedHandler, value); }
        }

        public event DubbingResponse_Delegate DubbingStopped
        {
            add { AttachHandler(ref dubbingStoppedHandler, value); }
            remove { DetachHandler(ref dubbingStoppedHandler, value); }
        }

        /// <summary>
        /// Shares its delegate type with AudioLevel but is stored in its own field, so each level
        /// event keeps its own subscribers.
        /// </summary>
        public event AudioLevel_Delegate DubbingLevel
        {
            add { AttachHandler(ref dubbingLevelHandler, value); }
            remove { DetachHandler(ref dubbingLevelHandler, value); }
        }

        public event VoidDelegate DubbingDeviceAdded
        {
            add { AttachHandler(ref dubbingDeviceAddedHandler, value); }
            remove { DetachHandler(ref dubbingDeviceAddedHandler, value); }
        }

        public event VoidDelegate DubbingDeviceRemoved
        {
            add { AttachHandler(ref dubbingDeviceRemovedHandler, value); }
            remove { DetachHandler(ref dubbingDeviceRemovedHandler, value); }
        }

        public event DubbingGetDevices_Delegate DubbingGetDevices
        {
            add { AttachHandler(ref dubbingDevicesHandler, value); }
            remove { DetachHandler(ref dubbingDevicesHandler, value); }
        }

        public event WebcamGetDevices_Delegate WebcamGetDevices
        {
            add { AttachHandler(ref webcamDevicesHandler, value); }
            remove { DetachHandler(ref webcamDevicesHandler, value); }
        }

        public event OverlayStartedResponse_Delegate WebcamStarted
        {
            add { AttachHandler(ref webcamStartedHandler, value); }
            remove { DetachHandler(ref webcamStartedHandler, value); }
        }

        public event BoolDelegate WebcamStopped
        {
            add { AttachHandler(ref webcamStoppedHandler, value); }
            remove { DetachHandler(ref webcamStoppedHandler, value); }
        }

        public event BoolDelegate WebcamVideoWindowUpdated
        {
            add { AttachHandler(ref webcamVideoWindowUpdatedHandler, value); }
            remove { DetachHandler(ref webcamVideoWindowUpdatedHandler, value); }
        }

        /// <summary>
        /// Retries until its swap succeeds, so concurrent subscriptions are never lost. For
        /// example, if two threads read the same list of A and add B and C, only one swap lands.
        /// The other sees the new list of A and B and builds A, B, C on its next pass.
        /// </summary>
        private static void AttachHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // The double casts are needed because a generic T cannot be cast straight to
                // Delegate. Combining with a null field returns the new handler alone.
                T combined = (T)(object)Delegate.Combine((Delegate)(object)previous, (Delegate)(object)value);
                // CompareExchange returns the value it found, and it equals the snapshot only when
                // the write took effect. Any other result ends this pass and starts another with
                // that value.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        private static void DetachHandler<T>(ref T field, T value) where T : class
        {
            T current = field;
            T previous;
            do
            {
                previous = current;
                // Delegate.Remove drops the last occurrence of the handler. It returns null once
                // no handlers remain, and returns the list unchanged if the handler was never
                // added, in which case the swap stores the same value again.
                T remaining = (T)(object)Delegate.Remove((Delegate)(object)previous, (Delegate)(object)value);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            }
            while (current != previous);
        }
    }
}
