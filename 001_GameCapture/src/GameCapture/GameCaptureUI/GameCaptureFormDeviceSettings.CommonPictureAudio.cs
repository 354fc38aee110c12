/*
 * Drives the device settings dialog's shared, picture, audio and preview controls, and applies
 * each change to the capture device at once through Game.VideoCaptureApi so the preview shows it
 * live. Values are written into Game.Settings only by the StoreSettings_* methods, and the
 * RevertSettings_* methods push the stored values back to the device. The SettingsChanged_*
 * methods compare the dialog's selections with the stored values. Nearly every handler skips its
 * device calls while currentlyInitializing is set, so filling controls from code does not
 * reconfigure the device, and then calls CheckForChanges. Encoder changes go through
 * SetEncoderSettings, which restarts timeshifting with a complete encoder settings object.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Win32;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;

using Newtonsoft.Json;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormDeviceSettings : Form
    {
#region Common

        /// <summary>
        /// Returns true when any shared device setting chosen in the dialog differs from what the
        /// wrapper holds. Selections that are still unset (Invalid, Profile_Invalid) are
        /// skipped so they never count as a change.
        /// </summary>
        bool SettingsChanged_Common()
        {
            if (null == Game.Settings)
                return false;

            bool changed = false;

            if (null != NewSelectedDeviceInput)
                if (Game.Settings.Device_Input != NewSelectedDeviceInput.Device)
                    changed = true;

            if (NewSelectedVideoInput != VideoCapture_VideoInput.Invalid)
                if (Game.Settings.Device_VideoInput != NewSelectedVideoInput)
                    changed = true;

            if (NewSelectedAudioInput != VideoCapture_AudioInput.Invalid)
                if (Game.Settings.Device_AudioInput != NewSelectedAudioInput)
                    changed = true;

            if (NewSelectedAudioInput == VideoCapture_AudioInput.SoundCard)
                if (Game.Settings.Device_AudioInputId != NewSelectedSoundCardIdentifier)
                    changed = true;

            if (NewSelectedColorRange != VideoCapture_ColorRange.Invalid)
            {
                // The stored range to compare against depends on the newly selected input:
                // Component has its own stored range, and every other input is compared with the
                // HDMI range.
                VideoCapture_ColorRange current = Game.Settings.Device_HdmiInputColorRange;
                if (NewSelectedVideoInput == VideoCapture_VideoInput.Component)
                    current = Game.Settings.Device_ComponentInputColorRange;
                if (current != NewSelectedColorRange)
                    changed = true;
            }

            if (NewSelectedVideoEncProfile != VideoCapture_VidEncProfile.Profile_Invalid)
                if (Game.Settings.Device_VideoEncoderProfile != NewSelectedVideoEncProfile)
                    changed = true;

            if (VideoCapture_AspectRatio.Invalid != NewSelectedVideoAspectRatio)
                if (Game.Settings.Device_VideoAspectRatio != NewSelectedVideoAspectRatio)
                    changed = true;

            // The next checks have no Invalid guard because these values are always defined, so
            // any difference counts.
            if (currentPreserveNativeFormat != Game.Settings.Device_PreserveNativeFormat)
                changed = true;

            if (currentEnableFullFrameRate != Game.Settings.Device_EnableFullFrameRate)
                changed = true;

            if (Game.Settings.Device_VideoBitrateFactor != NewSelectedVideoBitrateFactor)
                changed = true;

            if (checkBoxPreviewAllowFullFrameRate.Checked != Game.Settings.Device_PreviewEnableFullFrameRate)
                changed = true;

            // Each device type stores its own cropping, so the selection is compared only with the
            // slot for the chosen device; other device types do not count as a cropping change.
            if (NewSelectedDeviceInput.Device == GameCapture_DeviceInput.iPad)
            {
                if (Game.Settings.Device_VideoCropping_iPad != NewSelectedCropping)
                    changed = true;
            }
            else if (NewSelectedDeviceInput.Device == GameCapture_DeviceInput.iPhone)
            {
                if (Game.Settings.Device_VideoCropping_iPhone != NewSelectedCropping)
                    changed = true;
            }
            else if (NewSelectedDeviceInput.Device == GameCapture_DeviceInput.Other)
            {
                if (Game.Settings.Device_VideoCropping_Other != NewSelectedCropping)
                    changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Reads the cropping choice from the combo box and falls back to None when the control is
        /// missing, has no items, or its selected item is not a ComboboxItemCropping.
        /// </summary>
        GameCapture_Cropping NewSelectedCropping
        {
            get
            {
                if (null == comboBoxCropping)
                    return GameCapture_Cropping.None;
                if (comboBoxCropping.Items.Count <= 0)
                    return GameCapture_Cropping.None;
                ComboboxItemCropping croppingInput = comboBoxCropping.SelectedItem as ComboboxItemCropping;
                if (null == croppingInput)
                    return GameCapture_Cropping.None;
                return croppingInput.cropping;
            }
        }

        private void comboBoxDeviceInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A device input change resets the available video and audio inputs, cropping and
            // input controls, then reapplies the inputs to the device.
            if (null != NewSelectedDeviceInput)
            {
                if (!currentlyInitializing)
                {
                    // Set the new device input in the game capture plugin
                    if (null != Game.Settings)
                        Game.Settings.CurrentDeviceInput = NewSelectedDeviceInput.Device;

                    UpdateCroppingControls();
                    UpdateInputDeviceControls();

                    // The driver reports available inputs as a bit mask, and each mask is then
                    // narrowed with a bitwise AND to the inputs this device type allows. For
                    // example, a reported mask of 6 ANDed with flags of 2 leaves 2, so one input
                    // stays offered.
                    int inputs = 0, audioInputs = 0;
                    bool success = Game.VideoCaptureApi.Device_GetAvailableVideoInputs(Game.Settings.CurrentDeviceIndex, out inputs);
                    // The audio query runs only if the video query succeeded, so a failure in
                    // either one skips the combo rebuild and the DeviceInputChanged event.
                    if (success)
                        success = Game.VideoCaptureApi.Device_GetAvailableAudioInputs(Game.Settings.CurrentDeviceIndex, out audioInputs);

                    if (success)
                    {
                        inputs &= (int)NewSelectedDeviceInput.VideoInputFlags;
                        audioInputs &= (int)NewSelectedDeviceInput.AudioInputFlags;
                        UpdateVideoInputs(inputs);
                        UpdateAudioInputs(audioInputs, VideoCapture_AudioInput.Invalid, null);
                        // Calling the input handler directly applies the rebuilt selections to the
                        // device and the wrapper, because refilling the combo boxes here is not
                        // relied on to do so.
                        comboBoxAudioVideoInput_SelectedIndexChanged(this, new EventArgs());

                        if (null != DeviceInputChanged)
                            DeviceInputChanged();
                    }

                    // Runs whether or not the input queries succeeded.
                    CheckAudioSettings();
                }
            }

            CheckForChanges();
        }

        private void comboBoxAudioVideoInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // True only when a valid video input differs from the wrapper's current one. It
                // controls the picture, color range, audio list and composite-info steps further
                // down, which run only for a real video input change.
                bool updateVidEncProfiles = NewSelectedVideoInput != VideoCapture_VideoInput.Invalid && Game.Settings.CurrentVideoInput != NewSelectedVideoInput;

                // If device based video input setting is different than the local video input setting, then we're changing either the device video input or audio input
                if (updateVidEncProfiles || (
                    (NewSelectedAudioInput != VideoCapture_AudioInput.Invalid && Game.Settings.CurrentAudioInput != NewSelectedAudioInput) ||
                    (NewSelectedAudioInput == VideoCapture_AudioInput.SoundCard && Game.Settings.CurrentAudioInputId != NewSelectedSoundCardIdentifier)))
                {
                    AdvancedComboBoxItem currentAudioInput = comboBoxAudioInput.SelectedItem as AdvancedComboBoxItem;
                    // A disabled audio entry cannot be used, so the entry matching the wrapper's
                    // current audio input is selected instead. For SoundCard the identifier must
                    // match as well, because several sound cards share that input type.
                    if (null != currentAudioInput && !currentAudioInput.Enabled)
                    {
                        // Search for the device based audio/vid input in our combobox to set to updated state
                        foreach (AdvancedComboBoxItem item in comboBoxAudioInput.Items)
                        {
                            ComboboxItemAudioInput audioInput = item.ItemData as ComboboxItemAudioInput;
                            // Assumes every combo item carries a ComboboxItemAudioInput.
                            if (audioInput.audioInput == Game.Settings.CurrentAudioInput)
                            {
                                if (audioInput.audioInput != VideoCapture_AudioInput.SoundCard || audioInput.soundCardIdentifier == Game.Settings.CurrentAudioInputId)
                                {
                                    comboBoxAudioInput.SelectedItem = item;
                                    break;
                                }
                            }
                        }
                    }

                    if (null != Game.Settings)
                    {
                        // Update the wrapper settings to match our values
                        Game.Settings.CurrentVideoInput = NewSelectedVideoInput;
                        Game.Settings.CurrentAudioInput = NewSelectedAudioInput;
                        Game.Settings.CurrentAudioInputId = NewSelectedSoundCardIdentifier;
                    }

                    // Restart timeshifting to start the preview
                    const bool lowLatencyChanged = true;
                    const bool videoInputChanged = false;
                    RestartTimeshift(lowLatencyChanged, videoInputChanged, new VideoCapture_EncoderSettings());

                    if (updateVidEncProfiles)
                    {
                        // Update our color range radio buttons based on initial state
                        radioButtonColorRangeFullRange.Enabled = NewSelectedVideoInput == VideoCapture_VideoInput.HDMI || NewSelectedVideoInput == VideoCapture_VideoInput.Component;
                        radioButtonColorRangeLimitedRange.Enabled = NewSelectedVideoInput == VideoCapture_VideoInput.HDMI || NewSelectedVideoInput == VideoCapture_VideoInput.Component;
                        if (radioButtonColorRangeFullRange.Enabled)
                        {
                            VideoCapture_ColorRange colorRange = Game.Settings.Device_HdmiInputColorRange;
                            if (NewSelectedVideoInput == VideoCapture_VideoInput.Component)
                                colorRange = Game.Settings.Device_ComponentInputColorRange;

                            radioButtonColorRangeLimitedRange.Checked = (colorRange == VideoCapture_ColorRange.Limited);
                            radioButtonColorRangeFullRange.Checked = (colorRange == VideoCapture_ColorRange.Full);
                        }
                        else
                        {
                            radioButtonColorRangeLimitedRange.Checked = true;
                            radioButtonColorRangeFullRange.Checked = false;
                        }

                        // Loads the stored picture values for the new video input into the track
                        // bars. Assigning a Value raises that track bar's ValueChanged handler
                        // when the position changes.
                        UpdatePictureSettings();

                        int sourceAudioInputs = 0;
                        // The audio inputs are queried again and masked by the device type's
                        // flags, so the list matches the new video input.
                        bool success = Game.VideoCaptureApi.Device_GetAvailableAudioInputs(Game.Settings.CurrentDeviceIndex, out sourceAudioInputs);
                        if (success)
                        {
                            sourceAudioInputs &= (int)NewSelectedDeviceInput.AudioInputFlags;
                            UpdateAudioInputs(sourceAudioInputs, VideoCapture_AudioInput.Invalid, null);
                        }
                    }

                    UpdateAudioSettings();
                    CheckAudioSettings();

                    if (updateVidEncProfiles)
                    {
                        // Apply the picture settings for the new video input
                        Game.VideoCaptureApi.Video_SetBrightness(ValueToSetting(trackBarBrightness));
                        Game.VideoCaptureApi.Video_SetContrast(ValueToSetting(trackBarContrast));
                        Game.VideoCaptureApi.Video_SetSaturation(ValueToSetting(trackBarSaturation));
                        Game.VideoCaptureApi.Video_SetHue(ValueToSetting(trackBarHue));

                        bool showCompositeVideoInfoForm = false;
                        if (NewSelectedVideoInput == VideoCapture_VideoInput.Composite)
                            showCompositeVideoInfoForm = true;
                        if (NewSelectedVideoInput == VideoCapture_VideoInput.SVideo)
                            showCompositeVideoInfoForm = true;

                        // Composite and S-Video show an information dialog unless the user turned
                        // it off. The "never show again" choice is saved only when the dialog
                        // closes with OK.
                        if (showCompositeVideoInfoForm && !Game.Settings.Application_DoNotShowCompositVideoInfo)
                        {
                            bool neverShowAgain = false;
                            bool isSVideo = NewSelectedVideoInput == VideoCapture_VideoInput.SVideo;
                            GameCaptureFormVideoInputInfo form = new GameCaptureFormVideoInputInfo();
                            DialogResult result = form.ShowDialog(isSVideo, ref neverShowAgain);
                            if (result == DialogResult.OK)
                                Game.Settings.Application_DoNotShowCompositVideoInfo = neverShowAgain;
                        }
                    }
                }

                // Runs on every handled change, even when no input differed from the wrapper.
                UpdateAudioInputWarning();
            }

            CheckForChanges();
        }

        private void radioButtonColorRange_CheckedChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // Device_SetColorRangeSettings takes both input ranges at once. The new selection
                // goes in the slot of the input being edited, and the other slot keeps that
                // input's stored range. The second and fourth arguments are always Limited.
                if (NewSelectedVideoInput == VideoCapture_VideoInput.Component)
                {
                    Game.VideoCaptureApi.Device_SetColorRangeSettings(
                        Game.Settings.Device_HdmiInputColorRange,
                        VideoCapture_ColorRange.Limited,
                        NewSelectedColorRange,
                        VideoCapture_ColorRange.Limited);
                }
                else
                {
                    Game.VideoCaptureApi.Device_SetColorRangeSettings(
                        NewSelectedColorRange,
                        VideoCapture_ColorRange.Limited,
                        Game.Settings.Device_ComponentInputColorRange,
                        VideoCapture_ColorRange.Limited);
                }

                // Unlike the other handlers, CheckForChanges runs here only outside
                // initialization.
                CheckForChanges();
            }
        }

        private void comboBoxResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An Invalid profile does nothing except refresh the change state.
            if (VideoCapture_VidEncProfile.Profile_Invalid != NewSelectedVideoEncProfile)
            {
                if (!currentlyInitializing)
                {
                    UpdateFormatControls();

                    // Disabling the performance timer first means a pending tick cannot interfere
                    // with the checks below.
                    if (null != timerPerformanceCheck)
                        timerPerformanceCheck.Enabled = false;

                    // If we're enabling higher quality and we have not already checked performance sufficiency for encoding, then check
                    if (NewSelectedVideoEncProfile > Game.Settings.Device_VideoEncoderProfile)
                    {
                        CheckPerformanceSufficient_SoftwareEncoding();
                        CheckPerformanceSufficient_Quality();
                    }

                    // Non-recording preview here to immediately apply changes, but doesn't stop encode thread
                    SetEncoderSettings(NewSelectedVideoEncProfile, NewSelectedPreserveNativeFormat, NewSelectedEnableFullFrameRate, NewSelectedVideoAspectRatio, NewSelectedVideoBitrateFactor);

                    if (NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_360)
                    {
                        // Since we have very limited bitrate headroom here we disable full frame rate as it would always be disabled anyways
                        currentlyInitializing = true;
                        checkBoxEnableFullFrameRate.Enabled = false;
                        checkBoxEnableFullFrameRate.Checked = false;
                        checkBoxEnableInterlacedVideo.Enabled = false;
                    }
                    else if (NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_240 || NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_480)
                    {
                        // On SD resolutions we disable allow full framerate because we have limited bitrate headroom here available
                        currentlyInitializing = true;
                        checkBoxEnableFullFrameRate.Enabled = false;
                        checkBoxEnableFullFrameRate.Checked = false;
                        checkBoxEnableInterlacedVideo.Enabled = true;
                    }
                    else
                    {
                        currentlyInitializing = true;
                        checkBoxEnableFullFrameRate.Enabled = true;
                        // On resolutions that allow it, the checkbox shows
                        // currentEnableFullFrameRate again, so the user's last choice comes back
                        // after a temporary switch to an SD or 360 profile.
                        checkBoxEnableFullFrameRate.Checked = currentEnableFullFrameRate;
                        checkBoxEnableInterlacedVideo.Enabled = true;
                    }
                    currentlyInitializing = false;
                }
            }

            CheckForChanges();
        }

        private void checkBoxStretchSD_CheckedChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // An Invalid aspect ratio is neither recorded nor applied.
                if (NewSelectedVideoAspectRatio != VideoCapture_AspectRatio.Invalid)
                {
                    if (null != Game.Settings)
                        Game.Settings.CurrentAspectRatio = NewSelectedVideoAspectRatio;

                    // Non-recording preview here to immediately apply changes, but doesn't stop encode thread
                    SetEncoderSettings(NewSelectedVideoEncProfile, NewSelectedPreserveNativeFormat, NewSelectedEnableFullFrameRate, NewSelectedVideoAspectRatio, NewSelectedVideoBitrateFactor);
                }
            }

            CheckForChanges();
        }

        private void checkBoxDontPreserveNativeFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // The field stores the inverse of the interlaced-video checkbox: a checked box
                // means the native format is not preserved.
                currentPreserveNativeFormat = !checkBoxEnableInterlacedVideo.Checked;
                
                // Non-recording preview here to immediately apply changes, but doesn't stop encode thread
                SetEncoderSettings(NewSelectedVideoEncProfile, NewSelectedPreserveNativeFormat, NewSelectedEnableFullFrameRate, NewSelectedVideoAspectRatio, NewSelectedVideoBitrateFactor);
            }

            CheckForChanges();
        }

        private void checkBoxEnableFullFrameRate_CheckedChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // The field remembers the user's choice so the resolution handler can restore it
                // after SD profiles force the box off.
                currentEnableFullFrameRate = checkBoxEnableFullFrameRate.Checked;
                // Performance is checked only when the option is being turned on.
                if (currentEnableFullFrameRate)
                    CheckPerformanceSufficient_SoftwareEncoding();

                // Non-recording preview here to immediately apply changes, but doesn't stop encode thread
                SetEncoderSettings(NewSelectedVideoEncProfile, NewSelectedPreserveNativeFormat, NewSelectedEnableFullFrameRate, NewSelectedVideoAspectRatio, NewSelectedVideoBitrateFactor);
            }

            CheckForChanges();
        }

        private void comboBoxCropping_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without settings the handler returns before CheckForChanges.
            if (null == Game.Settings)
                return;

            if (!currentlyInitializing)
            {
                ComboboxItemCropping currentCropping = comboBoxCropping.SelectedItem as ComboboxItemCropping;
                if (null != currentCropping)
                {
                    // Cropping changes go to the wrapper at once and are announced through the
                    // same event as a device input change.
                    Game.Settings.CurrentCropping = currentCropping.cropping;
                    if (null != DeviceInputChanged)
                        DeviceInputChanged();
                }
            }

            CheckForChanges();
        }

        /// <summary>
        /// Applying encoder settings is delayed: each value change stops and restarts timerBitrate,
        /// so dragging the slider causes one encoder restart, on the tick after the last change,
        /// rather than one per step.
        /// </summary>
        private void trackBarBitrate_ValueChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                if (null != timerBitrate)
                    timerBitrate.Stop();

                // If we're increasing bitrate, check if it's still suffcient. All other adjustments are not checked again.
                if (m_lastValueBitrateFactor < 0 || this.trackBarBitrate.Value > m_lastValueBitrateFactor)
                {
                    CheckPerformanceSufficient_Quality();
                }

                if (null != timerBitrate)
                    timerBitrate.Start();
            }

            CheckForChanges();
        }

        private void timerBitrate_Tick(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // Disables itself first so the timer acts as a one-shot for the next slider
                // change.
                timerBitrate.Enabled = false;
                SetEncoderSettings(NewSelectedVideoEncProfile, NewSelectedPreserveNativeFormat, NewSelectedEnableFullFrameRate, NewSelectedVideoAspectRatio, NewSelectedVideoBitrateFactor);
            }
        }

        private void timerPerformanceCheck_Tick(object sender, EventArgs e)
        {
            // Acts as a one-shot timer: the tick only switches it off.
            if (null == timerPerformanceCheck)
                return;

            timerPerformanceCheck.Enabled = false;
        }

#endregion

#region Picture

        private void UpdatePictureSettings()
        {
            if (null == Game.Settings)
                return;

            int brightness = 0;
            int contrast = 0;
            int saturation = 0;
            int hue = 0;
            // Picture values are stored per video input, so the track bars show the values saved
            // for the newly selected input. ValueFromSetting converts each stored value into a
            // track bar position.
            Game.Settings.Device_GetPictureSettings(NewSelectedVideoInput, out brightness, out contrast, out saturation, out hue);

            trackBarBrightness.Value = ValueFromSetting(brightness, trackBarBrightness);
            trackBarContrast.Value = ValueFromSetting(contrast, trackBarContrast);
            trackBarSaturation.Value = ValueFromSetting(saturation, trackBarSaturation);
            trackBarHue.Value = ValueFromSetting(hue, trackBarHue);
        }

        private void UpdateAudioSettings()
        {
            if (null == Game.Settings)
                return;

            // Gain is stored per pair of video and audio inputs. The int cast drops any fraction,
            // so a stored 3.7 puts the slider at 3.
            double analogAudioGain = Game.Settings.Device_GetAnalogAudioGain(NewSelectedVideoInput, NewSelectedAudioInput);
            trackBarVolume.Value = (int)analogAudioGain;
        }

        /// <summary>
        /// Builds a complete encoder configuration from the stored streaming options plus the five
        /// values passed in, then restarts timeshifting with it.
        /// </summary>
        private void SetEncoderSettings(VideoCapture_VidEncProfile profile, bool preserveNativeFormat, bool enableFullFrameRate, VideoCapture_AspectRatio aspectRatio, double videoBitrateFactor)
        {
            VideoCapture_EncoderSettings encoderSettings = new VideoCapture_EncoderSettings();
            encoderSettings.videoEncoderType = Game.Settings.Device_VideoEncoderType;
            encoderSettings.videoEncoderMode = Game.Settings.StreamingVideoEncoderMode;
            encoderSettings.videoEncoderGpuIndex = Game.Settings.StreamingVideoEncoderGpuIndex;
            encoderSettings.audioEncoderType = VideoCapture_AudEncType.Auto; // Use preview setting for audio engine, because audio recording codec is being set during recording start
            encoderSettings.audioEncoderProvider = Game.Settings.StreamingAudioEncoderProvider;
            encoderSettings.videoEncoderProfile = profile;
            encoderSettings.preserveNativeFormat = preserveNativeFormat;
            encoderSettings.enableFullFrameRate = enableFullFrameRate;
            encoderSettings.aspectRatio = aspectRatio;
            encoderSettings.videoBitrateFactor = videoBitrateFactor;
            // The preview always uses constant bitrate and never a custom overall bitrate.
            encoderSettings.useCustomOverallBitrate = false;
            encoderSettings.customOverallBitrateKbps = 0;
            encoderSettings.useConstantBitrate = true;
            encoderSettings.quality = Game.Settings.StreamingVideoEncoderQuality;
            encoderSettings.videoEncoderParameters = Game.Settings.StreamingVideoEncoderParameters;
            // Passes lowLatencyChanged false and videoInputChanged true, the reverse of the input
            // handler's restart.
            RestartTimeshift(false, true, encoderSettings);
        }

        private void InitControls_Video()
        {
            UpdatePictureSettings();
        }

        private void StoreSettings_Video()
        {
            if (null == Game.Settings) return;

            // ValueToSetting converts track bar positions back into stored units, and the values
            // are saved under the selected video input only, so other inputs keep their own
            // picture values.
            int brightness = ValueToSetting(trackBarBrightness);
            int contrast = ValueToSetting(trackBarContrast);
            int saturation = ValueToSetting(trackBarSaturation);
            int hue = ValueToSetting(trackBarHue);
            Game.Settings.Device_SetPictureSettings(NewSelectedVideoInput, brightness, contrast, saturation, hue);
        }

        private void RevertSettings_Video()
        {
            // The check compares against the selected input, while the restore below reads the
            // values stored for the committed Device_VideoInput.
            if (!SettingsChanged_Video())
                return;

            if (null == Game.Settings)
                return;

            int brightness = 0;
            int contrast = 0;
            int saturation = 0;
            int hue = 0;
            Game.Settings.Device_GetPictureSettings(Game.Settings.Device_VideoInput, out brightness, out contrast, out saturation, out hue);

            // Stored values are already in setting units, so they go to the device without
            // ValueToSetting.
            Game.VideoCaptureApi.Video_SetBrightness(brightness);
            Game.VideoCaptureApi.Video_SetContrast(contrast);
            Game.VideoCaptureApi.Video_SetSaturation(saturation);
            Game.VideoCaptureApi.Video_SetHue(hue);
        }

        bool SettingsChanged_Video()
        {
            if (null == Game.Settings)
                return false;

            bool changed = false;
            int brightness = 0;
            int contrast = 0;
            int saturation = 0;
            int hue = 0;
            // Compares in setting units: each track bar position is converted with ValueToSetting
            // before it is compared with the stored value.
            Game.Settings.Device_GetPictureSettings(NewSelectedVideoInput, out brightness, out contrast, out saturation, out hue);

            if (brightness != ValueToSetting(trackBarBrightness))
                changed = true;
            if (contrast != ValueToSetting(trackBarContrast))
                changed = true;
            if (saturation != ValueToSetting(trackBarSaturation))
                changed = true;
            if (hue != ValueToSetting(trackBarHue))
                changed = true;

            return changed;
        }

        private void trackBarBrightness_ValueChanged(object sender, EventArgs e)
        {
            // The label shows the raw track bar position, while the device receives the converted
            // setting value.
            labelColorBrightness.Text = trackBarBrightness.Value.ToString();

            if (!currentlyInitializing)
            {
                // Applied live so the preview reflects the slider. It is saved only by
                // StoreSettings_Video.
                Game.VideoCaptureApi.Video_SetBrightness(ValueToSetting(trackBarBrightness));
            }

            CheckForChanges();
        }

        private void trackBarContrast_ValueChanged(object sender, EventArgs e)
        {
            labelColorContrast.Text = trackBarContrast.Value.ToString();

            if (!currentlyInitializing)
            {
                Game.VideoCaptureApi.Video_SetContrast(ValueToSetting(trackBarContrast));
            }

            CheckForChanges();
        }

        private void trackBarSaturation_ValueChanged(object sender, EventArgs e)
        {
            labelColorSaturation.Text = trackBarSaturation.Value.ToString();

            if (!currentlyInitializing)
            {
                Game.VideoCaptureApi.Video_SetSaturation(ValueToSetting(trackBarSaturation));
            }

            CheckForChanges();
        }

        private void trackBarHue_ValueChanged(object sender, EventArgs e)
        {
            labelColorHue.Text = trackBarHue.Value.ToString();

            if (!currentlyInitializing)
            {
                Game.VideoCaptureApi.Video_SetHue(ValueToSetting(trackBarHue));
            }

            CheckForChanges();
        }

#endregion

#region Audio

        private void InitControls_Audio()
        {
            // The volume slider is disabled only for HDMI video with an audio input other than
            // Embedded_Analog. It stays enabled for every other video input.
            trackBarVolume.Enabled = (NewSelectedVideoInput != VideoCapture_VideoInput.HDMI || NewSelectedAudioInput == VideoCapture_AudioInput.Embedded_Analog);
            checkBoxStereo.Checked = Game.Settings.Device_AudioModeStereo;

            UpdateAudioSettings();
        }

        private void StoreSettings_Audio()
        {
            if (null == Game.Settings) return;

            // Saved under the current pair of video and audio inputs, matching how
            // UpdateAudioSettings reads it back.
            Game.Settings.Device_SetAnalogAudioGain(NewSelectedVideoInput, NewSelectedAudioInput, trackBarVolume.Value);
            Game.Settings.Device_AudioModeStereo = checkBoxStereo.Checked ? true : false;
        }

        private void RevertSettings_Audio()
        {
            if (!SettingsChanged_Audio())
                return;

            if (null == Game.Settings)
                return;

            // Restores the gain stored for the committed inputs, not the ones currently selected
            // in the dialog, together with the stored stereo mode.
            double analogGain = Game.Settings.Device_GetAnalogAudioGain(Game.Settings.Device_VideoInput, Game.Settings.Device_AudioInput);

            Game.VideoCaptureApi.Audio_SetAnalogGain(analogGain);
            Game.VideoCaptureApi.Audio_SetMode(Game.Settings.Device_AudioModeStereo);
        }

        bool SettingsChanged_Audio()
        {
            if (null == Game.Settings)
                return false;

            bool changed = false;

            // Compares the stored double gain with the integer slider position.
            if (Game.Settings.Device_GetAnalogAudioGain(NewSelectedVideoInput, NewSelectedAudioInput) != trackBarVolume.Value)
                changed = true;
            if (Game.Settings.Device_AudioModeStereo != checkBoxStereo.Checked)
                changed = true;

            return changed;
        }

        private void trackBarVolume_ValueChanged(object sender, EventArgs e)
        {
            labelVolumeGain.Text = trackBarVolume.Value.ToString();

            if (!currentlyInitializing)
            {
                // Unlike the picture sliders, the volume position is passed to the device without
                // conversion.
                Game.VideoCaptureApi.Audio_SetAnalogGain(trackBarVolume.Value);
            }

            CheckForChanges();
        }

        private void checkBoxStereo_CheckedChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // The stereo mode is applied live and saved to the settings only by
                // StoreSettings_Audio.
                Game.VideoCaptureApi.Audio_SetMode(checkBoxStereo.Checked);
            }

            CheckForChanges();
        }

#endregion

#region Preview

        private void checkBoxPreviewAllowFullFrameRate_CheckedChanged(object sender, EventArgs e)
        {
            if (!currentlyInitializing)
            {
                // Applied to the preview at once. SettingsChanged_Common compares this checkbox
                // directly with the stored value.
                Game.VideoCaptureApi.Preview_EnableFullFrameRate(checkBoxPreviewAllowFullFrameRate.Checked);
            }

            CheckForChanges();
        }

#endregion
    }
}
