/*
 * Hosts a borderless properties window that edits a video capture filter's settings through a
 * local copy in captureSettings. Each control handler writes its change into that copy and then
 * messages the filter, either RefreshMediaTypes for choices that change the stream or
 * SetCustomProperties for picture, audio and option values. UpdateControls rebuilds every control
 * from captureSettings, the device capabilities and the mode, with suppressEvents raised so that
 * its own assignments are not sent back to the filter. UpdateMode picks the status messages from
 * the mode, the signal info and a smoothed dropped-frames figure, then calls UpdateControls. Load
 * registers with the filter, Shown starts the update timer, and FormClosing stops the timer and
 * unregisters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using VideoCaptureFilterProperties.Properties;
using static System.FormattableString;

namespace VideoCaptureFilterProperties
{
	#region Form

	public partial class FormMain : Form
	{
		#region Member Variables

		/// <summary>
		/// Options read at startup: userStatisticsActivated decides whether usage statistics are
		/// logged, and exeFilePath is passed when logging starts.
		/// </summary>
		private CmdLineOptions cmdLineOptions;
		/// <summary>
		/// Working copy of the filter settings. Handlers change it before messaging the filter, and
		/// UpdateControls reads it to position every control.
		/// </summary>
		private VideoCaptureFilterSettings.SettingsEx captureSettings;
		/// <summary>
		/// Devices and their capability masks. UpdateControls reads caps only for an index inside
		/// 0..numAvailableDevices-1.
		/// </summary>
		private VIDEO_CAPTURE_FILTER_DEVICE_LIST deviceList;
		/// <summary>
		/// -1 means no device is chosen. UpdateControls then keeps both input masks at 0, which
		/// drops video inputs with nonzero API values from the list and hides the audio input
		/// button.
		/// </summary>
		private int selectedDeviceIndex = -1;
		/// <summary>
		/// Stays NotSet until the filter reports a mode. NotSet and NoDevice both disable the
		/// editing controls and show the no-device status.
		/// </summary>
		private VideoCaptureFilterSettings.Mode currentMode = VideoCaptureFilterSettings.Mode.NotSet;
		/// <summary>
		/// Source of the resolution, interlace flag, frame rate, HDCP flag and signal state that
		/// UpdateMode turns into status text.
		/// </summary>
		private VideoCaptureFilterSettings.SignalInfo signalInfo;
		/// <summary>
		/// True only while UpdateControls runs. Handlers check it so that values set in code are
		/// neither written into captureSettings nor sent to the filter.
		/// </summary>
		private bool suppressEvents = false;
		/// <summary>
		/// Recent dropped-frame reports, newest first, trimmed to five entries by
		/// UpdateDroppedFramesInfo.
		/// </summary>
		private List<VideoCaptureFilterSettings.DroppedFramesInfo> droppedFrames = new List<VideoCaptureFilterSettings.DroppedFramesInfo>();
		/// <summary>
		/// Smoothed figure from UpdateDroppedFramesInfo. Above zero, UpdateMode formats it into
		/// advancedButtonLowFps and shows that button; zero or -1 hides it.
		/// </summary>
		private int droppedFramesCount = 0;
		/// <summary>
		/// Created disabled in the constructor. It runs only between FormMain_Shown and
		/// FormMain_FormClosing.
		/// </summary>
		private System.Windows.Forms.Timer updateTimer;
		private static GameCapture.UsageStatistics.ApplicationInsightsVcf appInsights = null;

		#endregion // Member Variables

		/// <summary>
		/// The timer is created before InitializeComponent and is left disabled, so no tick can
		/// fire before the window is shown.
		/// </summary>
		public FormMain(CmdLineOptions options)
		{
			this.cmdLineOptions = options;

			// The first update check runs 10 seconds after the start; timerUpdate_Tick re-arms it.
			updateTimer = new System.Windows.Forms.Timer();
			updateTimer.Enabled = false;
			updateTimer.Interval = 10 * 1000;
			updateTimer.Tick += new EventHandler(timerUpdate_Tick);

			InitializeComponent();
		}

		#region EventHandlers
		private void FormMain_Load(object sender, EventArgs e)
		{
			// Localization runs first so that the text of the designer controls is translated
			// before InitControls sizes and fills them.
			Loc.LocalizeControls(this);

			this.UpdateScrollablePanel();
			this.InitControls();
			// currentMode is still NotSet at this point, so the first pass shows the no-device
			// status and disables editing until the filter answers the registration.
			this.UpdateMode();

			// Usage statistics are recorded only when the command line enabled them. The matching
			// stop call in FormMain_FormClosing uses the same check.
			if (this.cmdLineOptions.userStatisticsActivated)
			{
				this.LogToApplicationInsightsStart(this.cmdLineOptions.exeFilePath);
				this.LogToApplicationInsightsPropertiesPageView();
			}

			// The filter answers the registration with its device list, settings, mode and signal.
			this.RegisterWithFilter();
		}

		private void FormMain_Shown(object sender, EventArgs e)
		{
			// Starting the timer here, rather than in Load, counts the first 10 seconds from the
			// moment the window first appears.
			updateTimer.Enabled = true;
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The timer is stopped before unregistering, so no tick runs while or after the form
			// detaches from the filter.
			updateTimer.Enabled = false;

			this.UnregisterFromFilter();

			if (this.cmdLineOptions.userStatisticsActivated)
				this.LogToApplicationInsightsStop(null);
		}

		private void tableLayoutPanelTitleBar_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button drags the window. Other buttons leave the title bar inert.
			if (e.Button != MouseButtons.Left) { return; }

			// Posting a non-client button-down on the caption lets Windows move the borderless window.
			Obvoto.BaseClasses.Win32.ReleaseCapture();
			Obvoto.BaseClasses.Win32.SendMessage(this.Handle, Obvoto.BaseClasses.Win32.WM_NCLBUTTONDOWN, Obvoto.BaseClasses.Win32.HTCAPTION, 0);
		}

		/// <summary>
		/// The mouse arguments are forwarded unchanged, so the left-button check in
		/// buttonClose_MouseClick also applies here and a double-click with another button does not
		/// close the form.
		/// </summary>
		private void pictureBoxAppIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-clicking the application icon behaves like the close button.
			buttonClose_MouseClick(sender, e);
		}

		private void buttonAbout_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			// The dialog is modal to this form and is disposed when the using block ends.
			using (FormAbout formAbout = new FormAbout())
			{
				formAbout.ShowDialog(this);
			}
		}

		private void buttonMinimize_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			this.WindowState = FormWindowState.Minimized;
		}

		private void buttonClose_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			this.Close();
		}

		private void advancedButtonLowFps_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			// Opens the help page for low USB frame rates in the language the interface currently
			// uses.
			GameCapture.GameCaptureGlobals.OpenHelpUrl(GameCapture.HelpLinkType.UsbLowFrameRate, Loc.GetLanguageCode());
		}

		/// <summary>
		/// Each item stores its device index in ItemData. Picking the device that is already
		/// selected returns before any message, so re-selecting causes no media type refresh.
		/// </summary>
		private void comboBoxDeviceSelection_SelectedIndexChanged(object sender, EventArgs e)
		{
			AdvancedComboBoxItem item = this.comboBoxDeviceSelection.SelectedItem as AdvancedComboBoxItem;
			if (this.suppressEvents || item == null) { return; }

			int newIndex = (int)item.ItemData;
			if (newIndex == this.selectedDeviceIndex) { return; }

			this.selectedDeviceIndex = newIndex;
			// The index is stored both in the form and in captureSettings before the filter is
			// told to refresh its media types.
			this.captureSettings.deviceIndex = newIndex;
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);

			this.UpdateDeviceSelection();
			this.UpdateControls();
		}

		private void comboBoxInputDevice_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the console type changes the list of video inputs, so the video input is
			// adjusted here as well.
			ComboboxInputDeviceEntry entry = this.inputDeviceComboBox.SelectedItem as ComboboxInputDeviceEntry;
			if (this.suppressEvents || entry == null) { return; }

			this.captureSettings.settings.inputDevice = entry.inputDevice;

			// The console type decides which video inputs are listed. The one shown after the
			// refresh is the one taken.
			this.UpdateControls();
			ComboboxVideoInputEntry videoInput = this.videoInputComboBox.SelectedItem as ComboboxVideoInputEntry;
			if (videoInput != null)
				this.captureSettings.settings.videoInput = videoInput.videoInput;

			// Sent only after the video input has been taken from the rebuilt list, so both
			// changes reach the filter together in one refresh.
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
			this.UpdateControls();
		}

		/// <summary>
		/// The chosen input goes into captureSettings, the filter refreshes its media types, and
		/// UpdateControls rebuilds the lists that depend on the input, such as the audio gain
		/// source.
		/// </summary>
		private void comboBoxVideoInput_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboboxVideoInputEntry entry = this.videoInputComboBox.SelectedItem as ComboboxVideoInputEntry;
			if (this.suppressEvents || entry == null) { return; }

			this.captureSettings.settings.videoInput = entry.videoInput;
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
			this.UpdateControls();
		}

		/// <summary>
		/// The profile change follows the same order as the video input: store, ask the filter to
		/// refresh media types, then redraw.
		/// </summary>
		private void comboBoxProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboboxProfileEntry entry = this.comboBoxProfile.SelectedItem as ComboboxProfileEntry;
			if (this.suppressEvents || entry == null) { return; }

			this.captureSettings.settings.profile = entry.profile;
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
			this.UpdateControls();
		}

		private void buttonAnalogAudioInput_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			// The current flag is inverted. SetAnalogAudioInput swaps the button images and,
			// outside UpdateControls, stores the flag and sends SetCustomProperties.
			this.SetAnalogAudioInput(!this.captureSettings.settings.useAnalogAudioInput);
			// The gain dial shows the gain of the audio input now in use.
			this.UpdateControls();
		}

		private void buttonColorRangeStandard_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			// Both color range buttons pass a fixed value to SetColorRange, so clicking the
			// selected range again passes the same value.
			this.SetColorRange(VideoCaptureFilterSettings.ColorRange.Limited);
		}

		private void buttonColorRangeExpanded_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			this.SetColorRange(VideoCaptureFilterSettings.ColorRange.Full);
		}

		private void buttonFullFrameRate_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			this.ToggleFullFrameRate();
		}

		private void buttonPreserveSourceFormat_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			this.TogglePreserveSourceFormat();
		}

		private void buttonStretchStandardDefinitionInput_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }

			this.ToggleStretchStandardDefinitionInput();
		}

		private void trackBarPicture_ValueChanged(object sender, EventArgs e)
		{
			if (sender == null) { return; }
			if (!(sender is ImageTrackBar)) { return; }
			var imageTrackBar = sender as ImageTrackBar;

			// Shows the slider as an offset from the middle of its range. For example, with
			// Minimum 0, Maximum 200 and Value 150, the text is 150 - 100 = 50. The long casts
			// keep the unsigned values from wrapping below zero.
			long tmp = (long)imageTrackBar.Value - (((long)imageTrackBar.Maximum - (long)imageTrackBar.Minimum) / 2);
			string s = tmp.ToString();
			// Only the saturation slider gets the degree sign, so its text reads, for example, "50
			// °".
			if (imageTrackBar == saturationTrackBar)
				s += " " + '\u00b0';

			imageTrackBar.Text = s;

			// All four sliders are read on every change, so one handler serves each picture slider
			// and a single message carries the full set.
			int newVal1 = ValueToSetting(brightnessTrackBar);
			int newVal2 = ValueToSetting(hueTrackBar);
			int newVal3 = ValueToSetting(contrastTrackBar);
			int newVal4 = ValueToSetting(saturationTrackBar);

			bool anyChange = false;
			if (this.captureSettings.settings.brightness != newVal1) anyChange = true;
			if (this.captureSettings.settings.contrast != newVal2) anyChange = true;
			if (this.captureSettings.settings.saturation != newVal3) anyChange = true;
			if (this.captureSettings.settings.hue != newVal4) anyChange = true;

			// While UpdateControls is moving the sliders, the values come from captureSettings
			// already, so only the text is refreshed and nothing is written back.
			if (false == this.suppressEvents)
			{
				this.captureSettings.settings.brightness = newVal1;
				this.captureSettings.settings.contrast = newVal2;
				this.captureSettings.settings.saturation = newVal3;
				this.captureSettings.settings.hue = newVal4;
			}

			// The filter is messaged only when at least one of the four values actually differs,
			// so a ValueChanged that leaves the converted settings equal sends nothing.
			if (anyChange)
			{
				if (this.suppressEvents == false)
					this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.SetCustomProperties);
			}
		}

        private void trackBarAudioGain_ValueChanged(object sender, EventArgs e)
        {
            if (sender == null) { return; }

            var newVal = circularTrackBar.Value;
            var minVal = 0d;

            // At or below zero the tooltip shows the fixed localized text for the lowest gain.
            // Above zero it shows the converted setting followed by " dB".
            if(newVal <= minVal)
            {
                AppStartup.SharedToolTip.SetToolTip(this.circularTrackBar, Loc.GetString("AudioGainM90dB"));
            }
            else
            {
                AppStartup.SharedToolTip.SetToolTip(this.circularTrackBar, AudioGainToSetting(circularTrackBar.Value) + " dB");
            }

			bool changed = false;
			// The gain target is the digital gain only for HDMI with the analog audio switch off,
			// and the analog gain in every other case. UpdateControls uses the same rule through
			// showAudioInputOptions.
			if (this.captureSettings.settings.videoInput == VideoCaptureFilterSettings.VideoInput.Hdmi && this.captureSettings.settings.useAnalogAudioInput == false)
			{
				changed = AudioGainToSetting(circularTrackBar.Value) != this.captureSettings.settings.digitalAudioGain;
			}
			else
			{
				changed = AudioGainToSetting(circularTrackBar.Value) != this.captureSettings.settings.analogAudioGain;
			}

			if (false == this.suppressEvents)
			{
                int val = AudioGainToSetting(circularTrackBar.Value);
                if (circularTrackBar.Value <= minVal)
                {
                    // A dial at or below its minimum is stored as -90, whatever AudioGainToSetting
                    // returns for that position.
                    val = -90;
                }

				if (this.captureSettings.settings.videoInput == VideoCaptureFilterSettings.VideoInput.Hdmi && this.captureSettings.settings.useAnalogAudioInput == false)
				{
					this.captureSettings.settings.digitalAudioGain = val;
				}
				else
				{
					this.captureSettings.settings.analogAudioGain = val;
				}
			}

			if (changed)
			{
				// As with the picture sliders, changes made by UpdateControls neither store a
				// value nor message the filter.
				if (this.suppressEvents == false)
					this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.SetCustomProperties);
			}
		}

		/// <summary>
		/// Conversion callback for the dial. It uses the same AudioGainToSetting mapping as the
		/// tooltip and the stored value.
		/// </summary>
		private double trackBarAudioGain_AbsoluteValueTranslation(double inValue)
		{
			return AudioGainToSetting(inValue);
		}

		private void pictureBoxAudioGain_Click(object sender, EventArgs e)
		{
			// Clicking the gain icon or the dB label flips the dial's center between icon and
			// text. trackBarAudioGain_DisplayModeChanged then updates the visible controls and
			// stores the choice.
			if (null != circularTrackBar)
				circularTrackBar.ToggleCenterDisplayMode();
		}

		private void labelDBAudioGain_Click(object sender, EventArgs e)
		{
			if (null != circularTrackBar)
				circularTrackBar.ToggleCenterDisplayMode();
		}

		private void trackBarAudioGain_DisplayModeChanged(object sender, EventArgs e)
		{
			// The display mode can change before the dial, the label and the button exist. These
			// checks keep the handler from touching null controls in that window.
			if (circularTrackBar == null) { return; }
			if (null == refreshLabel) { return; }
			if (null == buttonFullFrameRate) { return; }

			// Text mode shows refreshLabel and hides buttonFullFrameRate, and AudioIcon mode does
			// the reverse. Exactly one of the two is visible for these two modes.
			refreshLabel.Visible = (circularTrackBar.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.Text);
			buttonFullFrameRate.Visible = (circularTrackBar.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.AudioIcon);

			if (true == this.suppressEvents)
				return;

			// Stored in captureSettings, so that UpdateControls restores the same center display
			// the next time it runs.
			this.captureSettings.audioGainshowDb = (circularTrackBar.DisplayModeCenterDisplay == CircularImageTrackBar.CenterDisplayMode.Text);
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.SetCustomProperties);
		}

		private void buttonResetDefaults_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left) { return; }
			// The reset is sent before GetCurrentSettings, so the settings read back are those in
			// effect after the reset.
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.ResetToDefaults);
			this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.GetCurrentSettings);
		}

		private void buttonOK_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) { return; }

			// Closing through OK runs FormMain_FormClosing like any other close, which stops the
			// timer and unregisters from the filter.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		#endregion // EventHandler

		private void InitControls()
		{
			// If the designed form is taller than the screen's working area, auto-sizing is turned
			// off and the height is clamped. For example, a form 1000 pixels tall on a 900 pixel
			// working area becomes 900 pixels tall with its width kept.
			Rectangle workingArea = SystemInformation.WorkingArea;
            int maxHeight = workingArea.Height;
            if (this.Height > maxHeight)
            {
                this.scrollPanel.AutoSize = false;
                this.AutoSize = false;
                this.Size = new Size(this.Width, maxHeight);
            }
            // The device list is filled elsewhere, so it starts empty here and the device label
            // starts blank.
            this.comboBoxDeviceSelection.Items.Clear();
            this.deviceLabel.Text = "";
            this.inputDeviceComboBox.Items.Clear();
            // The console list is built only once, here. UpdateControls selects from it but never
            // rebuilds it, unlike the video input and profile lists.
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDeviceXbox1"), VideoCaptureFilterSettings.InputDevice.XBox_One));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDeviceXbox360"), VideoCaptureFilterSettings.InputDevice.Xbox360));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDevicePlaystation4"), VideoCaptureFilterSettings.InputDevice.Playstation4));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDevicePlaystation3"), VideoCaptureFilterSettings.InputDevice.Playstation3));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDevicePC"), VideoCaptureFilterSettings.InputDevice.PC));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDeviceIPad"), VideoCaptureFilterSettings.InputDevice.iPad));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDevice-i-Pod"), VideoCaptureFilterSettings.InputDevice.iPodiPhone));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDeviceWiiU"), VideoCaptureFilterSettings.InputDevice.WiiU));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDeviceSwitch"), VideoCaptureFilterSettings.InputDevice.Switch));
            this.inputDeviceComboBox.Items.Add(new ComboboxInputDeviceEntry(Loc.GetString("InputDeviceAnyOther"), VideoCaptureFilterSettings.InputDevice.Other));

            this.UpdateDeviceSelection();
            this.UpdateControls();
        }

		/// <summary>
		/// Every control is set from captureSettings, deviceList and currentMode. While it runs,
		/// suppressEvents keeps the change handlers from writing values back or messaging the
		/// filter.
		/// </summary>
		private void UpdateControls()
		{
			// call UpdateControls only with care:
			// ... the current thread must be the window thread (don't call this from a another thread!)

			suppressEvents = true;
			this.SuspendLayout();

			// Editing is allowed only once a mode other than NoDevice or NotSet is known.
			bool enable = true;
			if (this.currentMode == VideoCaptureFilterSettings.Mode.NoDevice ||
				this.currentMode == VideoCaptureFilterSettings.Mode.NotSet)
			{
				enable = false;
			}

			int availableVideoInputsMask = 0;
			int availableAudioInputsMask = 0;

			// The video input we currently have selected should still be available (user can not change device when active anyway)
			if (this.selectedDeviceIndex >= 0 && this.selectedDeviceIndex < this.deviceList.numAvailableDevices)
			{
				VIDEO_CAPTURE_FILTER_DEVICE_CAPS caps = this.deviceList.caps[this.selectedDeviceIndex];
				availableVideoInputsMask = caps.availableVideoInputs;
				availableAudioInputsMask = caps.availableAudioInputs;
			}

			// Shared by the three selection loops below. Each loop falls back to index 0 when the
			// stored value has no matching entry.
			int itemNumber;

			// update input device selection
			if (this.inputDeviceComboBox.Items.Count > 0)
			{
				// For example, if the stored console is Wii, which InitControls does not list, the
				// first entry is shown. Because events are suppressed, captureSettings keeps Wii.
				itemNumber = 0;
				for(int i=0; i<this.inputDeviceComboBox.Items.Count; i++)
				{
					ComboboxInputDeviceEntry e = this.inputDeviceComboBox.Items[i] as ComboboxInputDeviceEntry;
					if (e.inputDevice == this.captureSettings.settings.inputDevice)
					{
						itemNumber = i;
						break;
					}
				}

				this.inputDeviceComboBox.SelectedIndex = itemNumber;
			}

			// A list with one or no entries is disabled even when editing is allowed.
			this.inputDeviceComboBox.Enabled = (enable && this.inputDeviceComboBox.Items.Count > 1);
            // Device options
            List<ComboboxVideoInputEntry> tempComboboxVideoInput = new List<ComboboxVideoInputEntry>();
            {
                // The candidate inputs depend on the console type. PC has no case here, so for PC
                // the list stays empty and the video input box ends up empty and disabled.
                switch (this.captureSettings.settings.inputDevice)
                {
                    case VideoCaptureFilterSettings.InputDevice.XBox_One:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.Xbox360:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComponent"), VideoCaptureFilterSettings.VideoInput.Component));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.Playstation3:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComponent"), VideoCaptureFilterSettings.VideoInput.Component));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.Playstation4:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.iPad:
                    case VideoCaptureFilterSettings.InputDevice.iPodiPhone:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComponent"), VideoCaptureFilterSettings.VideoInput.Component));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComposite"), VideoCaptureFilterSettings.VideoInput.Composite));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.Wii:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComponent"), VideoCaptureFilterSettings.VideoInput.Component));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComposite"), VideoCaptureFilterSettings.VideoInput.Composite));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.WiiU:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.Switch:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                        }
                        break;
                    case VideoCaptureFilterSettings.InputDevice.Other:
                        {
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputHDMI"), VideoCaptureFilterSettings.VideoInput.Hdmi));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComponent"), VideoCaptureFilterSettings.VideoInput.Component));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputComposite"), VideoCaptureFilterSettings.VideoInput.Composite));
                            tempComboboxVideoInput.Add(new ComboboxVideoInputEntry(Loc.GetString("VideoInputSVideo"), VideoCaptureFilterSettings.VideoInput.SVideo));
                        }
                        break;
                }
            }

            // always update all entries ... we cannot be sure the implementation of the combo box will always keep them in the same order
			this.videoInputComboBox.Items.Clear();
			
			foreach (var v in tempComboboxVideoInput)
			{
				VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT vidInput_Api = VideoCaptureFilterSettings.GetVideoInput_Api(v.videoInput);
				// An input is listed only if every bit of its API value is set in the device mask.
				// For example, value 0x2 against mask 0x5 gives 0x0, which differs, so the input
				// is skipped; against mask 0x6 it gives 0x2 and the input is kept.
				if ((int)vidInput_Api != ((int)vidInput_Api & availableVideoInputsMask))
				{
					// If the capability says this input is not supported we do not add it to combobox
					continue;
				}
				
				this.videoInputComboBox.Items.Add(v);
			}
			
			// update videoInput selection
			if (this.videoInputComboBox.Items.Count > 0)
			{
                // If the stored input was filtered out, the first remaining entry is shown but not
                // stored here. comboBoxInputDevice_SelectedIndexChanged reads this shown entry
                // back into captureSettings.
                itemNumber = 0;
                for (int i = 0; i < this.videoInputComboBox.Items.Count; i++)
                {
                    ComboboxVideoInputEntry v = this.videoInputComboBox.Items[i] as ComboboxVideoInputEntry;
                    if (v.videoInput == this.captureSettings.settings.videoInput)
                    {
                        itemNumber = i;
                        break;
                    }
                }
                this.videoInputComboBox.SelectedIndex = itemNumber;

                // Force re-draw
                this.videoInputComboBox.Invalidate();
            }

			this.videoInputComboBox.Enabled = (enable && videoInputComboBox.Items.Count > 1);

            bool thisHDMI = (this.captureSettings.settings.videoInput == VideoCaptureFilterSettings.VideoInput.Hdmi);

            // The digital gain is shown only for HDMI with analog audio off. This matches the
            // target chosen in trackBarAudioGain_ValueChanged.
            bool showAudioInputOptions = thisHDMI && false == this.captureSettings.settings.useAnalogAudioInput;

            // With suppressEvents set, this only updates buttonAbout's images to match the stored
            // flag and sends nothing.
            this.SetAnalogAudioInput(this.captureSettings.settings.useAnalogAudioInput);
            
            // Show the audio input button?
            bool bShowAudioInputButton = thisHDMI;
            // The audio input switch appears only for HDMI and only when the device mask contains
            // every bit of the value GetAudioInput_Api(true) returns.
            if (bShowAudioInputButton)
            {
                VideoCaptureFilterSettings.VIDEO_CAPTURE_AUDIO_INPUT audInput_Api = VideoCaptureFilterSettings.GetAudioInput_Api(true);
                if ((int)audInput_Api != ((int)audInput_Api & availableAudioInputsMask))
                {
                    // This audio input is not supported by the device
                    bShowAudioInputButton = false;
                }
            }
            this.buttonAbout.Visible = bShowAudioInputButton;
            this.aboutTitleLabel.Visible = bShowAudioInputButton;

            // Color range
			this.SetColorRange(this.captureSettings.settings.hdmiColorRange);
			this.buttonMinimize.EnableBlend = false;
			this.buttonClose.EnableBlend = false;
			// These two buttons and their labels are usable only with editing allowed and the
			// input set to HDMI.
			this.buttonMinimize.Enabled = (enable & thisHDMI);
			this.minimizeLabel.Enabled = (enable & thisHDMI);
			this.buttonClose.Enabled = (enable & thisHDMI);
			this.closeLabel.Enabled = (enable & thisHDMI);
			this.buttonMinimize.EnableBlend = true;
			this.buttonClose.EnableBlend = true;

            // Preserve input format
            this.buttonColorRangeStandard.EnableBlend = false;
			this.buttonColorRangeStandard.Enabled = enable;
			this.colorRangeStandardLabel.Enabled = enable;
			this.buttonColorRangeStandard.EnableBlend = true;
            // The on images show when preserveInputFormat is false, and the off images when it is
            // true.
            if(false == this.captureSettings.settings.preserveInputFormat)
            {
                this.buttonColorRangeStandard.ImageRegular  = Resources.optionOn;
                this.buttonColorRangeStandard.ImagePushed   = Resources.optionOnPushed;
                this.buttonColorRangeStandard.ImageDisabled = Resources.optionOnDisabled;
            }
            else
            {
                this.buttonColorRangeStandard.ImageRegular  = Resources.optionOff;
                this.buttonColorRangeStandard.ImagePushed   = Resources.optionOffPushed;
                this.buttonColorRangeStandard.ImageDisabled = Resources.optionOffDisabled;
            }

            // options
            this.buttonFrameRateToggle.EnableBlend = false;
            this.buttonFrameRateToggle.Enabled = enable;
            this.frameRateLabel.Enabled = enable;
            this.buttonFrameRateToggle.EnableBlend = true;
            // This flag lives on captureSettings itself, not on its inner settings.
            if (this.captureSettings.enableFullFrameRate)
            {
                this.buttonFrameRateToggle.ImageRegular  = Resources.optionOn;
                this.buttonFrameRateToggle.ImagePushed   = Resources.optionOnPushed;
                this.buttonFrameRateToggle.ImageDisabled = Resources.optionOnDisabled;
            }
            else
            {
                this.buttonFrameRateToggle.ImageRegular  = Resources.optionOff;
                this.buttonFrameRateToggle.ImagePushed   = Resources.optionOffPushed;
                this.buttonFrameRateToggle.ImageDisabled = Resources.optionOffDisabled;
            }

            this.buttonAnalogAudioInput.EnableBlend = false;
            this.buttonAnalogAudioInput.Enabled = enable;
            this.audioGainLabel.Enabled = enable;
            this.buttonAnalogAudioInput.EnableBlend = true;
            // The images of buttonAnalogAudioInput follow stretchStandardDefinitionInput.
            if (this.captureSettings.settings.stretchStandardDefinitionInput)
            {
                this.buttonAnalogAudioInput.ImageRegular  = Resources.optionOn;
                this.buttonAnalogAudioInput.ImagePushed   = Resources.optionOnPushed;
                this.buttonAnalogAudioInput.ImageDisabled = Resources.optionOnDisabled;
            }
            else
            {
                this.buttonAnalogAudioInput.ImageRegular  = Resources.optionOff;
                this.buttonAnalogAudioInput.ImagePushed   = Resources.optionOffPushed;
                this.buttonAnalogAudioInput.ImageDisabled = Resources.optionOffDisabled;
            }

            // Profile
			this.comboBoxProfile.Items.Clear();

            this.comboBoxProfile.Items.Add(new ComboboxProfileEntry(Loc.GetString("VideoProfile480"), VideoCaptureFilterSettings.VidEncProfile.Profile_480));
            this.comboBoxProfile.Items.Add(new ComboboxProfileEntry(Loc.GetString("VideoProfile720p"),  VideoCaptureFilterSettings.VidEncProfile.Profile_720));
            this.comboBoxProfile.Items.Add(new ComboboxProfileEntry(Loc.GetString("VideoProfile1080p"), VideoCaptureFilterSettings.VidEncProfile.Profile_1080));

			if (comboBoxProfile.Items.Count > 0)
			{
				itemNumber = 0;
				for(int i=0; i<this.comboBoxProfile.Items.Count; i++)
				{
					ComboboxProfileEntry v = this.comboBoxProfile.Items[i] as ComboboxProfileEntry;
					if (v.profile == this.captureSettings.settings.profile)
					{
						itemNumber = i;
						break;
					}
				}
				this.comboBoxProfile.SelectedIndex = itemNumber;

				// Force re-draw
				this.comboBoxProfile.Invalidate();
			}
			this.comboBoxProfile.Enabled = (enable && this.comboBoxProfile.Items.Count > 1);
            
            // show brightness ... etc.

			// brightness
			this.brightnessTrackBar.Value = ValueFromSetting(this.captureSettings.settings.brightness, this.brightnessTrackBar);
			this.hueTrackBar.Value = ValueFromSetting(this.captureSettings.settings.contrast, this.hueTrackBar);
			this.contrastTrackBar.Value = ValueFromSetting(this.captureSettings.settings.saturation, this.contrastTrackBar);
			this.saturationTrackBar.Value = ValueFromSetting(this.captureSettings.settings.hue, this.saturationTrackBar);

            this.brightnessTrackBar.Enabled = enable;
			this.hueTrackBar.Enabled = enable;
			this.contrastTrackBar.Enabled = enable;
			this.saturationTrackBar.Enabled = enable;

			// audio gain
			this.circularTrackBar.Value = (double)(showAudioInputOptions ? AudioGainFromSetting(this.captureSettings.settings.digitalAudioGain) : AudioGainFromSetting(this.captureSettings.settings.analogAudioGain));
            // Same tooltip rule as in trackBarAudioGain_ValueChanged, so the tooltip is correct
            // before the user touches the dial.
            if (this.circularTrackBar.Value <= 0)
            {
                AppStartup.SharedToolTip.SetToolTip(this.circularTrackBar, Loc.GetString("AudioGainM90dB"));
            }
            else
            {
                AppStartup.SharedToolTip.SetToolTip(this.circularTrackBar, AudioGainToSetting(circularTrackBar.Value) + " dB");
            }
            this.circularTrackBar.Enabled = enable;
			this.refreshLabel.Enabled = enable;
			if (this.captureSettings.audioGainshowDb == false)
			{
				this.circularTrackBar.DisplayModeCenterDisplay = CircularImageTrackBar.CenterDisplayMode.AudioIcon;
			}
			else
			{
				this.circularTrackBar.DisplayModeCenterDisplay = CircularImageTrackBar.CenterDisplayMode.Text;
			}

			// Without a usable device, both progress bars drop to their minimum instead of keeping
			// their last values.
			if (false == enable)
			{
				this.brightnessProgressBar.Value = this.brightnessProgressBar.Minimum;
				this.contrastProgressBar.Value = this.contrastProgressBar.Minimum;
			}

            // The frame rate toggle is hidden for the 360 and 480 profiles. A stored 360 profile
            // still hides it, even though the list offers no 360 entry.
            if(VideoCaptureFilterSettings.VidEncProfile.Profile_360 == this.captureSettings.settings.profile
                || VideoCaptureFilterSettings.VidEncProfile.Profile_480 == this.captureSettings.settings.profile)
            {
                this.buttonFrameRateToggle.Visible = false;
                this.frameRateLabel.Visible = false;
            }
            else
            {
                this.buttonFrameRateToggle.Visible = true;
                this.frameRateLabel.Visible = true;
            }

            this.buttonOk.Enabled = enable;

			// Events are enabled again only after every control has its value, so none of the
			// assignments above reaches the filter.
			suppressEvents = false;
            this.ResumeLayout();
        }

		/// <summary>
		/// Each status flag below makes exactly one control visible. The controls are switched
		/// together after the mode and signal are evaluated, and UpdateControls runs last.
		/// </summary>
		private void UpdateMode()
		{
			bool showMsg1 = false;
			bool showMsg2 = false;
			bool showMsg3 = false;
			bool showMsg4 = false;
            bool showMsgHDCP = false;

            // Without a known mode or device, the device-absence text replaces any signal details.
            if (this.currentMode == VideoCaptureFilterSettings.Mode.NotSet ||
                this.currentMode == VideoCaptureFilterSettings.Mode.NoDevice)
			{
				showMsg1 = true;
				lowFpsLabel.Text = Loc.GetString("StatusNoDevice");
			}
			else if (this.currentMode == VideoCaptureFilterSettings.Mode.NoAudioDevice)
			{
				showMsg1 = true;
				lowFpsLabel.Text = Loc.GetString("StatusNoAudioDevice");
			}
			else
			{
				// A mode other than these means a device is present, and the signal state decides
				// the message.
				switch (this.signalInfo.signalState)
				{
					case VIDEO_CAPTURE_FILTER_SIGNAL_STATE.IsPresentable:
					case VIDEO_CAPTURE_FILTER_SIGNAL_STATE.ModeChanging:
                        {
                            String resolutionText = "";

                            // The width is prefixed only for 640x480. For example, 1280x720
                            // progressive at 59.94 gives "720p@60", and 640x480 interlaced at
                            // 29.97 gives "640x480i@30". Invariant keeps the formatting
                            // independent of the user's culture.
                            if (640 == this.signalInfo.videoWidth && 480 == this.signalInfo.videoHeight)
                                resolutionText = this.signalInfo.videoWidth + "x";

                            resolutionText += Invariant($"{this.signalInfo.videoHeight}{(this.signalInfo.isInterlaced ? "i" : "p")}@{Math.Round(this.signalInfo.frameRate)}");
                            showMsg2 = true;
                            buttonHelp.Text = resolutionText;

                            // While the mode is changing, the refresh indicator is shown and the
                            // HDCP check is skipped. The HDCP notice appears only for a
                            // presentable signal.
                            if (VIDEO_CAPTURE_FILTER_SIGNAL_STATE.ModeChanging == this.signalInfo.signalState)
                            {
                                showMsg4 = true;
                                break;
                            }
                            else if(this.signalInfo.isHdcpProtected)
                            {
                                showMsgHDCP = true;
                            }
                        }
						break;
					case VIDEO_CAPTURE_FILTER_SIGNAL_STATE.IsBlocked:
						showMsg1 = true;
						// The localized format receives the blocked resolution as one "WxH"
						// argument.
						lowFpsLabel.Text = string.Format(Loc.GetString("StatusBlockedAt"), (this.signalInfo.videoWidth+"x"+this.signalInfo.videoHeight));
						break;
					case VIDEO_CAPTURE_FILTER_SIGNAL_STATE.NoDisplayDeviceAttached:
						showMsg3 = true;
						break;
					case VIDEO_CAPTURE_FILTER_SIGNAL_STATE.ModeUnknown:
						showMsg1 = true;
						lowFpsLabel.Text = Loc.GetString("VideoModeUnknown");
						break;
					case VIDEO_CAPTURE_FILTER_SIGNAL_STATE.NothingAttached:
						showMsg1 = true;
						lowFpsLabel.Text = Loc.GetString("NoDevice");
						break;
					default:
						// Unknown states clear the text and set no flag, so lowFpsLabel is hidden.
						lowFpsLabel.Text = "";
						break;
				}
			}

			string tempText = "";
			bool showBandwidth = false;
			// With no positive estimate, showBandwidth stays false and the button is hidden. Its
			// old text is kept until a new estimate arrives.
			if (this.droppedFramesCount > 0)
			{
				showBandwidth = true;
				tempText = string.Format(Loc.GetString("DroppedFrames"), this.droppedFramesCount);
				if (tempText != this.advancedButtonLowFps.Text)
				{
					this.advancedButtonLowFps.Text = tempText;
				}
			}

			this.lowFpsLabel.Visible = showMsg1;
			this.buttonHelp.Visible = showMsg2;
			this.buttonApply.Visible = showMsg3;
			this.buttonRestoreDefaults.Visible = showMsgHDCP;
			this.buttonRefresh.Visible = showMsg4;
			this.advancedButtonLowFps.Visible = showBandwidth;

            // max fps should be 60 fps
            int maxFPSToDisplay = 60;
            // The cast truncates the rate. 50.0 and 25.0 give 50, while 59.94 becomes 59 and 49.99
            // becomes 49, and both of those fall to the default of 60.
            switch ((int)this.signalInfo.frameRate)
            {
                case 50:
                case 25:
                    {
                        maxFPSToDisplay = 50;
                        break;
                    }
                default:
                    {
                        // 60fps, 30fps
                        break;
                    }
            }

            // The English sentence serves both as the lookup key and, once localized, as the
            // format string for the limit.
            this.frameRateLabel.Text = string.Format(Loc.GetString("Prefer full frame rate when available (up to {0}fps)."), maxFPSToDisplay);

            this.UpdateControls();  // Call last after switching show/hide of controls

		}

        /// <summary>
        /// Each report is added at the front of the list, and the list is cut to five entries.
        /// Nothing changes until five reports exist. A report's rate is numFramesReceived * 1000 /
        /// intervalMs; for example, 120 frames over 4000 ms gives 30.
        /// </summary>
        private void UpdateDroppedFramesInfo(ref VideoCaptureFilterSettings.DroppedFramesInfo info)
        {
            int fps = -1;

            // storing
            const int maxFramesBufferSize = 5;
            const double minDropRate = 3.0;
            this.droppedFrames.Insert(0, info);
            int framesToMerge = maxFramesBufferSize;
            if (this.droppedFrames.Count >= framesToMerge)
            {
                if (this.droppedFrames.Count > framesToMerge)
                    this.droppedFrames.RemoveAt(framesToMerge);

                foreach (var f in this.droppedFrames)
                {
                    int num = f.numFramesReceived;
                    // Reports dropping under 3 percent end the calculation with -1 while no figure
                    // is shown yet. Once a figure is shown, such reports are left out of the
                    // average instead.
                    if (f.percentFramesDropped < minDropRate)
                    {
                        if (this.droppedFramesCount <= 0)
                        {
                            fps = -1;
                            break;
                        }
                        framesToMerge--;
                    }
                    else
                    {
                        fps += (num * 1000) / f.intervalMs;
                    }
                }

                // If all five reports were left out, the result becomes -1, which hides the
                // dropped-frames button.
                if (framesToMerge <= 0)
                    fps = -1;

                if (fps > 0)
                {
                    fps = fps / framesToMerge;

                    // Once a figure is shown, the new value is weighted 1:3 against it. For
                    // example, 20 shown and 40 new gives (60 + 40) / 4 = 25.
                    if (this.droppedFramesCount > 0)
                        fps = ((this.droppedFramesCount * 3) + fps) / 4;
                }

            }
            else
            {
                return;
            }

            // An unchanged figure triggers no redraw.
            if (fps == this.droppedFramesCount)
            {
                return;
            }

            this.droppedFramesCount = fps;


            // UpdateMode is queued onto the window thread instead of being called directly. It
            // calls UpdateControls, which must run on that thread whichever thread delivered the
            // report.
            this.BeginInvoke((MethodInvoker)delegate { UpdateMode(); });
        }

		/// <summary>
		/// The button images always follow the argument. The flag is stored and SetCustomProperties
		/// is sent only outside UpdateControls, and the message goes out only when the value
		/// actually changes.
		/// </summary>
		private void SetAnalogAudioInput(bool useAnalogAudioInput)
		{
			if (useAnalogAudioInput)
			{
				this.buttonAbout.ImageRegular  = Resources.optionOn;
				this.buttonAbout.ImagePushed   = Resources.optionOnPushed;
				this.buttonAbout.ImageDisabled = Resources.optionOnDisabled;
			}
			else
			{
				this.buttonAbout.ImageRegular  = Resources.optionOff;
				this.buttonAbout.ImagePushed   = Resources.optionOffPushed;
				this.buttonAbout.ImageDisabled = Resources.optionOffDisabled;
			}

			bool changed = this.captureSettings.settings.useAnalogAudioInput != useAnalogAudioInput;

			if (false == this.suppressEvents)
			{
				this.captureSettings.settings.useAnalogAudioInput = useAnalogAudioInput;

				if (changed)
					this.SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.SetCustomProperties);
			}
		}
	}

	#endregion // Form
}
