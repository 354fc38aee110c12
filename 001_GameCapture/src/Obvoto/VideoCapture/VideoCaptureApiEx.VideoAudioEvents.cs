/*
 * Declares the events this video capture API offers to subscribers, covering streaming decoders,
 * video input and signal state, picture-adjustment results, input format, protection status, and
 * audio gain and mode.
 */
using System.Windows.Forms;
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        #region Events

        public event GetCodecs_Delegate StreamingGetAvailableDecoders;
        public event VoidDelegate StreamingAvailableDecodersChanged;

        public event VideoInputResponse_Delegate VideoInputSet;
        public event VideoSignalState_Delegate VideoSignalState;

        /// <summary>
        /// All four picture adjustments share one delegate type, so a single handler can subscribe
        /// to each of them.
        /// </summary>
        public event VideoSetResponse_Delegate VideoBrightnessSet;
        public event VideoSetResponse_Delegate VideoContrastSet;
        public event VideoSetResponse_Delegate VideoHueSet;
        public event VideoSetResponse_Delegate VideoSaturationSet;

        public event VideoFormatResponse_Delegate VideoGetInputFormat;
        /// <summary>
        /// MethodInvoker is the WinForms parameterless void delegate, which is why
        /// System.Windows.Forms is imported.
        /// </summary>
        public event MethodInvoker VideoInputFormatChanged;

        public event ProtectionStatusChanged_Delegate ProtectionStatusChanged;
        /// <summary>
        /// Activation and deactivation share a delegate type but are separate events, so each needs
        /// its own subscription.
        /// </summary>
        public event ProtectionActivationChanged_Delegate ProtectionActivatedEvent;
        public event ProtectionActivationChanged_Delegate ProtectionDeactivatedEvent;
        
        public event AudioGainResponse_Delegate AudioAnalogGainSet;
        public event AudioGainResponse_Delegate AudioDigitalGainSet;
        public event BoolDelegate AudioModeSet;

        #endregion
    }
}
