// The system settings dialog, shown as the main window shows it and driven through its controls.
// Its OK path cannot run under Mono: storing the capture, sharing and encoder choices names the
// control bar and the sidebars, whose WPF-typed fields Mono cannot load. What runs is tested here:
// the dialog filling its controls from the settings and OK offered only once a choice differs.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests.Forms
{
    [Collection("application data folder")]
    public class SettingsDialogTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "gc-dialog-" + Guid.NewGuid().ToString("N"));
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string home = Environment.GetEnvironmentVariable("HOME");

        public SettingsDialogTests()
        {
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Environment.SetEnvironmentVariable("HOME", root);
            // Main starts the capture API and loads the settings before any dialog opens.
            typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new VideoCaptureApiEx());
            Assert.True(Game.Settings.Initialize());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Environment.SetEnvironmentVariable("HOME", home);
            try { Directory.Delete(root, true); } catch { }
        }

        private static T Find<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        [Fact]
        public void DialogShowsTheStoredChoicesAndOffersOkOnlyOnceOneDiffers()
        {
            Game.Settings.Application_EnableTimeshift = true;
            Game.Settings.Capture_QuickCaptureSeconds = 300;

            using (GameCaptureFormSettings dialog = new GameCaptureFormSettings(false))
            {
                dialog.Show();
                CheckBox timeshift = Find<CheckBox>(dialog, "checkBoxEnableTimeshift");
                Button ok = Find<Button>(dialog, "buttonOk");

                Assert.True(timeshift.Checked);
                Assert.Equal(6, Find<ComboBox>(dialog, "comboBoxQuickCaptureDuration").SelectedIndex);
                Assert.False(ok.Enabled);

                timeshift.Checked = false;
                Assert.True(ok.Enabled);
                timeshift.Checked = true;
                Assert.False(ok.Enabled);
            }
        }

        // With no decoder or encoder detected both lists are empty; reset to defaults must still
        // run to its end and put the default hotkeys back.
        [Fact]
        public void ResetToDefaultsRunsThroughWithNoEncoderOrDecoderListed()
        {
            using (GameCaptureFormSettings dialog = new GameCaptureFormSettings(false))
            {
                dialog.Show();
                Find<ComboBox>(dialog, "comboBoxStreamingDecoder").Items.Clear();
                Find<ComboBox>(dialog, "comboBoxStreamingEncoder").Items.Clear();
                Control hotkey = dialog.Controls.Find("textBoxHotkeyToggleLiveCommentary", true)[0];
                hotkey.Text = "x";

                Find<Button>(dialog, "buttonResetDefaults").PerformClick();

                Assert.NotEqual("x", hotkey.Text);
            }
        }
    }
}
