/*
 * Drives the advanced tab of the device settings form and the firmware update flow. Init copies
 * Game.Settings into the trackbars, combo boxes and checkbox. The change handlers push most edits
 * to the device at once, except while currentlyInitializing is true. StoreSettings_Advanced writes
 * the controls back into Game.Settings, and RevertSettings_Advanced pushes the stored values back
 * to the device. A firmware update runs as a chain of API events: a newer-firmware query, a
 * confirmation dialog, then a write while a worker thread advances the progress bar, and finally a
 * device release. Shared helpers detect changes across all tabs, convert trackbar scales, build
 * the device info text and logo, and toggle visibility.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using GameCapture.Properties;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses.Localization;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormDeviceSettings : System.Windows.Forms.Form
    {
        #region Init/destroy, Store/recall

        /// <summary>
        /// Setting a trackbar Value raises its ValueChanged handler, which only skips the device
        /// call while currentlyInitializing is true. WinForms throws ArgumentOutOfRangeException if
        /// the stored value lies outside the trackbar's Minimum..Maximum.
        /// </summary>
        private void InitControls_Advanced()
        {
            this.trackBarChargePump.Value = Game.Settings.Device_PllChargePump;
            this.trackBarLatchDelay.Value = Game.Settings.Device_LatchDelay;

            // Usb Pipe Mode
            this.comboBoxUsbPipeMode.Items.Clear();
            // Each item pairs localized text with an enum value in ItemData. The lookup below,
            // StoreSettings_Advanced and SettingsChanged_Advanced all cast ItemData back to
            // VideoCapture_UsbPipeMode, so every item must carry that type.
            this.comboBoxUsbPipeMode.Items.Add(new AdvancedComboBoxItem(Loc.GetString("#SETTINGS_ADVANCED_USB_PIPE_AUTO"), VideoCapture_UsbPipeMode.Auto));
            this.comboBoxUsbPipeMode.Items.Add(new AdvancedComboBoxItem(Loc.GetString("#SETTINGS_ADVANCED_USB_PIPE_BULK"), VideoCapture_UsbPipeMode.Bulk));
            this.comboBoxUsbPipeMode.Items.Add(new AdvancedComboBoxItem(Loc.GetString("#SETTINGS_ADVANCED_USB_PIPE_ISOC"), VideoCapture_UsbPipeMode.Isochronous));

            // Linear search for the first item whose ItemData equals the stored pipe mode.
            AdvancedComboBoxItem matchingItem = null;
            foreach (AdvancedComboBoxItem a in this.comboBoxUsbPipeMode.Items)
            {
                if ((VideoCapture_UsbPipeMode)a.ItemData == Game.Settings.Device_UsbPipeMode)
                {
                    matchingItem = a;
                    break;
                }
            }

            // A stored mode matching none of the three items selects index 0 (Auto). Game.Settings
            // keeps the old value, so SettingsChanged_Advanced then reports a change and the OK
            // button becomes enabled.
            if (matchingItem != null)
                this.comboBoxUsbPipeMode.SelectedItem = matchingItem;
            else
                this.comboBoxUsbPipeMode.SelectedIndex = 0;

            // Enable interlaced video
            this.checkBoxUseDirectShowForNtsc.Checked =
                Game.Settings.Device_EnableInterlacedVideo;

            // Audio Frame Buffer size
            this.comboBoxAudioFrameBufferSize.Items.Clear();
            // ItemData holds the size as a boxed int, later read back with an (int) cast; the
            // format string receives the same number. The order of the Adds is the list order, so
            // index 0 is 1920.
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 1920), 1920));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 2880), 2880));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 3840), 3840));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 4096), 4096));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 5600), 5600));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 6000), 6000));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 6112), 6112));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 6400), 6400));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 7456), 7456));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 7872), 7872));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 8064), 8064));
            this.comboBoxAudioFrameBufferSize.Items.Add(new AdvancedComboBoxItem(string.Format(Loc.GetString("#SETTINGS_ADVANCED_AUDIO_FRAMEBUFFER_SIZE_FORMAT"), 8192), 8192));

            // Reset so the pipe-mode match cannot be mistaken for an audio buffer match.
            matchingItem = null;
            foreach (AdvancedComboBoxItem a in this.comboBoxAudioFrameBufferSize.Items)
            {
                if ((int)a.ItemData == Game.Settings.Device_AudioFrameBuffersize)
                {
                    matchingItem = a;
                    break;
                }
            }

            // An unlisted stored size, for example 4000, falls back to index 0, which selects
            // 1920.
            if (matchingItem != null)
                this.comboBoxAudioFrameBufferSize.SelectedItem = matchingItem;
            else
                this.comboBoxAudioFrameBufferSize.SelectedIndex = 0;

            // Firmware version
            StringBuilder version = new StringBuilder(256);
            // The device writes the version into the StringBuilder, bounded by its capacity of
            // 256. The label shows the version only when the call returns true and the text is
            // non-empty; otherwise it is cleared.
            if (Game.VideoCaptureApi.Device_GetFirmwareVersion(
                Game.Settings.CurrentDeviceIndex,
                version,
                version.Capacity) &&
                version.Length > 0)
            {
                this.labelUpdateFirmwareCurrentStatus.Text = string.Format(Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_FORMAT"), version.ToString());
            }
            else
            {
                this.labelUpdateFirmwareCurrentStatus.Text = "";
            }
        }

        /// <summary>
        /// Copies the control values into Game.Settings. Both combo boxes must hold a selected
        /// AdvancedComboBoxItem, which InitControls_Advanced's fallback to index 0 provides. Pipe
        /// mode is pushed to the device only here and in RevertSettings_Advanced; its change
        /// handler applies nothing.
        /// </summary>
        private void StoreSettings_Advanced()
        {
            if (Game.Settings == null)
                return;

            Game.Settings.Device_PllChargePump = this.trackBarChargePump.Value;
            Game.Settings.Device_LatchDelay = this.trackBarLatchDelay.Value;
            AdvancedComboBoxItem thisItem = this.comboBoxAudioFrameBufferSize.SelectedItem as AdvancedComboBoxItem;
            Game.Settings.Device_AudioFrameBuffersize = (int)thisItem.ItemData;
            AdvancedComboBoxItem pipeModeItem = this.comboBoxUsbPipeMode.SelectedItem as AdvancedComboBoxItem;
            Game.Settings.Device_UsbPipeMode = (VideoCapture_UsbPipeMode)pipeModeItem.ItemData;
            Game.Settings.Device_EnableInterlacedVideo =
                this.checkBoxUseDirectShowForNtsc.Checked;

            // Always make sure that the pipe mode remains, 
            Game.VideoCaptureApi.Device_SetUsbPipeMode(
                Game.Settings.Device_UsbPipeMode);
        }

        /// <summary>
        /// Undoes the live device changes made by the handlers by re-sending the stored
        /// Game.Settings values. It does nothing when no advanced control differs from the stored
        /// settings.
        /// </summary>
        private void RevertSettings_Advanced()
        {
            if (SettingsChanged_Advanced() == false)
                return;

            if (Game.Settings == null)
                return;

            // Argument order is latch delay, then charge pump, the same order the trackbar
            // handlers use.
            Game.VideoCaptureApi.Device_SetLatchPhaseSettings(
                Game.Settings.Device_LatchDelay,
                Game.Settings.Device_PllChargePump);

            Game.VideoCaptureApi.Device_SetAudioFrameBuffersize(
                Game.Settings.Device_AudioFrameBuffersize);

            Game.VideoCaptureApi.Device_SetUsbPipeMode(
                Game.Settings.Device_UsbPipeMode);
            Game.VideoCaptureApi.Device_EnableInterlacedVideo(
                Game.Settings.Device_EnableInterlacedVideo);
        }

        /// <summary>
        /// Compares each advanced control with Game.Settings and returns true if any differs. Every
        /// comparison runs; there is no early exit.
        /// </summary>
        private bool SettingsChanged_Advanced()
        {
            if (Game.Settings == null)
                return false;

            bool returnValue = false;
            if (Game.Settings.Device_PllChargePump != this.trackBarChargePump.Value)
                returnValue = true;
            if (Game.Settings.Device_LatchDelay != this.trackBarLatchDelay.Value)
                returnValue = true;

            AdvancedComboBoxItem thisItem = this.comboBoxAudioFrameBufferSize.SelectedItem as AdvancedComboBoxItem;
            // The cast yields null when nothing is selected; that combo is then treated as
            // unchanged.
            if (thisItem != null)
            {
                if (Game.Settings.Device_AudioFrameBuffersize != (int)thisItem.ItemData)
                    returnValue = true;
            }

            thisItem = this.comboBoxUsbPipeMode.SelectedItem as AdvancedComboBoxItem;
            if (thisItem != null)
            {
                if (Game.Settings.Device_UsbPipeMode != (VideoCapture_UsbPipeMode)thisItem.ItemData)
                    returnValue = true;
            }

            if (Game.Settings.Device_EnableInterlacedVideo != this.checkBoxUseDirectShowForNtsc.Checked)
                returnValue = true;

            return returnValue;
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Mirrors the value into a label, then sends both trackbar values together because the API
        /// takes latch delay and charge pump as one pair. trackBarLatchDelay_ValueChanged issues
        /// the identical call.
        /// </summary>
        private void trackBarChargePump_ValueChanged(object sender, System.EventArgs e)
        {
            this.labelUpdateFirmware.Text = this.trackBarChargePump.Value.ToString();

            // Skipped during initialization so that loading stored values into the controls does
            // not re-send them to the device.
            if (this.currentlyInitializing == false)
            {
                Game.VideoCaptureApi.Device_SetLatchPhaseSettings(
                    this.trackBarLatchDelay.Value,
                    this.trackBarChargePump.Value);
            }

            // Runs even during initialization, so the OK button's state follows every value
            // loaded.
            CheckForChanges();
        }

        /// <summary>
        /// Same pattern as the charge pump handler: update the label, send the pair, re-check for
        /// changes.
        /// </summary>
        private void trackBarLatchDelay_ValueChanged(object sender, System.EventArgs e)
        {
            this.labelUseMediaFoundationForUsbDevices.Text = this.trackBarLatchDelay.Value.ToString();

            if (this.currentlyInitializing == false)
            {
                Game.VideoCaptureApi.Device_SetLatchPhaseSettings(
                    this.trackBarLatchDelay.Value,
                    this.trackBarChargePump.Value);
            }

            CheckForChanges();
        }

        /// <summary>
        /// Applies the new audio buffer size to the device immediately; Game.Settings changes only
        /// in StoreSettings_Advanced.
        /// </summary>
        private void comboBoxAudioFrameBufferSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.currentlyInitializing == false)
            {
                AdvancedComboBoxItem thisItem = this.comboBoxAudioFrameBufferSize.SelectedItem as AdvancedComboBoxItem;
                Game.VideoCaptureApi.Device_SetAudioFrameBuffersize((int)thisItem.ItemData);
            }
            CheckForChanges();
        }

        /// <summary>
        /// Pipe mode is not applied live; this only refreshes the OK button and profile state.
        /// </summary>
        private void comboBoxUsbPipeMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            CheckForChanges();
        }

        /// <summary>
        /// Applies the interlaced setting live, then refreshes change detection.
        /// </summary>
        private void checkBoxEnableInterlacedVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (this.currentlyInitializing == false)
            {
                bool interlacedVideoIsEnabled = this.checkBoxUseDirectShowForNtsc.Checked;
                Game.VideoCaptureApi.Device_EnableInterlacedVideo(interlacedVideoIsEnabled);
            }

            CheckForChanges();
        }

        /// <summary>
        /// The button is disabled through the form's message queue. The handler is subscribed
        /// before the query is issued, so the result event reaches
        /// Api_DeviceNewerFirmwareAvailable. After a completed write,
        /// SetFirmwareUpdateActive(false) enables the button again.
        /// </summary>
        private void buttonUpdateFirmware_Click(object sender, System.EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
            this.buttonUpdateFirmware.Enabled = false;
            }));

                Game.VideoCaptureApi.DeviceNewerFirmwareAvailable += 
                    new BoolDelegate(Api_DeviceNewerFirmwareAvailable);
                Game.VideoCaptureApi.Device_NewerFirmwareAvailable();
        }

        /// <summary>
        /// Unsubscribes first, so one query result is handled once. Removing a new delegate
        /// instance works because delegate equality compares target and method. BeginInvoke runs
        /// the dialogs on the form's UI thread whatever thread raised the event.
        /// </summary>
        private void Api_DeviceNewerFirmwareAvailable(bool available)
        {
            Game.VideoCaptureApi.DeviceNewerFirmwareAvailable -= 
                new BoolDelegate(Api_DeviceNewerFirmwareAvailable);

            this.BeginInvoke((MethodInvoker)delegate
            {
                if (available)
                {
                    // OK starts the write. Cancel releases the device through _reloadDevice, so
                    // the firmware is left unchanged.
                    if (AdvancedMessageBox.Show("",
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_SEARCH_TITLE_2"),
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_SEARCH_MESSAGE_1" , 
                        Game.Settings.CurrentDeviceInfo.UpdateFirmwareVersion.ToString() , 
                        Game.Settings.CurrentDeviceInfo.NewFirmwareChangeLog.ToString()),
                        Loc.GetString("OK"), Loc.GetString("str_cancel"), MessageBoxIcon.Question, false) == DialogResult.OK)
                    {
                        // Subscribed before Device_WriteFirmware so the completion result is
                        // delivered to Api_DeviceWriteFirmware.
                        Game.VideoCaptureApi.DeviceWriteFirmware += 
                            new BoolDelegate(Api_DeviceWriteFirmware);
                        // The UI is locked before the write begins, so no other setting or the
                        // OK/Cancel buttons can be used during it.
                        SetFirmwareUpdateActive(true);
                        // The thread object is assigned to m_firmwareProgressThread before
                        // starting, because FirmwareUpdateProgress reads that field to decide
                        // whether to keep running.
                        this.m_firmwareProgressThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(FirmwareUpdateProgress));
                        Game.VideoCaptureApi.Device_WriteFirmware();
                        // The write time is truncated to an int and used as the total duration in
                        // milliseconds. For example, 45000 paces the bar over about 45 seconds.
                        this.m_firmwareProgressThread.Start((int)(Game.VideoCaptureApi.Device_GetFirmwareWriteTime(
                            Game.Settings.CurrentDeviceIndex) * 1.0));
                    }
                    else
                    {
                        // "Cancel" Button - Let customer to try again later
                        _reloadDevice();
                    }
                }
                else
                {
                    AdvancedMessageBox.Show("",
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_UPDATE_TITLE"),
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_UPDATE_MESSAGE"),
                        Loc.GetString("OK"), MessageBoxIcon.Information);
                }
            });
        }

        /// <summary>
        /// Completion handler. It unsubscribes, reports the result on the UI thread, unlocks the UI
        /// and releases the device on both success and failure.
        /// </summary>
        private void Api_DeviceWriteFirmware(bool success)
        {
            Game.VideoCaptureApi.DeviceWriteFirmware -= 
                new BoolDelegate(Api_DeviceWriteFirmware);

            this.BeginInvoke((MethodInvoker)delegate
            {
                if (success)
                {
                    AdvancedMessageBox.Show("",
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_UPDATE_TITLE"),
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_UPDATE_SUCCESS_MESSAGE"),
                        Loc.GetString("OK"), MessageBoxIcon.Information);
                }
                else
                {
                    AdvancedMessageBox.Show("",
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_UPDATE_TITLE"),
                        Loc.GetString("#SETTINGS_ADVANCED_FIRMWARE_UPDATE_FAILED_MESSAGE", Game.Settings.CurrentDeviceInfo.NewFirmwareChangeLog.ToString()),
                        Loc.GetString("OK"), MessageBoxIcon.Error);
                    // The failure is also written to the trace log, besides the dialog.
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "\tFirmware update failed");
                }

                // Unlock before releasing the device, so the controls and close flags are restored
                // whatever the release does.
                SetFirmwareUpdateActive(false);
                _reloadDevice();
            });
        }

        #endregion

        #region Update firmware progress control processing

        /// <summary>
        /// Puts the form into or out of firmware-update mode. The progress bar is reset to 0 in
        /// both directions, so a later update starts from empty.
        /// </summary>
        private void SetFirmwareUpdateActive(bool active)
        {
            this.pictureBoxWarningIcon.Visible = active;
            this.labelUpdateFirmwareUpdateReminder.Visible = active;
            this.progressBarUpdateFirmware.Visible = active;
            this.progressBarUpdateFirmware.Value = 0;

            // Disable everything when updating
            this.buttonResetDefaults.Enabled = !active;
            this.trackBarChargePump.Enabled = !active;
            this.trackBarLatchDelay.Enabled = !active;
            this.comboBoxAudioFrameBufferSize.Enabled = !active;
            this.comboBoxUsbPipeMode.Enabled = !active;
            this.checkBoxUseDirectShowForNtsc.Enabled = !active;
            this.buttonUpdateFirmware.Enabled = !active;
            this.buttonOk.Enabled = !active;
            this.buttonCancel.Enabled = !active;

            // Every tab except the advanced one is disabled, so the page holding the progress bar
            // and warning stays usable.
            foreach (TabPage page in this.tabControlMain.TabPages)
            {
                if (page == this.tabPageAdvanced)
                    continue;
                page.Enabled = !active;
            }

            // Both flags are false while an update is active and true otherwise.
            m_CanClose = !active;
            m_ValueRetrievalComplete = !active;
        }

        /// <summary>
        /// Runs on the worker thread. It loops Maximum + 1 times and each pass queues one
        /// PerformStep on the UI thread. The guard inside the queued delegate stops stepping once
        /// Value reaches Maximum.
        /// </summary>
        private void FirmwareUpdateProgress(object threadParam)
        {
            int sleepTime = (int)threadParam;
            for (int bar = 0; bar <= this.progressBarUpdateFirmware.Maximum; bar++)
            {
                try
                {
                    // The loop exits when the thread field is null or the stored thread is not in
                    // the Running state.
                    if (m_firmwareProgressThread == null || m_firmwareProgressThread.ThreadState != System.Threading.ThreadState.Running)
                    {
                        return;
                    }

                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        if (this.progressBarUpdateFirmware.Value < this.progressBarUpdateFirmware.Maximum)
                        {
                            this.progressBarUpdateFirmware.PerformStep();
                        }
                    });
                }
                catch
                {
                    return;
                }

                // The per-step delay uses integer division: 45000 / 100 gives 450 ms per pass. A
                // total below Maximum gives Sleep(0), and zero or negative skips sleeping so the
                // bar fills at once.
                if (sleepTime > 0)
                    System.Threading.Thread.Sleep(sleepTime / this.progressBarUpdateFirmware.Maximum);
            }
            
        }
        #endregion

        #region Other methods

        /// <summary>
        /// Convenience method to restart the timeshift after a change has been made
        /// </summary>
        private void RestartTimeshift(bool updateVideoInput, bool updateEncoderSettings, VideoCapture_EncoderSettings inEncoderSettings)
        {
            // Timeshift is stopped and restarted only when the video input changes and timeshift
            // is enabled. An encoder-only change is applied without stopping it.
            Game.VideoCaptureApi.TraceIn(this.Name, "Settings.TimeshiftRestart()");

            bool timeshiftEnabled = updateVideoInput && Game.Settings.Application_EnableTimeshift;
            if (timeshiftEnabled)
                Game.VideoCaptureApi.Timeshift_Stop();

            // The order is stop, set input, set encoder, then start, so the new input and encoder
            // settings are in place before timeshift resumes.
            if (updateVideoInput)
                Game.VideoCaptureApi.Video_SetInput(
                    this.NewSelectedVideoInput, this.NewSelectedAudioInput, this.NewSelectedSoundCardIdentifier);
            if (updateEncoderSettings)
                Game.VideoCaptureApi.Capture_SetEncoderSettings(ref inEncoderSettings);

            if (timeshiftEnabled)
            {
                // Timeshift settings are read fresh from Game.Settings. After the restart, the
                // control bar's mute state is applied to the preview again.
                VideoCapture_TimeshiftSettings inSettings =
                    Game.Settings.GetTimeshiftSettings();
                Game.VideoCaptureApi.Timeshift_Start(ref inSettings);
                if (Game.UiManager.ControlBar.Preview_Mute)
                {
                    Game.VideoCaptureApi.Preview_MuteSound(true);
                }
            }
            Game.VideoCaptureApi.TraceOut(this.Name, "Settings.TimeshiftRestart()");
        }

        /// <summary>
        /// Update the ok/cancel/apply control
        /// </summary>
        /// <summary>
        /// Releasing the device makes the application initialise it again, with the new
        /// firmware.
        /// </summary>
        private void _reloadDevice()
        {
            Game.VideoCaptureApi.Device_Release();
        }

        /// <summary>
        /// OK is enabled only when some tab differs from the stored settings. The profile-change
        /// check is skipped during initialization.
        /// </summary>
        private void CheckForChanges()
        {
            this.buttonOk.Enabled = this.SettingsChanged();
            if (this.currentlyInitializing == false)
            {
                this.PSProfileSettingsChanged();                
            }
        }


        /// <summary>
        /// Determine of any settings have changed
        /// </summary>
        private bool SettingsChanged()
        {
            // Checks tabs in the order Common, Video, Audio, Advanced and stops at the first one
            // that reports a change.
            if (Game.Settings == null)
                return false;

            bool changed = this.SettingsChanged_Common();

            if (changed == false)
                changed = this.SettingsChanged_Video();

            if (changed == false)
                changed = this.SettingsChanged_Audio();

            if (changed == false)
                changed = this.SettingsChanged_Advanced();

            return changed;
        }

        /// <summary>
        /// Convert from 0-10000 scale to min-max value scale
        /// </summary>
        private int ValueFromSetting(int setting, TrackBar trackBar)
        {
            // A null trackbar yields 0.
            if (trackBar == null)
                return 0;

            return GameCaptureGlobals.VALUE_FROM_SETTING(setting, trackBar.Maximum, trackBar.Minimum);
        }

        /// <summary>
        /// Convert the trackbar value to the internal 0 - 10000 scale
        /// </summary>
        private int ValueToSetting(TrackBar trackBar)
        {
            if (trackBar == null)
                return 0;

            // Linear map of Minimum..Maximum onto 0..10000. With Minimum 0, Maximum 200 and Value
            // 50: 50 * 10000 / 200 = 2500. With Minimum -100, Maximum 100 and Value 0: 100 * 10000
            // / 200 = 5000.
            double diff = (double)(trackBar.Maximum - trackBar.Minimum);
            double inValue = 10000.0; // the max of the input range
            double newValue = (trackBar.Value - trackBar.Minimum) * inValue / diff;

            // Math.Round defaults to round-half-to-even, so 2.5 becomes 2 and 3.5 becomes 4.
            return (int)Math.Round(newValue);
        }

        private void CheckAudioSettings()
        {
            // Ask again what inputs are available
            int availableAudioInputs = 0;
            // The audio input lists are refreshed only when the query succeeds.
            if (Game.VideoCaptureApi.Device_GetAvailableAudioInputs(
                Game.Settings.CurrentDeviceIndex,
                out availableAudioInputs))
            {
                // mask the available inputs
                if (this.NewSelectedDeviceInput != null)
                    availableAudioInputs &= (int)this.NewSelectedDeviceInput.AudioInputFlags;
                // The lists use the mask after the AND. For example, available 0b0111 AND
                // device-input flags 0b0101 gives 0b0101, so only those inputs are offered.
                this.UpdateAudioInputs(
                    availableAudioInputs, this.NewSelectedAudioInput, this.NewSelectedSoundCardIdentifier);
            }

            // the analog gain applies to analog inputs and to embedded analog audio
            this.trackBarVolume.Enabled =
            (this.NewSelectedVideoInput != VideoCapture_VideoInput.HDMI || this.NewSelectedAudioInput == VideoCapture_AudioInput.Embedded_Analog);
        }

        ///<summary>
        ///Updates the format controls for the selected profile after changing profiles.
        ///</summary>
        private void UpdateFormatControls()
        {
            // Keeps the caller's currentlyInitializing state, so a call made during initialization
            // does not clear the flag early. The flag makes checkbox handlers skip device calls
            // while the boxes are set here.
            bool wasUpdating = currentlyInitializing;

            if (!wasUpdating)
            {
                currentlyInitializing = true;
            }
            // The 240, 360 and 480 profiles have no full frame rate, and 360 keeps the native
            // format.
            VideoCapture_VidEncProfile profile = this.NewSelectedVideoEncProfile;
            // The 240, 360 and 480 profiles count as small.
            bool smallProfile = (profile == VideoCapture_VidEncProfile.Profile_240 ||
                profile == VideoCapture_VidEncProfile.Profile_360 ||
                profile == VideoCapture_VidEncProfile.Profile_480);

            this.checkBoxEnableFullFrameRate.Enabled = !smallProfile;
            // Checked only when the profile allows full frame rate and currentEnableFullFrameRate
            // is set. A small profile always leaves it unchecked.
            this.checkBoxEnableFullFrameRate.Checked = !smallProfile && currentEnableFullFrameRate;
            this.checkBoxEnableInterlacedVideo.Enabled = (profile != VideoCapture_VidEncProfile.Profile_360);
            // Checked state always mirrors the inverse of currentPreserveNativeFormat, even when
            // the box is disabled for the 360 profile.
            this.checkBoxEnableInterlacedVideo.Checked = !currentPreserveNativeFormat;

            if (!wasUpdating)
                currentlyInitializing = false;
        }

        /// <summary>
        /// Gets the device info to display on the advanaced settings tab.
        /// </summary>
        private void UpdateDeviceInfo()
        {
            // Returns without touching any control if settings, a valid device index, the capture
            // sidebar or the label is missing.
            if (Game.Settings == null)
                return;

            if (Game.Settings.CurrentDeviceIndex < 0)
                return;

            if ( Game.UiManager.SidebarCapture == null )
               return;

            if (this.labelEgInfoText == null)
                return;

            // First build generic Name-ID-Buildversion
            StringBuilder deviceFriendlyName = new StringBuilder(256);
            Game.VideoCaptureApi.Device_GetName(
                Game.Settings.CurrentDeviceIndex,
                deviceFriendlyName,
                deviceFriendlyName.Capacity);

            // The default label text is the friendly name with COMPANY_NAME_SHORT removed and
            // trimmed.
            string deviceName = deviceFriendlyName.ToString().Replace(GameCaptureGlobals.COMPANY_NAME_SHORT, "").Trim();

            ushort vendorId = 0;
            ushort deviceId = 0;
            StringBuilder serial = new StringBuilder(256);
            StringBuilder firmware = new StringBuilder(256);
            StringBuilder driverVersion = new StringBuilder(256);
            StringBuilder driverDate = new StringBuilder(256);
            Game.VideoCaptureApi.Device_GetId(
                Game.Settings.CurrentDeviceIndex,
                out vendorId,
                out deviceId,
                serial,
                serial.Capacity);
            Game.VideoCaptureApi.Device_GetFirmwareVersion(
                Game.Settings.CurrentDeviceIndex,
                firmware,
                firmware.Capacity);
            Game.VideoCaptureApi.Device_GetDriverVersion(
                Game.Settings.CurrentDeviceIndex,
                driverVersion, driverVersion.Capacity,
                driverDate, driverDate.Capacity);
            // The tooltip carries the full identity string only when deviceId is positive;
            // otherwise it is cleared.
            if (deviceId > 0)
            {
                string deviceID = string.Format(GameCaptureGlobals.DEVICE_NAME_FORMAT, deviceFriendlyName.ToString(), deviceId, driverVersion, firmware.ToString());
                toolTips.SetToolTip(this.pictureBoxEgLogo, deviceID);
            }
            else
                toolTips.SetToolTip(this.pictureBoxEgLogo, "");

            // Then add test generator details
            if (this.m_format.HasValue && 
                this.m_CurrentVideoOutputFormat.HasValue && this.m_CurrentVideoOutputFormat.HasValue)
            {
                // When both format values are present, the label text becomes format-derived
                // details from the capture sidebar instead of the device name.
                string resolution = "";
                string scale = "";
                string bitrate = "";
                Game.UiManager.SidebarCapture.GetDeviceInfoText(
                    this.m_format.Value, this.m_CurrentVideoOutputFormat.Value, out resolution, out scale, out bitrate);
                deviceName = string.Format(Loc.GetString("#SETTINGS_ADVANCED_SERIAL_NUMBER_FORMAT_3"), 
                    resolution, scale, bitrate);
            }

            // Finally update the label text, tooltip, and icon
            this.labelEgInfoText.Text = deviceName;
            // The device type picks the logo; any type not listed gets the default image.
            VideoCapture_DeviceType deviceType =
                Game.VideoCaptureApi.Device_GetType(
                Game.Settings.CurrentDeviceIndex);

            if (deviceType == VideoCapture_DeviceType.GameCaptureHd60S)
                this.pictureBoxEgLogo.Image = GameCapture.Properties.Resources.Device_GameCaptureHd60S_Settings;
            else if (deviceType == VideoCapture_DeviceType.GameCaptureHd60)
                this.pictureBoxEgLogo.Image = GameCapture.Properties.Resources.Device_GameCaptureHD60_Settings;
            else if (deviceType == VideoCapture_DeviceType.GameCaptureHd60Pro)
                this.pictureBoxEgLogo.Image = GameCapture.Properties.Resources.Device_GameCaptureHD60Pro_Settings;
            else if (deviceType == VideoCapture_DeviceType.GameCapture4K)
                this.pictureBoxEgLogo.Image = GameCapture.Properties.Resources.Device_GameCapture4K60Pro_Settings;
            else if (deviceType == VideoCapture_DeviceType.CamLink ||
                     deviceType == VideoCapture_DeviceType.CamLink4K)
                this.pictureBoxEgLogo.Image = GameCapture.Properties.Resources.Device_CamLink_Settings;
            else
                this.pictureBoxEgLogo.Image = GameCapture.Properties.Resources.Device_GameCaptureHD_Settings;
        }

        /// <summary>
        /// Only removes the tab. Passing true does not add back a tab that was already removed.
        /// </summary>
        private void SetShowAdvancedSettings(bool show)
        {
            if (this.tabControlMain == null)
                return;
            if (this.tabPageAdvanced == null)
                return;

            if (show == false)
                this.tabControlMain.TabPages.Remove(this.tabPageAdvanced);
        }

        /// <summary>
        /// The separator panel shows only when both flags are true; &amp; on two bools is a logical
        /// AND that evaluates both.
        /// </summary>
        private void SetShowFirmwareUpdate(bool show, bool showSeparatorLine)
        {
            if (this.buttonUpdateFirmware == null)
                return;

            this.labelUpdateFirmwareCurrentStatus.Visible = show;
            this.buttonUpdateFirmware.Visible = show;
            this.panel1.Visible = show & showSeparatorLine;
        }

        /// <summary>
        /// The label and both radio buttons are shown or hidden together.
        /// </summary>
        private void SetShowColorRangeSettings(bool show)
        {
            if (this.labelColorRange == null)
                return;

            this.labelColorRange.Visible = show;
            this.radioButtonColorRangeFullRange.Visible = show;
            this.radioButtonColorRangeLimitedRange.Visible = show;
        }
        #endregion
    }
}
