/*
 * Runs the filter's properties dialog on the test thread against a VideoCaptureFilter made through
 * its non-public constructor and stored in the filter's static window field. Tests work controls
 * through reflection, raising mouse clicks, setting selections and track-bar values, then read the
 * filter's settings through Held or the dialog's texts. Pump runs pending window messages and
 * timers between steps, since no message loop is running. The localization manager is replaced for
 * each test and put back in Dispose, and the collection turns off parallel runs because this state
 * is static.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using VideoCaptureFilterProperties;
using VideoCaptureFilterProperties.Localization;
using Xunit;
using Settings = VideoCaptureFilterProperties.VideoCaptureFilterSettings;

namespace Tests.VideoCaptureFilterProperties
{
	/// <summary>
	/// The dialog as the filter starts it, against a fresh filter stand-in: each test works a control and checks what
	/// the filter then holds and what the dialog shows after the filter's answers.
	/// </summary>
	[CollectionDefinition("VideoCaptureFilterProperties dialog", DisableParallelization = true)]
	public class DialogCollection
	{
	}

	[Collection("VideoCaptureFilterProperties dialog")]
	public class FormMainTests : IDisposable
	{
		/// <summary>
		/// s_manager holds the process-wide localization manager; it is read once per test so
		/// Dispose can restore it.
		/// </summary>
		private static readonly FieldInfo locManager = typeof(Loc).GetField("s_manager", BindingFlags.NonPublic | BindingFlags.Static);
		private readonly object otherManager = locManager.GetValue(null);
		private readonly VideoCaptureFilter filter;
		private readonly FormMain form;

		public FormMainTests()
		{
			// The languages as the dialog registers them, under their hidden names.
			Loc.SetManager(new LocalizationManager(false));
			Loc.AddLanguage("#39358", Strings_Arabic.TRANSLATIONS);
			Loc.AddLanguage("#39417", Strings_English.TRANSLATIONS);
			filter = (VideoCaptureFilter)Activator.CreateInstance(typeof(VideoCaptureFilter), true);
			// The static window field is set to this filter so the dialog created next works on
			// it.
			typeof(VideoCaptureFilter).GetField("window", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, filter);
			form = new FormMain(new CmdLineOptions());
			form.Show();
			// Pumped once so the dialog's first messages and timers have run before a test looks
			// at it.
			Pump();
		}

		public void Dispose()
		{
			// Tests that close the form may leave it disposed, so Close is only called while it is
			// not.
			if (!form.IsDisposed)
				form.Close();
			form.Dispose();
			locManager.SetValue(null, otherManager);
		}

		private static void Pump(int ms = 50)
		{
			// Processes messages for about ms milliseconds, sleeping 5 ms between rounds.
			for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(5))
				Application.DoEvents();
		}

		private T Get<T>(string field)
		{
			return (T)typeof(FormMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		private void Click(string control)
		{
			// Calls the protected OnMouseClick, which raises MouseClick as a left click at (1,1)
			// would, without real mouse input.
			typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Get<Control>(control), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
			Pump();
		}

		private void Select(string comboBox, string text)
		{
			ComboBox box = Get<ComboBox>(comboBox);
			// IndexOf gives -1 when no item's text matches, which clears the selection rather than
			// failing here.
			box.SelectedIndex = box.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(text);
			Pump();
		}

		private string Shown(string control)
		{
			return Get<Control>(control).Text;
		}

		private Settings.Settings Held
		{
			get { return filter.Settings.settings; }
		}

		[Fact]
		public void MainStartsTheDialogAsTheFilterDoes()
		{
			// The test's own dialog is closed first, so the only FormMain the timer can find is
			// the one Main opens.
			form.Close();
			string device = null;
			// Main runs on this thread, so this timer ticks inside the message loop Main starts;
			// every 200 ms it looks for the dialog, reads the device shown and closes it, which
			// lets Main return.
			System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 200 };
			close.Tick += delegate
			{
				FormMain started = Application.OpenForms.OfType<FormMain>().FirstOrDefault();
				if (started == null)
					return;
				close.Stop();
				device = ((Control)typeof(FormMain).GetField("comboBoxDeviceSelection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(started)).Text;
				started.Close();
			};
			close.Start();

			typeof(AppStartup).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "#39286=host.exe" } });

			Assert.Equal("Simulated HD capture device", device);
		}

		[Fact]
		public void StartShowsTheFiltersDevicesAndSettings()
		{
			ComboBox devices = Get<ComboBox>("comboBoxDeviceSelection");
			Assert.Equal(new[] { "Simulated HD capture device", "Simulated SD capture device" }, devices.Items.Cast<object>().Select(i => i.ToString()));
			Assert.Equal("Simulated HD capture device", devices.Text);
			Assert.Equal("Xbox One", Shown("inputDeviceComboBox"));
			Assert.Equal("HDMI", Shown("videoInputComboBox"));
			Assert.Equal("1080p", Shown("comboBoxProfile"));
			Assert.Equal("1080p@60", Shown("buttonHelp"));
			Assert.True(Get<Control>("buttonHelp").Visible);
		}

		[Fact]
		public void SelectingADeviceSwitchesTheFilterToItsSettings()
		{
			Select("comboBoxDeviceSelection", "Simulated SD capture device");
			Pump();

			// The second device in the list has index 1.
			Assert.Equal(1, filter.Settings.deviceIndex);
			Assert.Equal("Simulated SD capture device", Shown("deviceLabel"));
			Assert.Equal("Component", Shown("videoInputComboBox"));
			Assert.Equal("720p@60", Shown("buttonHelp"));
		}

		[Fact]
		public void AudioLevelsFromTheFilterMoveTheMeters()
		{
			// 400 ms of message processing gives the level updates from the filter time to reach
			// the meters.
			Pump(400);

			ImageProgressBar left = Get<ImageProgressBar>("brightnessProgressBar");
			ImageProgressBar right = Get<ImageProgressBar>("contrastProgressBar");
			Assert.True(left.Value > left.Minimum);
			Assert.True(right.Value < left.Value);
		}

		[Fact]
		public void DroppedFramesShowTheLowFrameRateChip()
		{
			MethodInfo receive = typeof(FormMain).GetMethod("FilterMessageReceived", BindingFlags.NonPublic | BindingFlags.Instance);
			Settings.DroppedFramesInfo info = new Settings.DroppedFramesInfo { intervalMs = 1000, numFramesReceived = 30, numFramesDropped = 3, percentFramesDropped = 10 };
			// Five dropped-frame reports go straight to the private FilterMessageReceived.
			for (int i = 0; i < 5; i++)
				receive.Invoke(form, new object[] { Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_DROPPED_FRAMES_INFO, info });
			Pump();

			Assert.True(Get<Control>("advancedButtonLowFps").Visible);
			Assert.Equal("Dropped frames: 29 fps", Shown("advancedButtonLowFps"));
		}

		[Fact]
		public void ConsoleTypeSetsTheInputDeviceAndAConnectorItHas()
		{
			Select("inputDeviceComboBox", "PlayStation 3");

			// Choosing the console also sets a connector that console has, here Component.
			Assert.Equal(Settings.InputDevice.Playstation3, Held.inputDevice);
			Assert.Equal(Settings.VideoInput.Component, Held.videoInput);
			Assert.Equal("720p@60", Shown("buttonHelp"));
		}

		[Fact]
		public void VideoInputSetsTheConnectorAndLeavesColourRangeToHdmi()
		{
			Select("inputDeviceComboBox", "Xbox 360");
			Select("videoInputComboBox", "Component");

			Assert.Equal(Settings.VideoInput.Component, Held.videoInput);
			// Once Component is chosen, the control named buttonClose is disabled and buttonAbout
			// is hidden.
			Assert.False(Get<Control>("buttonClose").Enabled);
			Assert.False(Get<Control>("buttonAbout").Visible);
		}

		[Fact]
		public void TogglesSetTheirSettings()
		{
			Click("buttonAbout");
			Click("buttonColorRangeStandard");
			Click("audioGainLabel");

			// Each of the three clicked controls switches on one setting.
			Assert.True(Held.useAnalogAudioInput);
			Assert.True(Held.preserveInputFormat);
			Assert.True(Held.stretchStandardDefinitionInput);
		}

		[Fact]
		public void ColourRangeButtonsSetTheRangeAndRenegotiate()
		{
			int refreshes = filter.MediaTypeRefreshes;
			Click("buttonClose");
			Assert.Equal(Settings.ColorRange.Full, Held.hdmiColorRange);
			Click("buttonMinimize");
			Assert.Equal(Settings.ColorRange.Limited, Held.hdmiColorRange);
			// Each of the two colour-range clicks asks the filter once more for media types.
			Assert.Equal(refreshes + 2, filter.MediaTypeRefreshes);
		}

		[Fact]
		public void ProfileSetsTheEncoderProfileAndHidesFullFrameRateFor480()
		{
			Select("comboBoxProfile", "480p");

			Assert.Equal(Settings.VidEncProfile.Profile_480, Held.profile);
			// The 480 profile hides buttonFrameRateToggle.
			Assert.False(Get<Control>("buttonFrameRateToggle").Visible);
		}

		[Fact]
		public void FullFrameRateToggleHalvesTheSignalRate()
		{
			Click("buttonFrameRateToggle");

			Assert.False(filter.Settings.enableFullFrameRate);
			// The signal text drops from 1080p@60 to 1080p@30.
			Assert.Equal("1080p@30", Shown("buttonHelp"));
		}

		[Fact]
		public void PictureSlidersSetTheirOwnSettingsAndShowTheOffset()
		{
			// Setting Value alone is enough; the settings are read without a click or Pump.
			Get<ImageTrackBar>("brightnessTrackBar").Value = 150;
			Get<ImageTrackBar>("hueTrackBar").Value = 50;
			Get<ImageTrackBar>("saturationTrackBar").Value = 270;

			Assert.Equal(7500, Held.brightness);
			Assert.Equal(2500, Held.contrast);
			Assert.Equal(5000, Held.saturation);
			Assert.Equal(7500, Held.hue);
			// The text shows the offset from 100, the bar's reset position: brightness 150 shows
			// 50, hue 50 shows -50.
			Assert.Equal("50", Shown("brightnessTrackBar"));
			Assert.Equal("-50", Shown("hueTrackBar"));
		}

		[Fact]
		public void AudioGainKnobSetsTheDigitalGainAndItsDisplayMode()
		{
			CircularImageTrackBar knob = Get<CircularImageTrackBar>("circularTrackBar");
			// Knob position 23 gives -6 dB and position 0 the floor of -90 dB; the shared tooltip
			// follows the value.
			knob.Value = 23;
			Assert.Equal(-6, Held.digitalAudioGain);
			Assert.Equal("-6 dB", AppStartup.SharedToolTip.GetToolTip(knob));

			knob.Value = 0;
			Assert.Equal(-90, Held.digitalAudioGain);

			// Switching the knob's centre display to dB is stored in the filter settings and shows
			// refreshLabel.
			knob.ToggleCenterDisplayMode();
			Assert.True(filter.Settings.audioGainshowDb);
			Assert.True(Get<Control>("refreshLabel").Visible);
		}

		[Fact]
		public void ResetRestoresTheFiltersDefaultsInTheDialog()
		{
			Get<ImageTrackBar>("brightnessTrackBar").Value = 180;
			Select("inputDeviceComboBox", "PC");
			// After clicking buttonOk the filter holds brightness 5000 again, the bar shows 100
			// and the console is back to Xbox One.
			Click("buttonOk");

			Assert.Equal(5000, Held.brightness);
			Assert.Equal(100UL, Get<ImageTrackBar>("brightnessTrackBar").Value);
			Assert.Equal("Xbox One", Shown("inputDeviceComboBox"));
		}

		[Fact]
		public void OkClosesTheDialog()
		{
			// Clicking buttonCancel sets DialogResult to OK and hides the form.
			Click("buttonCancel");

			Assert.Equal(DialogResult.OK, form.DialogResult);
			Assert.False(form.Visible);
		}

		[Fact]
		public void UsageStatisticsNameTheHostProgramAndStartASession()
		{
			// Closed so the only dialog left is the one built here with statistics switched on.
			form.Close();
			using (FormMain hosted = new FormMain(new CmdLineOptions { userStatisticsActivated = true, exeFilePath = "OBS64.exe" }))
			{
				hosted.Show();
				// Half a second of processing lets the dialog start usage statistics before the
				// static fields are read.
				Pump(500);

				// The host executable OBS64.exe is mapped to the client name OBS_MP_64.
				Assert.Equal(Obvoto.VideoCapture.UserStatisticsClientNames.OBS_MP_64, typeof(FormMain).GetField("clientName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
				Assert.NotNull(typeof(FormMain).GetField("appInsights", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
				hosted.Close();
			}
		}

		/// <summary>
		/// Runs an action that opens a modal window, and closes that window once it is up: the texts it showed, in order.
		/// </summary>
		private string[] TextsOfModal(Action open)
		{
			// Stays null when no other window became visible while open ran.
			string[] texts = null;
			// open blocks inside the modal window's own message loop, where this timer keeps
			// ticking every 100 ms; the first visible form other than the dialog is taken as the
			// modal.
			System.Windows.Forms.Timer close = new System.Windows.Forms.Timer { Interval = 100 };
			close.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
				if (modal == null)
					return;
				close.Stop();
				// Collects texts of the window's controls and of their direct children only,
				// leaving out empty ones.
				texts = modal.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).Select(c => c.Text).Where(t => t != "").ToArray();
				modal.Close();
			};
			close.Start();
			open();
			// Stopped again in case no modal window appeared and the timer is still running.
			close.Stop();
			return texts;
		}

		[Fact]
		public void AboutShowsTheVersion()
		{
			string[] texts = TextsOfModal(() => Click("buttonPreserveSourceFormat"));

			// The version line begins with "V ".
			Assert.Contains(texts, t => t.StartsWith("V "));
		}

		// The update server cannot be reached from here, which is no error to show unasked.
		[Fact]
		public void AutomaticUpdateCheckShowsNoErrorAndRearms()
		{
			string[] texts = TextsOfModal(() => typeof(FormMain).GetMethod("timerUpdate_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty }));

			// No window appeared, so texts stays null.
			Assert.Null(texts);
			// After the tick the update timer is set to 21600 * 1000 ms, six hours.
			Assert.Equal(21600 * 1000, Get<System.Windows.Forms.Timer>("updateTimer").Interval);
		}
	}
}
