/*
 * Fills the shared part of the device settings form from Game.Settings and from what the capture
 * device reports, and writes the chosen values back. InitControls_Common builds the device-input
 * list, filtered by the device's video-input bitmask, then narrows the video and audio masks to
 * the selected entry before UpdateVideoInputs and UpdateAudioInputs rebuild their combo boxes.
 * Each list selects the stored value when it is offered and otherwise falls back to the first
 * entry. StoreSettings_Common copies control values into Game.Settings, and RevertSettings_Common
 * pushes stored settings back to the capture API. The currentlyInitializing flag is shared so that
 * selection changes made from code can be told apart from user changes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using System.Text;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureFormDeviceSettings : Form
	{
		/// <summary>
		/// Returns without touching any control when Game.Settings is null, so the device input,
		/// resolution and input lists then stay empty.
		/// </summary>
		private void InitControls_Common()
		{
			if (Game.Settings == null)
				return;

			// Each entry pairs a device input with the video-input and audio-input flags it
			// supports, ORed into bitmasks that are later tested against what the device reports.
			// For example, the Wii entry allows Component or Composite but not HDMI. Every entry
			// here uses the same audio mask.
			ComboboxItemDeviceInput itemXBox360 = new ComboboxItemDeviceInput(GameCapture_DeviceInput.XBox_360, VideoCapture_VideoInput.HDMI | VideoCapture_VideoInput.Component, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemWii = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Wii, VideoCapture_VideoInput.Component | VideoCapture_VideoInput.Composite, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemWiiU = new ComboboxItemDeviceInput(GameCapture_DeviceInput.WiiU, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemIPad = new ComboboxItemDeviceInput(GameCapture_DeviceInput.iPad, VideoCapture_VideoInput.HDMI | VideoCapture_VideoInput.Component | VideoCapture_VideoInput.Composite, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemIPhone = new ComboboxItemDeviceInput(GameCapture_DeviceInput.iPhone, VideoCapture_VideoInput.HDMI | VideoCapture_VideoInput.Component | VideoCapture_VideoInput.Composite, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemPs3 = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Playstation_3, VideoCapture_VideoInput.Component, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemOther = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Other, VideoCapture_VideoInput.HDMI | VideoCapture_VideoInput.Component | VideoCapture_VideoInput.Composite | VideoCapture_VideoInput.SVideo, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemXBoxOne = new ComboboxItemDeviceInput(GameCapture_DeviceInput.XBox_One, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemPs4 = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Playstation_4, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemPc = new ComboboxItemDeviceInput(GameCapture_DeviceInput.PC, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemSwitch = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Switch, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemPlaystation5 = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Playstation_5, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemXboxSeriesS = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Xbox_Series_S, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);
			ComboboxItemDeviceInput itemXboxSeriesX = new ComboboxItemDeviceInput(GameCapture_DeviceInput.Xbox_Series_X, VideoCapture_VideoInput.HDMI, VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.Embedded_Analog | VideoCapture_AudioInput.SoundCard);

			int availableVideoInputs = 0;
			// The return value decides whether the video mask is used at all: when it is false,
			// every device-input entry is listed unfiltered and UpdateVideoInputs is not called
			// from this method.
			bool usingSplitSubdevices = Game.VideoCaptureApi.Device_GetAvailableVideoInputs(Game.Settings.CurrentDeviceIndex, out availableVideoInputs);
			int availableAudioInputs = 0;
			// Same pattern for audio: when false, the audio input list is not rebuilt here.
			bool usingAudioInputs = Game.VideoCaptureApi.Device_GetAvailableAudioInputs(Game.Settings.CurrentDeviceIndex, out availableAudioInputs);

			AdvancedComboBoxItem deviceSelectedItem = null;

			// The order of this array is the order of the combo box; the final entry has the
			// widest video mask.
			AdvancedComboBoxItem[] items = new AdvancedComboBoxItem[] {
				new AdvancedComboBoxItem(Loc.GetString(54188), itemXboxSeriesX, null),
				new AdvancedComboBoxItem(Loc.GetString(54206), itemXboxSeriesS, null),
				new AdvancedComboBoxItem(Loc.GetString(54181), itemXBoxOne, null),
				new AdvancedComboBoxItem(Loc.GetString(54182), itemXBox360, null),
				new AdvancedComboBoxItem(Loc.GetString(54193), itemPlaystation5, null),
				new AdvancedComboBoxItem(Loc.GetString(54195), itemPs4, null),
				new AdvancedComboBoxItem(Loc.GetString(54219), itemPs3, null),
				new AdvancedComboBoxItem(Loc.GetString(54209), itemPc, null),
				new AdvancedComboBoxItem(Loc.GetString(54211), itemIPad, null),
				new AdvancedComboBoxItem(Loc.GetString(54215), itemIPhone, null),
				new AdvancedComboBoxItem(Loc.GetString(54207), itemWiiU, null),
				new AdvancedComboBoxItem(Loc.GetString(54230), itemSwitch, null),
				new AdvancedComboBoxItem(Loc.GetString(9370), itemOther, null)
			};

			GameCapture_DeviceInput currentDeviceInput = Game.Settings.Device_Input;
			ComboboxItemDeviceInput selectedDeviceInput = null;
			// When the device reports its video inputs, an entry is skipped if it shares no bit
			// with them. Example: with only Composite reported, XBox One (HDMI only) is skipped
			// while Wii (Component | Composite) stays. The stored device input is remembered only
			// if its entry survived the filter.
			foreach (AdvancedComboBoxItem item in items)
			{
				ComboboxItemDeviceInput itemData = (ComboboxItemDeviceInput)item.ItemData;

				if (usingSplitSubdevices)
				{
					// Zero means no common bit; a partial overlap is enough to keep the entry.
					if ((availableVideoInputs & (int)itemData.VideoInputFlags) == 0)
						continue;
				}

				comboBoxDeviceInput.Items.Add(item);

				if (itemData.Device == currentDeviceInput)
				{
					deviceSelectedItem = item;
					selectedDeviceInput = itemData;
				}
			}

			// If the stored device input was filtered out, the first listed entry is selected
			// instead; an empty list leaves nothing selected.
			if (comboBoxDeviceInput.Items.Count > 0)
			{
				if (deviceSelectedItem != null)
				{
					comboBoxDeviceInput.SelectedItem = deviceSelectedItem;
				}

				else
					comboBoxDeviceInput.SelectedIndex = 0;
			}

			if (usingSplitSubdevices)
			{
				// Narrows the device mask to the selected entry. Example: device reports HDMI |
				// Component | Composite and the stored input is Playstation 3 (Component only), so
				// the video list offers only Component. If the stored input was not matched, the
				// full device mask is kept even though index 0 was selected.
				if (selectedDeviceInput != null)
					availableVideoInputs &= (int)selectedDeviceInput.VideoInputFlags;

				UpdateVideoInputs(availableVideoInputs);
			}

			if (usingAudioInputs)
			{
				// Because every entry carries the same audio mask, this only removes bits other
				// than Embedded_HDMI, Embedded_Analog and SoundCard.
				if (selectedDeviceInput != null)
					availableAudioInputs &= (int)selectedDeviceInput.AudioInputFlags;

				UpdateAudioInputs(availableAudioInputs);
			}

			// Runs after both input lists have been filled.
			CheckAudioSettings();

			int availableEncoderProfiles = 0;
			// The resolution list is built only when the device reports encoder profiles;
			// otherwise comboBoxResolution is left as it was.
			bool usingProfiles = Game.VideoCaptureApi.Device_GetAvailableVideoEncoderProfiles(Game.Settings.CurrentDeviceIndex, out availableEncoderProfiles);
			if (usingProfiles)
			{
				ComboboxItemVidEncProfile selectedEncodingProfile = null;
				ComboboxItemVidEncProfile[] itemsEncodingProfile = new ComboboxItemVidEncProfile[] {
					new ComboboxItemVidEncProfile(Loc.GetString(1570), VideoCapture_VidEncProfile.Profile_360),
					new ComboboxItemVidEncProfile(Loc.GetString(1571), VideoCapture_VidEncProfile.Profile_480),
					new ComboboxItemVidEncProfile(Loc.GetString(1572), VideoCapture_VidEncProfile.Profile_720),
					new ComboboxItemVidEncProfile(Loc.GetString(1573), VideoCapture_VidEncProfile.Profile_1080)
				};

				foreach (ComboboxItemVidEncProfile item in itemsEncodingProfile)
				{
					// A profile is listed only when all of its bits are in the reported mask,
					// since the AND then leaves the profile value unchanged. This is stricter than
					// the device-input filter above, which accepts any overlap.
					if ((int)item.profile == ((int)availableEncoderProfiles & (int)item.profile))
					{
						comboBoxResolution.Items.Add(item);

						if (item.profile == Game.Settings.Device_VideoEncoderProfile)
							selectedEncodingProfile = item;
					}
				}

				if (comboBoxResolution.Items.Count > 0)
				{
					if (selectedEncodingProfile != null)
						comboBoxResolution.SelectedItem = selectedEncodingProfile;

					else
						comboBoxResolution.SelectedIndex = 0;
				}

				// With a single choice the box still shows that choice but is disabled.
				comboBoxResolution.Enabled = (comboBoxResolution.Items.Count > 1);
			}

			// The stretch box is checked only when the stored aspect ratio is 16:9; every other
			// value leaves it unchecked.
			checkBoxStretchSD.Checked = (Game.Settings.Device_VideoAspectRatio == VideoCapture_AspectRatio.Format_16_9);
			checkBoxPreviewAllowFullFrameRate.Checked = Game.Settings.Device_PreviewEnableFullFrameRate;

			// These are kept in fields rather than read from controls; StoreSettings_Common writes
			// them back only for some encoder profiles.
			currentEnableFullFrameRate = Game.Settings.Device_EnableFullFrameRate;
			currentPreserveNativeFormat = Game.Settings.Device_PreserveNativeFormat;

			// These run after the device-input combo has its selection, because cropping and
			// coming-soon visibility read GetCurrentDeviceInput.
			UpdateFormatControls();
			UpdateCroppingControls();
			UpdateInputDeviceControls();
			
			// The settings hold the bitrate factor as a fraction and the track bar as a whole
			// percentage: 1.5 becomes 150, which is then clamped to the bar's Maximum. The cast
			// truncates, so 0.756 becomes 75.
			trackBarBitrate.Value = Math.Min((int)(Game.Settings.Device_VideoBitrateFactor * 100), trackBarBitrate.Maximum);

			// Records the value the track bar starts with.
			m_lastValueBitrateFactor = trackBarBitrate.Value;

			// The sound capture linker is created and started here, at the end of initialisation.
			m_gameCaptureSoundCaptureLinker = new GameCaptureSoundCaptureLinker();
			m_gameCaptureSoundCaptureLinker.Start();

			UpdateAudioInputWarning();
		}

		/// <summary>
		/// Rebuilds the video input list from a bitmask; each of the four inputs is listed only
		/// when its whole bit is present, and the stored video input is selected when it is listed.
		/// </summary>
		private void UpdateVideoInputs(int availableVideoInputs)
		{
			comboBoxVideoInput.Items.Clear();

			AdvancedComboBoxItem[] items = new AdvancedComboBoxItem[] {
				new AdvancedComboBoxItem(Loc.GetString(6161), VideoCapture_VideoInput.HDMI, null),
				new AdvancedComboBoxItem(Loc.GetString(6194), VideoCapture_VideoInput.Component, null),
				new AdvancedComboBoxItem(Loc.GetString(6234), VideoCapture_VideoInput.Composite, null),
				new AdvancedComboBoxItem(Loc.GetString(6242), VideoCapture_VideoInput.SVideo, null)
			};

			VideoCapture_VideoInput currentVideoInput = Game.Settings.Device_VideoInput;

			AdvancedComboBoxItem selectedItem = null;

			foreach (AdvancedComboBoxItem item in items)
			{
				if ((int)item.ItemData == ((int)availableVideoInputs & (int)item.ItemData))
				{
					comboBoxVideoInput.Items.Add(item);
					if ((VideoCapture_VideoInput)item.ItemData == currentVideoInput)
						selectedItem = item;
				}
			}

			// A placeholder Invalid entry keeps the box non-empty so that a selection exists; with
			// only that one item the box ends up disabled.
			if (comboBoxVideoInput.Items.Count <= 0)
				comboBoxVideoInput.Items.Add(new AdvancedComboBoxItem(Loc.GetString(59734), VideoCapture_VideoInput.Invalid, null));

			if (comboBoxVideoInput.Items.Count > 0)
			{
				if (selectedItem != null)
					comboBoxVideoInput.SelectedItem = selectedItem;

				else
					comboBoxVideoInput.SelectedIndex = 0;
			}

			comboBoxVideoInput.Enabled = (comboBoxVideoInput.Items.Count > 1);

			// The colour range radios are enabled only for HDMI or Component, using
			// NewSelectedVideoInput as it stands after the selection above.
			radioButtonColorRangeFullRange.Enabled = (NewSelectedVideoInput == VideoCapture_VideoInput.HDMI || NewSelectedVideoInput == VideoCapture_VideoInput.Component);
			radioButtonColorRangeLimitedRange.Enabled = (NewSelectedVideoInput == VideoCapture_VideoInput.HDMI || NewSelectedVideoInput == VideoCapture_VideoInput.Component);

			if (radioButtonColorRangeFullRange.Enabled)
			{
				// HDMI and Component keep separate stored colour ranges; the HDMI one is the
				// default and the Component one replaces it when Component is selected.
				var currentColorRange = Game.Settings.Device_HdmiInputColorRange;

				if (NewSelectedVideoInput == VideoCapture_VideoInput.Component)
					currentColorRange = Game.Settings.Device_ComponentInputColorRange;

				radioButtonColorRangeLimitedRange.Checked = currentColorRange == VideoCapture_ColorRange.Limited;
				radioButtonColorRangeFullRange.Checked = currentColorRange == VideoCapture_ColorRange.Full;
			}

			else
			{
				// For inputs without a colour range choice the radios show Limited.
				radioButtonColorRangeLimitedRange.Checked = true;
				radioButtonColorRangeFullRange.Checked = false;
			}

			// While initialising, nothing is sent to the device.
			if (currentlyInitializing)
				return;

			// Device_SetColorRangeSettings takes values for HDMI and for Component; the current
			// input's value comes from the radios and the other from stored settings, with the
			// Limited arguments passed unchanged in both branches.
			if (GetCurrentVideoInput() == VideoCapture_VideoInput.Component)
			{
				Game.VideoCaptureApi.Device_SetColorRangeSettings(Game.Settings.Device_HdmiInputColorRange, VideoCapture_ColorRange.Limited, GetCurrentColorRange(), VideoCapture_ColorRange.Limited);
			}
			else
			{
				Game.VideoCaptureApi.Device_SetColorRangeSettings(GetCurrentColorRange(), VideoCapture_ColorRange.Limited, Game.Settings.Device_ComponentInputColorRange, VideoCapture_ColorRange.Limited);
			}
		}

		/// <summary>
		/// The optional arguments override the stored selection; Invalid and null mean
		/// Game.Settings.Device_AudioInput and Device_AudioInputId are used.
		/// </summary>
		private void UpdateAudioInputs(int availableAudioInputs, VideoCapture_AudioInput selectedAudioInput = VideoCapture_AudioInput.Invalid, string selectedAudioInputId = null)
		{
			comboBoxAudioInput.Items.Clear();

			StringBuilder sb = new StringBuilder(256);
			// The device name is read into a 256-character buffer and used below to label the
			// embedded entries.
			bool gotDeviceName = Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, sb, sb.Capacity);
			// Embedded HDMI audio is offered only while the current video input is HDMI.
			if (GetCurrentVideoInput() != VideoCapture_VideoInput.HDMI)
				availableAudioInputs &= ~(int)VideoCapture_AudioInput.Embedded_HDMI;

			// The short company name is removed from the device name and the rest trimmed; an
			// empty result leaves the embedded labels unchanged.
			String customDisplayName = sb.ToString().Replace(GameCaptureGlobals.COMPANY_NAME_SHORT, "").Trim();
			String suffix;

			AdvancedComboBoxItem selectedComboBoxItem = null;

			ComboboxItemAudioInput[] items = new ComboboxItemAudioInput[] {
				new ComboboxItemAudioInput(Loc.GetString(6320), VideoCapture_AudioInput.Embedded_HDMI, ""),
				new ComboboxItemAudioInput(Loc.GetString(6357), VideoCapture_AudioInput.Embedded_Analog, "")
			};

			if(selectedAudioInput == VideoCapture_AudioInput.Invalid)
				selectedAudioInput = Game.Settings.Device_AudioInput;

			if (selectedAudioInputId == null)
				selectedAudioInputId = Game.Settings.Device_AudioInputId;

			foreach (var item in items){
				// An embedded entry is listed only when its bit is in the mask.
				if ((int)item.audioInput == ((int)availableAudioInputs & (int)item.audioInput)){

					// modify text label if needed with custom names, SHOULD ONLY BE SHOWN FOR EMBEDDED INPUTS
					if (!String.IsNullOrEmpty(customDisplayName))
					{
						suffix = customDisplayName;
						// The device name is wrapped between the localised strings 8579 and 8900
						// and appended to the entry's label.
						item.text += Loc.GetString(8579) + suffix + Loc.GetString(8900);
					}

					AdvancedComboBoxItem comboBox_item = new AdvancedComboBoxItem(item.ToString(), item, null);

					comboBoxAudioInput.Items.Add(comboBox_item);

					if (item.audioInput == selectedAudioInput)
						selectedComboBoxItem = comboBox_item;
				}
			}

			// With the SoundCard bit present, each endpoint in m_DubbingDeviceList becomes its own
			// entry carrying its Id.
			if ((int)VideoCapture_AudioInput.SoundCard == ((int)availableAudioInputs & (int)VideoCapture_AudioInput.SoundCard))
			{
				foreach (VIDEO_CAPTURE_AUDIO_ENDPOINT endpoint in m_DubbingDeviceList)
				{
					bool isEnabled = true;
					// The endpoint currently chosen for audio dubbing is still listed but disabled
					// while dubbing is enabled.
					if (endpoint.Id == Game.Settings.AudioDubbing_SelectedDeviceId && Game.Settings.AudioDubbing_Enable)
					{
						isEnabled = false;
					}

					// Endpoints whose device name contains "Stereo Mix" are skipped before any
					// item is built.
					if (endpoint.DeviceName.Contains("Stereo Mix"))
						continue;

					var item = new ComboboxItemAudioInput(endpoint.InputName, VideoCapture_AudioInput.SoundCard, endpoint.Id);
					var comboBoxItem = new AdvancedComboBoxItem(item.ToString(), item, null);
					comboBoxItem.Enabled = isEnabled;
					comboBoxAudioInput.Items.Add(comboBoxItem);

					// Every item here is SoundCard, so this reduces to the selection being
					// SoundCard with the stored id equal to the endpoint's Id.
					if (item.audioInput == selectedAudioInput && (selectedAudioInputId == item.soundCardIdentifier || selectedAudioInput != VideoCapture_AudioInput.SoundCard))
					{
						selectedComboBoxItem = comboBoxItem;
					}
				}
			}

			// The placeholder entry is disabled and, as the only item, leaves the box disabled
			// too.
			if (comboBoxAudioInput.Items.Count <= 0)
			{
				ComboboxItemAudioInput item = new ComboboxItemAudioInput(Loc.GetString(59734), VideoCapture_AudioInput.Invalid, "");
				AdvancedComboBoxItem comboBox_item = new AdvancedComboBoxItem(item.ToString(), item, null);

				comboBox_item.Enabled = false;
				comboBoxAudioInput.Items.Add(comboBox_item);
			}
			
			// Raises currentlyInitializing while the selection is set from code, and clears it
			// afterwards only if this call raised it, so a call made during initialisation leaves
			// the flag set.
			bool suppressEvents = currentlyInitializing;
			if (!suppressEvents)
				currentlyInitializing = true;

			if (comboBoxAudioInput.Items.Count > 0)
			{
				if (selectedComboBoxItem != null)
					comboBoxAudioInput.SelectedItem = selectedComboBoxItem;

				else
					comboBoxAudioInput.SelectedIndex = 0;
			}

			// A single entry, including the placeholder, leaves the box disabled.
			comboBoxAudioInput.Enabled = (comboBoxAudioInput.Items.Count > 1);

			if (!suppressEvents)
				currentlyInitializing = false;
		}

		/// <summary>
		/// Returns early when no device input is selected or the cropping controls do not exist.
		/// </summary>
		private void UpdateCroppingControls()
		{
			if (GetCurrentDeviceInput() == null)
				return;

			if (comboBoxCropping == null)
				return;

			if (labelCropping == null)
				return;

			comboBoxCropping.Items.Clear();

			// iPad and iPhone get three cropping options, Other and Playstation 4 two each; every
			// other device leaves the list empty.
			if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPad || GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPhone)
			{
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9100), GameCapture_Cropping.None));
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9300), GameCapture_Cropping.iDeviceLess));
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9600), GameCapture_Cropping.iDeviceMore));
			}

			else if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.Other)
			{
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9100), GameCapture_Cropping.None));
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9430), GameCapture_Cropping.Overscan));
			}
			else if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.Playstation_4)
			{
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9100), GameCapture_Cropping.None));
				comboBoxCropping.Items.Add(new ComboboxItemCropping(Loc.GetString(9605), GameCapture_Cropping.PS4VR));
			}

			// Same guard as in UpdateAudioInputs, so setting the selection below is marked as
			// coming from code.
			bool suppressEvents = currentlyInitializing;
			if (suppressEvents == false)
				currentlyInitializing = true;

			if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPad || GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPhone || GetCurrentDeviceInput().Device == GameCapture_DeviceInput.Other
				|| GetCurrentDeviceInput().Device == GameCapture_DeviceInput.Playstation_4)
			{
				labelCropping.Visible = true;
				comboBoxCropping.Visible = true;

				if (comboBoxCropping.Items.Count > 0)
				{
					// Selects the item matching Game.Settings.CurrentCropping; when none matches,
					// no item is selected because the list was just cleared.
					foreach (ComboboxItemCropping item in comboBoxCropping.Items)
					{
						if (item.cropping == Game.Settings.CurrentCropping)
						{
							comboBoxCropping.SelectedItem = item;

							break;
						}
					}
				}
			}

			else
			{
				// Devices without cropping options hide both the label and the box.
				labelCropping.Visible = false;
				comboBoxCropping.Visible = false;
			}

			if (suppressEvents == false)
				currentlyInitializing = false;
		}

		/// <summary>
		/// Only Playstation 4 can be marked coming soon, and only when the global flag is set;
		/// otherwise the info button is shown and the coming-soon label and link are hidden.
		/// </summary>
		private void UpdateInputDeviceControls()
		{
			if (GetCurrentDeviceInput() == null)
				return;

			bool isComingSoon = false;
			switch (GetCurrentDeviceInput().Device)
			{
				case GameCapture_DeviceInput.Playstation_4:
					{
						if(GameCaptureGlobals.SHOW_PLAYSTATION4_COMING_SOON)
							isComingSoon = true;
					}
					break;
				default:
					{
						isComingSoon = false;
					}
					break;
			}

			labelDeviceInputComingSoon.Visible = isComingSoon;
			buttonInputDeviceInfo.Visible = !isComingSoon;

			linkLabelDeviceInputComingSoon.Visible = isComingSoon;
		}
		
		
		/// <summary>
		/// Most values are written only when the control yields a valid one, so an Invalid
		/// placeholder does not overwrite the stored setting.
		/// </summary>
		private void StoreSettings_Common()
		{
			if (Game.Settings == null)
				return;

			// Save other settings controls
			if (GetCurrentDeviceInput() != null)
				Game.Settings.Device_Input = GetCurrentDeviceInput().Device;
			if (GetCurrentVideoInput() != VideoCapture_VideoInput.Invalid)
				Game.Settings.Device_VideoInput = GetCurrentVideoInput();
			if (GetCurrentAudioInput() != VideoCapture_AudioInput.Invalid)
				Game.Settings.Device_AudioInput = GetCurrentAudioInput();
			// The endpoint id is stored only for sound card audio; embedded inputs keep the
			// previous id.
			if (GetCurrentAudioInput() == VideoCapture_AudioInput.SoundCard)
				Game.Settings.Device_AudioInputId = GetCurrentAudioInputId();
			// The colour range is stored under the current input's field; every input other than
			// Component writes the HDMI field.
			if (GetCurrentColorRange() != VideoCapture_ColorRange.Invalid)
			{
				if (GetCurrentVideoInput() == VideoCapture_VideoInput.Component) Game.Settings.Device_ComponentInputColorRange = GetCurrentColorRange();
				else Game.Settings.Device_HdmiInputColorRange = GetCurrentColorRange();
			}

			if (NewSelectedVideoEncProfile != VideoCapture_VidEncProfile.Profile_Invalid)
				Game.Settings.Device_VideoEncoderProfile = GetCurrentEncodingProfile();
			if (VideoCapture_AspectRatio.Invalid != GetCurrentAspectRatio())
				Game.Settings.Device_VideoAspectRatio = GetCurrentAspectRatio();

			// The bitrate factor is written on every call, without a validity check.
			Game.Settings.Device_VideoBitrateFactor = GetCurrentVideoBitrateFactor();

			// Preserve native format is kept for any profile except 360, and full frame rate for
			// any profile except 360 and 480; otherwise the stored values stay as they were.
			if (GetCurrentEncodingProfile() != VideoCapture_VidEncProfile.Profile_360)
				Game.Settings.Device_PreserveNativeFormat = currentPreserveNativeFormat;
			if (GetCurrentEncodingProfile() != VideoCapture_VidEncProfile.Profile_360 && GetCurrentEncodingProfile() != VideoCapture_VidEncProfile.Profile_480)
			{
				Game.Settings.Device_EnableFullFrameRate = currentEnableFullFrameRate;
			}

			if (Game.Settings.Device_PreviewEnableFullFrameRate != checkBoxPreviewAllowFullFrameRate.Checked)
				Game.Settings.Device_PreviewEnableFullFrameRate = checkBoxPreviewAllowFullFrameRate.Checked;

			// Cropping is stored per device for iPad, iPhone and Other only; for Playstation 4 and
			// the rest nothing is written.
			ComboboxItemCropping selectedCroppingItem = comboBoxCropping.SelectedItem as ComboboxItemCropping;

			// Save cropping depending on device
			if (selectedCroppingItem != null)
			{
				if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPad)
					Game.Settings.Device_VideoCropping_iPad = selectedCroppingItem.cropping;

				else if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPhone)
					Game.Settings.Device_VideoCropping_iPhone = selectedCroppingItem.cropping;

				else if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.Other)
					Game.Settings.Device_VideoCropping_Other = selectedCroppingItem.cropping;
			}
		}

		/// <summary>
		/// Reverts unsaved changes to the device settings.
		/// </summary>
		private void RevertSettings_Common()
		{
			// Exits when nothing has changed, so the device is not reconfigured needlessly.
			if (!SettingsChanged_Common())
				return;

			if (Game.Settings == null)
				return;

			// Restores the stored device input, then reapplies video and audio inputs, both colour
			// ranges and the encoder settings to the capture API.
			var deviceInput = Game.Settings.Device_Input;
			Game.Settings.CurrentDeviceInput = deviceInput;

			//Make sure that the current device input is actually set properly
			Game.VideoCaptureApi.Video_SetInput(Game.Settings.Device_VideoInput, Game.Settings.Device_AudioInput, Game.Settings.Device_AudioInputId);
			Game.VideoCaptureApi.Device_SetColorRangeSettings(Game.Settings.Device_HdmiInputColorRange, VideoCapture_ColorRange.Limited, Game.Settings.Device_ComponentInputColorRange, VideoCapture_ColorRange.Limited);
			SetEncoderSettings(Game.Settings.Device_VideoEncoderProfile, Game.Settings.Device_PreserveNativeFormat, Game.Settings.Device_EnableFullFrameRate, Game.Settings.Device_VideoAspectRatio, Game.Settings.Device_VideoBitrateFactor);

			//Restore cropping
			if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPad)
				Game.Settings.CurrentCropping = Game.Settings.Device_VideoCropping_iPad;

			else if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.iPhone)
				Game.Settings.CurrentCropping = Game.Settings.Device_VideoCropping_iPhone;

			else if (GetCurrentDeviceInput().Device == GameCapture_DeviceInput.Other)
				Game.Settings.CurrentCropping = Game.Settings.Device_VideoCropping_Other;

			// The event is raised only when it has subscribers.
			if (DeviceInputChanged != null)
				DeviceInputChanged();
		}

	}
}
