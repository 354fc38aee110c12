using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses.Localization;
using System.IO.Compression;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace GameCapture.GameCaptureUI
{
    #region Helper classes

    // Helper classes for the comboboxes

    public class ComboboxItemVidEncProfile
    {
        public string text = "";
        public VideoCapture_VidEncProfile profile = VideoCapture_VidEncProfile.Profile_Invalid;

        /// <summary>
        /// Only stores the pair; nothing here checks that text is non-null or that profile is not
        /// Profile_Invalid.
        /// </summary>
        public ComboboxItemVidEncProfile(string text, VideoCapture_VidEncProfile profile)
        {
            this.text = text;
            this.profile = profile;
        }

        /// <summary>
        /// The combobox displays ToString(), so the text field is the label the user sees.
        /// </summary>
        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// A console of the device-input list with the video and audio inputs it can use.
    /// </summary>
    public class ComboboxItemDeviceInput
    {
        public GameCapture_DeviceInput Device { get; private set; }
        public VideoCapture_VideoInput VideoInputFlags { get; private set; }
        public VideoCapture_AudioInput AudioInputFlags { get; private set; }

        public ComboboxItemDeviceInput(GameCapture_DeviceInput device, VideoCapture_VideoInput videoInputFlags, VideoCapture_AudioInput audioInputFlags)
        {
            this.Device = device;
            this.VideoInputFlags = videoInputFlags;
            this.AudioInputFlags = audioInputFlags;
        }
    }

    public class ComboboxItemCropping
    {
        public string text = "";
        public GameCapture_Cropping cropping = GameCapture_Cropping.None;

        public ComboboxItemCropping(string text, GameCapture_Cropping cropping)
        {
            this.text = text;
            this.cropping = cropping;
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// Besides the input kind, each entry carries the sound card identifier, so several sound cards
    /// can each get their own entry.
    /// </summary>
    public class ComboboxItemAudioInput
    {
        public string text = "";
        public VideoCapture_AudioInput audioInput = VideoCapture_AudioInput.Invalid;
        /// <summary>
        /// Starts empty until the constructor sets it; the constructor accepts whatever is passed,
        /// including null.
        /// </summary>
        public string soundCardIdentifier = "";

        public ComboboxItemAudioInput(string text, VideoCapture_AudioInput audioInput, string soundCardIdentifier)
        {
            this.text = text;
            this.audioInput = audioInput;
            this.soundCardIdentifier = soundCardIdentifier;
        }

        public override string ToString()
        {
            return text;
        }
    }
    #endregion

    /// <summary>
    /// Device settings UI
    /// </summary>
    public partial class GameCaptureFormDeviceSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Kind of change that has been made
        /// </summary>
        private enum ChangeReason : int
        {
            /// <summary>
            /// None is the default value of a PersistenceBase, which means no pending change has
            /// been recorded.
            /// </summary>
            None = 0,
            /// <summary>
            /// The explicit values fix each reason's number, so they keep their meaning if the
            /// members are reordered.
            /// </summary>
            DeviceInput = 1,
            VideoInput = 2,
            AudioInput = 3,
        }

        /// <summary>
        /// Private helper class to remember that changes have been made
        /// </summary>
        private class PersistenceBase
        {
            /// <summary>
            /// Current device input
            /// </summary>
            public GameCapture_DeviceInput deviceInput = GameCapture_DeviceInput.Xbox_Series_X;

            /// <summary>
            /// Type of change
            /// </summary>
            public ChangeReason changeReason = ChangeReason.None;

            /// <summary>
            /// Remember the new video input (device settings)
            /// </summary>
            public VideoCapture_VideoInput videoInput = VideoCapture_VideoInput.Invalid;

            /// <summary>
            /// Remember the new audio input (device settings)
            /// </summary>
            public VideoCapture_AudioInput audioInput = VideoCapture_AudioInput.Invalid;
        }
    }
}
