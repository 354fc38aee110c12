// The device dialog's picture-profile export and import, through the dialog's own methods. The
// dialog is not shown (showing it reads the main window, which does not load under Mono, and its
// slider handlers need what showing sets up), so its sliders and colour-range buttons are set on an
// instance made without its constructor.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests.Forms
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel; the third test changes HOME,
    /// XDG_CONFIG_HOME and the static Game settings for the whole process, so it must not overlap
    /// the other tests that share this collection.
    /// </summary>
    [Collection("application data folder")]
    public class DeviceSettingsProfileTests
    {
        /// <summary>
        /// Writes a private instance field by name through reflection. GetField returns null for a
        /// misspelt or renamed field, so such a test fails here with a NullReferenceException.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// Reads a private instance field by name and casts it to T; the cast throws if the stored
        /// object is not a T.
        /// </summary>
        static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// GetUninitializedObject runs no constructor and no field initializer, so every field of
        /// the dialog is null or zero apart from those set here. A dialog method that reaches any
        /// other control fails with a NullReferenceException.
        /// </summary>
        static GameCaptureFormDeviceSettings Dialog()
        {
            var dialog = (GameCaptureFormDeviceSettings)FormatterServices.GetUninitializedObject(typeof(GameCaptureFormDeviceSettings));
            Set(dialog, "trackBarBrightness", new AdvancedTrackBar { Minimum = -100, Maximum = 100 });
            Set(dialog, "trackBarContrast", new AdvancedTrackBar { Minimum = -100, Maximum = 100 });
            Set(dialog, "trackBarSaturation", new AdvancedTrackBar { Minimum = -100, Maximum = 100 });
            Set(dialog, "trackBarHue", new AdvancedTrackBar { Minimum = -180, Maximum = 180 });
            // The bitrate range is 100 to 375; the import test depends on this Maximum when it
            // expects 900 to come back as 375.
            Set(dialog, "trackBarBitrate", new AdvancedTrackBar { Minimum = 100, Maximum = 375 });
            Set(dialog, "radioButtonColorRangeFullRange", new RadioButton());
            Set(dialog, "radioButtonColorRangeLimitedRange", new RadioButton());
            Set(dialog, "buttonOk", new Button());
            return dialog;
        }

        [Fact]
        public void ExportStoresEachSliderAndTheColourRangeUnderItsOwnKey()
        {
            var dialog = Dialog();
            Get<TrackBar>(dialog, "trackBarBrightness").Value = 10;
            Get<TrackBar>(dialog, "trackBarContrast").Value = 20;
            Get<TrackBar>(dialog, "trackBarSaturation").Value = 30;
            Get<TrackBar>(dialog, "trackBarHue").Value = 40;
            Get<TrackBar>(dialog, "trackBarBitrate").Value = 250;
            Get<RadioButton>(dialog, "radioButtonColorRangeFullRange").Checked = true;

            // The name is passed with spaces around it and read back as "Mine", so the export
            // trims the profile name.
            PictureSettingsProfile profile = dialog.ConvertSettingsToPictureSettingProfile(" Mine ");

            Assert.Equal("Mine", profile.profilename);
            Assert.Equal(10, profile.settings[PictureSettingsProfile.brightnessString]);
            Assert.Equal(20, profile.settings[PictureSettingsProfile.contrastString]);
            Assert.Equal(30, profile.settings[PictureSettingsProfile.saturationString]);
            Assert.Equal(40, profile.settings[PictureSettingsProfile.hueString]);
            // The full-range button is checked, so the limited-range key stores 0.
            Assert.Equal(0, profile.settings[PictureSettingsProfile.hdmiColorRangeLimitedString]);
            Assert.Equal(250, profile.settings[PictureSettingsProfile.captureQualityString]);
        }

        [Fact]
        public void ImportPutsEachValueBackOnItsSliderAndClampsTheBitrate()
        {
            var dialog = Dialog();
            // Going by the asserts below, the arguments are name, brightness, contrast,
            // saturation, hue, limited colour range (1 = limited) and bitrate. The bitrate of 900
            // lies above the slider's Maximum of 375.
            var profile = new PictureSettingsProfile("Other", -5, 6, -7, 8, 1, 900);

            dialog.SetSettingsFromPictureSettingsProfile(profile);

            Assert.Equal(-5, Get<TrackBar>(dialog, "trackBarBrightness").Value);
            Assert.Equal(6, Get<TrackBar>(dialog, "trackBarContrast").Value);
            Assert.Equal(-7, Get<TrackBar>(dialog, "trackBarSaturation").Value);
            Assert.Equal(8, Get<TrackBar>(dialog, "trackBarHue").Value);
            Assert.True(Get<RadioButton>(dialog, "radioButtonColorRangeLimitedRange").Checked);
            Assert.Equal(375, Get<TrackBar>(dialog, "trackBarBitrate").Value);
        }

        // The stored input is HDMI, but the console offers only Component, so the input list falls
        // back to Component: the colour range shown (and later sent) must be Component's own.
        [Fact]
        public void InputListFallingBackToComponentShowsTheComponentColourRange()
        {
            // A new temporary folder for each run keeps settings from earlier runs out of this
            // test. The current HOME and XDG_CONFIG_HOME are saved so the finally block can put
            // them back.
            string root = Path.Combine(Path.GetTempPath(), "gc-device-" + Guid.NewGuid().ToString("N"));
            string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string home = Environment.GetEnvironmentVariable("HOME");
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Environment.SetEnvironmentVariable("HOME", root);
            try
            {
                // Sets Game's private static videoCaptureApi, so the Game.VideoCaptureApi calls
                // below use this instance.
                typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new VideoCaptureApiEx());
                Assert.True(Game.Settings.Initialize());
                ushort vendorId, productId;
                StringBuilder deviceId = new StringBuilder(256);
                // Reads the vendor id, product id and device id string of device 0; SelectDevice
                // then needs all three.
                Game.VideoCaptureApi.Device_GetId(0, out vendorId, out productId, deviceId, deviceId.Capacity);
                Assert.True(Game.Settings.SelectDevice(0, Game.VideoCaptureApi.Device_GetType(0), vendorId, productId, deviceId.ToString(), 0, 0));
                // HDMI is stored as Full and Component as Limited; with different values the radio
                // buttons show which input's colour range the dialog used.
                Game.Settings.Device_VideoInput = VideoCapture_VideoInput.HDMI;
                Game.Settings.Device_HdmiInputColorRange = VideoCapture_ColorRange.Full;
                Game.Settings.Device_ComponentInputColorRange = VideoCapture_ColorRange.Limited;

                var dialog = Dialog();
                Set(dialog, "comboBoxVideoInput", new ComboBox());
                Set(dialog, "currentlyInitializing", true);
                // UpdateVideoInputs is private, so it is called through reflection with
                // Component's integer value as its one argument.
                typeof(GameCaptureFormDeviceSettings).GetMethod("UpdateVideoInputs", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(dialog, new object[] { (int)VideoCapture_VideoInput.Component });

                // Limited checked and Full clear means the buttons took Component's range, not the
                // range of the stored HDMI input.
                Assert.True(Get<RadioButton>(dialog, "radioButtonColorRangeLimitedRange").Checked);
                Assert.False(Get<RadioButton>(dialog, "radioButtonColorRangeFullRange").Checked);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
                Environment.SetEnvironmentVariable("HOME", home);
                // An error while deleting the folder is swallowed, so failed cleanup cannot hide
                // the test's own result.
                try { Directory.Delete(root, true); } catch { }
            }
        }
    }
}
