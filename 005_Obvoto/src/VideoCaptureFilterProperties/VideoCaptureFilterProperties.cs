using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VideoCaptureFilterProperties
{
    public partial class FormMain : Form
    {
        // Properties

        static String clientName = "";
        /// <summary>
        /// Resolved once when the class is first used, not re-read on each access.
        /// </summary>
        private static String productVersion = StringResources.LookupString(39260);

        /// <summary>
        /// Passes the captured dropped frames info on to the form.
        /// </summary>
        private sealed class DroppedFramesHandler
        {
            /// <summary>
            /// Held by value, so the form receives a copy of the numbers as captured here.
            /// </summary>
            public VideoCaptureFilterSettings.DroppedFramesInfo DroppedFrames;
            public FormMain Owner;

            internal void RefreshDroppedFrames()
            {
                // Passed by ref so the form reads the struct without another copy being made.
                Owner.UpdateDroppedFramesInfo(ref DroppedFrames);
            }
        }

        /// <summary>
        /// Passes the captured audio levels on to the form's level controls.
        /// </summary>
        private sealed class AudioLevelHandler
        {
            public VideoCaptureFilterSettings.AudioLevel Levels;
            public FormMain Form;

            internal void UpdateAudioLevels()
            {
                VideoCaptureFilterSettings.Mode mode = Form.currentMode;
                // No levels are shown until a mode has been set or when no device is present.
                if (mode == VideoCaptureFilterSettings.Mode.NotSet)
                    return;

                if (Form.currentMode == VideoCaptureFilterSettings.Mode.NoDevice)
                    return;

                // Left channel drives the brightness bar and right channel the contrast bar, so
                // those bars must exist whenever a mode other than these two is current.
                Form.UpdateAudioLevelControl(ref Form.brightnessProgressBar, Levels.leftDb);
                Form.UpdateAudioLevelControl(ref Form.contrastProgressBar, Levels.rightDb);
            }
        }

        [Serializable]
        private sealed class ComparisonCache
        {
            /// <summary>
            /// One shared instance; the comparison is held in a static field and so is shared by
            /// all users.
            /// </summary>
            public static readonly ComparisonCache Instance = new ComparisonCache();
            public static Comparison<KeyValuePair<int, string>> SortComparison;
        }
    }

    #region Helper Classes
    /// <summary>
    /// A helper class that allows us to create ComboBoxes that hold classes (which allows us
    /// to add additional information other than text).  It wraps the InputDevice enum and the displayed Name.
    /// </summary>
    public class ComboboxInputDeviceEntry
    {
        public string text = "";
        public VideoCaptureFilterSettings.InputDevice inputDevice;

        /// <summary>
        /// The entry keeps the enum value alongside the display text so a selection maps straight
        /// back to the device.
        /// </summary>
        public ComboboxInputDeviceEntry(string text, VideoCaptureFilterSettings.InputDevice inputDevice)
        {
            this.text = text;
            this.inputDevice = inputDevice;
        }

        /// <summary>
        /// The combo box shows whatever ToString returns, so this text is what the user sees.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// A helper class that allows us to create ComboBoxes that hold classes (which allows us
    /// to add additional information other than text).  It wraps the VideoInput enum and the displayed Name.
    /// </summary>
    public class ComboboxVideoInputEntry
    {
        public string text = "";
        public VideoCaptureFilterSettings.VideoInput videoInput;

        public ComboboxVideoInputEntry(string text, VideoCaptureFilterSettings.VideoInput videoInput)
        {
            this.text = text;
            this.videoInput = videoInput;
        }

        /// <summary>
        /// Shown as the combo box item text.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// A helper class that allows us to create ComboBoxes that hold classes (which allows us
    /// to add additional information other than text).  It wraps the VidEncProfile enum and the displayed Name.
    /// </summary>
    public class ComboboxProfileEntry
    {
        public string text = "";
        public VideoCaptureFilterSettings.VidEncProfile profile;

        public ComboboxProfileEntry(string text, VideoCaptureFilterSettings.VidEncProfile profile)
        {
            this.text = text;
            this.profile = profile;
        }

        /// <summary>
        /// Shown as the combo box item text.
        /// </summary>
        public override string ToString()
        {
            return this.text;
        }
    }

    /// <summary>
    /// Filled in by Main from the command line; unmatched options leave the defaults (false, empty
    /// path).
    /// </summary>
    public class CmdLineOptions
    {
        public bool isSilentInit;
        public bool userStatisticsActivated;
        public bool isBeta;

        public string exeFilePath = "";
    }
    #endregion // Helper Classes
}
