// The device dialog's picture-profile export and import, through the dialog's own methods. The
// dialog is not shown (showing it reads the main window, which does not load under Mono, and its
// slider handlers need what showing sets up), so its sliders and colour-range buttons are set on an
// instance made without its constructor.
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using Obvoto.BaseClasses.UI;
using Xunit;

namespace GameCapture.Tests.Forms
{
    public class DeviceSettingsProfileTests
    {
        /// <summary>
        /// The fields are private; a renamed field makes GetField give null, and the test then
        /// fails with a NullReferenceException.
        /// </summary>
        static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static GameCaptureFormDeviceSettings Dialog()
        {
            // No constructor runs, so every field stays null except the controls set below.
            var dialog = (GameCaptureFormDeviceSettings)FormatterServices.GetUninitializedObject(typeof(GameCaptureFormDeviceSettings));
            Set(dialog, "trackBarBrightness", new AdvancedTrackBar { Minimum = -100, Maximum = 100 });
            Set(dialog, "trackBarContrast", new AdvancedTrackBar { Minimum = -100, Maximum = 100 });
            Set(dialog, "trackBarSaturation", new AdvancedTrackBar { Minimum = -100, Maximum = 100 });
            Set(dialog, "trackBarHue", new AdvancedTrackBar { Minimum = -180, Maximum = 180 });
            // The maximum of 375 is what the import test expects the slider to hold after a
            // profile bitrate of 900.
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
            // TrackBar.Value throws outside Minimum..Maximum, so these values keep within the
            // ranges Dialog() sets.
            Get<TrackBar>(dialog, "trackBarBrightness").Value = 10;
            Get<TrackBar>(dialog, "trackBarContrast").Value = 20;
            Get<TrackBar>(dialog, "trackBarSaturation").Value = 30;
            Get<TrackBar>(dialog, "trackBarHue").Value = 40;
            Get<TrackBar>(dialog, "trackBarBitrate").Value = 250;
            Get<RadioButton>(dialog, "radioButtonColorRangeFullRange").Checked = true;

            // The spaces around the name are there to show that the export trims them.
            PictureSettingsProfile profile = dialog.ConvertSettingsToPictureSettingProfile(" Mine ");

            Assert.Equal("Mine", profile.profilename);
            Assert.Equal(10, profile.settings[PictureSettingsProfile.brightnessString]);
            Assert.Equal(20, profile.settings[PictureSettingsProfile.contrastString]);
            Assert.Equal(30, profile.settings[PictureSettingsProfile.saturationString]);
            Assert.Equal(40, profile.settings[PictureSettingsProfile.hueString]);
            // With the full-range button checked, the limited-range key holds 0.
            Assert.Equal(0, profile.settings[PictureSettingsProfile.hdmiColorRangeLimitedString]);
            Assert.Equal(250, profile.settings[PictureSettingsProfile.captureQualityString]);
        }

        [Fact]
        public void ImportPutsEachValueBackOnItsSliderAndClampsTheBitrate()
        {
            var dialog = Dialog();
            // The arguments are the name, brightness, contrast, saturation, hue, the limited-range
            // flag (1 here) and the bitrate, which is 900, above the slider's maximum.
            var profile = new PictureSettingsProfile("Other", -5, 6, -7, 8, 1, 900);

            dialog.SetSettingsFromPictureSettingsProfile(profile);

            Assert.Equal(-5, Get<TrackBar>(dialog, "trackBarBrightness").Value);
            Assert.Equal(6, Get<TrackBar>(dialog, "trackBarContrast").Value);
            Assert.Equal(-7, Get<TrackBar>(dialog, "trackBarSaturation").Value);
            Assert.Equal(8, Get<TrackBar>(dialog, "trackBarHue").Value);
            Assert.True(Get<RadioButton>(dialog, "radioButtonColorRangeLimitedRange").Checked);
            Assert.Equal(375, Get<TrackBar>(dialog, "trackBarBitrate").Value);
        }
    }
}
