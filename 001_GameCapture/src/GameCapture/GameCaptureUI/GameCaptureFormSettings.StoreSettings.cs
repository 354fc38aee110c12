/*
 * Copies the settings form's capture, sharing, advanced and hotkey controls into Game.Settings and
 * pushes some of the changed values to the capture API. Each tab follows the same pattern: an
 * InitControls method loads settings into controls, a SettingsChanged method compares controls
 * with settings, and a StoreSettings method writes them back. Control event handlers either
 * forward to checkBox_CheckedChanged or call CheckForChanges, which enables buttonOk whenever any
 * tab differs from the stored settings. The shared m_isLoading flag silences these handlers while
 * the code itself changes a control, so reverting a checkbox does not re-run its checks.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Timers;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.AutoUpdate;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;


namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormSettings : Form
    {
        #region store form settings
        /// <summary>
        /// Writes the capture tab back to Game.Settings. It returns true when timeshift, stream
        /// command, or (on a device with a hardware encoder) the decoder mode changed. The out flag
        /// becomes true when encoder mode or GPU, quality, or parameters changed on a device
        /// without a hardware encoder. Directory changes raise neither flag.
        /// </summary>
        private bool StoreSettings_Capture(out bool updateEncoderSettings)
        {
            // The out parameter has to be assigned before the early return below, so it is set
            // first.
            updateEncoderSettings = false;

            // With no settings object nothing is written and both results stay false.
            if (Game.Settings == null) return false;

            bool settingsChanged = false;
            // Queried once for the current device index, this decides which flag an encoder or
            // decoder change raises. For example, with a hardware encoder, moving quality from 5
            // to 7 stores 7 but leaves updateEncoderSettings false.
            bool newHasHardwareEncoder = Game.VideoCaptureApi.Device_HasHardwareEncoder(Game.Settings.CurrentDeviceIndex);

            // A new library directory clears the stored clip, group and menu property selections,
            // so no selection from the previous directory remains. The API then receives
            // Game.Settings.LibraryDirectory, read after the assignment.
            if (Game.Settings.Capture_LibraryDirectory != textBoxLibraryLocation.Text)
            {
                Game.Settings.Capture_LibraryDirectory = textBoxLibraryLocation.Text;
                Game.Settings.Edit_SelectedLibraryClip = "";
                Game.Settings.Edit_SelectedLibraryGroup = "";
                Game.Settings.Edit_SelectedMenuPropertyId = "";
                Game.VideoCaptureApi.Library_SetDirectoryPath(Game.Settings.LibraryDirectory);
            }
            // Export and snapshot directories are stored when they differ, without setting either
            // result flag.
            if (Game.Settings.Capture_VideoExportDirectory != textBoxClipLocation.Text)
            {
                Game.Settings.Capture_VideoExportDirectory = textBoxClipLocation.Text;
            }
            if (Game.Settings.Capture_SnapshotDirectory != textBoxScreenshotLocation.Text)
            {
                Game.Settings.Capture_SnapshotDirectory = textBoxScreenshotLocation.Text;
            }
            if (Game.Settings.Application_EnableTimeshift != checkBoxEnableTimeshift.Checked)
            {
                Game.Settings.Application_EnableTimeshift = checkBoxEnableTimeshift.Checked;
                settingsChanged = true;
            }
            // The control bar is updated live only when both UiManager and its ControlBar exist.
            // The stored value changes either way.
            if (Game.Settings.Application_EnableStreamCommand != checkboxEnableStreamCommand.Checked)
            {
                Game.Settings.Application_EnableStreamCommand = checkboxEnableStreamCommand.Checked;
                if ((Game.UiManager != null) && (Game.UiManager.ControlBar != null))
                    Game.UiManager.ControlBar.EnableStreamCommandUI(checkboxEnableStreamCommand.Checked, false);
                settingsChanged = true;
            }
            // The encoder combo is read only while enabled. A disabled combo, or a selection that
            // is not a ComboBoxCodecItem, leaves mode and GPU index as they were.
            if (comboBoxStreamingEncoder.Enabled)
            {
                ComboBoxCodecItem codec = comboBoxStreamingEncoder.SelectedItem as ComboBoxCodecItem;
                if (codec != null)
                {
                    // A change in either mode or GPU index stores both values together.
                    if (Game.Settings.StreamingVideoEncoderMode != codec.desc.mode.encoderMode || Game.Settings.StreamingVideoEncoderGpuIndex != codec.desc.gpuIndex)
                    {
                        Game.Settings.StreamingVideoEncoderMode = codec.desc.mode.encoderMode;
                        Game.Settings.StreamingVideoEncoderGpuIndex = codec.desc.gpuIndex;
                        if (!newHasHardwareEncoder)
                            updateEncoderSettings = true;
                    }
                }
            }
            if (Game.Settings.StreamingVideoEncoderQuality != trackBarStreamingEncoderQuality.Value)
            {
                Game.Settings.StreamingVideoEncoderQuality = trackBarStreamingEncoderQuality.Value;
                if (!newHasHardwareEncoder)
                    updateEncoderSettings = true;
            }
            // The text of textBoxNvidiaEncoderArguments is what gets stored as the streaming
            // encoder parameters.
            if (Game.Settings.StreamingVideoEncoderParameters != textBoxNvidiaEncoderArguments.Text)
            {
                Game.Settings.StreamingVideoEncoderParameters = textBoxNvidiaEncoderArguments.Text;
                if (!newHasHardwareEncoder)
                    updateEncoderSettings = true;
            }
            // The decoder is applied to the API for H264 before the setting is stored. It counts
            // as a reported change only when the device has a hardware encoder.
            if (comboBoxStreamingDecoder.Enabled)
            {
                var codec = comboBoxStreamingDecoder.SelectedItem as ComboBoxCodecItem;
                if (codec != null)
                {
                    if (Game.Settings.StreamingVideoDecoderMode != codec.desc.mode.decoderMode)
                    {
                        Api.SetDecoderMode(ES_VIDEO_CODEC_TYPE.ES_VIDEO_CODEC_H264, codec.desc.mode.decoderMode);
                        Game.Settings.StreamingVideoDecoderMode = codec.desc.mode.decoderMode;
                        if (newHasHardwareEncoder)
                            settingsChanged = true;
                    }
                }
            }

            return settingsChanged;
        }

        /// <summary>
        /// Each location button passes the current text to ChangeSaveLocationDialog and writes the
        /// result back. The second argument is true only for the library location. CheckForChanges
        /// then re-evaluates the OK button.
        /// </summary>
        void buttonChangeLibraryLocation_Click(object sender, EventArgs e)
        {
            var path = textBoxLibraryLocation.Text;
            textBoxLibraryLocation.Text = ChangeSaveLocationDialog(path, true);
            CheckForChanges();
        }
        void buttonChangeVideoExportLocation_Click(object sender, EventArgs e)
        {
            var path = textBoxClipLocation.Text;
            textBoxClipLocation.Text = ChangeSaveLocationDialog(path, false);
            CheckForChanges();
        }
        void buttonChangeSnapshotLocation_Click(object sender, EventArgs e)
        {
            var path = textBoxScreenshotLocation.Text;
            textBoxScreenshotLocation.Text = ChangeSaveLocationDialog(path, false);
            CheckForChanges();
        }

        /// <summary>
        /// Forwards to the shared checkbox handler, as most checkbox handlers in this form do.
        /// </summary>
        void checkBoxEnableTimeshift_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }
        /// <summary>
        /// Validates turning on stream command in three steps: software encoding performance,
        /// stream command performance, then a network provider conflict. A failed step can revert
        /// the checkbox. The method returns at once while m_isLoading is set, which is how the
        /// reverts below avoid re-entering it.
        /// </summary>
        void checkboxEnableStreamCommand_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading) return;

            bool isValid = true;
            string nonIFS_LSP = null;
            // The performance test uses 60 fps when Device_EnableFullFrameRate is set, otherwise
            // 30 fps. Unchecking the box always passes this test.
            if (checkboxEnableStreamCommand.Checked && !Game.IsPerformanceSufficient_SoftwareEncoding(Game.Settings.Device_VideoEncoderProfile, Game.Settings.Device_EnableFullFrameRate ? 60.0 : 30.0))
                isValid = false;

            if (!isValid)
            {
                AdvancedMessageBox.Show("", Loc.GetString("str_insufficient_performance_notification_title"), Loc.GetString("str_insufficient_performance_recording_notification_text"), Loc.GetString("str_continue_anyway"), MessageBoxIcon.Exclamation);
                // m_isLoading is raised around the uncheck so the CheckedChanged event it triggers
                // returns immediately. The return then skips CheckForChanges.
                m_isLoading = true;
                checkboxEnableStreamCommand.Checked = false;
                m_isLoading = false;
                return;
            }

            if (checkboxEnableStreamCommand.Checked && !Game.IsPerformanceSufficient_StreamCommand())
            {
                // Only Cancel reverts the checkbox. Any other result keeps it checked and
                // continues to the conflict check.
                var result = AdvancedMessageBox.Show("", Loc.GetString("str_insufficient_performance_notification_title"), Loc.GetString("str_insufficient_performance_hw_encoder_notitification"), Loc.GetString("str_continue"), Loc.GetString("str_cancel"), MessageBoxIcon.Exclamation, false);
                if (result == DialogResult.Cancel)
                {
                    m_isLoading = true;
                    checkboxEnableStreamCommand.Checked = false;
                    m_isLoading = false;
                    return;
                }
            }

            // When a conflicting provider is detected, its name comes back through nonIFS_LSP.
            if (checkboxEnableStreamCommand.Checked && Obvoto.BaseClasses.Win32.DetectNonIFS_LSP(out nonIFS_LSP))
            {
                var au = new AutoUpdate(Game.Settings.Application_Language);
                au.thirdPartySettingsUrl = GameCaptureGlobals.THIRD_PARTY_SETTINGS_URL;
                string producerName;
                // The first space-separated word of the detected name is the lookup key for a
                // producer name, e.g. "Abc Def" looks up "Abc". If no value is found, the whole
                // detected name is shown instead.
                bool hasValue = au.GetConfigData(Constants.VarName.ThirdPartySoftware, nonIFS_LSP.Split(' ')[0], out producerName);
                if (!hasValue)
                    producerName = nonIFS_LSP;

                // The title is formatted with the long product name and the message with the
                // producer name.
                string title = String.Format(Loc.GetString("str_hardware_encoding_system_conflict_notification_title"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                string message = String.Format(Loc.GetString("str_hardware_encoding_system_conflict_notification_text"), producerName);
                var dResult = AdvancedMessageBox.ShowYesNoCancel(GameCaptureGlobals.PRODUCT_NAME_LONG,
                    title, message,
                    Loc.GetString("str_update_now"),
                    Loc.GetString("str_update_later"), "", MessageBoxIcon.Exclamation, true, "str_hardware_encoding_system_conflict_notification_text", false);
                // Yes unchecks the box under the m_isLoading guard. Any other answer leaves it
                // checked.
                if (dResult == DialogResult.Yes)
                {
                    m_isLoading = true;
                    checkboxEnableStreamCommand.Checked = false;
                    m_isLoading = false;
                }
            }
            // Reached after a passed check, a continued warning, or a handled conflict, so the OK
            // button reflects the final checkbox state.
            CheckForChanges();
        }

        /// <summary>
        /// Opens the hardware acceleration help page in the current UI language.
        /// </summary>
        private void labelCodecDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Game.OpenHelpUrl(HelpLinkType.HardwareAcceleration, Loc.GetLanguageCode());
        }
        #endregion

        #region store form settings tab Sharing
        /// <summary>
        /// Loads the sharing tab. The three export-mode fields take the FileExport provider's
        /// values, and InitListView_Sharing then fills the share action list.
        /// </summary>
        void InitControls_Sharing()
        {
            if (Game.Settings == null)
                return;

            checkBoxAutoExport.Checked = Game.Settings.Edit_ExportAfterRecording;
            checkBoxEnable1080p.Checked = Game.Settings.Edit_Enable1080pExport;
            exportModeLiveCommentaryF = Game.Settings.Edit_GetLiveCommentaryExportMode(VideoCapture_ShareProvider.FileExport);
            exportModeSoundCaptureF = Game.Settings.Edit_GetSoundCaptureExportMode(VideoCapture_ShareProvider.FileExport);
            exportModeWebcamF = Game.Settings.Edit_GetWebcamExportMode(VideoCapture_ShareProvider.FileExport);
            upDownMaxSimultaneousExports.Value = Game.Settings.Edit_NumberOfSimultaneousExports;
            InitListView_Sharing();
        }
        /// <summary>
        /// Returns true at the first difference between sharing controls or export-mode fields and
        /// Game.Settings.
        /// </summary>
        bool SettingsChanged_Sharing()
        {
            if (Game.Settings == null)
                return false;

            if (Game.Settings.Edit_ExportAfterRecording != checkBoxAutoExport.Checked)
                return true;
            if (Game.Settings.Edit_Enable1080pExport != checkBoxEnable1080p.Checked)
                return true;
            if (exportModeLiveCommentaryF != Game.Settings.Edit_GetLiveCommentaryExportMode(VideoCapture_ShareProvider.FileExport))
                return true;
            if (exportModeSoundCaptureF != Game.Settings.Edit_GetSoundCaptureExportMode(VideoCapture_ShareProvider.FileExport))
                return true;
            if (exportModeWebcamF != Game.Settings.Edit_GetWebcamExportMode(VideoCapture_ShareProvider.FileExport))
                return true;
            // Each list item's Tag must hold a VideoCapture_ShareProvider; the cast would throw
            // for anything else.
            foreach (ListViewItem item in listViewShareActions.Items)
            {
                if (item.Checked != Game.Settings.GetEnableShareAction((VideoCapture_ShareProvider)item.Tag))
                    return true;
            }
            // The up/down Value is compared directly with the stored export count.
            bool numberOfSimultaneousExportsChanged = (upDownMaxSimultaneousExports.Value != Game.Settings.Edit_NumberOfSimultaneousExports);
            return numberOfSimultaneousExportsChanged;
        }
        /// <summary>
        /// Writes the sharing tab back unconditionally, apart from share actions and export count.
        /// The settingsChanged flag is not raised anywhere in this method.
        /// </summary>
        bool StoreSettings_Sharing()
        {
            if (Game.Settings == null)
                return false;

            bool settingsChanged = false;
            {
                Game.Settings.Edit_ExportAfterRecording = checkBoxAutoExport.Checked;
                Game.Settings.Edit_Enable1080pExport = checkBoxEnable1080p.Checked;
                // Each export mode is written to both FileExport and FileExportProgressive, but it
                // is read back only from FileExport, so both providers end up with the same mode.
                Game.Settings.Edit_SetLiveCommentaryExportMode(VideoCapture_ShareProvider.FileExport, exportModeLiveCommentaryF);
                Game.Settings.Edit_SetLiveCommentaryExportMode(VideoCapture_ShareProvider.FileExportProgressive, exportModeLiveCommentaryF);
                Game.Settings.Edit_SetSoundCaptureExportMode(VideoCapture_ShareProvider.FileExport, exportModeSoundCaptureF);
                Game.Settings.Edit_SetSoundCaptureExportMode(VideoCapture_ShareProvider.FileExportProgressive, exportModeSoundCaptureF);
                Game.Settings.Edit_SetWebcamExportMode(VideoCapture_ShareProvider.FileExport, exportModeWebcamF);
                Game.Settings.Edit_SetWebcamExportMode(VideoCapture_ShareProvider.FileExportProgressive, exportModeWebcamF);
                
                bool changedShareActions = false;
                foreach (ListViewItem item in listViewShareActions.Items)
                {
                    if (item.Checked != Game.Settings.GetEnableShareAction((VideoCapture_ShareProvider)item.Tag))
                    {
                        Game.Settings.SetEnableShareAction((VideoCapture_ShareProvider)item.Tag, item.Checked);
                        changedShareActions = true;
                    }
                }
                // The sidebar's share view is refreshed only when at least one share action
                // changed and the sidebar exists.
                if(changedShareActions)
                {
                    if (Game.UiManager.SidebarEdit != null)
                        Game.UiManager.SidebarEdit.UpdateShareView();
                }

                // The up/down Value is cast to int. The API is told the new maximum only when the
                // count actually changes.
                if (Game.Settings.Edit_NumberOfSimultaneousExports != (int)upDownMaxSimultaneousExports.Value)
                {
                    Game.Settings.Edit_NumberOfSimultaneousExports = (int)upDownMaxSimultaneousExports.Value;
                    Game.VideoCaptureApi.SetMaxNumberOfExports(Game.Settings.Edit_NumberOfSimultaneousExports);
                }
            }

            return settingsChanged;
        }
        void checkBoxAutoExport_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }

        void checkBoxLiveCommentaryIncludeInVideo_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }
        void checkBoxLiveCommentaryExportToSeparateFile_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }

        void checkBoxSoundCaptureIncludeInVideo_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }
        void checkBoxSoundCaptureExportToSeparateFile_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Checks m_isLoading and calls CheckForChanges directly instead of forwarding to the
        /// shared checkbox handler.
        /// </summary>
        void checkBoxOverlaysIncludeInVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            CheckForChanges();
        }

        /// <summary>
        /// Same guard-then-recheck pattern as the overlays checkbox.
        /// </summary>
        void checkBoxWebcamExportToSeparateFile_CheckedChanged(object sender, EventArgs e)
        {
            if (m_isLoading)
                return;
            CheckForChanges();
        }

        void checkBoxEnable1080p_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }

        /// <summary>
        /// The m_isLoading guard keeps item checks made while the list is being filled from
        /// re-evaluating the OK button.
        /// </summary>
        private void listViewShareActions_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (m_isLoading)
                return;
            CheckForChanges();
        }

        #endregion

        #region store form settings tab Advanced
        /// <summary>
        /// Loads the advanced tab. Both frame compensation boxes are enabled only when the stored
        /// GOP cache setting is on.
        /// </summary>
        void InitControls_Advanced()
        {
            if (Game.Settings == null)
                return;

            checkBoxEnableGopCache.Checked = Game.Settings.Edit_EnableGopCacheForExport;
            checkBoxVideoFrameCompensation.Checked = Game.Settings.Edit_Export_VideoFrameCompensation;
            checkBoxAudioFrameCompensation.Checked = Game.Settings.Edit_Export_AudioFrameCompensation;
            checkBoxNvidiaMobileCompatibility.Checked = Game.Settings.Preview_ForceYUY2;
            checkBoxLEDAnimations.Checked = Game.Settings.LEDAnimations_PlayApplicationAnimations;
            checkBoxVideoFrameCompensation.Enabled = Game.Settings.Edit_EnableGopCacheForExport;
            checkBoxAudioFrameCompensation.Enabled = Game.Settings.Edit_EnableGopCacheForExport;
        }
        /// <summary>
        /// Returns true at the first advanced checkbox that differs from Game.Settings. The audio
        /// frame compensation comparison is the final result.
        /// </summary>
        bool SettingsChanged_Advanced()
        {
            if (Game.Settings == null)
                return false;

            if (Game.Settings.Preview_ForceYUY2 != checkBoxNvidiaMobileCompatibility.Checked)
                return true;
            if (Game.Settings.LEDAnimations_PlayApplicationAnimations != checkBoxLEDAnimations.Checked)
                return true;
            if (Game.Settings.Edit_EnableGopCacheForExport != checkBoxEnableGopCache.Checked)
                return true;
            if (Game.Settings.Edit_Export_VideoFrameCompensation != checkBoxVideoFrameCompensation.Checked)
                return true;
            bool changedExportSettings = ((Game.Settings.Edit_Export_AudioFrameCompensation != checkBoxAudioFrameCompensation.Checked));
            return changedExportSettings;
        }
        /// <summary>
        /// A YUY2 change is sent to Api.SetForceYUY2 before it is stored, and it is the only change
        /// that makes this method return true. An LED animation change is pushed to the capture
        /// API, while GOP cache and frame compensation are only stored.
        /// </summary>
        bool StoreSettings_Advanced()
        {
            if (Game.Settings == null)
                return false;

            bool settingsChanged = false;
            {
                if (Game.Settings.Preview_ForceYUY2 != checkBoxNvidiaMobileCompatibility.Checked)
                {
                    Api.SetForceYUY2(checkBoxNvidiaMobileCompatibility.Checked);
                    Game.Settings.Preview_ForceYUY2 = checkBoxNvidiaMobileCompatibility.Checked;
                    settingsChanged = true;
                }
                if (Game.Settings.LEDAnimations_PlayApplicationAnimations != checkBoxLEDAnimations.Checked)
                {
                    Game.VideoCaptureApi.PlayApplicationAnimations(checkBoxLEDAnimations.Checked);
                    Game.Settings.LEDAnimations_PlayApplicationAnimations = checkBoxLEDAnimations.Checked;
                }
                if (Game.Settings.Edit_EnableGopCacheForExport != checkBoxEnableGopCache.Checked)
                    Game.Settings.Edit_EnableGopCacheForExport = checkBoxEnableGopCache.Checked;
                if (Game.Settings.Edit_Export_VideoFrameCompensation != checkBoxVideoFrameCompensation.Checked)
                    Game.Settings.Edit_Export_VideoFrameCompensation = checkBoxVideoFrameCompensation.Checked;
                if (Game.Settings.Edit_Export_AudioFrameCompensation != checkBoxAudioFrameCompensation.Checked)
                    Game.Settings.Edit_Export_AudioFrameCompensation = checkBoxAudioFrameCompensation.Checked;
            }
            return settingsChanged;
        }
        /// <summary>
        /// Enables the frame compensation boxes from the live GOP cache checkbox state, not from
        /// stored settings.
        /// </summary>
        void checkBoxEnableGopCache_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);

            checkBoxVideoFrameCompensation.Enabled = checkBoxEnableGopCache.Checked;
            checkBoxAudioFrameCompensation.Enabled = checkBoxEnableGopCache.Checked;
        }
        void checkBoxVideoFrameCompensation_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }
        void checkBoxAudioFrameCompensation_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }
        void checkBoxNvidiaMobileCompatibility_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_CheckedChanged(sender, e);
        }
        #endregion

        #region store form settings tab Hotkeys
        /// <summary>
        /// Each hotkey box shows its localized key string and falls back to a "no hotkey"
        /// suggestion text. The m_hotkey fields hold the pending Keys values that the compare and
        /// store methods use.
        /// </summary>
        void InitControls_Hotkeys()
        {
            if (Game.Settings == null)
                return;

            textBoxHotkeyRecord.Text = GetLocalizedHotkeyString(Game.Settings.Hotkey_ToggleRecording, false);
            m_hotkeyToggleRecording = Game.Settings.Hotkey_ToggleRecording;
            textBoxHotkeyRecord.SuggestionText = Loc.GetString("str_no_hotkey");

            textBoxHotkeyScreenshot.Text = GetLocalizedHotkeyString(Game.Settings.Hotkey_TakeScreenshot, false);
            m_hotkeyTakeScreenshot = Game.Settings.Hotkey_TakeScreenshot;
            textBoxHotkeyScreenshot.SuggestionText = Loc.GetString("str_no_hotkey");

            labelHotkeyQuickCapture.Text = Loc.GetString("str_devices_quick_capture_duration");
            textBoxHotkeyQuickCapture.Text = GetLocalizedHotkeyString(Game.Settings.Hotkey_QuickCapture, false);
            m_hotkeyQuickCapture = Game.Settings.Hotkey_QuickCapture;
            textBoxHotkeyQuickCapture.SuggestionText = Loc.GetString("str_no_hotkey");

            textBoxHotkeyToggleLiveCommentary.Text = GetLocalizedHotkeyString(Game.Settings.Hotkey_ToggleLiveCommentary, false);
            m_hotkeyToggleLiveCommentary = Game.Settings.Hotkey_ToggleLiveCommentary;
            textBoxHotkeyToggleLiveCommentary.SuggestionText = Loc.GetString("str_no_hotkey");
        }
        /// <summary>
        /// Compares the pending hotkey fields, not the text boxes, with the stored hotkeys.
        /// </summary>
        bool SettingsChanged_Hotkeys()
        {
            if (Game.Settings == null)
                return false;

            if (Game.Settings.Hotkey_ToggleRecording != m_hotkeyToggleRecording)
                return true;
            if (Game.Settings.Hotkey_TakeScreenshot != m_hotkeyTakeScreenshot)
                return true;
            if (Game.Settings.Hotkey_QuickCapture != m_hotkeyQuickCapture)
                return true;
            // A selection index of -1 means nothing is chosen and the quick capture duration is
            // left out of the comparison; otherwise the index selects the matching entry of QuickCaptureSeconds.
            if(comboBoxQuickCaptureDuration.SelectedIndex > -1)
            {
                // The stored seconds value is cast to int before comparing it with the
                // QuickCaptureSeconds entry at the selected index.
                if ((int)Game.Settings.Capture_QuickCaptureSeconds != QuickCaptureSeconds[comboBoxQuickCaptureDuration.SelectedIndex])
                    return true;
            }
            return (Game.Settings.Hotkey_ToggleLiveCommentary != m_hotkeyToggleLiveCommentary);
        }
        /// <summary>
        /// Copies the pending hotkeys and the selected quick capture duration into settings. The
        /// duration is cast to ulong. The returned flag is not raised in this method.
        /// </summary>
        bool StoreSettings_Hotkeys()
        {
            if (Game.Settings == null)
                return false;

            bool settingsChanged = false;
            {
                if (Game.Settings.Hotkey_ToggleRecording != m_hotkeyToggleRecording)
                    Game.Settings.Hotkey_ToggleRecording = m_hotkeyToggleRecording;
                if (Game.Settings.Hotkey_TakeScreenshot != m_hotkeyTakeScreenshot)
                    Game.Settings.Hotkey_TakeScreenshot = m_hotkeyTakeScreenshot;
                if (Game.Settings.Hotkey_QuickCapture != m_hotkeyQuickCapture)
                    Game.Settings.Hotkey_QuickCapture = m_hotkeyQuickCapture;
                if (comboBoxQuickCaptureDuration.SelectedIndex > -1)
                    if ((int)Game.Settings.Capture_QuickCaptureSeconds != QuickCaptureSeconds[comboBoxQuickCaptureDuration.SelectedIndex])
                        Game.Settings.Capture_QuickCaptureSeconds = (ulong)QuickCaptureSeconds[comboBoxQuickCaptureDuration.SelectedIndex];

                if (Game.Settings.Hotkey_ToggleLiveCommentary != m_hotkeyToggleLiveCommentary)
                    Game.Settings.Hotkey_ToggleLiveCommentary = m_hotkeyToggleLiveCommentary;
            }
            return settingsChanged;
        }
        /// <summary>
        /// Restores the text boxes from the pending hotkey fields, not from Game.Settings.
        /// </summary>
        void ShowOriginalHotkeys()
        {
            textBoxHotkeyRecord.Text = GetLocalizedHotkeyString(m_hotkeyToggleRecording, false);
            textBoxHotkeyScreenshot.Text = GetLocalizedHotkeyString(m_hotkeyTakeScreenshot, false);
            textBoxHotkeyQuickCapture.Text = GetLocalizedHotkeyString(m_hotkeyQuickCapture, false);
            textBoxHotkeyToggleLiveCommentary.Text = GetLocalizedHotkeyString(m_hotkeyToggleLiveCommentary, false);
        }

        /// <summary>
        /// Records a new quick capture hotkey from a key press. Escape or Delete turns the
        /// combination into Keys.None.
        /// </summary>
        void textBoxHotkeyQuickCapture_KeyDown(object sender, KeyEventArgs e)
        {
            var k = e.KeyData;
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Delete)
                k = Keys.None;

            // Masking with Keys.KeyCode removes the modifier bits, so Ctrl+Shift+F5 leaves F5.
            Keys mainKey = k & Keys.KeyCode;

            // The text is shown before validation, so a modifier-only press stays visible while
            // the field is left unchanged.
            textBoxHotkeyQuickCapture.Text = GetLocalizedHotkeyString(k, true);

            // A combination already in use clears the box, shows the error as suggestion text and
            // keeps the previous pending hotkey.
            if (IsAlreadyHotkey(k))
            {
                textBoxHotkeyQuickCapture.SuggestionText = Loc.GetString("str_hotkey_error_already_used");
                textBoxHotkeyQuickCapture.Text = "";
                return;
            }
            else if (IsMainkeyModifier(mainKey))
            {
                return;
            }

            // Only a non-modifier key that is not already in use becomes the pending hotkey and
            // re-evaluates the OK button.
            m_hotkeyQuickCapture = k;
            CheckForChanges();
        }
        #endregion

        #region check for changes
        /// <summary>
        /// Every tab comparison runs, because each |= line is evaluated on its own. The OK button
        /// is enabled exactly when at least one tab differs from the stored settings.
        /// </summary>
        bool CheckForChanges()
        {
            bool dirty = false;

            // check all settings
            dirty |= SettingsChanged_General();
            dirty |= SettingsChanged_Capture();
            dirty |= SettingsChanged_Sharing();
            dirty |= SettingsChanged_Advanced();
            dirty |= SettingsChanged_Hotkeys();

            // enable disable apply button
            buttonOk.Enabled = dirty;

            return dirty;
        }
        #endregion

        #region helper
        /// <summary>
        /// Enables or disables the live commentary and sound capture checkboxes, touching each only
        /// if it exists. Disabling sets both export-mode fields to 0. Enabling reloads them from
        /// the FileExport settings, which replaces any pending edits.
        /// </summary>
        void EnableSeparateAudioTracks(bool enable)
        {
            if(checkBoxLiveCommentaryIncludeInVideo != null)
                checkBoxLiveCommentaryIncludeInVideo.Enabled = enable;
            if (checkBoxLiveCommentaryExportToSeparateFile != null)
                checkBoxLiveCommentaryExportToSeparateFile.Enabled = enable;
            if (checkBoxSoundCaptureIncludeInVideo != null)
                checkBoxSoundCaptureIncludeInVideo.Enabled = enable;
            if (checkBoxSoundCaptureExportToSeparateFile != null)
                checkBoxSoundCaptureExportToSeparateFile.Enabled = enable;
            exportModeLiveCommentaryF = (enable) ? Game.Settings.Edit_GetLiveCommentaryExportMode(VideoCapture_ShareProvider.FileExport) : 0;
            exportModeSoundCaptureF = (enable) ? Game.Settings.Edit_GetSoundCaptureExportMode(VideoCapture_ShareProvider.FileExport) : 0;
        }
        /// <summary>
        /// Makes part of a link label's text clickable. It tries an exact match first, then a
        /// lowercase match, e.g. Text "Read More" with "more" finds index 5 and yields LinkArea(5,
        /// 4). If neither search finds the text, LinkArea is left unchanged.
        /// </summary>
        private static void InitLinkLabel(ref LinkLabel linkLabel, string linkAreaText)
        {
            int startIndex = linkLabel.Text.IndexOf(linkAreaText);
            if (startIndex < 0)
                startIndex = linkLabel.Text.ToLower().IndexOf(linkAreaText.ToLower());
            if (startIndex >= 0)
                linkLabel.LinkArea = new LinkArea(startIndex, linkAreaText.Length);
        }
        #endregion
    }
}
