/*
 * Declares, in one part of the partial VideoCaptureApiEx class, the events that report capture,
 * timeshift and streaming results to subscribers; this part holds only declarations.
 */
namespace Obvoto.VideoCapture
{
    using System.Windows.Forms;
    using Obvoto.BaseClasses;

    public partial class VideoCaptureApiEx : Api
    {
        public event BoolDelegate TimeshiftStop;

        public event PlayerStateResponse_Delegate CaptureStarted;

        public event BoolDelegate CaptureStopped;

        public event RecordingState_Delegate CaptureState;

        public event BoolDelegate CaptureSettingsSet;

        public event VideoFormatResponse_Delegate CaptureGetOutputFormat;

        /// <summary>
        /// MethodInvoker takes no arguments, so handlers learn only that the output format changed,
        /// not what it is.
        /// </summary>
        public event MethodInvoker CaptureOutputFormatChanged;

        public event HttpStatusDelegate StreamingStarted;

        public event BoolDelegate StreamingStopped;

        public event StreamingError_Delegate StreamingError;

        public event VoidDelegate StreamingFirstDataSent;

        /// <summary>
        /// Both frame-rate events share one delegate type, so a single handler method can subscribe
        /// to the sent and the encoded rate.
        /// </summary>
        public event StreamingFrameRate_Delegate StreamingFrameRate_DataSent;

        public event StreamingFrameRate_Delegate StreamingFrameRate_DataEncoded;

        public event BoolDelegate StreamingPreviewLiveStream;

        public event GetCodecs_Delegate StreamingGetAvailableEncoders;

        public event VoidDelegate StreamingAvailableEncodersChanged;
    }
}
