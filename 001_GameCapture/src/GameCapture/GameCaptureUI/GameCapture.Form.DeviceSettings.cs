/*
 * Drives the capture device settings dialog. On load it subscribes to the capture API's format,
 * signal and dubbing-device events, then asks the device for its signal state, input format and
 * output format. Event handlers use BeginInvoke to pass the replies to the form's UI thread, which
 * updates the shown device info and format controls. The form also sits in the Win32 clipboard
 * viewer chain. When the dialog closes with OK it stores the settings groups; any other result
 * reverts them. When the handle is destroyed it unsubscribes, disposes its timers and saves the
 * selected tab.
 */
using System;
using System.Collections.Generic;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureFormDeviceSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Win32 clipboard viewer chain messages handled by WndProc. Every other message goes to
		/// the base class.
		/// </summary>
		private const int WM_DRAWCLIPBOARD = 0x0308;
		private const int WM_CHANGECBCHAIN = 0x030D;

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			switch (m.Msg)
			{
			// The clipboard content changed. The form reacts first, then passes the message to the
			// next window so that later viewers in the chain still get it.
			case WM_DRAWCLIPBOARD:
				FoundSomethingInClipboard();
				Win32.SendMessage(m_HWNDNextClipboardWindow, m.Msg, m.WParam, m.LParam);
				break;
			// For this message, wParam is the window leaving the chain and lParam is the window
			// that followed it.
			case WM_CHANGECBCHAIN:
				var removedClipboardViewer = m.WParam == m_HWNDNextClipboardWindow;
				// If our direct successor is leaving, we link to its successor instead of
				// forwarding. Otherwise the message is passed down the chain to the viewer it
				// concerns.
				if (removedClipboardViewer)
				{
					m_HWNDNextClipboardWindow = m.LParam;
				}
				else
				{
					Win32.SendMessage(m_HWNDNextClipboardWindow, m.Msg, m.WParam, m.LParam);
				}
				break;
			default:
				base.WndProc(ref m);
				break;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Device info is filled in from whatever state is already known, before any replies
			// come back.
			UpdateDeviceInfo();

			// The handlers are attached before the requests below, so that replies raised through
			// these events reach the form.
			Game.VideoCaptureApi.VideoGetInputFormat += Api_VideoGetInputFormat;
			Game.VideoCaptureApi.CaptureGetOutputFormat += Api_CaptureGetOutputFormat;
			Game.VideoCaptureApi.VideoSignalState += Api_VideoSignalState;
			Game.VideoCaptureApi.DubbingDeviceAdded += Api_DubbingDeviceAdded;
			Game.VideoCaptureApi.DubbingDeviceRemoved += Api_DubbingDeviceRemoved;
			Game.VideoCaptureApi.DubbingGetDevices += Api_DubbingGetDevices;

			Game.VideoCaptureApi.Video_GetSignalState();
			Game.VideoCaptureApi.Video_GetInputFormat();

			Game.VideoCaptureApi.Capture_GetOutputFormat();
		}

		protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
		{
			// While m_CanClose is false, every close attempt is cancelled. base.OnFormClosing runs
			// afterwards, so FormClosing handlers already see e.Cancel set.
			if (!m_CanClose)
			{
				e.Cancel = true;
			}

			base.OnFormClosing(e);
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Detaches exactly the six handlers attached in OnLoad, so the API holds no references
			// to a form whose handle is gone.
			Game.VideoCaptureApi.VideoGetInputFormat -= Api_VideoGetInputFormat;
			Game.VideoCaptureApi.CaptureGetOutputFormat -= Api_CaptureGetOutputFormat;
			Game.VideoCaptureApi.VideoSignalState -= Api_VideoSignalState;
			Game.VideoCaptureApi.DubbingDeviceAdded -= Api_DubbingDeviceAdded;
			Game.VideoCaptureApi.DubbingDeviceRemoved -= Api_DubbingDeviceRemoved;
			Game.VideoCaptureApi.DubbingGetDevices -= Api_DubbingGetDevices;

			// Each timer is disabled before it is disposed and set to null, so it cannot tick into
			// a destroyed form.
			if (timerBitrate != null)
			{
				timerBitrate.Enabled = false;
				timerBitrate.Dispose();
				timerBitrate = null;
			}

			if (timerPerformanceCheck != null)
			{
				timerPerformanceCheck.Enabled = false;
				timerPerformanceCheck.Dispose();
				timerPerformanceCheck = null;
			}

			if (tabControlMain != null)
			{
				// The current tab is saved so the dialog can reopen on it.
				Game.Settings.Application_SelectedDeviceSettingsTab = tabControlMain.SelectedIndex;
			}

			base.OnHandleDestroyed(e);
		}

		private void Api_VideoGetInputFormat(VideoCapture_VideoFormatResponse response)
		{
			// The event may be raised off the UI thread, so the control work is queued onto the
			// form's thread with BeginInvoke.
			BeginInvoke(new VideoCaptureApiEx.VideoFormatResponse_Delegate(OnVideoGetInputFormat), response);
		}

		private void OnVideoGetInputFormat(VideoCapture_VideoFormatResponse response)
		{
			// A failed reply leaves the previous format in place. The Created check skips replies
			// that arrive for a form that is not, or no longer, created.
			if (!response.success || !Created)
				return;

			m_format = response.format;
			UpdateDeviceInfo();
			UpdateFormatControls();
		}

		private void Api_CaptureGetOutputFormat(VideoCapture_VideoFormatResponse response)
		{
			BeginInvoke(new VideoCaptureApiEx.VideoFormatResponse_Delegate(OnCaptureGetOutputFormat), response);
		}

		private void OnCaptureGetOutputFormat(VideoCapture_VideoFormatResponse response)
		{
			if (!response.success || !Created)
				return;

			m_CurrentVideoOutputFormat = response.format;
			UpdateDeviceInfo();
		}
		
		private void Api_VideoSignalState(VideoCapture_VideoSignalState videoSignalState)
		{
			BeginInvoke(new VideoCaptureApiEx.VideoSignalState_Delegate(OnVideoSignalState), videoSignalState);
		}

		private void OnVideoSignalState(VideoCapture_VideoSignalState videoSignalState)
		{
			// Any state other than Present clears both the input and the output format, so the
			// controls do not show a stale format.
			if (videoSignalState != VideoCapture_VideoSignalState.Present)
			{
				m_format = null;
				m_CurrentVideoOutputFormat = null;
				UpdateFormatControls();
			}

			this.m_VideoSignalState = videoSignalState;
			UpdateDeviceInfo();
		}

		private void Api_DubbingDeviceAdded()
		{
			// Adding or removing a device only triggers a fresh list request. The list itself
			// comes back through Api_DubbingGetDevices.
			Game.VideoCaptureApi.Dubbing_GetDevices();
		}

		private void Api_DubbingDeviceRemoved()
		{
			Game.VideoCaptureApi.Dubbing_GetDevices();
		}

		private void Api_DubbingGetDevices(List<VIDEO_CAPTURE_AUDIO_ENDPOINT> deviceList)
		{
			// The list is copied before sorting by InputName, so the caller's list is never
			// reordered.
			m_DubbingDeviceList = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>(deviceList);
			m_DubbingDeviceList.Sort((device1, device2) => device1.InputName.CompareTo(device2.InputName));

			// Only the first entry whose DeviceName contains EVAD_NAME is removed. The Id check
			// tells a real match apart from Find's default result.
			var evad = m_DubbingDeviceList.Find(item => item.DeviceName.Contains(GameCaptureGlobals.EVAD_NAME));
			if (!string.IsNullOrEmpty(evad.Id))
				m_DubbingDeviceList.Remove(evad);

			// The audio input list is rebuilt on the UI thread. If the mask query fails, the
			// control is left as it is. When an input is selected, the mask is narrowed to that
			// input's audio flags.
			BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
			{
				var audioInputMask = 0;
				if (!Game.VideoCaptureApi.Device_GetAvailableAudioInputs(Game.Settings.CurrentDeviceIndex, out audioInputMask))
					return;

				if (NewSelectedDeviceInput != null)
					audioInputMask &= (int)NewSelectedDeviceInput.AudioInputFlags;
				UpdateAudioInputs(audioInputMask, VideoCapture_AudioInput.Invalid, null);
			}));
		}

		private void buttonInputDeviceInfo_Click(object sender, EventArgs e)
		{
			// PC inputs get the PC help page. Every other input, including having no selection,
			// gets the general input help page.
			if (NewSelectedDeviceInput == null || NewSelectedDeviceInput.Device != GameCapture_DeviceInput.PC)
				Game.OpenHelpUrl(HelpLinkType.InputDeviceHelp, Loc.GetLanguageCode());
			else
				Game.OpenHelpUrl(HelpLinkType.InputDeviceHelpPc, Loc.GetLanguageCode());
		}

		private void linkLabelDeviceInputComingSoon_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.PS4ComingSoon, Loc.GetLanguageCode());
		}

		private void buttonCompatibilityInfo_Click(object sender, EventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.TvCompatibility, Loc.GetLanguageCode());
		}

		private void buttonResetDefaults_Click(object sender, EventArgs e)
		{
			if (Game.Settings == null)
				return;

			if (Game.VideoCaptureApi == null)
				return;
			
			// currentlyInitializing stays set while the controls are changed below, and is cleared
			// before SetEncoderSettings and CheckForChanges run.
			currentlyInitializing = true;

			var defaultSettings = new AppSettings_Device();
			var deviceType = Game.VideoCaptureApi.Device_GetType(Game.Settings.CurrentDeviceIndex);
			// These six device types start from the 1080 encoder profile.
			// UpdateDefaultDeviceSettings then applies the device-specific defaults on top.
			if (deviceType == VideoCapture_DeviceType.GameCaptureHd60 ||  deviceType == VideoCapture_DeviceType.GameCaptureHd60Pro || deviceType == VideoCapture_DeviceType.GameCaptureHd60S ||
				deviceType == VideoCapture_DeviceType.GameCapture4K || deviceType == VideoCapture_DeviceType.CamLink || deviceType == VideoCapture_DeviceType.CamLink4K)
			{
				defaultSettings.videoEncoderProfile = VideoCapture_VidEncProfile.Profile_1080;
			}
			Game.Settings.UpdateDefaultDeviceSettings(Game.Settings.CurrentDeviceIndex, ref defaultSettings);

			checkBoxEnableInterlacedVideo.Checked = !defaultSettings.preserveNativeFormat;
			currentPreserveNativeFormat = defaultSettings.preserveNativeFormat;
			currentEnableFullFrameRate = defaultSettings.enableFullFrameRate;
			checkBoxStretchSD.Checked = defaultSettings.videoAspectRatio == VideoCapture_AspectRatio.Format_16_9;
			checkBoxPreviewAllowFullFrameRate.Checked = defaultSettings.previewEnableFullFrameRate;

			// If no combo item matches the default profile, the current selection is left
			// unchanged.
			foreach (ComboboxItemVidEncProfile profileItem in comboBoxResolution.Items)
			{
				if (profileItem.profile == defaultSettings.videoEncoderProfile)
				{
					comboBoxResolution.SelectedItem = profileItem;
					break;
				}
			}

			Game.Settings.SetDefaultHdmiColorRanges();
			Game.Settings.SetDefaultComponentColorRanges();

			var videoInputMask = 0;
			var audioInputMask = 0;
			var success = Game.VideoCaptureApi.Device_GetAvailableVideoInputs(Game.Settings.CurrentDeviceIndex, out videoInputMask);
			if (success)
				success = Game.VideoCaptureApi.Device_GetAvailableAudioInputs(Game.Settings.CurrentDeviceIndex, out audioInputMask);
			// The masks are narrowed to the selected input's flags only when both queries succeed
			// and an input is selected.
			if (success && NewSelectedDeviceInput != null)
			{
				videoInputMask &= (int)NewSelectedDeviceInput.VideoInputFlags;
				audioInputMask &= (int)NewSelectedDeviceInput.AudioInputFlags;
			}

			UpdateVideoInputs(videoInputMask);
			UpdateAudioInputs(audioInputMask, VideoCapture_AudioInput.Invalid, null);
			UpdateFormatControls();

			// The factor is scaled to track bar units and capped only at the top. For example, 0.8
			// becomes 80, and 2.5 becomes 250, which is then clamped to Maximum.
			trackBarBitrate.Value = Math.Min((int)(defaultSettings.videoBitrateFactor * 100.0), trackBarBitrate.Maximum);
			currentlyInitializing = false;

			SetEncoderSettings(NewSelectedVideoEncProfile, NewSelectedPreserveNativeFormat, NewSelectedEnableFullFrameRate, NewSelectedVideoAspectRatio, NewSelectedVideoBitrateFactor);

			Game.VideoCaptureApi.Preview_EnableFullFrameRate(checkBoxPreviewAllowFullFrameRate.Checked);

			var contrast = 0;
			var saturation = 0;
			var brightness = 0;
			var hue = 0;
			// The default picture values are mapped into each track bar's range by
			// ValueFromSetting before they are assigned.
			Game.Settings.Device_GetDefaultPictureSettings(out brightness, out contrast, out saturation, out hue);

			trackBarContrast.Value = ValueFromSetting(contrast, trackBarContrast);
			trackBarSaturation.Value = ValueFromSetting(saturation, trackBarSaturation);
			trackBarBrightness.Value = ValueFromSetting(brightness, trackBarBrightness);
			trackBarHue.Value = ValueFromSetting(hue, trackBarHue);

			var leftChannelGain = Game.Settings.Device_GetDefaultAnalogAudioGain(NewSelectedVideoInput, NewSelectedAudioInput);
			// Only the left channel default is read. It is truncated to int for the single volume
			// bar.
			trackBarVolume.Value = (int)leftChannelGain;

			var latchPhase = 0;
			var freeRunClockRate = 0;
			// The free-run clock rate goes to the charge pump bar and the latch phase goes to the
			// latch delay bar.
			Game.VideoCaptureApi.Device_GetDefaultLatchPhaseSettings(Game.Settings.CurrentDeviceIndex, out latchPhase, out freeRunClockRate);
			trackBarChargePump.Value = freeRunClockRate;
			trackBarLatchDelay.Value = latchPhase;

			// The pipe mode is applied to the device right away, then the combo box is synced to
			// it. The audio buffer size below follows the same pattern.
			Game.VideoCaptureApi.Device_SetUsbPipeMode(defaultSettings.usbPipeMode);
			foreach (AdvancedComboBoxItem comboboxItem in comboBoxUsbPipeMode.Items)
			{
				if ((VideoCapture_UsbPipeMode)comboboxItem.ItemData == defaultSettings.usbPipeMode)
				{
					comboBoxUsbPipeMode.SelectedItem = comboboxItem;
					break;
				}
			}

			Game.VideoCaptureApi.Device_SetAudioFrameBuffersize(defaultSettings.audioFrameBuffersize);

			checkBoxUseDirectShowForNtsc.Checked = defaultSettings.enableInterlacedVideo;
			Game.VideoCaptureApi.Device_EnableInterlacedVideo(defaultSettings.enableInterlacedVideo);

			foreach (AdvancedComboBoxItem comboboxItem in comboBoxAudioFrameBufferSize.Items)
			{
				if ((int)comboboxItem.ItemData == defaultSettings.audioFrameBuffersize)
				{
					comboBoxAudioFrameBufferSize.SelectedItem = comboboxItem;
					break;
				}
			}

			// Runs last, once every control holds its default value.
			CheckForChanges();
		}

		private void buttonReadEdid_Click(object sender, System.EventArgs e)
		{
			if (!CommonFileDialog.IsPlatformSupported)
				return;

			// Saves the device's EDID to the chosen file. Nothing happens if common dialogs are
			// unsupported or the user cancels.
			using (var fileDialog = new CommonSaveFileDialog())
			{
				fileDialog.DefaultExtension = "bin";
				fileDialog.DefaultFileName = "Obvoto Game Capture HD60.edid";
				fileDialog.Filters.Add(new CommonFileDialogFilter("Extended Display Identification Data", "bin"));
				var result = fileDialog.ShowDialog();
				if (result == CommonFileDialogResult.Ok)
					Game.VideoCaptureApi.Device_ReadEDID(fileDialog.FileName);
			}
		}

		private void buttonWriteEdid_Click(object sender, System.EventArgs e)
		{
			if (!CommonFileDialog.IsPlatformSupported)
				return;

			// Writes the chosen file to the device as its EDID. Nothing happens if the user
			// cancels.
			using (var fileDialog = new CommonOpenFileDialog())
			{
				var result = fileDialog.ShowDialog();
				if (result == CommonFileDialogResult.Ok)
					Game.VideoCaptureApi.Device_WriteEDID(fileDialog.FileName);
			}
		}

		private void buttonOk_Click(object sender, EventArgs e)
		{
			Game.Settings.LastSelectedProfile = m_currentPictureSettingsProfile;
			// DialogResult is set before Close, so the closing handler takes the store path rather
			// than the revert path.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Game.VideoCaptureApi.Dubbing_GetDevices();
			Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		private void GameCaptureFormDeviceSettings_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A close already cancelled by OnFormClosing stops here, so nothing is stored,
			// reverted or unhooked.
			if (e.Cancel)
				return;
			Game.UiManager.MainForm.URL_Listener.OnUrlReceived -= URL_Listener_OnUrlReceived;
			// Removes the form from the clipboard viewer chain and hands its place to the next
			// window.
			Win32.ChangeClipboardChain(Handle, m_HWNDNextClipboardWindow);
			// OK stores all four settings groups. Any other result reverts all four.
			if (System.Windows.Forms.DialogResult.OK == DialogResult)
			{
				StoreSettings_Common();
				StoreSettings_Video();
				StoreSettings_Audio();
				StoreSettings_Advanced();
			}
			else
			{
				RevertSettings_Common();
				RevertSettings_Video();
				RevertSettings_Audio();
				RevertSettings_Advanced();
			}
		}
		
		public void toolTips_Popup(object sender, System.Windows.Forms.PopupEventArgs e)
		{
			Game.UpdateTooltipSize(toolTips, sender, e);
		}

		private void tabControlMain_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			// Switching tabs is blocked until the settings values have all been retrieved.
			if (m_ValueRetrievalComplete)
				return;

			e.Cancel = true;
		}
	}
}
