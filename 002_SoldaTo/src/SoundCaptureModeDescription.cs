/*
 * Plain data classes make up one sound capture mode description. SoundCaptureModeDescription pairs
 * a capture mode with its selection text and images, two device lists and advanced settings flags.
 */
using System;
using Obvoto.BaseClasses;
using System.Drawing;

namespace SoldaTo
{
    public class SoundCaptureModeSelection
    {
        public Image ImageRegular;
        public Image ImageSelected;
        public string Title = "";
        public string Description = "";

        public string AdditionalHelpText = "";
        public HelpLinkType AdditionalHelpLink = HelpLinkType.MoreInfoOff;
        public HelpLinkType MoreInfoLink = HelpLinkType.MoreInfoOff;
    }

    /// <summary>
    /// Describes one device picker: the endpoint type it lists, its label and the entry chosen when
    /// nothing else is.
    /// </summary>
    public class SoundCaptureDeviceList
    {
        public AudioEndpointType Type;
        public string LabelText = "";
        /// <summary>
        /// Starts at the shared "none" endpoint token rather than an empty string.
        /// </summary>
        public string DefaultSelection = SoldaToGlobals.AUDIO_ENDPOINT_TOKEN_NONE;
    }

    public class SoundCaptureAdvancedSettings
    {
        public bool Enabled; // controls whether the Advanced Settings should be shown
        public bool SetDefaultDevice;
        public bool SetDefaultCommunicationDevice;
    }

    public class SoundCaptureModeDescription
    {
        public GameCaptureSoundCaptureLinker.SoundCaptureMode Mode;
        /// <summary>
        /// Each part is created here, so a new description never has null parts and callers can set
        /// fields on them directly.
        /// </summary>
        public SoundCaptureModeSelection ModeSelection = new SoundCaptureModeSelection();
        public SoundCaptureDeviceList PrimaryDeviceList = new SoundCaptureDeviceList();
        public SoundCaptureDeviceList SecondaryDeviceList = new SoundCaptureDeviceList();
        public SoundCaptureAdvancedSettings AdvancedSettings = new SoundCaptureAdvancedSettings();
    }
}
