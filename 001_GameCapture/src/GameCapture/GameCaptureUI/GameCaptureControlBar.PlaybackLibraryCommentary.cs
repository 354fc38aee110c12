/*
 * Handles several control-bar tasks: starting and stopping timeshift, jumping the timeshift bar to
 * the live position, syncing the mute and preview buttons, and toggling live commentary (dubbing)
 * with its Ctrl+L shortcut. It also maintains the recording library: removing recording folders
 * that lack required files and turning a finished recording folder into a renamed library item
 * with a native property record. Most methods coordinate through Game.Settings and flags in
 * Game.CaptureStateManager (VideoPresent, Timeshifting, TimeshiftPlaying, PreviewDisabled,
 * Dubbing, Streaming). AddLibraryItem also reads the shareContentUrl and shareVideoId fields and
 * clears them when done. The initializingCommentaryControls field makes the dubbing click handler
 * ignore clicks while the commentary controls are being set up.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Obvoto.VideoCapture;

using GameCapture;
using GameCapture.Properties;
using GameCapture.Controls;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureControlBar : System.Windows.Forms.UserControl, IDrawableControl
	{
        /// <summary>
        /// Does nothing when timeshift is disabled, no video is present, or the Timeshifting flag
        /// is already set. Otherwise it clears out the previous timeshift folder and starts native
        /// timeshift, bound to the given window handle. This method does not set the Timeshifting
        /// flag itself.
        /// </summary>
        public void Timeshift_Start(IntPtr window)
        {
            if (!Game.Settings.Application_EnableTimeshift)
                return;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(53654));

            if (!Game.CaptureStateManager.HasState(StateCapture.VideoPresent))
                return;

            if (Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
            {
                return;
            }

            string timeshiftFolder = Game.Settings.GetTimeshiftFolder(false);

            // First attempt is a recursive delete of the old folder; a failure, such as a locked
            // file, is only traced, and the fallback below runs.
            try
            {
                if (Directory.Exists(timeshiftFolder))
                    Directory.Delete(timeshiftFolder, true);
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, String.Format(gi.csi(53672), timeshiftFolder, ex.Message));
            }

            // If the folder still exists after the delete attempt, it is renamed to a sibling path
            // and that moved copy is deleted. Each step traces its own failure, so start-up
            // continues in every case.
            if (Directory.Exists(timeshiftFolder))
            {
                string deadFolderPath = "";

                try
                {
                    DirectoryInfo folderInfo = new DirectoryInfo(timeshiftFolder);
                    // The sibling keeps the same parent and appends a suffix to the folder name;
                    // for example, "D:\Data\Timeshift" becomes "D:\Data\Timeshift" followed by
                    // that suffix.
                    deadFolderPath = Path.Combine(folderInfo.Parent.FullName, folderInfo.Name + gi.csi(53706));
                    folderInfo.MoveTo(deadFolderPath);
                }
                catch (Exception ex)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Error, String.Format(gi.csi(53755), timeshiftFolder, deadFolderPath, ex.Message));
                }

                try
                {
                    Directory.Delete(deadFolderPath, true);
                }
                catch (Exception ex)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Error, String.Format(gi.csi(53762), deadFolderPath, ex.Message));
                }
            }

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(53853));

            // Settings are fetched fresh on every start; only the window handle is overwritten
            // before they are passed by reference to the native call.
            VideoCapture_TimeshiftSettings settings = Game.Settings.GetTimeshiftSettings();
            settings.hVideoWindow = window;

            Game.VideoCaptureApi.Timeshift_Start(ref settings);
        }

        /// <summary>
        /// Acts only when timeshift is enabled and the Timeshifting flag is set, so repeated calls
        /// after the first are no-ops.
        /// </summary>
        private void Timeshift_Stop()
        {
            if (!Game.Settings.Application_EnableTimeshift)
                return;

            if (!Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
                return;

            // The flag is cleared before the native stop is issued.
            Game.CaptureStateManager.SetState(StateCapture.Timeshifting, false, false);

            Game.VideoCaptureApi.Timeshift_Stop();
        }
		
		/// <summary>
		/// Skipped when already live while timeshift playback runs. Otherwise it moves the
		/// timeshift bar to its end on the UI thread, refreshes preview decoding, and, when live on
		/// a system older than Windows 8, refreshes the preview window. Exceptions, such as Invoke
		/// on a control whose handle is not yet created, are traced and swallowed.
		/// </summary>
		private void SetLivePosition()
		{
            if (isLive && Game.CaptureStateManager.HasState(StateCapture.TimeshiftPlaying))
                return;
            
            try
			{
                // Control.Invoke runs the lambda on the UI thread and blocks until it finishes, so
                // the bar is already at its end when decoding is updated.
                this.Invoke(new MethodInvoker(() =>
                {
                    if (imageTrackBarTimeshift != null)
                    {
                        // Maximum is the newest point of the buffer; the progress value is set to
                        // match so both parts of the bar agree.
                        imageTrackBarTimeshift.Value = imageTrackBarTimeshift.Maximum;
                        imageTrackBarTimeshift.ProgressValue = imageTrackBarTimeshift.Value;
                    }
                }));

                this.UpdatePreviewDecoding();

                if (isLive && !Obvoto.BaseClasses.SystemInfo.IsWindows8OrHigher())
                {
                    this.UpdatePreviewWindow1();
                }
			}
			catch(Exception Exc)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Error, Exc.Message);
			}
		}

		/// <summary>
		/// Passes -1 as given with the new speed, then stores currentSpeed before
		/// UpdatePreviewDecoding runs, so anything there reading the field sees the new speed.
		/// </summary>
		public void Player_SetSpeed(int speed)
		{
			Game.VideoCaptureApi.Player_SetSpeed(-1, speed);
			currentSpeed = speed;
			UpdatePreviewDecoding();
		}

        /// <summary>
        /// The button images and tooltip always follow the mute argument. With onlyImages true the
        /// method stops there, which syncs the button without calling the native mute or writing
        /// settings. In design mode nothing runs, so the designer never touches Game.
        /// </summary>
        public void SetMute(bool mute, bool onlyImages = false)
        {
            if (this.DesignMode == true)
                return;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, String.Format(gi.csi(53886), Name, mute, onlyImages));

            if (mute)
            {
                buttonMute.ImageRegular = Resources.btn_speaker_small_mute_active;
                buttonMute.ImagePushed = Resources.btn_speaker_small_mute_mousedown;
                buttonMute.ImageDisabled = Resources.btn_speaker_small_mute_disabled;

                Game.ToolTips.SetToolTip(this.buttonMute, Loc.GetString(gi.csi(53908)));
            }
            else
            {
                buttonMute.ImageRegular = Resources.btn_speaker_small_active;
                buttonMute.ImagePushed = Resources.btn_speaker_small_mousedown;
                buttonMute.ImageDisabled = Resources.btn_speaker_small_disabled;

                Game.ToolTips.SetToolTip(this.buttonMute, Loc.GetString(gi.csi(44994)));
            }

            if (onlyImages)
                return;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(53951) + mute.ToString());

            Game.VideoCaptureApi.Preview_MuteSound(mute);

            // When settings are missing, the native mute has still been applied; only persisting
            // the value is skipped.
            if (Game.Settings != null)
                Game.Settings.Preview_MuteSound = mute;
        }

        /// <summary>
        /// Same pattern as SetMute. The full path also stores the choice in settings, sets the
        /// PreviewDisabled flag, and asks the control bar held by Game.UiManager, not this instance
        /// directly, to update decoding.
        /// </summary>
        public void DisablePreview(bool disable, bool onlyImages = false)
		{
            if (this.DesignMode == true)
                return;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, String.Format(gi.csi(53933), Name, disable, onlyImages));

            if (disable)
            {
                buttonTogglePreview.ImageRegular = Resources.btn_preview_disabled_active;
                buttonTogglePreview.ImagePushed = Resources.btn_preview_disabled_mousedown;
                buttonTogglePreview.ImageDisabled = Resources.btn_preview_disabled_disabled;

                Game.ToolTips.SetToolTip(this.buttonTogglePreview, Loc.GetString(gi.csi(53952)));
            }
            else
            {
                buttonTogglePreview.ImageRegular = Resources.btn_preview_enabled_active;
                buttonTogglePreview.ImagePushed = Resources.btn_preview_enabled_mousedown;
                buttonTogglePreview.ImageDisabled = Resources.btn_preview_enabled_disabled;

                Game.ToolTips.SetToolTip(this.buttonTogglePreview, Loc.GetString(gi.csi(45035)));
            }

            if (onlyImages)
                return;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(54032) + disable.ToString());

            if (Game.Settings != null)
                Game.Settings.Preview_DisablePreview = disable;

            // The PreviewDisabled flag is set before the decoding update is requested.
            Game.CaptureStateManager.SetState(StateCapture.PreviewDisabled, disable, false);

            Game.UiManager.ControlBar.UpdatePreviewDecoding();
        }

        /// <summary>
        /// Walks each direct subfolder of the library folder and deletes any that has no .ts file
        /// or no property item file. Any exception, such as one from enumerating the library, ends
        /// the whole scan. Failures inside a single folder are caught by the helper, so the loop
        /// carries on.
        /// </summary>
        private void Library_DeleteInvalidRecordingFolders()
        {
            try
            {
                // LIBRARY PATH
                string libraryPath = Game.Settings.GetLibraryFolder();

                // A path shorter than 6 characters counts as unusable, so a drive root such as
                // "C:\" (3 characters) is never scanned.
                if ((libraryPath == null) || (libraryPath.Length < 6))
                    return;

                DirectoryInfo libraryDir = new DirectoryInfo(libraryPath);

                if ((libraryDir != null) && (libraryDir.Exists))
                {
                    DirectoryInfo[] subDirectories = libraryDir.GetDirectories();

                    if (subDirectories != null)
                    {
                        foreach (DirectoryInfo subDirectory in subDirectories)
                            Library_DeleteInvalidRecordingFolder(subDirectory, true, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// Returns true only when it deleted the folder. A folder is touched only when its full
        /// path contains the library path, a plain case-sensitive substring check. Only files
        /// directly inside the folder are inspected; subfolders are not searched. Any exception is
        /// traced and yields false.
        /// </summary>
        private bool Library_DeleteInvalidRecordingFolder(DirectoryInfo dirInfo, bool requiresTsFile, bool requiresPropertyItemFile)
        {
            try
            {
                // LIBRARY PATH
                string libraryPath = Game.Settings.GetLibraryFolder();

                if ((libraryPath == null) || (libraryPath.Length < 6))
                    return false;

                // DO NOT DELETE NON-LIBRARY FOLDERS
                if (!dirInfo.FullName.Contains(Game.Settings.GetLibraryFolder()))
                    return false;

                // GET EXTENSION OF FILES
                FileInfo[] files = dirInfo.GetFiles();

                if (files != null)
                {
                    bool hasTsFile = false;
                    bool hasPropertyItemFile = false;

                    foreach (FileInfo file in files)
                    {
                        // Path.GetExtension includes the dot, and == compares ordinally, so the
                        // letter case must match the constant exactly.
                        if (Path.GetExtension(file.Name) == GameCaptureGlobals.EXTENSION_TS)
                            hasTsFile = true;

                        // A substring match, so any file whose name contains the constant counts
                        // as the property item file.
                        if (file.Name.Contains(GameCaptureGlobals.CAPTURE_ITEM_FILENAME))
                            hasPropertyItemFile = true;
                    }

                    // Text for each missing requirement is appended here, so the trace names every
                    // reason the folder is being deleted.
                    string missingItems = "";

                    bool isValid = true;

                    if (requiresTsFile && !hasTsFile)
                    {
                        isValid = false;
                        missingItems += gi.csi(54029);
                    }

                    if (requiresPropertyItemFile && !hasPropertyItemFile)
                    {
                        isValid = false;
                        missingItems += gi.csi(54065);
                    }

                    if (!isValid)
                    {
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Error, gi.csi(54063) + missingItems + gi.csi(54081) + dirInfo.Name);

                        Directory.Delete(dirInfo.FullName, true);

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Takes the folder of the finished recording or stream copy, deletes it if it holds no .ts
        /// file, and renames it from the tags and start date. The name is made unique and capped in
        /// length. It then builds a VideoCapture_PropertyItem, optionally with one native share
        /// item, and hands it to the native library. The share fields are cleared at the end.
        /// </summary>
        private void AddLibraryItem(bool isStreamCopy, bool isMasterCopy)
		{
            Game.VideoCaptureApi.TraceIn(Name, gi.csi(54130));

            // SOURCE
            string recordingFilePath;

            if (isStreamCopy)
                recordingFilePath = Game.Settings.GetStreamRecordingFilePath(false);
            else
                recordingFilePath = Game.Settings.GetRecordingFilePath(false);

            // GET SOURCE FOLDER
            DirectoryInfo recordingFolder = null;

            try
            {
                recordingFolder = new DirectoryInfo(Path.GetDirectoryName(recordingFilePath));
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }

            if (recordingFolder == null)
                return;

            // The property item file is not required here because this method registers the item
            // only further down.
            bool deleted = Library_DeleteInvalidRecordingFolder(recordingFolder, true, false);

            if (deleted)
                return;

            // COMPOSE OUR OWN FILENAME
            DateTime recordingDate = this.recordingStatistics.recordingStarted;

            if (isStreamCopy)
                recordingDate = this.streamCopyStatistics.recordingStarted;

            // GET RECORDING TAGS
            string title = "";
            string gameTitle = "";
            string level = "";
            string configuration = "";
            string captureDevice = "";
            VideoCapture_Format videoFormat = new VideoCapture_Format();

            // title and gameTitle feed the folder name, while captureDevice and videoFormat feed
            // the property item. The item's title and other tag fields are read from Game.Settings
            // instead.
            Game.UiManager.SidebarCapture.GetTags(out title, out gameTitle, out level, out configuration, out captureDevice, out videoFormat);

            // ADD SUFFIX
            if (isMasterCopy)
                title += gi.csi(54115);

            if (isStreamCopy)
                title += gi.csi(54160);

            // FOLDER NAME
            string baseFileName = Game.Settings.FormatBaseFileName(title, gameTitle, recordingDate);

            Common.RemoveInvalidChars_Path(ref baseFileName);

            // PATH
            string targetPath = Path.Combine(recordingFolder.Parent.FullName, baseFileName);

            // MAKE UNIQUE
            int counter = 1;

            // Each candidate is built from the base name plus a separator and the counter, not
            // from the previous candidate. If "Clip" exists, "Clip" plus separator plus 1 is tried
            // next, then 2, and so on.
            while (Directory.Exists(targetPath))
            {
                string uniqueName = baseFileName + gi.csi(46630) + counter++;

                targetPath = Path.Combine(recordingFolder.Parent.FullName, uniqueName);
            }

            // MAX LENGTH
            try
            {
                // Truncation comes after the uniqueness loop. A path of 248 characters or more is
                // cut to 246; for example, a 260-character path keeps its first 246 characters.
                int maxPathLength = 248;

                if (targetPath.Length >= maxPathLength)
                    targetPath = targetPath.Substring(0, maxPathLength - 1 - 1);

                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, string.Format(gi.csi(54145), recordingFolder.FullName, targetPath));

                DirectoryInfo targetFolder = new DirectoryInfo(targetPath);

                // On success, DirectoryInfo.MoveTo updates the instance, so recordingFolder.Name
                // below is the new name. On failure the error is traced and the item is still
                // registered using the current name.
                recordingFolder.MoveTo(targetFolder.FullName);
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }

            // ITEM PROPERTY ITEM
            VideoCapture_PropertyItem propertyItem = new VideoCapture_PropertyItem();

            propertyItem.handle = 0;
            // A relative path made of the folder name and the item file name, for example "Clip 1"
            // joined with the item file name.
            propertyItem.baseFilename = Path.Combine(recordingFolder.Name, GameCaptureGlobals.CAPTURE_ITEM_FILENAME);
            propertyItem.gameTitle = Game.Settings.Tags_Game;
            propertyItem.itemTitle = Game.Settings.Tags_Title;
            propertyItem.gameLevel = Game.Settings.Tags_Level;
            propertyItem.configuration = Game.Settings.Tags_Configuration;
            propertyItem.description = Game.Settings.Tags_Description;
            propertyItem.tags = Game.Settings.Tags_Tags;

            // TIMESTAMPS ARE STORED IN UTC
            DateTime utcDate = recordingDate.ToUniversalTime();
            // The epoch value is multiplied by 1000, so 90 becomes 90000. The same number is
            // stored as both creation and modification time.
            long unixTimeMs = Common.DateTimeToUnixEpoch(utcDate) * 1000;

            propertyItem.utcDateCreation = unixTimeMs;
            propertyItem.utcDateModification = unixTimeMs;
            propertyItem.captureDevice = captureDevice;

            // Built as width, separator, height, separator, frame rate, then 'i' for interlaced or
            // 'p' otherwise; for example 1920, 1080 and 60 progressive end in "60p".
            propertyItem.originalFrameFormat = videoFormat.videoWidth.ToString() + gi.csi(54193) + videoFormat.videoHeight.ToString();

            propertyItem.originalFrameFormat += gi.csi(41528) + videoFormat.frameRate.ToString();
            propertyItem.originalFrameFormat += ((videoFormat.isInterlaced) ? 'i' : 'p');

            // DURATION
            propertyItem.currentDurationMs = (long)((isStreamCopy) ? this.streamCopyStatistics.durationMs : this.recordingStatistics.durationMs);

            // SIZE
            propertyItem.originalSizeByte = ((isStreamCopy) ? this.streamCopyStatistics.sizeKB * 1024 : this.recordingStatistics.sizeKB * 1024);

            // GAMING DEVICE
            propertyItem.gamingDevice = Loc.GetString(gi.csi(54195));

            switch (Game.Settings.CurrentDeviceInput)
            {
                case GameCapture_DeviceInput.iPad:
                    propertyItem.gamingDevice = gi.csi(54182);
                    break;

                case GameCapture_DeviceInput.Playstation_3:
                    propertyItem.gamingDevice = gi.csi(54189);
                    break;

                case GameCapture_DeviceInput.XBox_360:
                    propertyItem.gamingDevice = gi.csi(54227);
                    break;

                case GameCapture_DeviceInput.iPhone:
                    propertyItem.gamingDevice = gi.csi(54234);
                    break;

                case GameCapture_DeviceInput.Wii:
                    propertyItem.gamingDevice = gi.csi(54260);
                    break;

                case GameCapture_DeviceInput.WiiU:
                    propertyItem.gamingDevice = gi.csi(54256);
                    break;

                case GameCapture_DeviceInput.XBox_One:
                    propertyItem.gamingDevice = gi.csi(54270);
                    break;

                case GameCapture_DeviceInput.Playstation_4:
                    propertyItem.gamingDevice = gi.csi(54241);
                    break;

                case GameCapture_DeviceInput.PC:
                    propertyItem.gamingDevice = gi.csi(56343);
                    break;

                case GameCapture_DeviceInput.Switch:
                    propertyItem.gamingDevice = gi.csi(56336);
                    break;

                case GameCapture_DeviceInput.Playstation_5:
                    propertyItem.gamingDevice = gi.csi(56320);
                    break;

                case GameCapture_DeviceInput.Xbox_Series_S:
                    propertyItem.gamingDevice = gi.csi(56374);
                    break;

                case GameCapture_DeviceInput.Xbox_Series_X:
                    propertyItem.gamingDevice = gi.csi(56356);
                    break;
            }

            // Both fields default to empty; the selected provider's name fills masterCopy,
            // streamCopy, or both, according to the flags.
            propertyItem.streamCopy = "";
            propertyItem.masterCopy = "";

            if (isMasterCopy)
                propertyItem.masterCopy = Game.UiManager.SidebarCapture.SelectedStreamingProviderName;

            if (isStreamCopy)
                propertyItem.streamCopy = Game.UiManager.SidebarCapture.SelectedStreamingProviderName;

            // The native field takes an integer, so the setting is mapped to 1 or 0.
            if (Game.Settings.Edit_SeparateAudioTracks)
                propertyItem.separateAudioTracks = 1;
            else
                propertyItem.separateAudioTracks = 0;

            // GET CROPPING VALUES
            Game.Settings.GetCroppingValues(out propertyItem.horizontalCroppingPercent, out propertyItem.verticalCroppingPercent);

            // PUBLISH ITEMS:

            // INIT:
            // no share items by default
            propertyItem.shareItemsCount = 0;
            // pointer to the native array of share item pointers
            propertyItem.shareItems = System.IntPtr.Zero;
            // pointer to the native single share item
            IntPtr shareItemPointer = IntPtr.Zero;

            // ONLY SEND SHARE ITEM IF CAPTURE IS STREAMING OR STREAMING RECORDING:
            if (Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingRecording))
            {
                // A share item is built only while streaming or stream-recording to YouTube, and
                // only when the manager really is a YouTubeStreamingManager. In every other case
                // the count stays 0 and the pointer stays zero.
                if (Game.UiManager.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
                {
                    // CAST TO YouTubeStreamingManager WHICH HOLDS STREAMING ID
                    YouTubeStreamingManager youTubeManager = (Game.UiManager.SidebarCapture.SelectedStreamingManager as YouTubeStreamingManager);

                    if (youTubeManager != null)
                    {
                        // NEW INSTANCE:
                        VideoCapture_ShareItem shareItem = new VideoCapture_ShareItem();

                        // FILL SHARE ITEM DATA:
                        shareItem.provider = (int)VideoCapture_ShareProvider.YouTube;
                        // The content URL is sent only when the broadcast was not the default live
                        // broadcast; the video id is always sent.
                        if (youTubeManager.WasDefaultLiveBroadcast == false)
                            shareItem.contentUrl = this.shareContentUrl;
                        else
                            shareItem.contentUrl = "";
                        shareItem.videoId = this.shareVideoId;

                        // The privacy setting is reduced to a bool meaning "not private", and that
                        // bool is mapped through SidebarEdit.
                        shareItem.privacyLevel = (int)Game.UiManager.SidebarEdit.MapPrivacyLevel(Game.Settings.StreamingPrivacy != StreamingPrivacy.Private);

                        // The upload date is the current time in milliseconds, not the recording
                        // start.
                        shareItem.utcUploadDate = Common.DateTimeToUnixEpoch(DateTime.Now.ToUniversalTime()) * 1000;

                        // FILL MAIN ITEM DATA:
                        // one item in the share item list
                        propertyItem.shareItemsCount = 1;

                        // native array holding one pointer
                        propertyItem.shareItems = Marshal.AllocHGlobal(IntPtr.Size);
                        
                        // Native layout: shareItems points to a one-entry array of pointers, and
                        // that entry points to the marshalled share item. This takes two separate
                        // AllocHGlobal blocks.
                        int shareItemSize = Marshal.SizeOf(typeof(VideoCapture_ShareItem));

                        // native memory for the single share item
                        shareItemPointer = Marshal.AllocHGlobal(shareItemSize);
                        
                        // copy the managed share item into native memory
                        Marshal.StructureToPtr(shareItem, shareItemPointer, false);

                        // pointer size depends on the architecture (64-bit vs 32-bit)
                        if (IntPtr.Size == 8)
                            Marshal.WriteInt64(propertyItem.shareItems, shareItemPointer.ToInt64());
                        else
                            Marshal.WriteInt32(propertyItem.shareItems, shareItemPointer.ToInt32());
                    }
                }
            }

            // Both native blocks must stay valid until this call returns; they are freed
            // immediately afterwards, the item first, then the pointer array.
            Game.VideoCaptureApi.Library_AddPropertyItem(ref propertyItem);

            // DISPOSE SINGLE SHARE ITEM ON NATIVE LEVEL
            if (shareItemPointer != IntPtr.Zero)
                Marshal.FreeHGlobal(shareItemPointer);

            if (propertyItem.shareItems != IntPtr.Zero)
                Marshal.FreeHGlobal(propertyItem.shareItems);

            // Clearing these fields means a later library item does not carry this broadcast's URL
            // or video id.
            shareContentUrl = "";
            shareVideoId = "";

            Game.VideoCaptureApi.TraceOut(Name, gi.csi(54130));
        }

        /// <summary>
        /// initializingCommentaryControls stays true while the tooltip and control state are set,
        /// so buttonDubbingOnOff_MouseClick ignores clicks during that time.
        /// </summary>
        private void InitControls_Commentary()
        {
            Game.VideoCaptureApi.TraceIn(Name, gi.csi(56362));

            this.initializingCommentaryControls = true;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(56386));

            Game.ToolTips.SetToolTip(this.buttonDubbingOnOff, Loc.GetString(gi.csi(56433)));

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, gi.csi(56454));

            UpdateControls_Commentary();

            this.initializingCommentaryControls = false;

            Game.VideoCaptureApi.TraceOut(Name, gi.csi(56362));
        }

		/// <summary>
		/// Returns quietly until the button, UI manager and capture sidebar all exist. The button
		/// is enabled from CanLiveComment, its label follows, and its images and tooltip follow the
		/// Dubbing flag. Blending is switched off while Enabled changes.
		/// </summary>
		public void UpdateControls_Commentary()
		{
            if (buttonDubbingOnOff == null)
                return;

            if (Game.UiManager == null)
                return;

            if (Game.UiManager.SidebarCapture == null)
                return;

            buttonDubbingOnOff.EnableBlend = false;
            buttonDubbingOnOff.Enabled = Game.UiManager.SidebarCapture.CanLiveComment;
            this.advancedLabel6.Enabled = buttonDubbingOnOff.Enabled;
            buttonDubbingOnOff.EnableBlend = true;

            bool isDubbing = Game.CaptureStateManager.HasState(StateCapture.Dubbing);

            if (isDubbing)
            {
                this.buttonDubbingOnOff.ImageRegular = Resources.btn_livecommentary_checked;
                this.buttonDubbingOnOff.ImageDisabled = Resources.btn_livecommentary_checkeddisabled;
                this.buttonDubbingOnOff.ImagePushed = Resources.btn_livecommentary_checkedmousedown;

                Game.ToolTips.SetToolTip(this.buttonDubbingOnOff, Loc.GetString(gi.csi(56507)));
            }
            else
            {
                this.buttonDubbingOnOff.ImageRegular = Resources.btn_livecommentary_active;
                this.buttonDubbingOnOff.ImageDisabled = Resources.btn_livecommentary_disabled;
                this.buttonDubbingOnOff.ImagePushed = Resources.btn_livecommentary_mousedown;

                Game.ToolTips.SetToolTip(this.buttonDubbingOnOff, Loc.GetString(gi.csi(56433)));
            }
        }

		/// <summary>
		/// Only traces entry and exit.
		/// </summary>
		private void ReleaseControls_Commentary()
		{
            Game.VideoCaptureApi.TraceIn(Name, gi.csi(56523));

            Game.VideoCaptureApi.TraceOut(Name, gi.csi(56523));
		}

        private void InitApi_Commentary()
		{
		}

		private void ReleaseApi_Commentary()
		{
		}

        /// <summary>
        /// Ctrl+L acts like a left click on the dubbing button, but only when the button is
        /// enabled. The method returns false for any other key or when the button is disabled.
        /// </summary>
        public bool HandleKey_Commentary(Keys keyData)
        {
            bool handled = false;

            switch (keyData)
            {
                case (Keys.Control | Keys.L):

                    if (buttonDubbingOnOff.Enabled)
                    {
                        // The synthetic event carries the left button, so it passes the button
                        // check in the click handler.
                        buttonDubbingOnOff_MouseClick(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));

                        handled = true;
                    }

                    break;
            }

            return handled;
        }

		/// <summary>
		/// Ignores clicks during initialization, before the UI manager or sidebar exist, and from
		/// any button other than the left. A valid click toggles dubbing and logs it as a usage
		/// event.
		/// </summary>
		public void buttonDubbingOnOff_MouseClick(object sender, MouseEventArgs e)
		{
            if (this.initializingCommentaryControls == true)
                return;

            if (Game.UiManager == null)
                return;

            if (Game.UiManager.SidebarCapture == null)
                return;

            if (e.Button != MouseButtons.Left)
                return;

            this.ToggleDubbing(true);
		}

        /// <summary>
        /// Reads the Dubbing flag and starts or stops the LiveCommentary mixer track accordingly.
        /// It then flips the flag, without checking any result, and refreshes the sidebar and its
        /// own controls.
        /// </summary>
        public void ToggleDubbing(bool logAsUsageStatisticsEvent)
        {
            if (Game.CaptureStateManager == null)
                return;

            if (Game.UiManager == null)
                return;

            if (Game.UiManager.SidebarCapture == null)
                return;

            if (Game.UiManager.ControlBar == null)
                return;

            if (Game.Settings == null)
                return;

            bool isDubbing = Game.CaptureStateManager.HasState(StateCapture.Dubbing);
            string sParameter = gi.csi(56556);

            if (!isDubbing)
                Game.UiManager.SidebarCapture.StartMixingTrack(Obvoto.VideoCapture.Api.VIDEO_CAPTURE_MIXER_TRACK.LiveCommentary, logAsUsageStatisticsEvent, sParameter);
            else
                Game.UiManager.SidebarCapture.StopMixingTrack(Obvoto.VideoCapture.Api.VIDEO_CAPTURE_MIXER_TRACK.LiveCommentary, logAsUsageStatisticsEvent, sParameter);

            isDubbing = !isDubbing;

            Game.CaptureStateManager.SetState(StateCapture.Dubbing, isDubbing, false);

            Game.UiManager.SidebarCapture.UpdateControls_Dubbing();
            UpdateControls_Commentary();

            // IN CASE AUDIO TRACKS DO CHANGE PUTTING LIVECOMMENTARY INTO MASTER OUT AUDIO
            this.SetMute(Game.UiManager.ControlBar.Preview_Mute, false);
        }

		/// <summary>
		/// These static properties return the shared list instances themselves, so a caller that
		/// changes a list changes it for every user.
		/// </summary>
		public static List<string> ImageFileExtensions
		{
			get
			{
				return GameCaptureControlBar.imageFileExtensions;
			}
		}

		public static List<string> WebFileExtensions
		{
			get
			{
				return GameCaptureControlBar.webFileExtensions;
			}
		}

		public static List<string> TextFileExtensions
		{
			get
			{
				return GameCaptureControlBar.textFileExtensions;
			}
		}

		public static List<string> VideoFileExtensions
		{
			get
			{
				return GameCaptureControlBar.videoFileExtensions;
			}
		}

		public List<OverlayPresenter> WebcamPresenterList
		{
			get
			{
				return webcamPresenters;
			}
		}

        /// <summary>
        /// True only when at least one webcam presenter exists, a scene is selected (index 0 or
        /// above), an overlay set is loaded, and that set contains a webcam. For example,
        /// selectedSceneIndex -1 gives false.
        /// </summary>
        public bool WebcamActive
        {
            get
            {
                if (webcamPresenters == null)
                    return false;

                if (webcamPresenters.Count <= 0)
                    return false;

                if (selectedSceneIndex < 0)
                    return false;

                if (currentOverlaySet == null)
                    return false;

                if (!currentOverlaySet.ContainsWebcam())
                    return false;

                return true;
            }
        }
    }
}
