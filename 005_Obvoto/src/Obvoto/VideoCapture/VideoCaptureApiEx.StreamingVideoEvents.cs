/*
 * Exposes the capture API's streaming and video-input notifications as public events, each with
 * explicit add and remove accessors that combine or strip the subscriber in a matching handler
 * field of this partial class rather than a compiler-generated one. Subscribers receive frame-rate
 * reports, preview state, encoder and decoder lists with change notices, input and signal state,
 * picture-adjustment responses, input-format results and protection-status changes through
 * whatever code invokes those fields.
 */
using System.Timers;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Microsoft.Win32;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Delegate combination keeps duplicates: adding the same handler twice makes it run twice
        /// per raise, and one removal drops only the last copy.
        /// </summary>
        public event StreamingFrameRate_Delegate StreamingFrameRate_DataSent
        {
            add { streamingFrameRateDataSentHandler += value; }
            // Removing a handler that was never added leaves the field unchanged, and removing the
            // last one sets it to null, so the field must be null-checked before it is invoked.
            remove { streamingFrameRateDataSentHandler -= value; }
        }

        public event StreamingFrameRate_Delegate StreamingFrameRate_DataEncoded
        {
            add { streamingFrameRateDataEncodedHandler += value; }
            remove { streamingFrameRateDataEncodedHandler -= value; }
        }

        public event BoolDelegate StreamingPreviewLiveStream
        {
            add { streamingPreviewLiveStreamHandler += value; }
            remove { streamingPreviewLiveStreamHandler -= value; }
        }

        /// <summary>
        /// The same GetCodecs_Delegate type serves both the encoder and decoder queries, so one
        /// method can subscribe to either or both.
        /// </summary>
        public event GetCodecs_Delegate StreamingGetAvailableEncoders
        {
            add { streamingGetAvailableEncodersHandler += value; }
            remove { streamingGetAvailableEncodersHandler -= value; }
        }

        public event VoidDelegate StreamingAvailableEncodersChanged
        {
            add { streamingAvailableEncodersChangedHandler += value; }
            remove { streamingAvailableEncodersChangedHandler -= value; }
        }

        public event GetCodecs_Delegate StreamingGetAvailableDecoders
        {
            add { streamingGetAvailableDecodersHandler += value; }
            remove { streamingGetAvailableDecodersHandler -= value; }
        }



        public event VoidDelegate StreamingAvailableDecodersChanged
        {
            add { streamingAvailableDecodersChangedHandler += value; }
            remove { streamingAvailableDecodersChangedHandler -= value; }
        }


        public event VideoInputResponse_Delegate VideoInputSet
        {
            add { videoInputHandler += value; }
            remove { videoInputHandler -= value; }
        }

        public event VideoSignalState_Delegate VideoSignalState
        {
            add { videoSignalStateHandler += value; }
            remove { videoSignalStateHandler -= value; }
        }

        /// <summary>
        /// The four picture-adjustment events share VideoSetResponse_Delegate, so one handler can
        /// serve brightness, contrast, hue and saturation alike.
        /// </summary>
        public event VideoSetResponse_Delegate VideoBrightnessSet
        {
            add { videoBrightnessSetHandler += value; }
            remove { videoBrightnessSetHandler -= value; }
        }

        public event VideoSetResponse_Delegate VideoContrastSet
        {
            add { videoContrastSetHandler += value; }
            remove { videoContrastSetHandler -= value; }
        }

        public event VideoSetResponse_Delegate VideoHueSet
        {
            add { videoHueSetHandler += value; }
            remove { videoHueSetHandler -= value; }
        }

        public event VideoSetResponse_Delegate VideoSaturationSet
        {
            add { videoSaturationSetHandler += value; }
            remove { videoSaturationSetHandler -= value; }
        }



        public event VideoFormatResponse_Delegate VideoGetInputFormat
        {
            add { videoGetInputFormatHandler += value; }
            remove { videoGetInputFormatHandler -= value; }
        }

        /// <summary>
        /// MethodInvoker comes from Windows Forms and takes no arguments, so subscribers learn only
        /// that the input format changed and not the new format.
        /// </summary>
        public event MethodInvoker VideoInputFormatChanged
        {
            add { videoInputFormatChangedHandler += value; }
            remove { videoInputFormatChangedHandler -= value; }
        }


        public event ProtectionStatusChanged_Delegate ProtectionStatusChanged
        {
            add { protectionStatusChangedHandler += value; }
            remove { protectionStatusChangedHandler -= value; }
        }

    }
}
