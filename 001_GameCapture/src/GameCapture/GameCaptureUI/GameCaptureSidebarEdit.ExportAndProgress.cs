/*
 * Exports the selected clips, tracks export progress, and handles finished uploads for the clip
 * editing sidebar. ExportClips picks the clips to export and hands each one to ExportClip, which
 * logs statistics and then dispatches on the share provider to a provider-specific prepare or
 * execute method. For a multi-clip export, Game.Settings.CurrentClip is reassigned before every
 * ExportClip call, so the statistics and file-export branches read the clip being exported. Upload
 * manager callbacks can arrive off the UI thread; each On… handler posts to a matching …UI method
 * through BeginInvoke. Those methods update the progress bar, label, cancel button and Windows
 * taskbar, record share results on the clip, and refresh the clip list through
 * UpdatePropertyItemList.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Shell;
using Obvoto.BaseClasses.Upload;
using Obvoto.BaseClasses.Remux;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Facebook;
using Obvoto.BaseClasses.YouTube;
using Obvoto.BaseClasses.iTunes;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
    {
        #region Upload/Export

        /// <summary>
        /// Initiates exporting the current clip to the destination corresponding to the shareItemBox
        /// </summary>
        private void ExportClip(ShareItemBox shareItemBox, bool isPartOfMultiExport = false)
        {
            // Statistics are logged only when a statistics sink exists, and this branch requires
            // Game.Settings.CurrentClip to hold a value because Nullable.Value throws when it is
            // empty.
            if (Game.UserStatistics != null)
            {
                // list for logging
                // "Destination" . destination
                // "SubDestination" . subdestination
                // "Duration"       . aClip.DurationMs/1000
                // "ClipId"         . aClip.Handle

                Obvoto.VideoCapture.VideoCapture_ShareProvider destination = shareItemBox.ShareProvider;
                Obvoto.VideoCapture.VideoCapture_PropertyItemManaged aClip = Game.Settings.CurrentClip.Value;
                // A clip whose modification time still equals its creation time counts as never
                // changed after creation and is reported as "Unsaved"; any later modification time
                // gives "Saved".
                string subdestination = (aClip.propertyItem.utcDateModification.Equals(aClip.propertyItem.utcDateCreation)) ? "Unsaved" : "Saved";
                // Dividing by 1000.0 keeps the fraction, so a 2500 ms clip is logged as 2.5
                // seconds.
                double duration = aClip.propertyItem.currentDurationMs / 1000.0;
                long clipId = aClip.propertyItem.handle;

                Game.UserStatistics.LogExportStart(destination.ToString(), subdestination, duration, clipId);
            }


            bool enableHq = Game.Settings.Edit_Enable1080pExport;
            bool performanceThrottlingOn = Game.Settings.Edit_UsePerformanceThrottlingForManualExports;
            // This flag is true only when both throttling settings are on; it is passed to the
            // file export next to the plain manual-export flag.
            bool performanceThrottlingOnWithExceptions = Game.Settings.Edit_UsePerformanceThrottlingForManualExports && Game.Settings.Edit_UsePerformanceThrottlingIfNotTranscoding;
            // The switch has no default, so a provider without a case here, such as the
            // separate-file exports, does nothing beyond the statistics call.
            switch (shareItemBox.ShareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    PrepareUpload_YouTube(null, isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    PrepareUpload_Facebook(null, isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    PrepareUpload_Twitter(isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.EMail:
                    PrepareUpload_EMail(isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    // AppleTV and IPad pick the 1080 profile when Edit_Enable1080pExport is set
                    // and the plain IPHONE profile otherwise; each iTunes target passes its own
                    // progress manager field by ref, so the callee can replace it.
                    ExecuteAction_iTunes(ref this.progressManagerAppleTV, shareItemBox.ShareProvider, enableHq ? VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_IPHONE_1080 : VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_IPHONE, isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    // IPhone always uses the DVD profile and ignores the 1080p setting.
                    ExecuteAction_iTunes(ref this.progressManagerIPhone, shareItemBox.ShareProvider, VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_DVD, isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.IPad:
                    ExecuteAction_iTunes(ref this.progressManagerIPad, shareItemBox.ShareProvider, enableHq ? VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_IPHONE_1080 : VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_IPHONE, isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    ExecuteAction_WindowsLiveMovieMaker(isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    ExecuteAction_FileExport(Game.Settings.CurrentClip, shareItemBox.ShareProvider, false, true, performanceThrottlingOn, performanceThrottlingOnWithExceptions, false, isPartOfMultiExport);
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    // The progressive file export passes the same arguments as FileExport and
                    // differs only in the provider value.
                    ExecuteAction_FileExport(Game.Settings.CurrentClip, shareItemBox.ShareProvider, false, true, performanceThrottlingOn, performanceThrottlingOnWithExceptions, false, isPartOfMultiExport);
                    break;
            }
        }

        private void ExportClips(ShareItemBox shareItemBox)
        {
            // SelectedPropertyItems holds nullable entries; null entries are skipped below.
            var exportItems = SelectedPropertyItems;

            // A null or empty selection exports nothing.
            if (exportItems == null || exportItems.Count < 1)
                return;
            if (exportItems.Count < 2)
            {
                // With exactly one selected item, Game.Settings.CurrentClip is not reassigned, so
                // the export works on whatever clip is already current.
                ExportClip(shareItemBox, false);
            }
            else
            {
                // Each non-null selection becomes the current clip in turn, so the statistics and
                // file-export code see it; after the loop CurrentClip is left on the last exported
                // item.
                foreach (var exportItem in exportItems.Where(exportItem => exportItem.HasValue))
                {
                    Game.Settings.CurrentClip = new Nullable<VideoCapture_PropertyItemManaged>(exportItem.Value);
                    ExportClip(shareItemBox, true);
                }
            }
        }


        #endregion

        #region Clip Library Management

        /// <summary>
        /// Keypress event handler for Listview.
        /// If DELETE is pressed, the selected item is deleted.
        /// </summary>
        private void listBoxClips_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Delete acts only when the delete button exists, is enabled and a clip is current; it
            // reuses the button's click handler with a synthetic left click at 0,0, so the
            // deletion logic lives in one place.
            if (e.KeyCode == Keys.Delete && (buttonDeleteClip != null && buttonDeleteClip.Enabled))
            {
                if (Game.Settings.CurrentClip.HasValue)
                {
                    buttonDeleteClip_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                }
            }
        }

        public void ListBoxClips_SelectLastItem()
        {
            // On an empty list the selection is left untouched; otherwise the last index is Count
            // - 1, for example 4 for five items.
            if (scrollableClips != null && scrollableClips.Items.Count > 0)
                scrollableClips.SelectedIndex = scrollableClips.Items.Count - 1;
        }

        #endregion

        #region TextBox Event handling

        private void advancedTextBoxTextChanged(AdvancedTextBox advancedTextBox)
        {
            if (clipSearchButton != null)
                clipSearchButton.Visible = (advancedTextBox.TextBoxText.Length > 0) ? true : false;

            UpdatePropertyItemList();
        }

        private void buttonClearSearch_Click(object sender, MouseEventArgs e)
        {
            // Only a left click clears the search; other buttons are ignored.
            if (e.Button != MouseButtons.Left)
                return;

            clipSearchTextBox.TextBoxText = "";
        }



        #endregion


        /// <summary>
        /// Opens content that a clip was shared to earlier, choosing the shell action from the
        /// share item's provider.
        /// </summary>
        private void OnShareProviderClicked(VideoCapture_ShareItem shareItem)
        {
            bool doExport = false;
            ShellUploadSettings uploadSettings = new ShellUploadSettings();
            ShellManager shellManager = new ShellManager(shareItem.provider);
            switch ((VideoCapture_ShareProvider)shareItem.provider)
            {
                case VideoCapture_ShareProvider.YouTube:
                case VideoCapture_ShareProvider.Facebook:
                case VideoCapture_ShareProvider.Twitter:
                    // Web providers open the stored content URL.
                    uploadSettings.shellAction = ShellUploadSettings.ShellAction.Url;
                    uploadSettings.url = shareItem.contentUrl;
                    doExport = true;
                    break;

                case VideoCapture_ShareProvider.MMaker:
                    string windowsLiveMoviePath = null;
                    // If the Movie Maker path cannot be found, doExport stays false and nothing is
                    // launched.
                    if (GetWindowsMovieMakerPath(ref windowsLiveMoviePath))
                    {
                        uploadSettings.shellAction = ShellUploadSettings.ShellAction.NormalApp;
                        uploadSettings.programFilePath = windowsLiveMoviePath;
                        uploadSettings.outFilePathes.Add(shareItem.contentUrl);
                        doExport = true;
                    }
                    break;

                case VideoCapture_ShareProvider.FileExport:
                case VideoCapture_ShareProvider.FileExportProgressive:
                case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    // File exports open Explorer on the exported file path stored in contentUrl.
                    uploadSettings.shellAction = ShellUploadSettings.ShellAction.Explorer;
                    uploadSettings.programFilePath = GameCaptureGlobals.WINDOWS_EXPLORER;
                    uploadSettings.outFilePathes.Add(shareItem.contentUrl);
                    doExport = true;
                    break;

                case VideoCapture_ShareProvider.IPhone:
                case VideoCapture_ShareProvider.AppleTV:
                case VideoCapture_ShareProvider.IPad:
                    {
                        // iTunes targets only switch iTunes to its video view between Initialize
                        // and Release; they never go through the shell manager.
                        var iTunes = new iTunesHelper();
                        iTunes.Initialize();
                        iTunes.SetView_Videos();
                        iTunes.Release();
                        break;
                    }
            }
            // The shell manager is built for every provider but only runs when a case has set
            // doExport.
            if (doExport)
            {
                shellManager.ProcessFile(uploadSettings);
            }
        }

        /// <summary>
        /// Checks the remux output and returns the manager's own status, unless the file fails
        /// FileValid; the upload is then cancelled with a localized message and Canceled is
        /// returned.
        /// </summary>
        private UploadStatus OnRemuxFinished(UploadManager manager)
        {
            UploadStatus status = manager.UploadStatus;

            // A direct cast is used, so a non-remux settings object throws; a null settings object
            // returns Failed.
            RemuxSettings settings = (RemuxSettings)manager.UploadSettings;
            if (settings == null)
                return UploadStatus.Failed;

            var url = "";
            // With no output paths, an empty URL is passed to FileValid.
            if (settings.outFilePathes.Count > 0)
                url = settings.outFilePathes[0];

            var valid = FileValid((VideoCapture_ShareProvider)manager.ProviderId, url, settings.maxSize, settings.maxDurationMs);
            if (!valid)
            {
                manager.CancelUpload(Loc.GetString("ERR_FILE_INVALID"));
                status = UploadStatus.Canceled;
            }

            return status;
        }

        private void UploadFinished(Object sender, EventArgs e)
        {
            // Senders that are not an UploadManager are ignored.
            var manager = sender as UploadManager;
            if (manager == null)
                return;

            UploadStatus status = manager.UploadStatus;

            // Only a successful upload with a statistics sink is logged.
            if (status == UploadStatus.Finished && Game.UserStatistics != null)
            {
                // log the stop of export
                long clipId = manager.ClipId;
                // Uses the first output path and expects at least one to exist.
                string destinationPath = manager.UploadSettings.outFilePathes.ToArray()[0];

                // parameters will be determined by looking at the export file
                long duration = 0;

                // length of the exported clip
                double durationMs = 0;
                bool res = Obvoto.BaseClasses.Common.GetMediaFileDurationMs(destinationPath, out durationMs);
                if (res)
                    duration = (long)(durationMs / 1000.0);    // 1500ms get converted to 1

                Game.UserStatistics.LogExportStop(destinationPath, duration, clipId);
                
            }
        }

        private void OnProgressOverall(Object sender, EventArgs e)
        {
            try
            {
                // BeginInvoke posts the update to the control's UI thread without waiting; a
                // SystemException here, for example when the window handle does not exist, is
                // traced instead of thrown.
                this.BeginInvoke(new UploadEventHandler(this.OnProgressOverallUI), new object[] { sender, e });
            }
            catch (SystemException systemException)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, systemException.Message);
            }
        }

        private void OnProgressOverallUI(Object sender, EventArgs e)
        {
            var multipleProgressManager = sender as MultipleProgressManager;
            if (sender == null || multipleProgressManager == null)
                return;

            int count = multipleProgressManager.CountActive;
            string locString = "";
            // One active upload shows the singular text; any other count, including zero, is
            // formatted into the plural text.
            if (1 == count)
            {
                locString = Loc.GetString("SINGLE UPLOAD RUNNING");
            }
            else
            {
                locString = string.Format(Loc.GetString("MULTIPLE UPLOADS RUNNING"), count);
            }

            int progress = multipleProgressManager.OverallProgress;

            // A value outside the bar's range drops the whole update, leaving the label, button,
            // visibility and taskbar unchanged.
            if (progress < imageProgressBarExports.Minimum || progress > imageProgressBarExports.Maximum)
                return;

            // Update the progress bar
            imageProgressBarExports.Value = progress;                
            labelProgressBarExports.Text = locString;

            imageButtonCancelExports.EnableBlend = false;
            // Cancel stays enabled while any upload manager is still tracked in uploadManagers.
            imageButtonCancelExports.Enabled = (uploadManagers.Count > 0);
            imageButtonCancelExports.EnableBlend = true;

            // The bar and label are hidden once no uploads are active.
            imageProgressBarExports.Visible = (count > 0);
            labelProgressBarExports.Visible = (count > 0);

            if (TaskbarManager.IsPlatformSupported)
            { 
                try {
                    // The taskbar mirrors the same value against the bar's maximum; exceptions are
                    // swallowed so a missing taskbar never breaks the UI update.
                    TaskbarManager.Instance.SetProgressValue(progress, imageProgressBarExports.Maximum);
                } catch { /* ignored, Taskbar unavailable */ }
            }
        }

        private void OnFinishedOverall(Object sender, EventArgs e)
        {
            try
            {
                // Marshalled to the UI thread in the same way as the progress callback.
                this.BeginInvoke(new UploadEventHandler(this.OnFinishedOverallUI), new object[] { sender, e });
            }
            catch (SystemException systemException)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, systemException.Message);
            }
        }

        private void OnFinishedSingleUpload(Object sender, EventArgs e)
        {
            try
            {
                // Marshalled to the UI thread in the same way as the progress callback.
                this.BeginInvoke(new UploadEventHandler(this.OnFinishedSingleUploadUI), new object[] { sender, e });
            }
            catch (SystemException systemException)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, systemException.Message);
            }
        }

        private void OnFinishedOverallUI(Object sender, EventArgs e)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "OnFinishedOverallUI");
            // The label is reset to the single-upload text with leading spaces, then hidden below
            // until the next progress update.
            labelProgressBarExports.Text = "   " + Loc.GetString("SINGLE UPLOAD RUNNING");

            imageProgressBarExports.Value = 0;
            imageButtonCancelExports.EnableBlend = false;
            imageButtonCancelExports.Enabled = (uploadManagers.Count > 0);
            imageButtonCancelExports.EnableBlend = true;

            imageProgressBarExports.Visible = false;
            labelProgressBarExports.Visible = false;

            if (TaskbarManager.IsPlatformSupported)
            {
                try
                {
                    // NoProgress clears the taskbar progress indicator.
                    TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
                }
                catch  { /* ignored, Taskbar unavailable */ }
            }

            Game.VideoCaptureApi.TraceOut(this.Name, "OnFinishedOverallUI");
        }

        private void OnFinishedSingleUploadUI(Object sender, EventArgs e)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "OnFinishedSingleUploadUI");
            // Direct casts are used: the sender must be an UploadManager and the event args must
            // be EventArgs<UploadStatus, string>.
            UploadManager manager = (UploadManager)sender;

            imageButtonCancelExports.EnableBlend = false;
            imageButtonCancelExports.Enabled = (uploadManagers.Count > 0);
            imageButtonCancelExports.EnableBlend = true;

            // Sub-process managers only refresh the cancel button; statistics, share records and
            // error dialogs are left to the parent upload.
            if (manager.IsSubProcess)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, "OnFinishedSingleUploadUI");
                return;
            }

            EventArgs<UploadStatus, string> evArgs = (EventArgs<UploadStatus, string>)e;
            switch (evArgs.Value)
            {
                case UploadStatus.Finished:
                {
                    // Logs the export stop statistics before the share record is built.
                    UploadFinished(sender, e);            // let it know that the upload is complete

                    var shareItem = new VideoCapture_ShareItem();
                    string statsJson = null;
                    shareItem.provider = manager.ProviderId;
                    var now = Obvoto.BaseClasses.Common.DateTimeToUnixEpoch(DateTime.Now.ToUniversalTime());
                    // utcUploadDate stores the epoch value from DateTimeToUnixEpoch multiplied by
                    // 1000, so a result of 5 is stored as 5000.
                    now *= 1000;
                    shareItem.utcUploadDate = now;
                    switch ((VideoCapture_ShareProvider)manager.ProviderId)
                    {
                        case VideoCapture_ShareProvider.YouTube:
                            statsJson = shareItem.contentUrl = manager.UploadUrl;
                            shareItem.videoId = manager.VideoId;
                            // For YouTube the manager must also implement IYouTubeManager, whose
                            // IsPrivate flag is mapped to the stored privacy level.
                            shareItem.privacyLevel = (int)MapPrivacyLevel(((IYouTubeManager)manager).IsPrivate);
                            break;
                        case VideoCapture_ShareProvider.Facebook:
                            statsJson = manager.UploadUrl;
                            shareItem.contentUrl = statsJson;
                            shareItem.privacyLevel = (int)MapPrivacyLevel(((FacebookManager)manager).FacebookPrivacyLevel);
                            // The Facebook video id is copied only when the manager has one;
                            // otherwise the share item keeps its default.
                            if (null != manager.VideoId)
                            {
                                shareItem.videoId = manager.VideoId;
                            }
                            break;
                        case VideoCapture_ShareProvider.Twitter:
                        case VideoCapture_ShareProvider.IPhone:
                        case VideoCapture_ShareProvider.MMaker:
                        case VideoCapture_ShareProvider.FileExport:
                        case VideoCapture_ShareProvider.AppleTV:
                        case VideoCapture_ShareProvider.IPad:
                        case VideoCapture_ShareProvider.FileExportProgressive:
                        case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                        case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                        case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                        case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                            // The remaining providers record only the result URL.
                            shareItem.contentUrl = manager.UploadUrl;
                            break;
                    }
                    // The share record is written to the clip identified by the manager's ClipId,
                    // and the list is refreshed to show it.
                    UpdateShareProviderForPropertyItem(manager.ClipId, ref shareItem);
                    UpdatePropertyItemList();
                    break;
                }
                case UploadStatus.Failed:
                case UploadStatus.ServerError:
                {
                    // Providers without a case below keep an empty heading and an empty message.
                    string heading = "";
                    string valueString = "";
                    switch ((VideoCapture_ShareProvider)manager.ProviderId)
                    {
                        case VideoCapture_ShareProvider.YouTube:
                        case VideoCapture_ShareProvider.Facebook:
                            heading = Loc.GetString("ERR REPORT AN ERROR VIEW UPLOADED VIDEO");
                            valueString = Loc.GetString("FTM AN UNEXPECTED ERROR OCCURED");
                            break;
                        case VideoCapture_ShareProvider.Twitter:
                            heading = Loc.GetString("TWITTER UPLOAD FAILED");
                            valueString = Loc.GetString("TWITTER UPLOAD FAILED EXPLANATION");
                            break;
                    }
                    // Detail text is appended after a "|" separator; for example, a Twitter
                    // failure with detail "timeout" shows the explanation followed by "|timeout".
                    // Without detail, the message is replaced by the generic report-error string.
                    if (null != evArgs.Value2)
                    {
                        valueString = valueString + "|" + evArgs.Value2;
                    }
                    else
                    {
                        valueString = Loc.GetString("ERR REPORT AN ERROR VIEW UPLOADED VIDEO");
                    }
                    // Fullscreen is disallowed while the modal error box is open and allowed again
                    // after it closes.
                    mainForm.AllowFullscreen = false;
                    AdvancedMessageBox.Show("", heading, valueString, Loc.GetString("PRODUCT_NAME"), MessageBoxIcon.Error);
                    mainForm.AllowFullscreen = true;
                    break;
                }
                case UploadStatus.Canceled:
                case UploadStatus.NotStarted:
                case UploadStatus.NotAllowed:
                default:
                    {
                        // Nothing to do here
                        break;
                    }
            }

            Game.VideoCaptureApi.TraceOut(this.Name, "OnFinishedSingleUploadUI");
        }

        #region Support Functions

        /// <summary>
        /// Updates the media list view
        /// </summary>
        private void UpdatePropertyItemList()
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "UpdatePropertyItemList");

            // The list is not queried without a selected group node, a group-by choice and a
            // non-empty sort property; each early exit still writes the matching trace-out.
            if (treeViewGroups.SelectedNode == null)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, "UpdatePropertyItemList");
                return;
            }

            if (this.comboBoxGroupBy.SelectedItem == null)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, "UpdatePropertyItemList");
                return;
            }

            var sortName = this.SelectedMenuPropertyId;
            if ( "" == sortName)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, "UpdatePropertyItemList");
                return;
            }
            string nodeId = "";
            // A node without a Tag queries with an empty node id; a non-null Tag must be a string,
            // or the cast throws.
            if (null != treeViewGroups.SelectedNode.Tag)
                nodeId = (string)treeViewGroups.SelectedNode.Tag;

            var filter = this.clipSearchTextBox.TextBoxText;

            // The sort property, group node id and current search text are passed together to the
            // library query.
            Game.VideoCaptureApi.Library_GetSelectedFilteredItems(sortName, nodeId, filter);
            Game.VideoCaptureApi.TraceOut(this.Name, "UpdatePropertyItemList");
        }
        #endregion
    }
}
