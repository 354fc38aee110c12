/*
 * The settings panel's commands turn button presses into changes in the shared capture settings,
 * swap each button's image set to show the new state, and send RefreshMediaTypes to the capture
 * filter. Messages from the filter arrive on any thread and are queued to the window thread, where
 * they replace deviceList, captureSettings, the mode or the signal info and then refresh the
 * controls. UpdateDeviceSelection sets suppressEvents while it rebuilds the device list, so the
 * set and toggle commands change only images during that time. Usage logging runs on short STA
 * threads that share the static appInsights, clientName and productVersion. A timer checks for
 * updates and re-arms itself.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.AutoUpdate;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using GameCapture.UsageStatistics;
using static VideoCaptureFilterProperties.VideoCaptureFilterSettings;

namespace VideoCaptureFilterProperties
{
	public partial class FormMain : Form
	{
        #region set commands

        /// <summary>
        /// Shows the range by swapping image sets between buttonMinimize and buttonClose. Limited
        /// gives buttonMinimize the TalbetraTransparent set and buttonClose the HotKey set, and any
        /// other value gives the reverse.
        /// </summary>
        void SetColorRange(ColorRange colorRange)
		{
			switch(colorRange)
			{
				case ColorRange.Limited:
					buttonMinimize.ImageRegular = Properties.Resources.TalbetraTransparent12;
					buttonMinimize.ImagePushed = Properties.Resources.TalbetraTransparent13;
					buttonMinimize.ImageDisabled = Properties.Resources.TalbetraTransparent14;

					buttonClose.ImageRegular = Properties.Resources.HotKey3;
					buttonClose.ImagePushed = Properties.Resources.HotKey2;
					buttonClose.ImageDisabled = Properties.Resources.HotKey1;
					break;

				default:
					buttonMinimize.ImageRegular = Properties.Resources.HotKey3;
					buttonMinimize.ImagePushed = Properties.Resources.HotKey2;
					buttonMinimize.ImageDisabled = Properties.Resources.HotKey1;

					buttonClose.ImageRegular = Properties.Resources.TalbetraTransparent12;
					buttonClose.ImagePushed = Properties.Resources.TalbetraTransparent13;
					buttonClose.ImageDisabled = Properties.Resources.TalbetraTransparent14;
					break;
			}

			// The comparison is made before the store below, because after the store the two
			// values would always be equal. Choosing the range that is already set therefore sends
			// nothing to the filter.
			bool isChanged = captureSettings.settings.hdmiColorRange != colorRange;

			// While suppressEvents is set, only the images follow the value, and the settings and
			// the filter are left alone.
			if (suppressEvents == false)
			{
				captureSettings.settings.hdmiColorRange = colorRange;

				if (isChanged)
					SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
			}
		}

		void ToggleStretchStandardDefinitionInput()
		{
			// Reads the stored flag, flips it and picks the image set for the new state. If
			// suppressEvents is set, the images switch but the stored flag keeps its old value, so
			// the next call reads that old value again.
			bool isEnabled = captureSettings.settings.stretchStandardDefinitionInput;

			switch (isEnabled)
			{
				case true:
					{
						isEnabled = false;
						buttonAnalogAudioInput.ImagePushed = Properties.Resources.HotKey2;
						buttonAnalogAudioInput.ImageRegular = Properties.Resources.HotKey3;
						buttonAnalogAudioInput.ImageDisabled = Properties.Resources.HotKey1;
					}
					break;

				case false:
					{
						isEnabled = true;
						buttonAnalogAudioInput.ImageRegular = Properties.Resources.TalbetraTransparent12;
						buttonAnalogAudioInput.ImagePushed = Properties.Resources.TalbetraTransparent13;
						buttonAnalogAudioInput.ImageDisabled = Properties.Resources.TalbetraTransparent14;

					}
					break;
			}

			if (suppressEvents == false)
				captureSettings.settings.stretchStandardDefinitionInput = isEnabled;

			// Unlike SetColorRange, this sends RefreshMediaTypes on every call that isn't
			// suppressed, because every call flips the value.
			if (suppressEvents == false)
				SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
		}

		void TogglePreserveSourceFormat()
		{
			// Follows the same flip pattern as the other toggles, but buttonColorRangeStandard
			// gets the TalbetraTransparent set when the flag turns off and the HotKey set when it
			// turns on.
			bool isEnabled = captureSettings.settings.preserveInputFormat;

			switch (isEnabled)
			{
				case true:
					{
						isEnabled = false;
						buttonColorRangeStandard.ImageRegular = Properties.Resources.TalbetraTransparent12;
						buttonColorRangeStandard.ImagePushed = Properties.Resources.TalbetraTransparent13;
						buttonColorRangeStandard.ImageDisabled = Properties.Resources.TalbetraTransparent14;

					}
					break;

				case false:
					{
						isEnabled = true;
						buttonColorRangeStandard.ImagePushed = Properties.Resources.HotKey2;
						buttonColorRangeStandard.ImageRegular = Properties.Resources.HotKey3;
						buttonColorRangeStandard.ImageDisabled = Properties.Resources.HotKey1;
					}
					break;
			}

			if (suppressEvents == false)
				captureSettings.settings.preserveInputFormat = isEnabled;

			if (suppressEvents == false)
				SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
		}

		void ToggleFullFrameRate()
		{
			// This flag is read from captureSettings itself rather than from
			// captureSettings.settings like the other toggles, so it is sent to the filter the
			// same way but stored in another place.
			bool isEnabled = captureSettings.enableFullFrameRate;

			switch (isEnabled)
			{
				case true:
					{
						isEnabled = false;
						buttonFrameRateToggle.ImagePushed = Properties.Resources.HotKey2;
						buttonFrameRateToggle.ImageRegular = Properties.Resources.HotKey3;
						buttonFrameRateToggle.ImageDisabled = Properties.Resources.HotKey1;

					}
					break;

				case false:
					{
						isEnabled = true;
						buttonFrameRateToggle.ImageRegular = Properties.Resources.TalbetraTransparent12;
						buttonFrameRateToggle.ImagePushed = Properties.Resources.TalbetraTransparent13;
						buttonFrameRateToggle.ImageDisabled = Properties.Resources.TalbetraTransparent14;

					}
					break;
			}

			if (suppressEvents == false)
				captureSettings.enableFullFrameRate = isEnabled;

			if (suppressEvents == false)
				SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes);
		}

		/// <summary>
		/// Maps a level in decibels to a bar position counted down from Maximum. For example, -10
		/// dB transforms to about -2.65, which becomes about 265 after negation and scaling, so the
		/// bar sits at roughly Maximum minus 265.
		/// </summary>
		void UpdateAudioLevelControl(ref ImageProgressBar progressBar, double valueDecibel)
		{
			int val = progressBar.Maximum - (int)(-TransformFromDecibel(valueDecibel) * 100);

			// Levels above or below the visible limits override the curve and pin the bar to its
			// ends.
			if (valueDecibel > GameCapture.GameCaptureGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB)
			{
				val = progressBar.Maximum;
			}
			else if (valueDecibel < GameCapture.GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)
			{
				val = progressBar.Minimum;
			}

			// The value is assigned only when it differs, so a repeated level leaves the control
			// untouched.
			if (progressBar.Value != val)
				progressBar.Value = val;
		}

		/// <summary>
		/// A quadratic that returns 0 at 0 dB and falls for negative inputs to its lowest point
		/// near -46.4 dB, where it is about -6.89. Below that point it rises again.
		/// </summary>
		public static double TransformFromDecibel(double decibel)
		{
			return 0.0032 * Math.Pow(decibel, 2) + 0.297 * decibel;
		}
        #endregion set commands


        /// <summary>
        /// Scales a setting on a 0 to 10000 scale linearly into the track bar's Minimum to Maximum
        /// range. For example, with a range of 0 to 255, a setting of 5000 gives 127.5, which
        /// Math.Round rounds to the even value 128. A null bar gives 0.
        /// </summary>
        ulong ValueFromSetting(int setting, ImageTrackBar trackBar)
		{
			if (trackBar == null) return 0;

			double range = (trackBar.Maximum - trackBar.Minimum);
			double divFactor = 10000.0;
			double val = setting * range / divFactor;

			return (ulong)Math.Round(trackBar.Minimum + val);
		}

		/// <summary>
		/// Inverse of ValueFromSetting: the bar's offset from Minimum is scaled back to 0 to 10000.
		/// For example, a value of 128 on a 0 to 255 bar gives about 5019.6, which rounds to 5020.
		/// </summary>
		int ValueToSetting(ImageTrackBar trackBar)
		{
			if (trackBar == null) return 0;

			double range = (trackBar.Maximum - trackBar.Minimum);
			double divFactor = 10000.0;

			return (int)Math.Round((trackBar.Value - trackBar.Minimum) * divFactor / range);
		}

		long AudioGainFromSetting(double audioGain)
		{
			long AudioGain = 0;
			const long AUDIO_MINLEVEL = -60;
            const long AUDIO_MAXLEVEL = -12;
            // (-60 - -12) / 3 = -16, and its absolute value plus 1 gives 17. This is the step
            // index that -12 dB reaches, where the 3 dB steps end.
            long MIDDLE_VALUE = (long)Math.Abs((AUDIO_MINLEVEL - AUDIO_MAXLEVEL) / 3.0) + 1;

			// Levels below -60 give 0. From -60 to -12 each 3 dB is one step, truncated, so -60
			// gives 1 and -12 gives 17. Above -12 each decibel adds one step, so -6 gives 23.
			if (audioGain < AUDIO_MINLEVEL)
			{
				AudioGain = 0;
			}
			else if (audioGain <= AUDIO_MAXLEVEL)
			{
				AudioGain = (long)((audioGain - AUDIO_MINLEVEL) / 3.0) + 1;
			}
			else
			{
				AudioGain = MIDDLE_VALUE + (long)(audioGain - AUDIO_MAXLEVEL);
			}

			return AudioGain;
		}

		int AudioGainToSetting(double audioGain)
		{
			int AudioGain = 0;
			const long AUDIO_MINLEVEL = -60;
			const long AUDIO_MAXLEVEL = -12;
			long MIDDLE_VALUE = (long)Math.Abs((AUDIO_MINLEVEL - AUDIO_MAXLEVEL) / 3.0) + 1;

			// Inverse of AudioGainFromSetting: a step below 1 gives -61, one below the lowest
			// level. Steps 1 to 17 give -60 + (step - 1) * 3, so 17 gives -12, and higher steps
			// add 1 dB each, so 23 gives -6. In the 3 dB band a round trip snaps down: -59 becomes
			// step 1 and comes back as -60.
			if (audioGain < 1)
			{
				AudioGain = -61;
			}
			else if (audioGain <= MIDDLE_VALUE)
			{
				AudioGain = (int)(AUDIO_MINLEVEL + (audioGain - 1) * 3);
			}
			else
			{
				AudioGain = (int)(AUDIO_MAXLEVEL + (audioGain - MIDDLE_VALUE));
			}

			return AudioGain;
		}

		private void UpdateScrollablePanel()
		{
			if (scrollPanel == null)
				return;

			scrollPanel.SuspendLayout();

			scrollPanel.SetRedraw(false);

			// The panels are first copied into a list because removing them from Controls while
			// iterating Controls would change the collection being iterated.
			List<SelectablePanel> selectablePanelList = new List<SelectablePanel>();
			foreach (var control in this.scrollPanel.Controls)
			{
				if (control is SelectablePanel)
				{
					selectablePanelList.Add(control as SelectablePanel);
				}
			}

			// Each SelectablePanel is moved out of the plain Controls collection into Items.
			// Layout and redraw stay off until every panel has moved, so the panel redraws once.
			foreach (SelectablePanel selectablePanel in selectablePanelList)
			{
				this.scrollPanel.Controls.Remove(selectablePanel);
				this.scrollPanel.Items.Add(selectablePanel);
			}

			scrollPanel.ResumeLayout();

			scrollPanel.SetRedraw(true);
		}
        
		#region Application Insights

		private void LogToApplicationInsightsStart(string exeFilePath)
		{
			// If the version can't be read, the exception is ignored and productVersion keeps its
			// previous value.
			try
			{
				FileVersionInfo exeFileVersion = FileVersionInfo.GetVersionInfo(exeFilePath);
				if (exeFileVersion.ProductVersion != null)
				{
					productVersion = exeFileVersion.ProductVersion;
				}
			}
			catch
			{
			}

			// The host executable's lowercased name without extension picks the client name
			// reported in usage data. For the OBS and GRAPHEDT names the bitness of this process
			// decides between the 32-bit and 64-bit names, and unknown hosts map to VCF_OTHER.
			string originalExeName = Path.GetFileNameWithoutExtension(exeFilePath).ToLower();

			switch (originalExeName)
			{
				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.OBS:
					clientName = Environment.Is64BitProcess ? UserStatisticsClientNames.OBS_64 : UserStatisticsClientNames.OBS_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.OBS_MP_32:
					clientName = UserStatisticsClientNames.OBS_MP_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.OBS_MP_64:
					clientName = UserStatisticsClientNames.OBS_MP_64;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.XSPLIT_BC:
					clientName = UserStatisticsClientNames.XSPLIT_BC_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.XSPLIT_GC:
					clientName = UserStatisticsClientNames.XSPLIT_GC_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.TS_GAMESHOW:
					clientName = UserStatisticsClientNames.TS_GAMESHOW_64;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.VMIX:
					clientName = UserStatisticsClientNames.VMIX_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.VMIX64:
					clientName = UserStatisticsClientNames.VMIX_64;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.INFINISCENE:
				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.INFINISCENE_LIVE:
					clientName = UserStatisticsClientNames.INFINISCENE_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.GRAPHEDT:
					clientName = Environment.Is64BitProcess ? UserStatisticsClientNames.GRAPHEDT_64 : UserStatisticsClientNames.GRAPHEDT_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.GRAPHEDT32:
					clientName = UserStatisticsClientNames.GRAPHEDT_32;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.GRAPHEDT64:
					clientName = UserStatisticsClientNames.GRAPHEDT_64;
					break;

				case VideoCaptureFilterGlobals.EXECUTABLE_NAMES.STREAMLABS_OBS:
					clientName = UserStatisticsClientNames.STREAMLABS_OBS;
					break;

				default:
					clientName = UserStatisticsClientNames.VCF_OTHER;
					break;
			}

			// The session is created on its own STA thread, which isn't joined, so this method
			// returns before appInsights is set. isBeta is passed boxed and is unboxed as a bool
			// by the thread.
			Thread systemInfoThread = new Thread(SystemInfoStartThread);
			systemInfoThread.SetApartmentState(ApartmentState.STA);
			systemInfoThread.Start(cmdLineOptions.isBeta);
		}

		private void LogToApplicationInsightsPropertiesPageView()
		{
			// Runs on its own thread and isn't joined. It uses the appInsights object that the
			// start thread created, and any failure is swallowed inside the thread.
			Thread systemInfoThread = new Thread(SystemInfoPropertiesPageViewThread);
			systemInfoThread.SetApartmentState(ApartmentState.STA);
			systemInfoThread.Start();
		}

		private void LogToApplicationInsightsStop(VoidDelegate didLogToApplicationInsightsStopDelegate)
		{
			// Unlike start and page view, this joins the thread, so the caller waits until the
			// session has stopped and the callback has run. The callback runs on that worker
			// thread, not on the window thread.
			Thread systemInfoThread = new Thread(SystemInfoStopThread);
			systemInfoThread.SetApartmentState(ApartmentState.STA);
			systemInfoThread.Start(didLogToApplicationInsightsStopDelegate);
			systemInfoThread.Join();
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		static void SystemInfoStartThread(object isBeta)
		{
			try
			{
				// Every exception is swallowed, so a failure anywhere here leaves the static
				// appInsights as it was before. The cast of isBeta needs a boxed bool, and the
				// value is sent as 1 or 0.
				SystemDescription systemInfo = SystemInfo.GetSystemDescription(true);
				int isBetaVal = 0;
				if ((bool)isBeta)
				{
					isBetaVal = 1;
				}

				appInsights = new ApplicationInsightsVcf(ref systemInfo, clientName, productVersion, isBetaVal);
				appInsights.Activate();

				appInsights.StartSession();
			}
			catch
			{ }
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		static void SystemInfoPropertiesPageViewThread()
		{
			try
			{
				// The page name is the client name under /PropertiesPage/, for example
				// /PropertiesPage/ followed by the OBS_64 value.
				appInsights.LogPageView("/PropertiesPage/" + clientName, null);
			}
			catch
			{ }
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		static void SystemInfoStopThread(object didLogToApplicationInsightsStopDelegateObj)
		{
			try
			{
				// The callback sits in the same try block, so it runs only if StopSession and
				// Release both succeed, and only when a VoidDelegate was passed.
				appInsights.StopSession();

				appInsights.Release();

				VoidDelegate didLogToApplicationInsightsStopDelegate = didLogToApplicationInsightsStopDelegateObj as VoidDelegate;
				if (didLogToApplicationInsightsStopDelegate != null)
				{
					didLogToApplicationInsightsStopDelegate();
				}
			}
			catch
			{
			}
		}

        #endregion Application Insights
		#region Image Testing

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void Device_LogCaps()
		{
		}
        #endregion

        #region device selection

        private void UpdateDeviceSelection()
		{
			// Returns early in the designer and before the controls exist, so it can be called
			// during construction.
			if (this.DesignMode)
				return;

			if (comboBoxDeviceSelection == null)
				return;

			if (deviceLabel == null)
				return;

			if (flowPanel == null)
				return;

			// Set for the whole rebuild so that the set and toggle commands don't write settings
			// or message the filter while controls are being filled.
			suppressEvents = true;

			// The combo box appears only with a valid selection and more than one device. The
			// label shows whenever there are one or no devices, even if no device is selected.
			bool isInRange = (selectedDeviceIndex >= 0);
			int numDevices = deviceList.numAvailableDevices;
			bool canShowDeviceCaps = isInRange;
			bool showDevicesComboBox = numDevices > 1;

			comboBoxDeviceSelection.Visible = canShowDeviceCaps && showDevicesComboBox;

			deviceLabel.Visible = !showDevicesComboBox;

			{
				devicePanel.Visible = canShowDeviceCaps;
				deviceSelectionPanel.Visible = canShowDeviceCaps;
				controlsPanel.Visible = canShowDeviceCaps;
				noDeviceLabel.Visible = !canShowDeviceCaps;

				// Set flowPanel top padding so items can be better positioned
				Padding padding = flowPanel.Padding;
				padding.Top = showDevicesComboBox ? 3 : 0;
				padding.Left = showDevicesComboBox ? 0 : 4;
				flowPanel.Padding = padding;

				if (showDevicesComboBox)
				{
					comboBoxDeviceSelection.Items.Clear();

					// Groups device indexes by device name so that devices with the same name can
					// be told apart in the list.
					Dictionary<string, List<KeyValuePair<int, string>>> myData = new Dictionary<string, List<KeyValuePair<int, string>>>();
					for (int a = 0; a < numDevices; a++)
					{
						string tmpName = deviceList.caps[a].deviceName;
						string tmpIdString = deviceList.caps[a].deviceId;
						var tmpVal = new KeyValuePair<int, string>(a, tmpIdString.ToString());
						
						if (myData.ContainsKey(tmpName.ToString()))
						{
							myData[tmpName.ToString()].Add(tmpVal);
						}
						else
						{
							var tmpList = new List<KeyValuePair<int, string>>();
							tmpList.Add(tmpVal);
							myData.Add(tmpName.ToString(), tmpList);
						}						
					}

					// Defaults to the first entry, so if the selected index matches no device, the
					// first item is selected.
					int selcionado = 0;

					foreach (KeyValuePair <string, List<KeyValuePair<int, string>>> item in myData)
					{
						// A unique name is listed as it stands. Devices that share a name are
						// sorted by device id and get numbered suffixes: two devices named Cam
						// with ids B and A become Cam_##1 for A and Cam_##2 for B. Each item keeps
						// the device's index in deviceList.
						if (item.Value.Count == 1)
						{
							comboBoxDeviceSelection.Items.Add(new AdvancedComboBoxItem(item.Key, item.Value[0].Key));
							if (selectedDeviceIndex == item.Value[0].Key)
							{
								selcionado = comboBoxDeviceSelection.Items.Count - 1;
							}
						}
						else
						{
							// sort by deviceid
							item.Value.Sort((a, b) => a.Value.CompareTo(b.Value));

							for (int c = 0; c < item.Value.Count; c++)
							{
								comboBoxDeviceSelection.Items.Add(new AdvancedComboBoxItem(item.Key + "_##" + (c + 1), item.Value[c].Key));
								if (selectedDeviceIndex == item.Value[c].Key)
								{
									selcionado = comboBoxDeviceSelection.Items.Count - 1;
								}
							}
						}
					}
					comboBoxDeviceSelection.SelectedIndex = selcionado;
				}

				// Checks the bounds before indexing caps, because selectedDeviceIndex comes from
				// the filter's settings and may not fit the current list.
				if (selectedDeviceIndex >= 0 && selectedDeviceIndex < deviceList.numAvailableDevices)
				{
					// initial device caps information
					VIDEO_CAPTURE_FILTER_DEVICE_CAPS dev = deviceList.caps[selectedDeviceIndex];

					// Device name
					if (dev.deviceName != deviceLabel.Text)
						deviceLabel.Text = dev.deviceName;

					// Device icon
					switch (dev.deviceType)
					{
						// DV, HD, HD PVR and Live Gamer VR types get their own icon, and any other
						// type gets the generic capture icon.
						case VIDEO_CAPTURE_FILTER_DEVICE_TYPE.Dv:
							devicePanel.BackgroundImage = Properties.Resources.ObvotoVideoCapture32_DV;
							break;

						case VIDEO_CAPTURE_FILTER_DEVICE_TYPE.HdDx:
							devicePanel.BackgroundImage = Properties.Resources.ObvotoVideoCapture32_HD;
							break;

						case VIDEO_CAPTURE_FILTER_DEVICE_TYPE.HdPvr:
							devicePanel.BackgroundImage = Properties.Resources.ObvotoVideoCapture32_HDPVR;
							break;

						case VIDEO_CAPTURE_FILTER_DEVICE_TYPE.LiveGamerVr:
							devicePanel.BackgroundImage = Properties.Resources.ObvotoVideoCapture32_LGVR;
							break;

						default:
							devicePanel.BackgroundImage = Properties.Resources.ObvotoVideoCapture32_Capture;
							break;
					}

				}
			}
			// Cleared only here at the end, so the commands are suppressed for the whole rebuild.
			suppressEvents = false;
		}
        #endregion device selection

        #region filter messages

		/// <summary>
		/// Hands the message and the dialog's settings to the filter's message window. The filter
		/// answers and reports through FilterMessageReceived.
		/// </summary>
		private void SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE message)
		{
			// The filter window is looked up by name on every call. If it isn't found, the message
			// is dropped without error.
			VideoCaptureFilter filter = VideoCaptureFilter.FindWindow(VideoCaptureFilterSettings.VIDEO_CAPTURE_FILTER_WINDOW_NAME);
			if (filter != null)
				filter.SendMessage(message, this.captureSettings);
		}

		private void RegisterWithFilter()
		{
			// FilterMessageReceived is called by the filter for its replies. UnregisterFromFilter
			// passes a new delegate for the same method and target, which delegate equality treats
			// as the same handler.
			VideoCaptureFilter filter = VideoCaptureFilter.FindWindow(VideoCaptureFilterSettings.VIDEO_CAPTURE_FILTER_WINDOW_NAME);
			if (filter != null)
				filter.RegisterClient(FilterMessageReceived);
		}

		private void UnregisterFromFilter()
		{
			VideoCaptureFilter filter = VideoCaptureFilter.FindWindow(VideoCaptureFilterSettings.VIDEO_CAPTURE_FILTER_WINDOW_NAME);
			if (filter != null)
				filter.UnregisterClient(FilterMessageReceived);
		}

		/// <summary>
		/// The filter's answers and notices. They may come on any thread, so the data is passed on to
		/// the window thread, which UpdateControls requires.
		/// </summary>
		private void FilterMessageReceived(Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE message, object data)
		{
			// Each message carries its data as object and is cast to the type that message
			// implies. A wrong type throws on the filter's thread before anything is queued.
			switch (message)
			{
				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_GET_CAPTURE_DEVICELIST:
					VIDEO_CAPTURE_FILTER_DEVICE_LIST devices = (VIDEO_CAPTURE_FILTER_DEVICE_LIST)data;
					// BeginInvoke queues the work without waiting, so the filter's thread isn't
					// held up by the window updates.
					this.BeginInvoke((MethodInvoker)delegate
					{
						deviceList = devices;
						UpdateDeviceSelection();
						UpdateControls();
					});
					break;

				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SETTINGS:
					// A settings message replaces all of captureSettings and also moves the
					// selection to the settings' device index, so both are updated before the
					// device list is rebuilt.
					VideoCaptureFilterSettings.SettingsEx settings = (VideoCaptureFilterSettings.SettingsEx)data;
					this.BeginInvoke((MethodInvoker)delegate
					{
						captureSettings = settings;
						selectedDeviceIndex = settings.deviceIndex;
						UpdateDeviceSelection();
						UpdateControls();
					});
					break;

				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_UPDATE_MODE:
					VideoCaptureFilterSettings.Mode mode = (VideoCaptureFilterSettings.Mode)data;
					this.BeginInvoke((MethodInvoker)delegate
					{
						currentMode = mode;
						UpdateMode();
					});
					break;

				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SIGNAL_INFO:
					VideoCaptureFilterSettings.SignalInfo signal = (VideoCaptureFilterSettings.SignalInfo)data;
					this.BeginInvoke((MethodInvoker)delegate
					{
						signalInfo = signal;
						UpdateMode();
					});
					break;

				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_DROPPED_FRAMES_INFO:
					// Each message gets its own handler object holding its data, so a later
					// message can't overwrite what an earlier queued call will use.
					DroppedFramesHandler droppedFramesHandler = new DroppedFramesHandler();
					droppedFramesHandler.DroppedFrames = (VideoCaptureFilterSettings.DroppedFramesInfo)data;
					droppedFramesHandler.Owner = this;
					this.BeginInvoke((MethodInvoker)droppedFramesHandler.RefreshDroppedFrames);
					break;

				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_GET_AUDIO_LEVEL:
					AudioLevelHandler audioLevelHandler = new AudioLevelHandler();
					audioLevelHandler.Levels = (VideoCaptureFilterSettings.AudioLevel)data;
					audioLevelHandler.Form = this;
					this.BeginInvoke((MethodInvoker)audioLevelHandler.UpdateAudioLevels);
					break;

				case Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE.VIDEO_CAPTURE_FILTER_MESSAGE_FILTER_REMOVED:
					// When the filter goes away the form closes itself on the window thread.
					this.BeginInvoke((MethodInvoker)Close);
					break;
			}
		}

        #endregion filter messages

        #region Update Manager

		bool CheckForUpdates(bool includeBeta, bool manualUpdate, bool checkForUpdates, bool showUpToDateMessage)
		{
			// Get Current Version from Application Producr Version
			String currentVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion.ToString();

			// lastSkippedUpdate is passed by ref so that the update check can record a version the
			// user chose to skip. It is then written back to the settings.
			AutoUpdate autoUpdate = new AutoUpdate(Loc.GetLanguage());

			string lastSkippedUpdate = captureSettings.lastSkippedUpdate;

			bool checkUpdateServerError = false;

			bool result = autoUpdate.CheckForUpdates(GameCapture.GameCaptureGlobals.AUTOUPDATE_URL,
													 GameCapture.GameCaptureGlobals.AUTOUPDATE_FALLBACK_URL,
													 GameCapture.GameCaptureGlobals.PRODUCT_NAME_LONG, 
													 VideoCaptureFilterProperties.Properties.Resources.UpdateWarning, 
													 currentVersion, 
													 ref lastSkippedUpdate, 
													 !checkForUpdates, 
													 includeBeta, 
													 manualUpdate, 
													 showUpToDateMessage, 
													 true,
													 ref checkUpdateServerError,
													 null); 

			// The settings are sent to the filter after every check, whether or not the skipped
			// version changed.
			captureSettings.lastSkippedUpdate = lastSkippedUpdate;

			// Send settings
			SendMessageToFilter(VIDEO_CAPTURE_FILTER_MESSAGE.SetCustomProperties);

			// Show check update error message
			if (checkUpdateServerError)
			{
				// The error box is shown only when the update server couldn't be reached. The
				// check's result is still returned.
				AdvancedMessageBox.Show("", Loc.GetString("CheckUpdatesErrorTitle"), Loc.GetString("CheckUpdatesErrorMessage"), Loc.GetString("CheckUpdatesErrorButtonOk"), MessageBoxIcon.Error);
			}

			return result;
		}

		private void timerUpdate_Tick(object sender, EventArgs e)
		{
			// First check for updates
			updateTimer.Enabled = false;

			// The timer was turned off above, so it can't fire again while this check is running.
			// If an update was found, the form is disposed and the timer is left off.
			if (CheckForUpdates(captureSettings.checkForBetaVersions, false, true, false))
			{
				// There is an update
				this.Dispose(true);
				return;
			}

			// Re-arms the check for every 21600 seconds, which is six hours.
			updateTimer.Interval = 21600 * 1000;
			updateTimer.Enabled = true;
		}

		#endregion update manager

		#region cleanup

		protected override void Dispose(bool disposing)
		{
			// Release resources when form is closing

			if (disposing)
			{
				// Designer components are disposed only on the disposing path. The base class is
				// always called so that the form's own resources are released.
				if (this.components != null)
					this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion cleanup

	}
}
