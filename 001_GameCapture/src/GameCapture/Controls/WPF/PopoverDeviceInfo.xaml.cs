/*
 * Popover showing input, output and audio text; each property reads and writes the text of its
 * named label directly, so the properties work only after InitializeComponent has built the
 * labels.
 */
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Signature;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Interaktionslogik für PopoverDeviceInfo.xaml
    /// </summary>
    public partial class PopoverDeviceInfo : UserControl
    {
        public string Input
        {
            get { return labelInput.Text; }
            set { labelInput.Text = value; }
        }

        public string Output
        {
            get { return labelOutput.Text; }
            set { labelOutput.Text = value; }
        }

        public string Audio
        {
            get { return labelAudio.Text; }
            set { labelAudio.Text = value; }
        }

        public PopoverDeviceInfo()
        {
            // Flow direction is set before the XAML loads, for right-to-left languages.
            if (Loc.IsRightToLeftText)
                FlowDirection = FlowDirection.RightToLeft;

            SignatureCheck sig = new SignatureCheck();
            InitializeComponent();

            // The statistics handler is attached only if Game.UserStatistics exists when the
            // popover is created.
            if (Game.UserStatistics != null)
                Unloaded += Game.UserStatistics.PopUp_Unload;
        }
    }
}
