/*
 * Reads the attached capture devices, fills the sidebar's device picker and status area, and
 * switches the active device. UpdateDeviceSelection counts devices, builds the picker entries and
 * restores the saved device id. It then calls SelectDevice, which records the choice in
 * Game.Settings and hands a start-up action to Device_Init. That call happens either at once or
 * from a 10 ms timer after the old device is released. UpdateDeviceInfo turns the shared capture
 * states and the cached signal and format fields into status labels. GetEncoderSettings and
 * SetEncoderSettings push recording or streaming encoder values to the capture API.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses;

using GameCapture.Properties;
using Obvoto.BaseClasses.Localization;

#pragma warning disable 0612, 0618

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
	{
		void UpdateDeviceSelection()
		{
			// Stops here in the designer so no device API call is made while the form is edited.
			if (DesignMode) return;

			// Until the settings object and all three controls exist, the method returns without
			// showing or selecting anything.
			if (Game.Settings == null) return;
			if (comboBoxDeviceSelection == null) return;
			if (labelDeviceName == null) return;
			if (flowLayoutPanelDeviceSelection == null) return;

			// The count chooses the layout: 0 shows the no-device branch, 1 shows the name label,
			// and more than 1 shows the drop-down.
			int deviceCount = Game.VideoCaptureApi.Device_GetCount();
			bool hasMultipleDevices = false;
			if (!DesignMode) hasMultipleDevices = deviceCount > 1;

			// Exactly one of the drop-down and the plain name label is visible.
			comboBoxDeviceSelection.Visible = hasMultipleDevices;
			labelDeviceName.Visible = !hasMultipleDevices;

			// Padding is a struct, so a copy is changed and then assigned back. The drop-down gets
			// top 3, left 0 and the label gets top 0, left 4.
			Padding fSPadding = flowLayoutPanelDeviceSelection.Padding;
			fSPadding.Top = hasMultipleDevices ? 3 : 0;
			fSPadding.Left = hasMultipleDevices ? 0 : 4;
			flowLayoutPanelDeviceSelection.Padding = fSPadding;

			if (hasMultipleDevices)
			{
				// The list is rebuilt from scratch on every call, so removed devices disappear and
				// no entry is doubled.
				comboBoxDeviceSelection.Items.Clear();

				// Keyed by device name; each value lists (device index, id string) pairs for every
				// device that reports that name.
				Dictionary<string, List<KeyValuePair<int, string>>> devices = new Dictionary<string, List<KeyValuePair<int, string>>>();
				for (int i = 0; i < deviceCount; ++i)
				{
					StringBuilder sbName = new StringBuilder(256);
					Game.VideoCaptureApi.Device_GetName(i, sbName, sbName.Capacity);

					ushort vid = 0, pid = 0;
					StringBuilder sb = new StringBuilder(256);
					Game.VideoCaptureApi.Device_GetId(i, out vid, out pid, sb, sb.Capacity);
					// A device whose name was already seen joins that name's list instead of
					// getting a new key.
					if (devices.ContainsKey(sbName.ToString()))
					{
						KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, sb.ToString());
						devices[sbName.ToString()].Add(kvp);
					}
					else
					{
						List<KeyValuePair<int, string>> vals = new List<KeyValuePair<int, string>>();
						KeyValuePair<int, string> kvp = new KeyValuePair<int, string>(i, sb.ToString());
						vals.Add(kvp);
						devices.Add(sbName.ToString(), vals);
					}
				}

				// Each item's ItemData holds the device index, not the item's position; later code
				// matches on this value.
				foreach (KeyValuePair<string, List<KeyValuePair<int, string>>> kvp in devices)
				{
					if (kvp.Value.Count == 1)
					{
						comboBoxDeviceSelection.Items.Add(new AdvancedComboBoxItem(kvp.Key, kvp.Value[0].Key));
					}
					else
					{
						// Devices that share a name are sorted by id string and numbered from 1.
						// For example, ids "B2" at index 0 and "A1" at index 1, both named "Dev",
						// give "Dev 1" for index 1 and "Dev 2" for index 0.
						kvp.Value.Sort((KeyValuePair<int, string> a, KeyValuePair<int, string> b) => { return a.Value.CompareTo(b.Value); });
						for (int n = 0; n < kvp.Value.Count; ++n)
						{
							comboBoxDeviceSelection.Items.Add(new AdvancedComboBoxItem(kvp.Key + @" " + (n + 1).ToString(), kvp.Value[n].Key));
						}
					}
				}
			}

			// -1 means no device was found; it selects the no-device branch below.
			int foundDeviceIndex = -1;

			if (hasMultipleDevices)
			{
				// Looks for the device whose id equals the saved one. The loop does not break, so
				// if ids repeat, the last match wins. Devices whose Device_GetId fails are
				// skipped.
				for (int i = 0; i < deviceCount; ++i)
				{
					ushort vid = 0, pid = 0;
					StringBuilder sbId = new StringBuilder(256);
					if (Game.VideoCaptureApi.Device_GetId(i, out vid, out pid, sbId, sbId.Capacity))
						if (sbId.ToString() == Game.Settings.Application_SelectedDeviceId)
							foundDeviceIndex = i;
				}

				// With no saved match, the first device (index 0) is chosen.
				if (foundDeviceIndex < 0)
					foundDeviceIndex = 0;

				// Converts the device index into the drop-down position. If no item carries that
				// index, the device index itself is used as the position.
				int desiredSelectIdx = foundDeviceIndex;
				for (int i = 0; i < comboBoxDeviceSelection.Items.Count; ++i)
				{
					AdvancedComboBoxItem item = (AdvancedComboBoxItem)comboBoxDeviceSelection.Items[i];
					if ((int)item.ItemData == foundDeviceIndex)
					{
						desiredSelectIdx = i;
						break;
					}
				}

				comboBoxDeviceSelection.SelectedIndex = desiredSelectIdx;
			}
			else if (deviceCount > 0)
			{
				// With one device, index 0 is used without checking the saved id.
				foundDeviceIndex = 0;
			}

			if (foundDeviceIndex >= 0)
			{
				// The label text is replaced only when it differs from the current text.
				StringBuilder sbName = new StringBuilder(256);
				Game.VideoCaptureApi.Device_GetName(foundDeviceIndex, sbName, sbName.Capacity);
				if (sbName.ToString() != labelDeviceName.Text)
					labelDeviceName.Text = sbName.ToString();

				// Shows the status widgets that the no-device branch hides.
				labelNoDevice.Visible = false;
				panelDeviceStatus.Visible = true;
				labelDeviceStatus.Visible = true;
				labelHdcp.Visible = true;
				pictureBoxDeviceLogo.Visible = true;
				buttonDeviceSettings.Visible = true;

				// Order matters here. UpdateDeviceInfo reads DevicePresent and CurrentDeviceIndex,
				// and SelectDevice changes the index afterwards. The return skips the
				// DevicePresent=false call at the end of the method.
				UpdateDeviceLogo(foundDeviceIndex);
				UpdateDeviceInfo();
				Game.CaptureStateManager.SetState(StateCapture.DevicePresent, true, false);
				SelectDevice(foundDeviceIndex);
				return;
			}
			else
			{
				// No device: the localized text goes to labelNoDevice and the status widgets are
				// hidden.
				string noDeviceText = Loc.GetString("NO_DEVICE_ATTACHED");

				if (noDeviceText != labelDeviceName.Text)
				{
					labelNoDevice.Text = noDeviceText;
				}

				labelNoDevice.Visible = true;
				panelDeviceStatus.Visible = false;
				labelDeviceStatus.Visible = false;
				labelHdcp.Visible = false;
				pictureBoxDeviceLogo.Visible = false;
				buttonDeviceSettings.Visible = false;
			}

			// Reached only when no device was found.
			Game.CaptureStateManager.SetState(StateCapture.DevicePresent, false, false);
		}

		/// <summary>
		/// Chooses the logo image from the device type. Two of the types share one image, and any
		/// type not listed gets the default widget image.
		/// </summary>
		private void UpdateDeviceLogo(int deviceIdx)
		{
			if (pictureBoxDeviceLogo == null) return;

			VideoCapture_DeviceType devType = Game.VideoCaptureApi.Device_GetType(deviceIdx);

			if (devType == VideoCapture_DeviceType.GameCaptureHd60S)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_GameCaptureHd60S_Widget;
			}
			else if (devType == VideoCapture_DeviceType.GameCaptureHd60)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_GameCaptureHD60_Widget;
			}
			else if (devType == VideoCapture_DeviceType.GameCaptureHd60Pro)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_GameCaptureHD60Pro_Widget;
			}
			else if (devType == VideoCapture_DeviceType.GameCapture4K)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_GameCapture4K60Pro_Widget;
			}
			else if (devType == VideoCapture_DeviceType.CamLink)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_CamLink_Widget;
			}
			else if (devType == VideoCapture_DeviceType.CamLink4K)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_CamLink_Widget;
			}
			else if (devType == VideoCapture_DeviceType.UnsupportedObvotoDevice)
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_GameCaptureNotSupported_Widget;
			}
			else
			{
				pictureBoxDeviceLogo.BackgroundImage = Resources.Device_GameCaptureHD_Widget;
			}
		}

		/// <summary>
		/// Called when a device was selected from the list of devices
		/// </summary>
		private bool SelectDevice(int deviceIdx)
		{
			// Every return path pairs this TraceIn with a TraceOut.
			Game.VideoCaptureApi.TraceIn(this.Name, "SelectDevice");

			if (Game.Settings == null)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Error, @"No Global form yet");
				Game.VideoCaptureApi.TraceOut(this.Name, "SelectDevice");
				return false;
			}

			// Reselecting the current index returns true at once, so repeated calls do not restart
			// the device.
			if (deviceIdx == Game.Settings.CurrentDeviceIndex)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, @"Device is already selected");
				Game.VideoCaptureApi.TraceOut(this.Name, "SelectDevice");
				return true;
			}

			VideoCapture_DeviceType deviceType = Game.VideoCaptureApi.Device_GetType(deviceIdx);

			Game.VideoCaptureApi.TraceLine(TraceLevel.Info, @"SelectDevice : deviceIdx = " + deviceIdx);

			ushort vid = 0, pid = 0;
			StringBuilder sb = new StringBuilder(256);
			// If the id cannot be read, the method stops before the settings or the current index
			// change.
			bool fResult = Game.VideoCaptureApi.Device_GetId(deviceIdx, out vid, out pid, sb, sb.Capacity);
			if (!fResult)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Error, @"Can't Device_GetId : deviceIdx = " + deviceIdx);
				Game.VideoCaptureApi.TraceOut(this.Name, "SelectDevice");
				return false;
			}

			int deviceLatch = 0;
			int deviceLatchPhase = 0;

			// The out order is latch phase first, then latch. Both defaults are then passed to
			// Settings.SelectDevice.
			Game.VideoCaptureApi.Device_GetDefaultLatchPhaseSettings(deviceIdx, out deviceLatchPhase, out deviceLatch);

			Game.VideoCaptureApi.TraceLine(TraceLevel.Info, @"Device : sb = { pid: " + pid + @" , vid: 0x" + vid + @", Serial: " + sb);

			// If Settings.SelectDevice fails, the method returns false and the current and last
			// indexes stay as they were.
			fResult = Game.Settings.SelectDevice(deviceIdx, deviceType, vid, pid,
														sb.ToString(),
														deviceLatch, deviceLatchPhase);
			if (!fResult)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Error,
					@"State::SelectDevice failed : pid = " + pid + @" , vid: 0x" + vid + @", Serial: " + sb);
				Game.VideoCaptureApi.TraceOut(this.Name, "SelectDevice");
				return false;
			}

			// The previous index is saved before it is overwritten.
			Game.Settings.LastSelectedDeviceIndex = Game.Settings.CurrentDeviceIndex;
			Game.Settings.CurrentDeviceIndex = deviceIdx;

			if (VideoWindow != null)
			{
				VideoWindow.UpdateStrings();
			}

			// Moves the drop-down to the chosen device by matching ItemData. The logo is refreshed
			// only when a matching item is found.
			if (comboBoxDeviceSelection.Visible)
			{
				foreach (AdvancedComboBoxItem item in comboBoxDeviceSelection.Items)
				{
					if ((int)item.ItemData == deviceIdx)
					{
						comboBoxDeviceSelection.SelectedItem = item;
						UpdateDeviceLogo(deviceIdx);
						break;
					}
				}
			}


			// Start-up work handed to Device_Init together with the index. The audio device
			// classes get ActiveDevice_Changed(true) before and (false) after the encoder and
			// audio-output changes, so those changes are bracketed. DeviceInitialized is set near
			// the end, just before the version check.
			System.Action actionSelect = delegate
			{
				if (Obvoto.BaseClasses.Util.OSInfo.IsVistaOrGreater())
				{
					WasapiAudioDevice.ActiveDevice_Changed(true);
				}

				WaveAudioDevice.ActiveDevice_Changed(true);

				// Encoders are enabled before the input format is read and the recording encoder
				// settings are applied.
				VideoCaptureEncoderProfiles.MediaEncodersEnabled = VideoCapture_MediaEncoders.AllCapture;
				Game.VideoCaptureApi.Video_GetInputFormat();

				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "actionSelect : setting encoder properties after device has initialized.");
				// false applies the recording encoder values, not the streaming ones.
				SetEncoderSettings(false);

				Game.VideoCaptureApi.Audio_SetAudioOutput(Game.Settings.Application_AudioOutputId);

				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "actionSelect : Audio_SetAudioOutput set to " + Game.Settings.Application_AudioOutputId);

				WaveAudioDevice.ActiveDevice_Changed(false);

				if (Obvoto.BaseClasses.Util.OSInfo.IsVistaOrGreater())
				{
					WasapiAudioDevice.ActiveDevice_Changed(false);
				}

				if (VideoWindow != null)
				{
					VideoWindow.UpdateStrings();
				}

				UpdateDeviceInfo();

				Game.CaptureStateManager.SetState(StateCapture.DeviceInitialized, true, false);

				// Check device version
				CheckDeviceVersion(deviceIdx);
			};

			// When releaseDeviceBeforeSelect is set, the current device is released first. Starting the new one is then
			// deferred to a timer instead of running inline.
			if (releaseDeviceBeforeSelect)
			{
				// Marks a switch as pending and disables the drop-down, so no other device can be
				// picked while the old one is released.
				if (comboBoxDeviceSelection != null && comboBoxDeviceSelection.Visible)
				{
					deviceSwitchPending = true;
					comboBoxDeviceSelection.Enabled = false;
				}

				// Release device before selecting device
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, @"Release current device before selecting the new one");
				ReleaseDevice();
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, @" Release done");

				// The timeout is measured from the end of ReleaseDevice.
				int timeoutReleaseDeviceMs = GameCaptureGlobals.TIMEOUT_RELEASE_DEVICE_MS;
				var sw = new Stopwatch();
				sw.Start();
				// Initialize device - in the timer
				Timer timer = new Timer();
				// Ticks run on the UI thread every 10 ms until the tick handler stops the timer.
				timer.Interval = 10;

				// This tick runs on the UI thread every 10 ms. It starts the device once the
				// driver reports the device is unlocked. If TIMEOUT_RELEASE_DEVICE_MS passes
				// first, it starts the device anyway. Either way the device is initialized exactly once,
				// and the timer stops right after.
				timer.Tick += (sender, e) =>
				{
					if (sw.ElapsedMilliseconds < timeoutReleaseDeviceMs)
					{
						if (!Game.VideoCaptureApi.Device_IsLocked(deviceIdx))
						{
							Device_Init(actionSelect, deviceIdx);

							timer.Stop();
						}
					}
					else
					{
						Device_Init(actionSelect, deviceIdx);
						timer.Stop();
					}
				};

				timer.Start();
			}
			else
			{
				// Without a prior release, the device is started inline before the method returns.
				Device_Init(actionSelect, deviceIdx);
			}

			// When the timer path is taken, this returns true while the device start is still
			// pending.
			Game.VideoCaptureApi.TraceOut(this.Name, "SelectDevice");

			return true;
		}


		/// <summary>
		/// To be called from external code in order to move the GameCaptureFormDeviceSettings to the "firmware update" part of the dialog
		/// </summary>
		public void OpenDeviceSettings(bool showFirmwareUpdate)
		{
			// A missing or disabled settings button, or no main form, means the dialog is not
			// opened.
			if (buttonDeviceSettings == null) return;

			if (!buttonDeviceSettings.Enabled)
				return;
			if (Game.UiManager.MainForm == null) return;

			Game.UiManager.AutoHideSidebar = false;
			GameCaptureFormDeviceSettings gameCaptureFormGeneralSettings = new GameCaptureFormDeviceSettings();
			gameCaptureFormGeneralSettings.EnableEncoderSettings = true;

			// Encoder settings cannot be edited while capturing or in any of the three streaming
			// states.
			if (Game.CaptureStateManager.HasState(StateCapture.Capturing)
				|| Game.CaptureStateManager.HasState(StateCapture.Streaming)
				|| Game.CaptureStateManager.HasState(StateCapture.StreamingPending)
				|| Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning)
				)
			{
				gameCaptureFormGeneralSettings.EnableEncoderSettings = false;
			}

			VideoCapture_DeviceType deviceType = Game.VideoCaptureApi.Device_GetType(Game.Settings.CurrentDeviceIndex);
			// Advanced settings are offered for three device types only.
			gameCaptureFormGeneralSettings.ShowAdvancedSettings = deviceType == VideoCapture_DeviceType.GameCaptureHd || deviceType == VideoCapture_DeviceType.GameCaptureHdM03 || deviceType == VideoCapture_DeviceType.GameCaptureHd60;

			gameCaptureFormGeneralSettings.ShowFirmwareUpdate = showFirmwareUpdate;

			// The dialog calls DeviceInputChanged when the device input changes.
			gameCaptureFormGeneralSettings.DeviceInputChanged = DeviceInputChanged;

			// Reading Handle creates the dialog's window handle before ShowDialog runs.
			MainForm.PreserveDialogState(true, gameCaptureFormGeneralSettings.Handle);
			// The URL handler is detached while the dialog is open and reattached after it closes.
			// A new delegate for the same target and method compares equal, so -= removes the one
			// that was added.
			Game.UiManager.MainForm.URL_Listener.OnUrlReceived -= new SELVEVEX_URL_Handler.PassLink(Game.UiManager.MainForm.SELVEVEX_URL_Listener_OnUrlReceived);

			DialogResult dr = gameCaptureFormGeneralSettings.ShowDialog();
			MainForm.PreserveDialogState(false, IntPtr.Zero);

			// The dialog is disposed only after the dialog state is cleared.
			gameCaptureFormGeneralSettings.Dispose();
			Game.UiManager.MainForm.URL_Listener.OnUrlReceived += new SELVEVEX_URL_Handler.PassLink(Game.UiManager.MainForm.SELVEVEX_URL_Listener_OnUrlReceived);

			gameCaptureFormGeneralSettings = null;


			Game.UiManager.AutoHideSidebar = true;
		}

		/// <summary>
		/// Returns the encoder settings based on the GUI state. If forStreaming is true,
		/// it applies the winning streaming profile over the UI setting.
		/// </summary>
		/// <param name="fForStreaming"></param>
		private VideoCapture_EncoderSettings GetEncoderSettings(bool fForStreaming)
		{
			// Starts from a default struct; the fields below copy the current settings.
			VideoCapture_EncoderSettings settings = default(VideoCapture_EncoderSettings);
			settings.videoEncoderType = Game.Settings.Device_VideoEncoderType;
			settings.videoEncoderMode = Game.Settings.StreamingVideoEncoderMode;
			settings.videoEncoderGpuIndex = Game.Settings.StreamingVideoEncoderGpuIndex;
			// The audio encoder type is always Auto.
			settings.audioEncoderType = VideoCapture_AudEncType.Auto;
			settings.audioEncoderProvider = Game.Settings.StreamingAudioEncoderProvider;
			settings.videoEncoderProfile = Game.Settings.Device_VideoEncoderProfile;
			settings.aspectRatio = Game.Settings.Device_VideoAspectRatio;
			settings.preserveNativeFormat = Game.Settings.Device_PreserveNativeFormat;
			settings.videoBitrateFactor = Game.Settings.Device_VideoBitrateFactor;
			settings.lowLatencyMode = Game.Settings.Device_LowLatencyMode;
			settings.maxCPBDelayMs = Game.Settings.Device_MaxCPBDelayMs;
			settings.quality = Game.Settings.StreamingVideoEncoderQuality;
			settings.videoEncoderParameters = Game.Settings.StreamingVideoEncoderParameters;

			if (fForStreaming)
			{
				// These defaults apply to any provider not matched below. The chosen profile is
				// then clamped by enum value to the device profile. For example, a provider
				// profile of 2 with a device profile of 1 gives 1.
				VideoCapture_VidEncProfile profile = Game.Settings.TwitchVideoEncoderProfile;
				bool useCbr = Game.Settings.TwitchUseConstantBitrate;
				bool allowFullFPS = Game.Settings.GetStreamingAllowFullFrameRate(this.SelectedStreamingProvider);

				if (this.SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
				{
					profile = Game.Settings.YouTubeStreamingVideoEncoderProfile;
					useCbr = Game.Settings.YouTubeStreamingUseConstantBitrate;
				}
				else if (this.SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
				{
					profile = Game.Settings.CustomRtmpVideoEncoderProfile;
					useCbr = Game.Settings.CustomRtmpUseConstantBitrate;
				}
				else if (this.SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream)
				{
					profile = Game.Settings.UstreamVideoEncoderProfile;
					useCbr = Game.Settings.UstreamUseConstantBitrate;
				}
				else if (this.SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion)
				{
					profile = Game.Settings.DailymotionVideoEncoderProfile;
					useCbr = Game.Settings.DailymotionUseConstantBitrate;
				}
				else if (this.SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
				{
					profile = Game.Settings.FacebookStreamingVideoEncoderProfile;
					useCbr = Game.Settings.FacebookStreamingUseConstantBitrate;
				}
				else if (this.SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
				{
					profile = Game.Settings.RestreamIoVideoEncoderProfile;
					useCbr = Game.Settings.RestreamIoUseConstantBitrate;
				}

				// Clamp to original
				settings.videoEncoderProfile = (VideoCapture_VidEncProfile)Math.Min((int)profile, (int)Game.Settings.Device_VideoEncoderProfile);

				// Streaming replaces the overall bitrate with StreamingBitrateKbps and uses the
				// provider's CBR flag and frame-rate permission.
				settings.useCustomOverallBitrate = true;
				settings.customOverallBitrateKbps = this.StreamingBitrateKbps;
				settings.useConstantBitrate = useCbr;
				settings.enableFullFrameRate = allowFullFPS;
			}
			else
			{
				// The recording path uses no custom bitrate, always uses constant bitrate, and
				// takes full frame rate from the device setting.
				settings.useCustomOverallBitrate = false;
				settings.customOverallBitrateKbps = 0;
				settings.useConstantBitrate = true;
				settings.enableFullFrameRate = Game.Settings.Device_EnableFullFrameRate;
			}

			return settings;
		}

		/// <summary>
		/// Call this function after changing video encoder settings.
		/// </summary>
		public void SetEncoderSettings(bool forStreaming)
		{
			if (Game.Settings == null) return;

			// When streaming needs software transcoding, the encoder is left unchanged.
			if (forStreaming && NeedsSoftwareTranscodingForStreaming)
			{
				return;
			}

			VideoCapture_EncoderSettings settings = GetEncoderSettings(forStreaming);

			// Passed by ref into the capture API.
			Game.VideoCaptureApi.Capture_SetEncoderSettings(ref settings);
		}

		/// <summary>
		/// Called by the settings dialog. It refreshes the video window text, rereads the input
		/// format and then updates cropping.
		/// </summary>
		private void DeviceInputChanged()
		{
			if (VideoWindow != null)
			{
				VideoWindow.UpdateStrings();
			}

			Game.VideoCaptureApi.Video_GetInputFormat();

			UpdateCropping();
		}

		private void UpdateDeviceInfo()
		{
			if (labelDeviceStatus == null) return;
			if (panelInputFormat == null) return;
			if (labelResolution == null) return;

			// Every flag and text starts off or empty; only the matching branch below turns some
			// on.
			bool showInputFormat = false;
			bool showNoDevice = false;
			bool showHdcpNotification = false;
			bool showNoSignalNotification = false;
			bool showFrameDrops = false;
			bool showDeviceTooltip = false;

			string noSignalText = "";

			string hdcpNotificationText = "";

			string frameDropsText = "";

			bool showNotification = false;

			string resolutionText = "";

			string hdcpText = "";

			// The tooltip is cleared first, so it stays empty unless showDeviceTooltip is set
			// below.
			Game.ToolTips.SetToolTip(pictureBoxDeviceLogo, "");
			VideoCapture_DeviceType deviceType = Game.VideoCaptureApi.Device_GetType(Game.Settings.CurrentDeviceIndex);

			// An unsupported type skips all state checks and shows only the unsupported text.
			if (deviceType == VideoCapture_DeviceType.UnsupportedObvotoDevice)
			{
				resolutionText = Loc.GetString("GC__DEVICE_UNSUPPORTED");
				_popoverDeviceInfoData.Reset();
			}
			else
			{
				// The checks run in priority order: no device, then initializing, then preview not
				// running, then device in use, then USB3 required, then no signal. Only the first
				// match applies.
				if (!Game.CaptureStateManager.HasState(StateCapture.DevicePresent))
				{
					_popoverDeviceInfoData.Reset();
					showNoDevice = true;
				}
				else if (!Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized))
				{
					resolutionText = Loc.GetString("DEVICE_INITIALIZING");
					_popoverDeviceInfoData.Reset();
				}
				else if (!Game.CaptureStateManager.HasState(StateCapture.PreviewRunning))
				{
					resolutionText = Loc.GetString("STARTING_PREVIEW");
					_popoverDeviceInfoData.Reset();
				}
				else if (_videoSignalState == VideoCapture_VideoSignalState.DeviceInUse)
				{
					resolutionText = Loc.GetString("TILE_STATE_VIDEO_DEVICE_IN_USE");
					_popoverDeviceInfoData.Reset();
				}
				else if (_videoSignalState == VideoCapture_VideoSignalState.Usb3Required)
				{
					resolutionText = Loc.GetString("USB3_REQUIRED");
					_popoverDeviceInfoData.Reset();
				}
				else if (_videoSignalState != VideoCapture_VideoSignalState.VIDCAP_VSS_Ok || _inputFormat.videoWidth <= 0 || _outputFormat.videoWidth <= 0)
				{
					resolutionText = Loc.GetString("GC__NO_SIGNAL");

					_popoverDeviceInfoData.Reset();
					showNoSignalNotification = true;
					showDeviceTooltip = true;

					noSignalText = resolutionText;
				}
				else
				{
					// Fills the popover data only when a valid signal is present.
					GetDeviceInfoText(_inputFormat, _outputFormat, out _popoverDeviceInfoData.Input, out _popoverDeviceInfoData.Output, out _popoverDeviceInfoData.Audio);

					if (640 == _outputFormat.videoWidth && 480 == _outputFormat.videoHeight)
						resolutionText = _outputFormat.videoWidth + "p";

					resolutionText += string.Format("{0:####}{1} ({2:00.00} Hz)", _outputFormat.videoHeight,
													 _outputFormat.isInterlaced ? "i" : "p",
													 Math.Round(_outputFormat.frameRate));

					// The HDCP notice is shown for protected input, except when the current input
					// is iPad or iPhone.
					if (_inputFormat.hdcpProtected)
					{
						if (Game.Settings.CurrentDeviceInput != GameCapture_DeviceInput.iPad && Game.Settings.CurrentDeviceInput != GameCapture_DeviceInput.iPhone)
						{
							hdcpText = Loc.GetString("HDCP_ENABLED_MSG");
							showHdcpNotification = true;
							hdcpNotificationText = hdcpText;
						}
					}

					// _averageFrameRate is the frame rate measured while frames drop (-1 without
					// drops). Any value above zero shows the drop notice with that rate.
					if (_averageFrameRate > 0)
					{
						showFrameDrops = true;
						frameDropsText = string.Format(Loc.GetString("FRAME_DROPS_NOTIFICATION"), _averageFrameRate);
					}
					showInputFormat = true;
					showDeviceTooltip = true;
				}
			}

			// The tooltip starts as the device name. When vid is above 0 it is formatted with the
			// name, vid, driver version and firmware version.
			if (showDeviceTooltip)
			{
				StringBuilder sb = new StringBuilder(256);
				Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, sb, sb.Capacity);
				string tooltip = sb.ToString();

				ushort vid = 0, pid = 0;
				StringBuilder serialNumber = new StringBuilder(256);
				StringBuilder firmwareVersion = new StringBuilder(256);
				StringBuilder deviceDriverVersion = new StringBuilder(256);
				StringBuilder deviceFpgaVersion = new StringBuilder(256);
				Game.VideoCaptureApi.Device_GetId(Game.Settings.CurrentDeviceIndex, out vid, out pid, serialNumber, serialNumber.Capacity);
				Game.VideoCaptureApi.Device_GetFirmwareVersion(Game.Settings.CurrentDeviceIndex, firmwareVersion, firmwareVersion.Capacity);
				Game.VideoCaptureApi.Device_GetDriverVersion(Game.Settings.CurrentDeviceIndex, deviceDriverVersion, deviceDriverVersion.Capacity, deviceFpgaVersion, deviceFpgaVersion.Capacity);
				if (vid > 0)
					tooltip = string.Format(GameCaptureGlobals.DEVICE_NAME_FORMAT, sb.ToString(), vid, deviceDriverVersion, firmwareVersion);
				Game.ToolTips.SetToolTip(pictureBoxDeviceLogo, tooltip);
			}


			// Each text is set only when it differs from the current one.
			if (resolutionText != labelDeviceStatus.Text)
				labelDeviceStatus.Text = resolutionText;

			if (resolutionText != labelResolution.Text)
			{
				labelResolution.Text = resolutionText;
				labelResolution.Invalidate(true);
			}

			if (hdcpText != labelHdcp.Text)
				labelHdcp.Text = hdcpText;

			// In right-to-left layout, labels are right-aligned inside panelDeviceInfo by position.
			if (RightToLeft == RightToLeft.Yes)
			{
				labelDeviceStatus.Left = panelDeviceInfo.Width - labelDeviceStatus.Width;
				labelHdcp.Left = panelDeviceInfo.Width - labelHdcp.Width;
			}

			// labelDeviceStatus, the plain status text, is hidden whenever any specific notice or the input
			// format is shown.
			showNotification = showInputFormat || showNoDevice || showHdcpNotification || showNoSignalNotification;

			labelDeviceStatus.Visible = !showNotification;
			panelInputFormat.Visible = showInputFormat;
			labelResolution.Visible = showInputFormat;

			pictureBoxNoDevice.Visible = showNoDevice;

			// Gives the video window height, scan letter and rate when a frame rate is known,
			// otherwise width×height.
			if (VideoWindow != null)
			{
				string inputFormat = "";
				if (_inputFormat.frameRate > 0)
				{
					inputFormat = _inputFormat.videoHeight.ToString();
					inputFormat += _inputFormat.isInterlaced ? "i" : "p";
					// A whole-number rate uses the integer format: 60.0 gives 6000 % 100 = 0. A
					// rate such as 59.94 gives 5994 % 100 = 94, so the general format is used.
					if (0 == (_inputFormat.frameRate * 100) % 100)
						inputFormat += " (" + string.Format(Loc.GetString("FRAME_RATE_FORMAT_ALL_INT"), _inputFormat.frameRate) + ")";
					else
						inputFormat += " (" + string.Format(Loc.GetString("FRAME_RATE_FORMAT_ANY"), _inputFormat.frameRate) + ")";
				}
				else
				{
					inputFormat = _inputFormat.videoWidth.ToString() + "×" + _inputFormat.videoHeight.ToString();
				}
				VideoWindow.InputFormatString = inputFormat;
			}
			// Each notice label takes the text and visibility decided above; an empty text goes
			// with hidden.
			labelHdcpNotification.Text = hdcpNotificationText;
			labelHdcpNotification.Visible = showHdcpNotification;
			labelNoSignal.Text = noSignalText;
			labelNoSignal.Visible = showNoSignalNotification;
			labelFrameDrops.Text = frameDropsText;
			labelFrameDrops.Visible = showFrameDrops;

			// Passes Off when sound capture is not running, otherwise the linker's selected mode.
			UpdateSoundCapturePanel(soundCaptureLinker.SoundCaptureIsRunning ? soundCaptureLinker.SelectedMode : GameCaptureSoundCaptureLinker.SoundCaptureMode.Off);
		}

		/// <summary>
		/// Builds the three popover lines from the input and output formats. The audio line uses
		/// the output format's bitrate.
		/// </summary>
		public void GetDeviceInfoText(VideoCapture_Format inputFormt, VideoCapture_Format outputFormat, out string input, out string output, out string audio)
		{
			input = string.Format("{0} {1}", Loc.GetString("INPUT_CHANGED_MSG"), GetFormatString(inputFormt, false));
			// The output format string and the bitrate are each wrapped in Loc.LRE markers.
			output = string.Format("{0} {1}", Loc.GetString("OUTPUT_CHANGED_MSG"), Loc.LRE + GetFormatString(outputFormat, true) + Loc.LRE);

			// Audio Bitrate
			audio = Loc.GetString("AUDIO_BITRATE_CHANGED_INFO_MSG") + ": " + Loc.LRE + outputFormat.audioBitrateKbps + " kb/s" + Loc.LRE;
		}
	}
}
