/*
 * Exposes the capture, preview, timeshift and streaming notifications of VideoCaptureApiEx as
 * public events whose accessors only add subscribers to, or remove them from, private delegate
 * fields of the same partial class. Whatever code raises a notification invokes the matching
 * field, so the field named in each accessor decides which notifications a handler receives.
 */
using Obvoto.BaseClasses;
using System.Windows.Forms;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Adding the same handler twice makes it run twice per notification, and one removal takes
        /// off only the last copy added.
        /// </summary>
        public event VideoPreviewGetOVThumbnailResponse_Delegate PreviewOverlayThumbnailCreated
        {
            add { overlayThumbnailHandler += value; }
            // Removing a handler that was never added leaves the field unchanged rather than
            // throwing, as Delegate.Remove behaves.
            remove { overlayThumbnailHandler -= value; }
        }

        public event BoolDelegate PreviewAllOverlayThumbnailsCreated
        {
            add { previewAllOverlayThumbnailsCreatedHandler += value; }
            remove { previewAllOverlayThumbnailsCreatedHandler -= value; }
        }

        public event BoolDelegate PreviewEnableFullFrameRateChanged
        {
            add { previewEnableFullFrameRateChangedHandler += value; }
            remove { previewEnableFullFrameRateChangedHandler -= value; }
        }

        public event BoolDelegate TimeshiftStart
        {
            add { timeshiftStartHandler += value; }
            remove { timeshiftStartHandler -= value; }
        }

        public event BoolDelegate TimeshiftSetDelayMsec
        {
            add { timeshiftSetDelayMsecHandler += value; }
            remove { timeshiftSetDelayMsecHandler -= value; }
        }

        public event BoolDelegate TimeshiftStop
        {
            add { timeshiftStopHandler += value; }
            remove { timeshiftStopHandler -= value; }
        }

        /// <summary>
        /// Unlike most events here, this backing field has no Handler suffix, so the accessor names
        /// captureStarted directly.
        /// </summary>
        public event PlayerStateResponse_Delegate CaptureStarted
        {
            add { captureStarted += value; }
            remove { captureStarted -= value; }
        }

        public event BoolDelegate CaptureStopped
        {
            add { captureStoppedHandler += value; }
            remove { captureStoppedHandler -= value; }
        }

        public event RecordingState_Delegate CaptureState
        {
            add { captureState += value; }
            remove { captureState -= value; }
        }

        public event BoolDelegate CaptureSettingsSet
        {
            add { captureSettingsSetHandler += value; }
            remove { captureSettingsSetHandler -= value; }
        }

        public event VideoFormatResponse_Delegate CaptureGetOutputFormat
        {
            add { captureGetOutputFormat += value; }
            remove { captureGetOutputFormat -= value; }
        }

        /// <summary>
        /// MethodInvoker takes no arguments, so handlers receive no details of the new output
        /// format.
        /// </summary>
        public event MethodInvoker CaptureOutputFormatChanged
        {
            add { captureOutputFormatChanged += value; }
            remove { captureOutputFormatChanged -= value; }
        }

        /// <summary>
        /// The backing field is httpStatusHandler, so any code invoking httpStatusHandler reaches
        /// StreamingStarted subscribers.
        /// </summary>
        public event HttpStatusDelegate StreamingStarted
        {
            add { httpStatusHandler += value; }
            remove { httpStatusHandler -= value; }
        }

        public event BoolDelegate StreamingStopped
        {
            add { streamingStoppedHandler += value; }
            remove { streamingStoppedHandler -= value; }
        }

        /// <summary>
        /// The streamingError field stays null until a first handler is added here.
        /// </summary>
        public event StreamingError_Delegate StreamingError
        {
            add { streamingError += value; }
            remove { streamingError -= value; }
        }

        public event VoidDelegate StreamingFirstDataSent
        {
            add { streamingFirstDataSent += value; }
            remove { streamingFirstDataSent -= value; }
        }
    }
}
