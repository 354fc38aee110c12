using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Localization;
using Obvoto.VideoCapture;
using Microsoft.ApplicationInsights;

using GameCapture.Properties;
using Microsoft.ApplicationInsights.DataContracts;

using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    /// The settings window for configuring the capture application.
    /// </summary>
    public partial class GameCaptureFormSettings : Form
    {
        /// <summary>
        /// Initializes the encoder combo box.
        /// </summary>
        /// <param name="encoders">Detected encoder list from video capture.</param>
        private void InitComboBox_Encoder(List<ES_VIDEO_CODEC_DESCRIPTION> encoders = null)
        {
            if (null == this.comboBoxStreamingEncoder)
                return;

            this.comboBoxStreamingEncoder.Items.Clear();

            if (null != encoders)
            {
                foreach (var i in encoders)
                {
                    var e = (ES_VIDEO_CODEC_DESCRIPTION)i;
                    // Unless the stored setting asks for every encoder, these three modes are
                    // never listed.
                    if (false == Game.Settings.StreamingShowAllVideoEncoders)
                    {
                        if (e.mode.encoderMode == VIDEO_CAPTURE_VID_ENC_MODE.DM1080pAMD)
                            continue;
                        if (e.mode.encoderMode == VIDEO_CAPTURE_VID_ENC_MODE.DM1080pIntel)
                            continue;
                        if (e.mode.encoderMode == VIDEO_CAPTURE_VID_ENC_MODE.Main_Nvidia_Cba)
                            continue;
                    }

                    var item = new ComboBoxCodecItem(e, true);
                    this.comboBoxStreamingEncoder.Items.Add(item);
                }
            }

            // Selection only runs when some encoder is left after filtering; an empty list keeps
            // no selection.
            if (0 < this.comboBoxStreamingEncoder.Items.Count)
            {
                // Prefer the stored encoder on the stored GPU, then the stored encoder on any GPU.
                bool found = this.SelectEncoder(Game.Settings.StreamingVideoEncoderMode, Game.Settings.StreamingVideoEncoderGpuIndex);
                // Falls back to the same mode on any GPU when the stored GPU no longer offers it.
                if (!found)
                    found = this.SelectEncoder(Game.Settings.StreamingVideoEncoderMode);

                if (!found && 0 < this.comboBoxStreamingEncoder.Items.Count)
                    this.comboBoxStreamingEncoder.SelectedIndex = 0;
            }

            // The combo is locked when there is nothing to choose from (one item or none) and
            // while capturing or streaming.
            bool enabled = (1 < this.comboBoxStreamingEncoder.Items.Count);
            if (Game.CaptureStateManager.HasState(StateCapture.Capturing))
                enabled = false;
            if (Game.CaptureStateManager.HasState(StateCapture.Streaming))
                enabled = false;
            this.comboBoxStreamingEncoder.Enabled = enabled;
        }

        /// <summary>
        /// Selects the encoder with the given mode in the encoder combo box.
        /// </summary>
        /// <param name="mode">Encoder mode.</param>
        /// <param name="gpuIndex">GPU index, or a negative value to accept any GPU.</param>
        /// <returns>True if a matching encoder was selected.</returns>
        private bool SelectEncoder(VIDEO_CAPTURE_VID_ENC_MODE mode, int gpuIndex = -1)
        {
            foreach (ComboBoxCodecItem item in this.comboBoxStreamingEncoder.Items)
            {
                if (item.desc.mode.encoderMode == mode)
                {
                    // A negative gpuIndex skips the GPU check, so the first item with the mode
                    // wins.
                    if (gpuIndex < 0 || item.desc.gpuIndex == gpuIndex)
                    {
                        this.comboBoxStreamingEncoder.SelectedItem = item;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Updates the label showing the encoder preset for the selected quality.
        /// </summary>
        private void UpdateEncoderQualityText()
        {
            if (null == this.labelStreamingCodecDescription)
                return;
            if (null == this.comboBoxStreamingEncoder)
                return;
            if (null == this.trackBarStreamingEncoderQuality)
                return;

            string text = "";
            // The preset text is shown only when the encoder combo is enabled and set to x264.
            // Every other case clears the label.
            if (this.comboBoxStreamingEncoder.Enabled)
            {
                var item = this.comboBoxStreamingEncoder.SelectedItem as ComboBoxCodecItem;
                if (null != item)
                {
                    if (item.desc.mode.encoderMode == VIDEO_CAPTURE_VID_ENC_MODE.Main_x264)
                    {
                        text = Game.VideoCaptureApi.Streaming_Getx264EncoderPreset(this.trackBarStreamingEncoderQuality.Value);
                        // Only capitalises strings of two or more characters. For example
                        // "veryfast" becomes "Veryfast"; a one-character preset is shown as it is.
                        if (null != text && 1 < text.Length)
                        {
                            text = Char.ToUpper(text[0]).ToString() + text.Substring(1);
                            text = String.Format("{0}", text);
                        }
                    }
                }
            }

            if (text != this.labelStreamingCodecDescription.Text)
                this.labelStreamingCodecDescription.Text = text;
        }

        /// <summary>
        /// Initializes the 264 decoder combo box.
        /// </summary>
        /// <param name="decoders">Detected decoder list from video capture.</param>
        private void InitComboBox_Decoder(List<ES_VIDEO_CODEC_DESCRIPTION> decoders = null)
        {
            if (null == this.comboBoxStreamingDecoder)
                return;

            this.comboBoxStreamingDecoder.Items.Clear();

            if (null != decoders)
            {
                foreach (var i in decoders)
                    this.comboBoxStreamingDecoder.Items.Add(new ComboBoxCodecItem(i, false));
            }

            if (0 < this.comboBoxStreamingDecoder.Items.Count)
            {
                bool found = false;
                foreach (ComboBoxCodecItem i in this.comboBoxStreamingDecoder.Items)
                {
                    // Decoders are matched by mode only, with no GPU check.
                    if (i.desc.mode.decoderMode == Game.Settings.StreamingVideoDecoderMode)
                    {
                        this.comboBoxStreamingDecoder.SelectedItem = i;
                        found = true;
                        break;
                    }
                }

                if (!found && 0 < this.comboBoxStreamingDecoder.Items.Count)
                    this.comboBoxStreamingDecoder.SelectedIndex = 0;
            }

            // Locked under the same rules as the encoder combo.
            bool enabled = (1 < this.comboBoxStreamingDecoder.Items.Count);
            if (Game.CaptureStateManager.HasState(StateCapture.Capturing))
                enabled = false;
            if (Game.CaptureStateManager.HasState(StateCapture.Streaming))
                enabled = false;
            this.comboBoxStreamingDecoder.Enabled = enabled;
        }

        /// <summary>
        /// Initializes the share action list view.
        /// </summary>
        private void InitListView_Sharing()
        {
            if (null == this.listViewShareActions)
                return;

            // BeginUpdate stops redraws while the list is cleared and every item is added.
            this.listViewShareActions.BeginUpdate();
            this.listViewShareActions.Items.Clear();

            // Build image list.
            this.listViewShareActions.LargeImageList = new ImageList();
            // Each cell is the share icon size plus 5 pixels of height. This matches the 5-pixel
            // top offset that AddListViewItem draws.
            this.listViewShareActions.LargeImageList.ImageSize = new Size(GameCapture.Properties.Resources.btn_share_youtube.Width, GameCapture.Properties.Resources.btn_share_youtube.Height + 5);
            this.listViewShareActions.LargeImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.listViewShareActions.LargeImageList.TransparentColor = Color.Transparent;

            // Set icon spacing.
            Win32.SendMessage(this.listViewShareActions.Handle, Win32.LVM_SETICONSPACING, IntPtr.Zero, (System.IntPtr)Win32.MakeLong((short)89, (short)75));

            // Build share options list.
            this.AddListViewItem(GameCaptureGlobals.YoutubeLocKey, GameCapture.Properties.Resources.btn_share_youtube, VideoCapture_ShareProvider.YouTube);
            // Facebook is listed only when the API override allows it and either the stored flag
            // or the publish-actions constant is set.
            if ((Game.Settings.FacebookVideoUploadEnabled || Obvoto.BaseClasses.Facebook.FacebookManager.FACEBOOK_VIDEO_UPLOAD_ENABLE_PUBLISH_ACTIONS) && Game.Settings.FacebookVideoUploadEnabledOverrideForApi)
                this.AddListViewItem("ui_preferences_advanced_facebook_edit", GameCapture.Properties.Resources.btn_share_facebook, VideoCapture_ShareProvider.Facebook);
            this.AddListViewItem("ui_preferences_advanced_twitter_edit", GameCapture.Properties.Resources.btn_share_twitter, VideoCapture_ShareProvider.Twitter);
            this.AddListViewItem(Loc.GetString("ui_settings_mail_name"), GameCapture.Properties.Resources.btn_share_mail, VideoCapture_ShareProvider.EMail);
            this.AddListViewItem("tools_filemanager_unpackprogress_header_appletv", GameCapture.Properties.Resources.btn_share_appletv, VideoCapture_ShareProvider.AppleTV);
            this.AddListViewItem("tools_filemanager_unpackprogress_header_ipad", GameCapture.Properties.Resources.btn_share_ipad, VideoCapture_ShareProvider.IPad);
            this.AddListViewItem("tools_filemanager_unpackprogress_header_iphone", GameCapture.Properties.Resources.btn_share_iphone, VideoCapture_ShareProvider.IPhone);
            this.AddListViewItem("tools_filemanager_unpackprogress_header_windowsmediamaker", GameCapture.Properties.Resources.btn_share_moviemaker, VideoCapture_ShareProvider.MMaker);
            this.AddListViewItem(String.Format(Loc.GetString("generic_diskfilename"), GameCaptureGlobals.FILE_FORMAT_MP4), GameCapture.Properties.Resources.btn_share_disk_pro, VideoCapture_ShareProvider.FileExportProgressive);

            this.listViewShareActions.EndUpdate();
        }

        /// <summary>
        /// Adds a share action to the share action list view.
        /// </summary>
        /// <param name="text">List view item title.</param>
        /// <param name="image">List view item image.</param>
        /// <param name="provider">Share action provider.</param>
        private void AddListViewItem(string text, Image image, VideoCapture_ShareProvider provider)
        {
            if (null == image)
                return;
            if (null == this.listViewShareActions)
                return;

            // The bitmap is 5 pixels taller than the icon; the icon is drawn at y = 5, leaving a
            // band of background colour on top.
            Bitmap bitmap = new Bitmap(image.Width, image.Height + 5);
            Graphics graphics = Graphics.FromImage(bitmap);
            Brush brush = new SolidBrush(this.listViewShareActions.BackColor);

            // Mirror the image for right-to-left layouts.
            if (RightToLeftLayout)
            {
                text += Loc.LRO;
                // Translating by the width and then scaling x by -1 mirrors everything drawn
                // afterwards, including the fill.
                graphics.TranslateTransform(bitmap.Width, 0);
                graphics.ScaleTransform(-1, 1);
            }

            graphics.FillRectangle(brush, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            graphics.DrawImage(image, 0, 5);
            // ImageList keeps its own copy of the image, which is why the bitmap can be disposed
            // right after adding it.
            this.listViewShareActions.LargeImageList.Images.Add(bitmap);
            brush.Dispose();
            graphics.Dispose();
            bitmap.Dispose();

            // The new image is always the last one, so its index links this item to the icon just
            // added.
            int index = this.listViewShareActions.LargeImageList.Images.Count - 1;
            var item = new ListViewItem(text, index);
            item.Tag = provider;
            item.Font = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            item.BackColor = this.listViewShareActions.BackColor;
            item.ForeColor = Color.FromArgb(234, 234, 239);
            item.Checked = Game.Settings.GetEnableShareAction(provider);
            this.listViewShareActions.Items.Add(item);
        }

        #region Keys

        /// <summary>
        /// Returns true if PIN consists only of digits and is between 4 and 255 characters long.
        /// </summary>
        /// <param name="pin">PIN.</param>
        /// <returns>True if PIN is valid.</returns>
        public static bool IsValidPin(string pin)
        {
            // Throws on a null pin, because Length is read with no null check.
            if (pin.Length < 4)
                return false;
            if (pin.Length > 255)
                return false;

            for (int x = 0; x < pin.Length; ++x)
            {
                // Char.IsDigit accepts any Unicode decimal digit, not only 0 to 9.
                if (!Char.IsDigit(pin[x]))
                    return false;
            }

            return true;
        }

        #endregion

        #region Graphics Card

        /// <summary>
        /// Formats and returns a graphics card name without trademark or copyright characters.
        /// </summary>
        /// <param name="graphicsCardName">Graphics card text label.</param>
        /// <returns>Formatted graphics card text label without trademark or copyright characters.</returns>
        public static string FormatGraphicsCardName(string graphicsCardName)
        {
            string name = graphicsCardName;
            // Both replacements put "™" in place of the character sequence. Throws on a null name.
            name = name.Replace("Ã¢Â¢", "™");
            name = name.Replace("Ã‚", "™");
            return name;
        }

        #endregion

        #region Reset To Defaults

        /// <summary>
        /// Resets all preferences to their default values.
        /// </summary>
        private void buttonResetDefaults_Click(object sender, EventArgs e)
        {
            if (null == Game.Settings)
                return;

            // m_isLoading stays true while controls are reset, and is set back before CheckForChanges runs
            // at the end.
            this.m_isLoading = true;

            // New settings objects supply the default values. Nothing is saved here; only the
            // controls change.
            AppSettings_Capture settingsCapture = new AppSettings_Capture();
            AppSettings_Hotkeys settingsHotkeys = new AppSettings_Hotkeys();
            AppSettings_Application settingsApplication = new AppSettings_Application();
            AppSettings_Edit settingsEdit = new AppSettings_Edit();
            AppSettings_RemoteControlSettings settingsRemoteControlSettings = new AppSettings_RemoteControlSettings();
            AppSettings_Streaming settingsStreaming = new AppSettings_Streaming();
            AppSettings_LEDAnimations settingsLEDAnimations = new AppSettings_LEDAnimations();
            AppSettings_UserStatistics settingsUserStatistics = new AppSettings_UserStatistics();

            // Preferences.
            this.checkBoxEnableRemoteControl.Checked = settingsRemoteControlSettings.enable;
            this.checkBoxCheckForUpdates.Checked = settingsApplication.checkForUpdates;
            this.textBoxLibraryLocation.Text = settingsCapture.directory_Default;
            this.textBoxClipLocation.Text = settingsCapture.directory_Default;
            this.textBoxScreenshotLocation.Text = settingsCapture.snapshotDirectory;
            this.checkBoxEnableTimeshift.Checked = settingsApplication.enableTimeshift;

            //Phone support.
            this.checkboxEnableStreamCommand.Checked = settingsApplication.enableStreamCommand;

            // Pairing/share settings.
            foreach (ListViewItem item in this.listViewShareActions.Items)
                item.Checked = true;
            this.checkBoxEnable1080p.Checked = settingsEdit.Enable1080pExport;
            this.checkBoxAutoExport.Checked = settingsEdit.ExportAfterRecording;

            this.SetCheckBoxStateByExportMode(ref this.checkBoxLiveCommentaryIncludeInVideo, ref this.checkBoxLiveCommentaryExportToSeparateFile, settingsEdit.LiveCommentaryExportMode_FileExport);
            this.SetCheckBoxStateByExportMode(ref this.checkBoxSoundCaptureIncludeInVideo, ref this.checkBoxSoundCaptureExportToSeparateFile, settingsEdit.SoundCaptureExportMode_FileExport);
            this.SetCheckBoxStateByExportMode(ref this.checkBoxOverlaysIncludeInVideo, ref this.checkBoxWebcamExportToSeparateFile, settingsEdit.WebcamExportMode_FileExport);

            // Streaming settings.
            if (0 < this.comboBoxStreamingDecoder.Items.Count)
                this.comboBoxStreamingDecoder.SelectedIndex = 0;
            if (0 < this.comboBoxStreamingEncoder.Items.Count)
                this.comboBoxStreamingEncoder.SelectedIndex = 0;

            this.checkBoxEnableGopCache.Checked = settingsEdit.EnableGopCacheForExport;
            this.checkBoxVideoFrameCompensation.Checked = settingsEdit.Export_VideoFrameCompensation;
            this.checkBoxAudioFrameCompensation.Checked = settingsEdit.Export_AudioFrameCompensation;
            this.trackBarStreamingEncoderQuality.Value = settingsStreaming.videoEncoderQuality;
            this.textBoxNvidiaEncoderArguments.Text = settingsStreaming.videoEncoderParameters;

            this.UpdateEncoderQualityText();

            // The encoder and quality controls are enabled here even while capturing or streaming.
            this.comboBoxStreamingEncoder.Enabled = true;
            this.trackBarStreamingEncoderQuality.Enabled = true;

            // LED animations.
            this.checkBoxLEDAnimations.Checked = settingsLEDAnimations.playApplicationAnimations;

            // Hotkeys.
            this.textBoxHotkeyRecord.Text = GetLocalizedHotkeyString((Keys)settingsHotkeys.toggleRecording, false);
            // The stored key values are reset along with the text, so the defaults count as the
            // new hotkeys.
            this.m_hotkeyToggleRecording = (Keys)settingsHotkeys.toggleRecording;
            this.textBoxHotkeyScreenshot.Text = GetLocalizedHotkeyString((Keys)settingsHotkeys.takeScreenshot, false);
            this.m_hotkeyTakeScreenshot = (Keys)settingsHotkeys.takeScreenshot;
            this.textBoxHotkeyQuickCapture.Text = GetLocalizedHotkeyString((Keys)settingsHotkeys.quickCapture, false);
            this.m_hotkeyQuickCapture = (Keys)settingsHotkeys.quickCapture;
            this.textBoxHotkeyToggleLiveCommentary.Text = GetLocalizedHotkeyString((Keys)settingsHotkeys.toggleLiveCommentary, false);
            this.m_hotkeyToggleLiveCommentary = (Keys)settingsHotkeys.toggleLiveCommentary;

            this.m_isLoading = false;

            // Update UI.
            this.CheckForChanges();
        }

        #endregion

        /// <summary>
        /// Displays the change save location dialog box and allows for setting of a custom save location for new capture replay videos.
        /// </summary>
        /// <returns>New save location.</returns>
        private string ChangeSaveLocationDialog(string initialSaveLocation, bool folderCreationCheck)
        {
            string folder = initialSaveLocation;
            // m_folderCreationCheck selects the kind of check that FolderChanging applies to each folder browsed to.
            this.m_folderCreationCheck = folderCreationCheck;

            // The legacy FolderBrowserDialog branch runs whenever this flag is true. The log lines
            // record which branch was taken.
            bool isCommonFileDialogUnsupported = !Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialog.IsPlatformSupported;
            if (true == isCommonFileDialogUnsupported)
            {
                Log.Instance.TraceLine(TraceLevel.Info, "Common dialog not supported. Running on legacy code path.");

                System.Windows.Forms.FolderBrowserDialog browser = new System.Windows.Forms.FolderBrowserDialog();
                browser.SelectedPath = initialSaveLocation;
                browser.ShowNewFolderButton = true;
                browser.Description = Loc.GetString("ui_generic_BrowseHint");

                DialogResult result = browser.ShowDialog();
                if (result == DialogResult.OK)
                    folder = browser.SelectedPath;

                browser.Dispose();
                browser = null;
            }
            else
            {
                Log.Instance.TraceLine(TraceLevel.Info, "Common dialog is supported. Running on new code path.");

                // Starts with the select button allowed and no handle known, so the timer does
                // nothing until the first FolderChanging event finds the button.
                this.m_isFolderWritable = true;
                this.m_folderSelectButton = IntPtr.Zero;

                var folderDialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog(Loc.GetString("ui_generic_browsetitle"));
                if (null != folderDialog)
                {
                    folderDialog.IsFolderPicker = true;
                    folderDialog.InitialDirectory = initialSaveLocation;
                    folderDialog.ShowHiddenItems = false;
                    folderDialog.AllowPropertyEditing = true;
                    folderDialog.FolderChanging += new EventHandler<CommonFileDialogFolderChangeEventArgs>(this.browser_FolderChanging);

                    // System.Timers.Timer fires on a thread-pool thread, so it keeps ticking while
                    // ShowDialog blocks this thread. Every 10 ms it reapplies the last writability
                    // result to the button.
                    var folderSelectTimer = new Timer();
                    if (null != folderSelectTimer)
                    {
                        folderSelectTimer.Interval = 10;
                        folderSelectTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.folderSelectTimer_Elapsed);
                        folderSelectTimer.Start();
                    }

                    CommonFileDialogResult result = folderDialog.ShowDialog();
                    if (result == CommonFileDialogResult.Ok)
                    {
                        folder = folderDialog.FileName;
                    }

                    // The timer is stopped only after ShowDialog returns, so it covers the whole
                    // time the dialog is open.
                    if (null != folderSelectTimer)
                    {
                        folderSelectTimer.Stop();
                        folderSelectTimer.Dispose();
                        folderSelectTimer = null;
                    }

                    // A new delegate from the same method and target compares equal, so this
                    // removes the handler added earlier.
                    folderDialog.FolderChanging -= new EventHandler<CommonFileDialogFolderChangeEventArgs>(this.browser_FolderChanging);
                    folderDialog.Dispose();
                    folderDialog = null;
                }
            }

            // If the dialog is cancelled, the initial location is returned unchanged.
            return folder;
        }

        /// <summary>
        /// Timer to ensure select folder button stays disabled if path is invalid.
        /// Used to make up for the Common File Dialog API not sending folderchanging 
        /// events when the save path edit box is manually modified by user.
        /// </summary>
        private void folderSelectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Has the select folder button been found?
                if (IntPtr.Zero != this.m_folderSelectButton)
                {
                    // Enable the select folder button only for writable paths.
                    Win32.EnableWindow(this.m_folderSelectButton, this.m_isFolderWritable);
                }
            }
            catch { }
        }

        /// <summary>
        /// Event that occurs when the Common File Dialog is manually changing the folder or save path type. Used
        /// to disable save path button if user manually types an invalid save path in.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">Event.</param>
        private void browser_FolderChanging(object sender, CommonFileDialogFolderChangeEventArgs e)
        {
            var newFolder = e.Folder;

            // Find the Select folder button's window.
            IntPtr windowOwner = Win32.FindWindowByCaption(IntPtr.Zero,  Loc.GetString("ui_generic_browsetitle"));
            // Takes the first "Button" child of the dialog window found by its caption. The timer
            // only toggles it once this handle is non-zero.
            this.m_folderSelectButton = Win32.FindWindowEx(windowOwner, IntPtr.Zero, "Button", null);

            // Caches the writability result for the timer. CheckWritePermission has no await, so
            // the value is set before FolderChanging returns; m_folderCreationCheck holds the mode chosen when the
            // dialog was opened.
            this.m_isFolderWritable = CheckWritePermission(newFolder, this.m_folderCreationCheck);
        }

        /// <summary>
        /// Verifies the user has permission to write to the specified folder.
        /// This should prevent error message occurring after selecting a save 
        /// path and click ok, then the application errors out.
        /// </summary>
        /// <param name="path">Full path to test.</param>
        /// <param name="folderCreationCheck">True to verify we can create a folder. False to only verify we can write to the folder.</param>
        /// <returns>Whether the user can write to the path or not.</returns>
        private bool CheckWritePermission(string path, bool folderCreationCheck)
        {
            // Null or empty paths cannot be checked and count as not writable.
            if (true == string.IsNullOrEmpty(path))
                return false;

            try
            {
                // Get a list of Windows user's rights to the folder.
                var rights = Directory.GetAccessControl(path).GetAccessRules(true, true, typeof(System.Security.Principal.SecurityIdentifier));
                var currentIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
                var currentIdentityString = currentIdentity.User.Value;

                // Find and verify if write permissions are available.
                // Unfortunately we have to go long route since user path may only show up under a group
                // that they are a member of if they are not an administrator.
                foreach (System.Security.AccessControl.FileSystemAccessRule rule in rights)
                {
                    // Verify identified rule is for user.
                    if (rule.IdentityReference.ToString() == currentIdentityString || currentIdentity.Groups.Contains(rule.IdentityReference))
                    {
                        // Is this a create write permission check?
                        if (folderCreationCheck)
                        {
                            // Do they have the security right to append data?
                            // Do we explicitely allow? (deny overrides allow permissions)
                            if (rule.FileSystemRights.HasFlag(System.Security.AccessControl.FileSystemRights.AppendData))
                            {
                                if (System.Security.AccessControl.AccessControlType.Allow == rule.AccessControlType)
                                    return true;
                            }
                        }
                        else
                        {
                            //Are we allowing write access?
                            //Do they have the security right to write data?
                            if (rule.FileSystemRights.HasFlag(System.Security.AccessControl.FileSystemRights.WriteData) || rule.FileSystemRights.HasFlag(System.Security.AccessControl.FileSystemRights.Write))
                            {
                                // Do we explicitely allow? (deny overrides allow permissions)
                                if (System.Security.AccessControl.AccessControlType.Allow == rule.AccessControlType)
                                    return true;
                            }
                        }
                    }
                }
            }
            //Something failed, most likely path could not be accessed for some reason.
            catch { }

            return false;
        }

        /// <summary>
        /// User selected hotkey configuration box, start recording new hotkey configuration.
        /// </summary>
        private void textBoxHotkey_Enter(object sender, EventArgs e)
        {
            // Only TextBoxEx senders are handled; anything else is ignored.
            if (null != sender && sender is TextBoxEx)
            {
                TextBoxEx textBox = sender as TextBoxEx;
                textBox.SuggestionText = Loc.GetString("ui_preferences_preferences_hotkeys_inputhotkeytitle");

                // Remove current hotkeys from text box.
                textBox.Text = "";
            }
        }

        /// <summary>
        /// User selected another UI element, but is leaving hotkey field
        /// without having input new hotkey selection.
        /// </summary>
        private void textBoxHotkey_Leave(object sender, EventArgs e)
        {
            if (null != sender && sender is TextBoxEx)
            {
                TextBoxEx textBox = sender as TextBoxEx;
                textBox.SuggestionText = Loc.GetString("ui_preferences_preferences_hotkeys_edittitle");

                // Keep original hotkeys in text box.
                this.ShowOriginalHotkeys();
            }
        }

        /// <summary>
        /// Moves the focus to a button when the
        /// hotkeys panel is clicked.
        /// </summary>
        private void tableLayoutPanelHotkeys_Click(object sender, EventArgs e)
        {
            // Focus goes to buttonOk when it is enabled, otherwise to buttonCancel, so a hotkey box loses focus
            // and its Leave handler runs.
            if (this.buttonOk.Enabled)
            {
                this.buttonOk.Focus();
            }
            else
            {
                this.buttonCancel.Focus();
            }
        }

        /// <summary>
        /// Saves new recording toggle hotkey when
        /// other recording/screenshot or pending accelerator
        /// key inputs are not detected.
        /// </summary>
        private void textBoxHotkeyRecord_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyData = e.KeyData;
            // Escape and Delete clear the hotkey. Keys.None is then shown and checked like any
            // other value.
            if (e.KeyCode == Keys.Escape)
                keyData = Keys.None;

            if (e.KeyCode == Keys.Delete)
                keyData = Keys.None;

            // Alt ordinal seems to get added. Remove alt ordinal
            // when individual accelerator keys are pressed like A.
            Keys pendKeys = keyData & Keys.KeyCode;

            // Output hotkeys combination to text box.
            this.textBoxHotkeyRecord.Text = GetLocalizedHotkeyString(keyData, true);

            // Validate hotkeys.
            if (IsAlreadyHotkey(keyData))
            {
                this.textBoxHotkeyRecord.SuggestionText = Loc.GetString("ui_preferences_preferences_hotkeys_duplicate_hotkey");
                this.textBoxHotkeyRecord.Text = String.Empty;
                return; // User is already using this hotkey for something else!
            }

            // Validate hotkeys.
            if (IsMainkeyModifier(pendKeys))
            {
                // Don't complete processing of a new potential hotkey if
                // not all accelerators have been released yet.
                return;
            }

            // Save new hotkey.
            this.m_hotkeyToggleRecording = keyData;

            // Update UI.
            this.CheckForChanges();
        }

        /// <summary>
        /// Saves new screenshot toggle hotkey when
        /// other recording/screenshot or pending accelerator
        /// key inputs are not detected.
        /// </summary>
        private void textBoxHotkeyScreenshot_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyData = e.KeyData;
            // Escape and Delete clear the screenshot hotkey to Keys.None.
            if (e.KeyCode == Keys.Escape)
                keyData = Keys.None;

            if (e.KeyCode == Keys.Delete)
                keyData = Keys.None;

            // Alt ordinal seems to get added. Remove alt ordinal
            // when individual accelerator keys are pressed like A.
            Keys pendKeys = keyData & Keys.KeyCode;

            // Output hotkeys combination to text box.
            this.textBoxHotkeyScreenshot.Text = GetLocalizedHotkeyString(keyData, true);

            // Validate hotkeys.
            if (IsAlreadyHotkey(keyData))
            {
                this.textBoxHotkeyScreenshot.SuggestionText = Loc.GetString("ui_preferences_preferences_hotkeys_duplicate_hotkey");
                this.textBoxHotkeyScreenshot.Text = String.Empty;
                return; // User is already using this hotkey for something else!
            }

            // Validate hotkeys.
            if (IsMainkeyModifier(pendKeys))
            {
                // Don't complete processing of a new potential hotkey if
                // not all accelerators have been released yet.
                return;
            }

            // Save new hotkey.
            this.m_hotkeyTakeScreenshot = keyData;

            // Update UI.
            this.CheckForChanges();
        }

        /// <summary>
        /// Saves new toggle live commentary hotkey when
        /// other recording/screenshot or pending accelerator
        /// key inputs are not detected.
        /// </summary>
        private void textBoxHotkeyToggleLiveCommentary_KeyDown(object sender, KeyEventArgs e)
        {
            Keys keyData = e.KeyData;
            // Escape and Delete clear the live commentary hotkey to Keys.None.
            if (e.KeyCode == Keys.Escape)
                keyData = Keys.None;

            if (e.KeyCode == Keys.Delete)
                keyData = Keys.None;

            // Alt ordinal seems to get added. Remove alt ordinal
            // when individual accelerator keys are pressed like A.
            Keys pendKeys = keyData & Keys.KeyCode;

            // Output hotkeys combination to text box.
            this.textBoxHotkeyToggleLiveCommentary.Text = GetLocalizedHotkeyString(keyData, true);

            // Validate hotkeys.
            if (IsAlreadyHotkey(keyData))
            {
                this.textBoxHotkeyToggleLiveCommentary.SuggestionText = Loc.GetString("ui_preferences_preferences_hotkeys_duplicate_hotkey");
                this.textBoxHotkeyToggleLiveCommentary.Text = String.Empty;
                return; // User is already using this hotkey for something else!
            }

            // Validate hotkeys.
            if (IsMainkeyModifier(pendKeys))
            {
                // Don't complete processing of a new potential hotkey if
                // not all accelerators have been released yet.
                return;
            }

            // Save new hotkey.
            this.m_hotkeyToggleLiveCommentary = keyData;

            // Update UI.
            this.CheckForChanges();
        }
    }
}
