/*
 * Drives the running settings window through a shared app fixture: clicking modes, choosing
 * devices, turning the gain knob and answering the reset dialog. It then checks the stored
 * settings, the sound capture linker and the driver's outputs and default devices. Driver effects
 * are polled with WaitFor. Several tests note the system defaults first and check that leaving a
 * mode gives them back.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using SoldaTo;
using Xunit;
using Mode = Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode;
using static Tests.SoldaTo.SoldaToApp;

namespace Tests.SoldaTo
{
	/// <summary>
	/// All tests share one app instance and run one after another, so each starts from the mode and
	/// devices the previous test left.
	/// </summary>
	[Collection("SoldaToApp")]
	public class SettingsWindowTests
	{
		readonly SoldaToApp app;
		/// <summary>
		/// The assertions on this linker show it sees the mode and devices selected in the window.
		/// </summary>
		readonly GameCaptureSoundCaptureLinker linker = new GameCaptureSoundCaptureLinker();

		public SettingsWindowTests(SoldaToApp app)
		{
			this.app = app;
		}

		/// <summary>
		/// The first read after 300 ms is discarded; the endpoint counts as silent when the second
		/// read, 200 ms later, is empty.
		/// </summary>
		static bool Silent(string endpointId)
		{
			Thread.Sleep(300);
			SoldaToApi.ReadOutput(endpointId);
			Thread.Sleep(200);
			return SoldaToApi.ReadOutput(endpointId).Length == 0;
		}

		/// <summary>
		/// These read the defaults the settings hold, while DriverDefault asks the driver directly.
		/// </summary>
		string ConsoleDefault => app.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleConsole, false).id;
		string CommunicationDefault => app.Settings.SystemDefaults_GetDevice(SoldaToApi.EVAD_Role.EVAD_RoleCommunication, false).id;
		static string DriverDefault(SoldaToApi.EVAD_Role role) => SoldaToApi.GetDefaultDevice(false, role);

		[Fact]
		public void SelectingAModeRoutesItsOutputAndMakesTheVirtualDeviceTheDefault()
		{
			// Noted before the click: the console default must move away while Music is on and
			// return with Off.
			string speakers = ConsoleDefault;

			app.ClickMode(Mode.Music);

			Assert.Equal(Mode.Music, app.Settings.Application_Mode);
			Assert.Equal(Mode.Music, linker.SelectedMode);
			Assert.True(app.Ui(() => app.Field<ImageComboBox>("comboBoxDeviceList1").Items.Count > 1));
			// Audio reaching the old speakers shows the output is still routed there while the
			// default points elsewhere.
			WaitFor(() => SoldaToApi.ReadOutput(speakers).Length > 0);
			WaitFor(() => SoldaToApi.GetDefaultDevice(false, SoldaToApi.EVAD_Role.EVAD_RoleConsole) != speakers);

			app.ClickMode(Mode.Off);

			WaitFor(() => SoldaToApi.GetDefaultDevice(false, SoldaToApi.EVAD_Role.EVAD_RoleConsole) == speakers);
			Assert.True(Silent(speakers));
		}

		[Fact]
		public void LeavingTeamChatGivesTheCommunicationDefaultBack()
		{
			string headset = CommunicationDefault;
			app.ClickMode(Mode.TeamChat);
			WaitFor(() => DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleCommunication) != headset);

			// Leaving TeamChat for Music is enough to give the communication role back to the
			// headset.
			app.ClickMode(Mode.Music);

			WaitFor(() => DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleCommunication) == headset);
		}

		[Fact]
		public void OffGivesBothPreviousDefaultsBack()
		{
			string speakers = ConsoleDefault;
			string headset = CommunicationDefault;
			app.ClickMode(Mode.Advanced);
			// Advanced takes both roles, so both defaults must move before Off is tested.
			WaitFor(() => DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleConsole) != speakers && DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleCommunication) != headset);

			app.ClickMode(Mode.Off);

			WaitFor(() => DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleConsole) == speakers && DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleCommunication) == headset);
			Assert.Equal(headset, CommunicationDefault);
		}

		[Fact]
		public void ChosenInputAndOutputsReachTheLinkerAndTheDriver()
		{
			app.ClickMode(Mode.TeamChat);
			SoldaToApi.EVAD_AUDIO_ENDPOINT microphone = app.Choose("comboBoxDeviceList1", "Microphone (High Definition Audio)");
			SoldaToApi.EVAD_AUDIO_ENDPOINT speakers = app.Choose("comboBoxDeviceList2", "Speakers (High Definition Audio)");

			Assert.Equal(microphone.Id, app.Settings.InputDevice);
			Assert.Equal(microphone.Id, linker.SelectedAudioInput);
			Assert.Equal(speakers.InputName, linker.SelectedAudioEndpointName);
			WaitFor(() => SoldaToApi.ReadOutput(speakers.Id).Length > 0);
			string headset = app.Choose("comboBoxDeviceList2", "Headset Earphone (USB Audio)").Id;
			WaitFor(() => SoldaToApi.ReadOutput(headset).Length > 0);
			// Choosing the headset moved the output, so the speakers must fall silent.
			Assert.True(Silent(speakers.Id));

			// the advanced list routes every checked output
			app.ClickMode(Mode.Advanced);
			// Finds the output row whose device name contains the capture device's search text.
			UserControl_AudioOutput captureDevice = app.Ui(() => app.Field<ScrollablePanel>("scrollablePanelAudioOutputs").Items.Cast<UserControl_AudioOutput>().First(x => x.Device.Value.InputName.Contains(SoldaToGlobals.AUDIO_ENDPOINT_OBVOTO_SEARCH_TEXT)));
			app.Ui(() => captureDevice.Checked = true);
			WaitFor(() => SoldaToApi.ReadOutput(captureDevice.Device.Value.Id).Length > 0);
			app.Ui(() => captureDevice.Checked = false);
			Assert.True(Silent(captureDevice.Device.Value.Id));
		}

		[Fact]
		public void GainKnobSetsTheDriverGainAndMutingEmptiesTheMeters()
		{
			float deviceGain = 0;
			// The API object is read by reflection from a static property of the program type, so
			// the test can hook its level callback.
			SoldaToApi api = (SoldaToApi)typeof(FormMain).Assembly.GetType("SoldaTo.Program").GetProperty("Api").GetValue(null);
			api.endpointLevelsDelegate += level => deviceGain = level.baseAudio[0];
			app.ClickMode(Mode.TeamChat);
			CircularImageTrackBar knob = app.Field<CircularImageTrackBar>("trackBarAudioGain");
			ImageProgressBar left = app.Field<ImageProgressBar>("imageProgressBarAudioLeft");
			ImageProgressBar right = app.Field<ImageProgressBar>("imageProgressBarAudioRight");

			app.Ui(() => knob.Value = 17);
			Assert.Equal(-12, app.Settings.Device_GainDb);
			WaitFor(() => { SoldaToApi.GetGain(); return deviceGain == -12; });
			WaitFor(() => app.Ui(() => left.Value > 0 && right.Value > 0));

			// Position 0 stores -1000 dB, which mutes, so both meters must drop to zero.
			app.Ui(() => knob.Value = 0);
			Assert.Equal(-1000, app.Settings.Device_GainDb);
			WaitFor(() => app.Ui(() => left.Value == 0 && right.Value == 0));
			// Position 29 is the 0 dB setting, as the reset test shows, so the knob is put back
			// for the tests that follow.
			app.Ui(() => knob.Value = 29);
		}

		[Fact]
		public void ResetRestoresDefaultsAndSelectsOffOnlyWhenConfirmed()
		{
			string speakers = ConsoleDefault;
			app.ClickMode(Mode.Music);
			CircularImageTrackBar knob = app.Field<CircularImageTrackBar>("trackBarAudioGain");
			app.Ui(() => knob.Value = 17);
			MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);

			// The message box answer is set before the click that opens it; No leaves mode and
			// gain as they were.
			app.AnswerMessageBox(Obvoto.BaseClasses.Localization.Loc.GetString("ResetButton_No"));
			app.Call("buttonResetDefault_MouseClick", null, click);
			Assert.Equal(Mode.Music, app.Settings.Application_Mode);
			Assert.Equal(-12, app.Settings.Device_GainDb);

			app.AnswerMessageBox(Obvoto.BaseClasses.Localization.Loc.GetString("ResetButton_Yes"));
			app.Call("buttonResetDefault_MouseClick", null, click);
			Assert.Equal(Mode.Off, app.Settings.Application_Mode);
			Assert.Equal(Mode.Off, linker.SelectedMode);
			Assert.Equal(Mode.Off, app.Ui(() => ((UserControl_ModeEntry)app.Field<ScrollablePanel>("scrollablePanelModes").SelectedItem).ModeDescription.Mode));
			Assert.Equal(0, app.Settings.Device_GainDb);
			Assert.Equal(29, app.Ui(() => knob.Value));
			WaitFor(() => DriverDefault(SoldaToApi.EVAD_Role.EVAD_RoleConsole) == speakers);
		}

		[Fact]
		public void SettingsAreSavedAndLoadedWithBothOutputsEnabled()
		{
			app.ClickMode(Mode.PcGameAudio);
			string speakers = app.Choose("comboBoxDeviceList1", "Speakers (High Definition Audio)").Id;
			string captureDevice = app.Choose("comboBoxDeviceList2", "Game Capture HD60 S (Audio)").Id;
			// Saved through the window's settings, then read back by a new container.
			app.Ui(() => app.Settings.SaveSettings(true));

			SettingsContainer loaded = new SettingsContainer();
			loaded.Initialize();

			Assert.Equal(Mode.PcGameAudio, loaded.Application_Mode);
			Assert.Equal(speakers, loaded.OutputDevice_GetSelected(true));
			Assert.Equal(captureDevice, loaded.OutputDevice_GetSelected(false));
			Assert.True(loaded.OutputDevice_GetEnabled(speakers));
			Assert.True(loaded.OutputDevice_GetEnabled(captureDevice));
		}

		[Fact]
		public void ClosingHidesTheWindowAndTheTrayOpensItAgain()
		{
			app.Ui(() => app.Form.Close());
			Assert.False(app.Ui(() => app.Form.Visible));
			// Closing only hides the form; it is not disposed, so the tray can show it again.
			Assert.False(app.Form.IsDisposed);

			app.Tray.OpenSettingsExternal();

			WaitFor(() => app.Ui(() => app.Form.Visible));
		}

		[Fact]
		public void StoredLanguageMustBeARegisteredOne()
		{
			// Validate keeps a language it knows and replaces any other with English.
			AppSettings_Application traditional = new AppSettings_Application() { language = "Chinese (Traditional)" };
			AppSettings_Application unknown = new AppSettings_Application() { language = "Klingon" };
			traditional.Validate();
			unknown.Validate();
			Assert.Equal("Chinese (Traditional)", traditional.language);
			Assert.Equal("English", unknown.language);
		}
	}
}
