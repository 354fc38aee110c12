using System;
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Each of these field-like events is null until a handler subscribes, so raising one needs
        /// a null check. 0.707 is about 1/√2, the RMS of a sine wave with a peak of 1, so a
        /// full-scale tone reports near the top of the range.
        /// </summary>
        public event AudioLevel_Delegate AudioLevel;           // Audio level from 0 (silence) to 0.707 (1 Vrms)

        public event DubbingResponse_Delegate DubbingStarted;    // Called after a new dubbing session has successfully started
        public event DubbingResponse_Delegate DubbingStopped;    // Called after the dubbing session is stopped by us, or is stopped unexpectedly
        public event AudioLevel_Delegate DubbingLevel;           // Audio level from 0 (silence) to 0.707 (1 Vrms)
        public event VoidDelegate DubbingDeviceAdded;            // Called whenever a dubbing device is plugged in.  Automatically starts the dubbing session to the device if we aren't already dubbing.  The list of dubbing devices is already updated when this is called.
        public event VoidDelegate DubbingDeviceRemoved;          // Called whenever a dubbing device is removed.  DubbingStopped callback may also be called.  The dubbing list of devices is already updated when this is called.

        public event DubbingGetDevices_Delegate DubbingGetDevices;

        public event WebcamGetDevices_Delegate WebcamGetDevices;                    // Returns the list of usable webcams.  Length zero means there is no webcam connected.

        public event OverlayStartedResponse_Delegate WebcamStarted;                 // Called when the webcam video has started successfully
        public event BoolDelegate WebcamStopped;                                    // Called when the webcam video has stopped.  If true the error hasn't been resolved and the user must manually start it again.
        public event BoolDelegate WebcamVideoWindowUpdated;                         // Always called when webcam window is updated.  Boolean is isFullScreen
        public event BoolDelegate WebcamVideoWindowRedrawn;
        public event VoidDelegate WebcamDeviceAdded;                                // When a new video device has been plugged in while the webcam is running.  If the new device is preferred, it is automatically started.
        /// <summary>
        /// A handler that sees true here should not expect the webcam to keep running after the
        /// removal.
        /// </summary>
        public event BoolDelegate WebcamDeviceRemoved;                              // When a video device has been removed while webcam is running.  Callback also contains true if the webcam was stopped because of this removal.
        /// <summary>
        /// A successful set never reports -1, so handlers should test for -1 before treating the
        /// value as the new brightness.
        /// </summary>
        public event VideoSetResponse_Delegate WebcamBrightnessSet;                 // Result of setting the brightness.  value is the updated value of the brightness property or -1 if there was an error.
        public event VideoSetResponse_Delegate WebcamContrastSet;                   // Result of setting the contrast.  value is the updated value of the contrast property or -1 if there was an error.
    }
}
