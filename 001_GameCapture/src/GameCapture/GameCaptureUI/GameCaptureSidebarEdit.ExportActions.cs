using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Shell;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Upload;
using Obvoto.VideoCapture;
using VideoCapture = Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
    {
        ////////////////////////////////////////////////////////////////////////
        //! ExecuteAction_WindowsLiveMovieMaker
        /*! \returns none
       *  helper for edit
       */
        ////////////////////////////////////////////////////////////////////////
        private void ExecuteAction_WindowsLiveMovieMaker(
            bool isPartOfMultiExport = false   )
        {
            // Trace.
            Game.VideoCaptureApi.TraceIn(this.Name, "ExecuteAction_WindowsLiveMovieMaker");

            // Variables.
            string applicationPath = "";

            // Get the application path.
            bool IsWLMInstalled = GetWindowsMovieMakerPath(ref applicationPath);

            // Trace.
            Game.VideoCaptureApi.TraceLine(
                IsWLMInstalled ? TraceLevel.Info : TraceLevel.Error,
                "CaptureProviderNotExists");

            // Show a message that Windows Live is not installed.
            if (!IsWLMInstalled)
            {                
                // Warn that Windows Live is not installed.
                Game.VideoCaptureApi.TraceLine(
                    TraceLevel.Warning,
                    "WarningWindowsMovieMakerNotFound");

                // Disable fullscreen.
                mainForm.AllowFullscreen = false;

                // The message result.
                System.Windows.Forms.DialogResult result =
                    AdvancedMessageBox.Show(
                        "", // Body, we don't need one here.
                        "InfoCaptionMissingApp",
                        Loc.GetString("HintMissingApp"),
                        Loc.GetString("BtnDownloadWLM"),
                        Loc.GetString("BtnCancel"),
                        MessageBoxIcon.Question,
                        false);                

                // Restore fullscreen.
                mainForm.AllowFullscreen = true;

                // The message result.
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // User clicked the "Dowload now" button.
                    try
                    {
                        // Launch the link.
                        System.Diagnostics.Process.Start(
                            GameCaptureGlobals.WINDOWS_LIVE_MOVIE_MAKE_DOWNLOAD_PAGE);
                    }
                    catch (Exception ex)
                    {
                        // Trace.
                        Game.VideoCaptureApi.TraceLine(
                            TraceLevel.Error,
                            ex.Message);
                    }
                }

                // Trace.
                Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_WindowsLiveMovieMaker");

                // We're done.
                return;
            }            
            // Continue with the upload/open/share action.                       
            else
            {         
                // Open the file in the Windows Movie Maker app.
                ExecuteAction_OpenFileInApplication(
                    ref progressManagerMMaker,
                    applicationPath,
                    VideoCapture.VideoCapture_ShareProvider.MMaker,
                    isPartOfMultiExport);
            }
                   
            // Trace.
            Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_WindowsLiveMovieMaker");

        }

        ////////////////////////////////////////////////////////////////////////
        //! ExecuteAction_OpenFileInApplication
        /*! \returns none
       *  helper for edit
       */
        ////////////////////////////////////////////////////////////////////////
        private void ExecuteAction_OpenFileInApplication(
            ref MultipleProgressManager progressManager,
            string applicationPath,
            VideoCapture.VideoCapture_ShareProvider shareProvider,
            bool isPartOfMultiExport = false
            )
        {
            // Trace.
            Game.VideoCaptureApi.TraceIn(this.Name, "ExecuteAction_OpenFileInApplication");

            // Check if the upload application exists on our system.
            if (!File.Exists(applicationPath))
            {
                // Trace.
                Game.VideoCaptureApi.TraceLine(
                    TraceLevel.Error,
                    applicationPath + " not found.");

                // Trace.
                Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_OpenFileInApplication");

                // We're done.
                return;
            }

            // Check if we have a valid current clip item.
            if (!Game.Settings.CurrentClip.HasValue)
            {
                // Trace.
                Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_OpenFileInApplication");

                // We're done.
                return;
            }

            // We're safe to access it.
            VideoCapture_PropertyItemManaged propertyItemManaged =
                Game.Settings.CurrentClip.Value;

            // Is that file currently open?
            if (progressManager.IsClipUploading(
                    propertyItemManaged.propertyItem.handle) == true)
            {               
                // In a multi-export each sub-export would hit this check in turn, so the warning
                // is suppressed there and the call just returns silently.
                if (isPartOfMultiExport == false)
                {
                    // Show a message.
                    mainForm.AllowFullscreen = false;
                    // Fullscreen is turned off around the dialog and back on afterwards so the
                    // modal box can appear above the main window; keep the pair balanced on every
                    // path.
                    AdvancedMessageBox.Show(
                        "", // Body, we don't need one here.
                        Loc.GetString("ExportAlreadyRuning"),
                        Loc.GetString("HintExportAlreadyRuning"),
                        Loc.GetString("BtnReject"),
                        MessageBoxIcon.Warning);
                    mainForm.AllowFullscreen = true;
                }

                // Trace.
                Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_OpenFileInApplication");

                // We're done.
                return;
            }

            
            ////////////////////////////////////////////////////////////////////
            // Check for remultiplexing and export with remultiplexing if we need to.
            ////////////////////////////////////////////////////////////////////

            // Check if we need to remultiplex the live commentary.
            bool PerformRemultiplexingLiveCommentary = false;
            // Bit 2 of separateAudioTracks marks a recorded live commentary track. All three
            // conditions must hold: the clip has the track, separate audio tracks are enabled, and
            // the provider's mode is INCLUDE or INCLUDE_AS_SINGLE_FILE.
            if (2 == (propertyItemManaged.propertyItem.separateAudioTracks & 2) &&
                Game.Settings.Edit_SeparateAudioTracks &&
                (Game.Settings.Edit_GetLiveCommentaryExportMode(shareProvider) == VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE ||
                    Game.Settings.Edit_GetLiveCommentaryExportMode(shareProvider) == VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE)    )
            {
                PerformRemultiplexingLiveCommentary = true;
            }

            // Check if we need to remultiplex the sound capture audio.
            bool PerformRemultiplexingSoundCapture = false;
            // Bit 4 of separateAudioTracks marks a recorded sound capture track. The same three
            // conditions apply as for the live commentary.
            if (4 == (propertyItemManaged.propertyItem.separateAudioTracks & 4) &&
                Game.Settings.Edit_SeparateAudioTracks &&
                (Game.Settings.Edit_GetSoundCaptureExportMode(shareProvider) == VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE ||
                    Game.Settings.Edit_GetSoundCaptureExportMode(shareProvider) == VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE))
            {
                PerformRemultiplexingSoundCapture = true;
            }

            // Check if we need to remultiplex the webcam video       
            bool PerformRemultiplexingWebcam = false;
            // Bit 2 of separateVideoTracks marks a webcam track. Unlike the audio checks, only
            // INCLUDE_AS_SINGLE_FILE triggers a separate webcam file here, and
            // Edit_SeparateAudioTracks is not consulted.
            if (2 == (propertyItemManaged.propertyItem.separateVideoTracks & 2) &&
                Game.Settings.Edit_GetWebcamExportMode(shareProvider)
                    == VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE
                        .VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE)
            {
                PerformRemultiplexingWebcam = true;
            }


            // Get the export tracks of the video file itself.
            var outpathsTracks = PrepareExportTracks(shareProvider, propertyItemManaged);

            // Get the complete In- and Output path for the track export to mp3 files
            var outpathsTracksLiveCommentary = new List<VideoCapture.VIDEO_CAPTURE_TRACK_EXPORT_ITEM>();
            // Both lists start empty, so a track type that is not remultiplexed passes an empty
            // list to the path helpers below.
            var outpathsTracksWebcam = new List<VideoCapture.VIDEO_CAPTURE_TRACK_EXPORT_ITEM>();

            // Get the export track list
            if (PerformRemultiplexingLiveCommentary)
                outpathsTracksLiveCommentary =
                    PrepareExportTracks(
                        VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary,
                        propertyItemManaged);

            // Get the export track list
            if (PerformRemultiplexingWebcam)
                outpathsTracksWebcam =
                    PrepareExportTracks(
                        VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam,
                        propertyItemManaged);
            
            // Get the export track list
            // Note: The sound capture tracks go into the same audio track file
            //       as the live commentary.
            if (PerformRemultiplexingSoundCapture)
                outpathsTracksLiveCommentary.AddRange(
                    PrepareExportTracks(
                        VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture,
                        propertyItemManaged));


            ////////////////////////////////////////////////////////////////////
            // Get in- and output paths from the needed files 
            ////////////////////////////////////////////////////////////////////

            // Get the paths.
            string directoryPath = Game.Settings.Clip_GetFilePath(propertyItemManaged);

            // Overwrite_Existing_SourceFile is true for all three paths, so files left by an
            // earlier open of the same clip are replaced rather than renamed.
            string input_PathMp4 = Game.Settings.Clip_GetFilePath_MP4(directoryPath,
                    tracks: outpathsTracks, 
                    shortenName: true);

            // Live commentary and sound capture tracks share this one m4a path, so both remux
            // steps below write the same file.
            string output_PathM4a = Game.Settings.Clip_GetFilePath_M4A(directoryPath, 
                    tracks: outpathsTracksLiveCommentary, 
                    shortenName: true);

            string output_PathM4v = Game.Settings.Clip_GetFilePath_M4V(directoryPath,
                    tracks: outpathsTracksWebcam,
                    shortenName: true);

            
            
            /////////////////
            // Create the file export manager that knows about closing the file exporter app.
            ShellUploadSettings settings = new ShellUploadSettings();
            // These settings describe the mp4 handed to the external application; every path added
            // to outFilePathes is tied to that application's lifetime.
            settings.description = propertyItemManaged.propertyItem.description;
            settings.title = propertyItemManaged.propertyItem.itemTitle;
            settings.outFilePathes.Add(input_PathMp4);

            // Attach the remultiplexed m4a file to the upload setting to be closed when the application closes.
            if (PerformRemultiplexingLiveCommentary)
                settings.outFilePathes.Add(output_PathM4a);

            // Attach the remultiplexed m4a file to the upload setting to be closed when the application closes.
            if (PerformRemultiplexingSoundCapture)
                settings.outFilePathes.Add(output_PathM4a);

            // Attach the remultiplexed m4v file to the upload setting to be closed when the application closes.
            if (PerformRemultiplexingWebcam)
                settings.outFilePathes.Add(output_PathM4v);

            // Set the folder and the name of the file we want to open.
            settings.clipDir = directoryPath;

            // Set the application where we want to load the video file.
            settings.programFilePath = applicationPath;

            // Set the action of what the app should do with the video.
            settings.shellAction = ShellUploadSettings.ShellAction.IsOpenFileApplication;

            // Create a manager.
            ShellManager shellManager =
                new ShellManager((int)shareProvider);

            // Set the clip id.
            shellManager.ClipId = propertyItemManaged.propertyItem.handle;
            // Settings must be applied before the manager is chained or started, since the final
            // shell step reads them.
            shellManager.SetUploadSettings(settings);
            shellManager.IsSubProcess = false;
            shellManager.ShowProgress = false;

            ////////////////////////////////////////////////////////////////////
            // Remultiplex the m4a file after creating mp4 but before the mp4 will be closed.
            ////////////////////////////////////////////////////////////////////


            // Remultiplex the m4a to file.
            UploadManager remuxingManager = null;
            // When both audio flags are set, the sound capture result overwrites this flag and the
            // out parameter replaces the live commentary manager, so only the last prepared audio
            // remux is chained.
            bool audioRemuxingReady = false;
            if (PerformRemultiplexingLiveCommentary)
            {
                audioRemuxingReady = PrepareRemuxing(

                        propertyItemManaged: propertyItemManaged,
                        m4aFilePath: output_PathM4a,
                        profile: VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_NONE, // Don't transcode.
                        speedFactor: 1.0,
                        tracksToExport: outpathsTracksLiveCommentary,
                        shareProvider: VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary,
                        manager: out remuxingManager)
                            && remuxingManager != null;
            }

            // This writes the same m4a path and track list as the live commentary block above,
            // because sound capture tracks were appended to that list.
            if (PerformRemultiplexingSoundCapture)
            {
                audioRemuxingReady = PrepareRemuxing(
                        propertyItemManaged: propertyItemManaged,
                        m4aFilePath: output_PathM4a,
                        profile: VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_NONE, // Don't transcode.
                        speedFactor: 1.0,
                        tracksToExport: outpathsTracksLiveCommentary,
                        shareProvider: VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture,
                        manager: out remuxingManager)
                            && remuxingManager != null;
            }


            // Remultiplex the m4v to file.
            UploadManager webCamRemuxingManager = null;
            // Stays false when no webcam remux is requested or preparation fails, so the chain
            // below falls back to the audio manager or to the plain shell manager.
            bool webCamReady = false;
            if (PerformRemultiplexingWebcam)
            {
                webCamReady = PrepareRemuxing(

                        propertyItemManaged: propertyItemManaged,
                        m4aFilePath: output_PathM4v,
                        profile: VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_NONE, // Don't transcode.
                        speedFactor: 1.0,
                        tracksToExport: outpathsTracksWebcam,
                        shareProvider: VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam,
                        manager: out webCamRemuxingManager)
                            && webCamRemuxingManager != null;
            }



            // Set the action depending if we need remultiplexing or not:
            UploadManager multiplexingManager = shellManager;

            // Start with the webcam remuxing if ready, else with the audio remuxing:
            if (webCamReady)
            {
                // Set the manager state.
                multiplexingManager = webCamRemuxingManager;

                // Chain order is webcam remux, then audio remux, then opening the file in the
                // application. If the audio remux is not ready, the shell manager is attached
                // directly to the webcam manager.
                if (audioRemuxingReady)
                {
                    // Attach the audio remuxing manager to the webcam manager.
                    webCamRemuxingManager.AttachManager(remuxingManager);

                    // Attach the shell manager to the audio remuxing manager.
                    remuxingManager.AttachManager(shellManager);
                }
                else
                {
                    // Attach the shell manager to the webcam manager.
                    webCamRemuxingManager.AttachManager(shellManager);
                }
            }          
            else if (audioRemuxingReady)
            {
                // Link the managers.
                remuxingManager.AttachManager(shellManager);

                // Set the manager state.
                multiplexingManager = remuxingManager;
            }

            // Start the upload.            
            StartUpload2(
                propertyItemManaged,
                input_PathMp4,
                multiplexingManager, // The manager is setup properly now.
                progressManager,
                true,
                outpathsTracks);

            
            // Print out when leaving.
            Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_OpenFileInApplication");

        }


        ////////////////////////////////////////////////////////////////////////
        //! FileExport_IsClipExporting
        /*! \returns none
       *  helper for edit
        */
        ////////////////////////////////////////////////////////////////////////
        public bool
        FileExport_IsClipExporting(
            VideoCapture_PropertyItemManaged? propertyItemManaged,
            VideoCapture.VideoCapture_ShareProvider shareProvider)
        {
            // Check if we have a valid property item.
            if (!propertyItemManaged.HasValue)
                return false;

            // Get the upload manager that can handles the specified export method.
            MultipleProgressManager progressManager = null;
            // Each share provider has its own progress manager, so an export of one track type
            // does not block an export of another for the same clip. Providers not listed here
            // leave the manager null and report not exporting.
            switch (shareProvider)
            {
                case VideoCapture.VideoCapture_ShareProvider.FileExportProgressive:
                    {
                        progressManager = progressManagerFileExport;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    {
                        progressManager = this.progressManagerTransmit1;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    {
                        progressManager = this.progressManagerTransmit2;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    {
                        progressManager = this.progressManagerTransmit3;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    {
                        progressManager = this.progressManagerTransmit4;
                    }
                    break;
            }

            // Check if the upload manager is valid.
            if (progressManager == null)
                return false;

            // The clip handle is the key used to detect a running export.
            return progressManager.IsClipUploading(
                            propertyItemManaged.Value.propertyItem.handle);
        }


        ////////////////////////////////////////////////////////////////////////
        //! ExecuteAction_FileExport
        /*! \returns none
       *  helper for edit
        */
        ////////////////////////////////////////////////////////////////////////
        public void
        ExecuteAction_FileExport(
            VideoCapture_PropertyItemManaged? propertyItem,
            VideoCapture.VideoCapture_ShareProvider shareProvider,
            bool autoConvert,
            bool openFolder,
            bool usePerformanceThrottling = false,
            bool usePerformanceThrottlingIfNotTranscoding = false,
            bool isAutomaticExport = false,
            bool isPartOfMultiExport = false   )
        {                
            // Export the file of the requested provider.
            ExecuteAction_FileExport_Internal(
            propertyItem,
            shareProvider,
            autoConvert,
            openFolder,
            usePerformanceThrottling,
            usePerformanceThrottlingIfNotTranscoding,
            isAutomaticExport);

            // Only the progressive export of the original file
            // also exports the separate tracks.
            if (shareProvider != VideoCapture.VideoCapture_ShareProvider.FileExportProgressive)
            {
                // The separate track files are only produced as companions of the progressive
                // export; exporting a single track never cascades further.
                return;
            }
            else
            {
                // Check if we have a valid property item.
                if (!propertyItem.HasValue)
                    return;

                // Check for included live commentary track that should be separated.
                if (2 == (propertyItem.Value.propertyItem.separateAudioTracks & 2) &&
                    Game.Settings.Edit_SeparateAudioTracks && (
                        Game.Settings.Edit_GetLiveCommentaryExportMode(shareProvider) ==
                            VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE ||
                        Game.Settings.Edit_GetLiveCommentaryExportMode(shareProvider) ==
                            VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE))
                {                    
                    // Each separate track export goes through the same internal path, so it gets
                    // its own progress manager, duplicate check and file name.
                    ExecuteAction_FileExport_Internal(
                    propertyItem,
                    VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary,
                    autoConvert,
                    openFolder,
                    usePerformanceThrottling,
                    usePerformanceThrottlingIfNotTranscoding,
                    isAutomaticExport);
                }

                // Check for included sound capture track that should be separated.
                if (4 == (propertyItem.Value.propertyItem.separateAudioTracks & 4) &&
                        Game.Settings.Edit_SeparateAudioTracks && (
                            Game.Settings.Edit_GetSoundCaptureExportMode(shareProvider) ==
                                VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE ||
                            Game.Settings.Edit_GetSoundCaptureExportMode(shareProvider) ==
                                VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE))
                {
                    // The sound capture track gets its own m4a here, unlike the
                    // open-in-application path, where it shares the live commentary file.
                    ExecuteAction_FileExport_Internal(
                    propertyItem,
                    VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture,
                    autoConvert,
                    openFolder,
                    usePerformanceThrottling,
                    usePerformanceThrottlingIfNotTranscoding,
                    isAutomaticExport);
                }

                // Check for included webcam track that should be separated.
                if (2 == (propertyItem.Value.propertyItem.separateVideoTracks & 2) && (
                        Game.Settings.Edit_GetWebcamExportMode(shareProvider) ==
                            VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE ||
                        Game.Settings.Edit_GetWebcamExportMode(shareProvider) ==
                            VideoCapture.Api.VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_INCLUDE_AS_SINGLE_FILE))
                {
                    // Here the webcam is exported for both INCLUDE and INCLUDE_AS_SINGLE_FILE, and
                    // Edit_SeparateAudioTracks is not required.
                    ExecuteAction_FileExport_Internal(
                    propertyItem,
                    VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam,
                    autoConvert,
                    openFolder,
                    usePerformanceThrottling,
                    usePerformanceThrottlingIfNotTranscoding,
                    isAutomaticExport);
                }
            }                      
        }

        ////////////////////////////////////////////////////////////////////////
        //! ExecuteAction_FileExport
        /*! \returns none
       *  helper for edit
        */
        ////////////////////////////////////////////////////////////////////////
        private void ExecuteAction_FileExport_Internal(
            VideoCapture_PropertyItemManaged? propertyItem,
            VideoCapture.VideoCapture_ShareProvider shareProvider,
            bool autoConvert,
            bool openFolder,
            bool usePerformanceThrottling,
            bool usePerformanceThrottlingIfNotTranscoding,
            bool isAutomaticExport )
        {
            // Trace.
            Game.VideoCaptureApi.TraceIn(this.Name, "ExecuteAction_FileExport");

            // Check if we have a valid property item.
            if (!propertyItem.HasValue)
            {
                // Trace.
                Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_FileExport");

                // We're done.
                return;
            }


            // We're safe to access it.
            VideoCapture_PropertyItemManaged propertyItemManaged = propertyItem.Value;

            // Get the upload manager that can handles the specified export method.
            MultipleProgressManager progressManager = null;
            // This mapping must stay in step with the one in FileExport_IsClipExporting, or the
            // duplicate check will consult a different manager than the export uses.
            switch (shareProvider)
            {
                case VideoCapture.VideoCapture_ShareProvider.FileExportProgressive:
                    {
                        progressManager = progressManagerFileExport;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    {
                        progressManager = this.progressManagerTransmit1;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    {
                        progressManager = this.progressManagerTransmit2;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    {
                        progressManager = this.progressManagerTransmit3;
                    }
                    break;
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    {
                        progressManager = this.progressManagerTransmit4;
                    }
                    break;
            }

            // Check if the upload manager is valid.
            if (progressManager == null)
                return;

            // Check if that file is currently exporting.
            if (FileExport_IsClipExporting(
                        propertyItem,
                        shareProvider
                        ))
            {
                // Check if the upload is automatically started. Then we don't want to
                // show that message.
                if (autoConvert == false)
                {
                    // Show a message.
                    mainForm.AllowFullscreen = false;
                    // An automatic export returns silently instead, so no dialog interrupts
                    // background work.
                    AdvancedMessageBox.Show(
                        "", // Body, we don't need one here.
                        Loc.GetString("ExportAlreadyRuning"),
                        Loc.GetString("HintExportAlreadyRuning"),
                        Loc.GetString("BtnReject"), 
                        MessageBoxIcon.Warning);
                    mainForm.AllowFullscreen = true;
                }                
                
                // Trace.
                Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_FileExport");

                // We're done.
                return;
            }


            // Reuse the existing file name if the same file already exists.
            bool reuseExistingFileName = false;
            // Stays null unless a matching earlier share item is found, in which case its path may
            // be reused.
            string thisExportFileLocation = null;

            // Check if we need autoupdate and if we have an existing path.
            if (autoConvert == false)
            {
                // Force update the last played clip list so that the file system path is going to be exact.
                Game.VideoCaptureApi.Player_SaveClipList();

                // Wait 100msec so that we give the save clip list
                // code a chance to getting flushed to disk
                System.Threading.Thread.Sleep(100);                
            }

            // Check if the file exists.
            bool exportHasNewFile = exportNewFile(propertyItem, shareProvider, false, false);
            // An earlier export path is only considered for manual exports that exportNewFile does
            // not flag as new. If several share items match the provider, the last one wins.
            if (autoConvert == false && exportHasNewFile == false)
            {                
                // Check if we have a valid share item list.
                if (propertyItemManaged.shareItemList != null)
                {
                    // Check the share items of this provider.
                    foreach (VideoCapture_ShareItem foundItem in propertyItemManaged.shareItemList)
                    {
                        // Check if we have the right index.
                        if ((int)shareProvider == foundItem.provider)
                        {
                            // Check if the file exists.
                            if (System.IO.File.Exists(foundItem.contentUrl) ||
                                Game.Settings.Capture_VideoExportFileName.Contains(
                                    GameCaptureGlobals.FILE_EXPORT_NUMBER) )
                            {
                                // Flag that we found an existing file.
                                reuseExistingFileName = true;

                                // Get the file name.
                                thisExportFileLocation = foundItem.contentUrl;
                            }
                        }
                    }
                }
            }

            // Create a manager.
            ShellManager shellManager =
                new ShellManager((int)shareProvider);

            // Set the clip id.
            shellManager.ClipId = propertyItemManaged.propertyItem.handle;

            // Create a file name defined by the user. Note: File size must not be > 260/255 byte.
            string directoryPath = Game.Settings.Clip_GetFilePath(propertyItem);
            // utcDateCreation is divided by 1000 before the epoch conversion, so it holds
            // milliseconds. For example, 1000000000000 becomes 1000000000 seconds.
            long creationDateTime = propertyItemManaged.propertyItem.utcDateCreation / 1000;
            DateTime creationDate = Common.UnixEpochToDateTime(creationDateTime);

            // Get the working path length              
            const int filePathMaxLength = 258; // Windows path length cap with some reserve.
            // The budget for the name is 258 minus the export directory length minus 4. For
            // example, a 54-character directory leaves 200 characters for the file name.
            const int pathNameMaxLengthOffset = 4; // for the file extension.

            // The length is taken from the export directory even when it is empty and the library
            // directory is used below, so the budget then comes out as 254.
            int dirLength = Game.Settings.Capture_VideoExportDirectory.Length;

            // Calculate the remaining chars.
            int fileLength = filePathMaxLength - dirLength - pathNameMaxLengthOffset;

            
            ////////////////////////////////////////////////////////////////////
            // Format the export file name
            ////////////////////////////////////////////////////////////////////

            // Format the export file name.                                    
            string exportFileName = Game.Settings.Capture_VideoExportFileName;
            // The formatted name is limited to fileLength; the localized suffix appended below for
            // separate tracks is not counted in that limit.
            exportFileName = SettingsContainer.FormatVideoExportFileName(exportFileName,
                                                                        propertyItemManaged.propertyItem.gameTitle,
                                                                        propertyItemManaged.propertyItem.itemTitle,
                                                                        creationDate,
                                                                        fileLength);


            // Depending on the share provider that tells us what the file is going to exit as
            // we might adjust the file extension.
            // e.g. "Some file.mp4" will become "Some file_Game Audio.m4a".
            string exportFileExtension = GameCaptureGlobals.EXTENSION_MP4;
            // If we have a special type of track extraction for whatever reason
            // we might need to change the file location and file extension.
            switch (shareProvider)
            {
                // Each separate track wraps the base name in a localized template and switches the
                // extension, so track files sit next to the main export with distinct names.
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    {
                        exportFileName = string.Format(
                            Loc.GetString("EditPlayerSeparateFileTemplateGame"),
                            exportFileName);

                        exportFileExtension = GameCaptureGlobals.EXTENSION_M4A;
                        break;
                    }
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    {
                        exportFileName = string.Format(
                            Loc.GetString("EditPlayerSeparateFileTemplateLiveCommentary"),
                            exportFileName);

                        exportFileExtension = GameCaptureGlobals.EXTENSION_M4A;
                        break;
                    }
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    {
                        exportFileName = string.Format(
                            Loc.GetString("EditPlayerSeparateFileTemplateWebcam"),
                            exportFileName);

                        // Webcam output uses m4v because it carries video; the other separate
                        // tracks are audio-only m4a.
                        exportFileExtension = GameCaptureGlobals.EXTENSION_M4V;

                        break;
                    }
                case VideoCapture.VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    {
                        exportFileName = string.Format(
                            Loc.GetString("EditPlayerSeparateFileTemplateSoundCapture"),
                            exportFileName);

                        exportFileExtension = GameCaptureGlobals.EXTENSION_M4A;
                        break;
                    }
            }

            // Remove illegal chars limitation from the file name.
            Common.RemoveInvalidChars_Filename(ref exportFileName);




            string locationInfo = "";
            // An empty export directory means exports go into the library directory instead.
            if (Game.Settings.Capture_VideoExportDirectory != "")
            {
                locationInfo = Path.Combine(
                    Game.Settings.Capture_VideoExportDirectory,
                            exportFileName + exportFileExtension);
            }
            else
            {
                locationInfo = Path.Combine(
                    Game.Settings.Capture_LibraryDirectory,
                            exportFileName + exportFileExtension);
            }            

            // Check if we reuse the existing file name.
            if (reuseExistingFileName)
            {
                //////////////////////
                // Check if the existing file name at the new place matches the old position
                // if so use it again. Otherwise generate a new file name that does not exit yet.

                // Truncate the existing file name.                               
                string truncated = "";
                // existingFileName keeps its extension while exportFileName has none, so the
                // prefix comparison below covers only the length of the new name.
                string existingFileName = System.IO.Path.GetFileName(thisExportFileLocation);
                // Without the number placeholder the old path is kept only when its name starts
                // with the newly formatted name. A shorter old name leaves the truncated value
                // empty, so it never matches and the new location is used.
                if (exportFileName.Contains(GameCaptureGlobals.FILE_EXPORT_NUMBER) == false)
                {                    
                    // Take the precalculated trunctation length.                    
                    if (existingFileName.Length >= exportFileName.Length)
                        truncated = existingFileName.Substring(0, exportFileName.Length);

                    // Generate a ne file name in case the old and new file name do not match.
                    if (string.Compare(truncated, exportFileName) != 0)
                    {
                        // When the names differ, the new location is used as is, without the
                        // uniqueness step applied in the other branches.
                        thisExportFileLocation = locationInfo;
                    }
                }
                else  // If the exportFileName contains [Number], it compares the previously confirmed files with the new numbers, and generates a new number only for the non-existing files.
                {
                    // Get the existing extension.
                    string[] parts = existingFileName.Split('.');
                    // Only the text after the last dot is used as the extension, so dots inside
                    // the name do not affect the format check.
                    string formatCheckFileName = exportFileName + "." + parts.Last();

                    // Generate a ne file name in case the old and new file name do not match.
                    if (SettingsContainer.CheckIsFilenameFormatCorrect(existingFileName, formatCheckFileName) == false)
                    {
                        // Create the path with a unique number inside.       
                        locationInfo = SettingsContainer.FormatVideoExportFilePathNumber(locationInfo);                                 

                        // Squeze the file name with a unique number if needed.              
                        thisExportFileLocation =
                            Common.NextAvailablePathName(
                                locationInfo, false, null);
                    }
                }
            }
            else
            {
                // Create the path with a unique number inside.       
                locationInfo = SettingsContainer.FormatVideoExportFilePathNumber(locationInfo);                
               
                // Squeze the file name with a unique number if needed.              
                thisExportFileLocation =
                    Common.NextAvailablePathName(
                        locationInfo, false, null);
            }
            
            ////////////////////////////////////////////////////////////////////
            // Create an upload settings file.
            ////////////////////////////////////////////////////////////////////

            ShellUploadSettings settings = new ShellUploadSettings();
            // Only the single target path is registered; no companion track files are attached in
            // this path.
            settings.description = propertyItemManaged.propertyItem.description;
            settings.title = propertyItemManaged.propertyItem.itemTitle;
            settings.outFilePathes.Add(thisExportFileLocation);
            settings.clipDir = directoryPath;
            
            // Open the explorer after exporting if we exported manuall to open "Explorer.exe" - otherwise we don't reopen "Explorer.exe".
            if (openFolder)
            {
                // Overwrite last export setting.                        
                settings.programFilePath = GameCaptureGlobals.WINDOWS_EXPLORER;                
                // Explorer is opened on the folder only for a manual export with openFolder set.
                settings.shellAction = ShellUploadSettings.ShellAction.IsOpenFolder;
            }
            else
            {
                // An empty program path together with ShellAction.None means nothing is launched
                // after the export.
                settings.programFilePath = "";                
                settings.shellAction = ShellUploadSettings.ShellAction.None;
            }

            // Dump the UI settings into the upload manager.
            shellManager.SetUploadSettings(settings);
            // Each export runs as its own top-level job, without a progress display from the shell
            // manager.
            shellManager.IsSubProcess = false;
            shellManager.ShowProgress = false;

            ////////////////////////////////////////////////////////////////////
            // Flag the encoder settings in case we need to detect a transcode.
            ////////////////////////////////////////////////////////////////////
            if (shareProvider == VideoCapture.VideoCapture_ShareProvider.FileExportProgressive)
            {
                // Store the encode settings for later comparison to detect a copy stream export.
                double speedFactor = Game.Settings.Device_VideoBitrateFactor;

                // This routine checks if we need to transcode or just copy the image over.
                StartUpload(propertyItemManaged,
                            thisExportFileLocation,
                            shellManager,
                            progressManager,
                            false,
                            true,
                            VideoCapture.Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_DEFAULT, //
                            speedFactor,         // Leave the new speed factor.
                            PrepareExportTracks(shareProvider, propertyItemManaged),  // Let the tracks untouched.
                            usePerformanceThrottling,           // Set the throtteling.
                            usePerformanceThrottlingIfNotTranscoding,
                            isAutomaticExport,
                            false );             // Write the export to the clip's export history.
            }
            else
            {
                // Else we export a different file that was just extracted from a mutliplexed file with multiple tracks
                // in it. In basic terms: There was only 1 file, now we saved 2 files if it's just demuxed or 3 if
                // remuxed.

                // In this code path there is no transcoding or remuxing. So we simply do the same as we would do for
                // the progressive export without the remuxing / demutiplexing step.
                StartUpload2(
                    propertyItemManaged,
                    thisExportFileLocation,
                    shellManager,
                    progressManager,
                    true,
                    PrepareExportTracks(shareProvider, propertyItemManaged),
                    usePerformanceThrottling,
                    usePerformanceThrottlingIfNotTranscoding);
            }
                                        
            // Print out when leaving.
            Game.VideoCaptureApi.TraceOut(this.Name, "ExecuteAction_FileExport");
        }
    }
}
