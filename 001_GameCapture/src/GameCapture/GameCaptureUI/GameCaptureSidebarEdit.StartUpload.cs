/*
 * Builds the track selections for an export and starts uploads for a recorded capture, either
 * directly from the source file or through a remux step that produces a separate upload manager.
 * PrepareExportTracks turns a share provider and the user's edit settings into export items.
 * StartUpload2 and StartUpload pass such a list on to PrepareRemuxing, then wire the resulting
 * manager into the per-provider progress manager, the overall progress manager and the current
 * upload list before starting it. A registry lookup resolves an external application's executable
 * path, and Dispose releases the components container.
 */
using Obvoto.BaseClasses.Upload;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
    {
        /// <summary>
        /// Returns exactly one export item. Separate-file providers get a SEPARATE item carrying a
        /// single track. Every other provider falls to the default branch, which mixes original
        /// video and game audio and adds the webcam, live commentary and sound capture tracks
        /// according to the settings. propertyItem is read only in the default branch, through
        /// .Value, so it must have a value there.
        /// </summary>
        private List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> PrepareExportTracks(VideoCapture_ShareProvider shareProvider, VideoCapture_PropertyItemManaged? propertyItem)
        {
            List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = new List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM>();
            switch (shareProvider)
            {
                default:
                    {
                        VIDEO_CAPTURE_TRACK_EXPORT_ITEM mixedItem = default(VIDEO_CAPTURE_TRACK_EXPORT_ITEM);
                        mixedItem.mode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_MIX;
                        mixedItem.videoTracks = VIDEO_CAPTURE_TRACK_EXPORT_VIDEO.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_ORIGINAL;
                        // The webcam joins the mix when its export mode for this provider is MIX
                        // or COPY; any other mode leaves only the original video.
                        if (Game.Settings.Edit_GetWebcamExportMode(shareProvider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_MIX || Game.Settings.Edit_GetWebcamExportMode(shareProvider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_COPY)
                        {
                            mixedItem.videoTracks |= VIDEO_CAPTURE_TRACK_EXPORT_VIDEO.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_WEBCAM;
                        }
                        mixedItem.audioTracks = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_GAMEAUDIO;
                        // Live commentary stays in the mix unless three things hold: it was
                        // recorded on its own track (bit 2 of separateAudioTracks), separate audio
                        // tracks are enabled in the settings, and its export mode is nonzero. A
                        // COPY mode puts it in the mix anyway. Example: with separateAudioTracks
                        // 6, the setting on and a nonzero mode other than COPY, no live commentary
                        // is added here, while COPY adds it.
                        if (!((propertyItem.Value.propertyItem.separateAudioTracks & 2) != 0 && Game.Settings.Edit_SeparateAudioTracks && Game.Settings.Edit_GetLiveCommentaryExportMode(shareProvider) != 0) || Game.Settings.Edit_GetLiveCommentaryExportMode(shareProvider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_COPY)
                        {
                            mixedItem.audioTracks |= VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_LIVECOMMENTARY;
                        }
                        // Same rule for sound capture, which uses bit 4 of separateAudioTracks.
                        if (!((propertyItem.Value.propertyItem.separateAudioTracks & 4) != 0 && Game.Settings.Edit_SeparateAudioTracks && Game.Settings.Edit_GetSoundCaptureExportMode(shareProvider) != 0) || Game.Settings.Edit_GetSoundCaptureExportMode(shareProvider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_COPY)
                        {
                            mixedItem.audioTracks |= VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_SOUNDCAPTURE;
                        }
                        exportTracks.Add(mixedItem);
                        break;
                    }
                // Each separate-file case exports one track alone and sets the other kind to NONE:
                // these three cases are audio-only, and the webcam case is video-only.
                case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    {
                        VIDEO_CAPTURE_TRACK_EXPORT_ITEM gameAudioItem = default(VIDEO_CAPTURE_TRACK_EXPORT_ITEM);
                        gameAudioItem.mode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE;
                        gameAudioItem.videoTracks = VIDEO_CAPTURE_TRACK_EXPORT_VIDEO.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_NONE;
                        gameAudioItem.audioTracks = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_GAMEAUDIO;
                        exportTracks.Add(gameAudioItem);
                        break;
                    }
                case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    {
                        VIDEO_CAPTURE_TRACK_EXPORT_ITEM liveCommentaryItem = default(VIDEO_CAPTURE_TRACK_EXPORT_ITEM);
                        liveCommentaryItem.mode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE;
                        liveCommentaryItem.videoTracks = VIDEO_CAPTURE_TRACK_EXPORT_VIDEO.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_NONE;
                        liveCommentaryItem.audioTracks = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_LIVECOMMENTARY;
                        exportTracks.Add(liveCommentaryItem);
                        break;
                    }
                case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    {
                        VIDEO_CAPTURE_TRACK_EXPORT_ITEM soundCaptureItem = default(VIDEO_CAPTURE_TRACK_EXPORT_ITEM);
                        soundCaptureItem.mode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE;
                        soundCaptureItem.videoTracks = VIDEO_CAPTURE_TRACK_EXPORT_VIDEO.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_NONE;
                        soundCaptureItem.audioTracks = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_SOUNDCAPTURE;
                        exportTracks.Add(soundCaptureItem);
                        break;
                    }
                case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    {
                        VIDEO_CAPTURE_TRACK_EXPORT_ITEM webcamItem = default(VIDEO_CAPTURE_TRACK_EXPORT_ITEM);
                        webcamItem.mode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.VIDEO_CAPTURE_TRACK_EXPORT_MODE_SEPARATE;
                        webcamItem.videoTracks = VIDEO_CAPTURE_TRACK_EXPORT_VIDEO.VIDEO_CAPTURE_TRACK_EXPORT_VIDEO_WEBCAM;
                        webcamItem.audioTracks = VIDEO_CAPTURE_TRACK_EXPORT_AUDIO.VIDEO_CAPTURE_TRACK_EXPORT_AUDIO_NONE;
                        exportTracks.Add(webcamItem);
                        break;
                    }
            }
            return exportTracks;
        }

        /// <summary>
        /// Shorthand for StartUpload with no cover, no transcoding profile, a bitrate factor of 1.0
        /// and a non-automatic export. overrideDontWriteExportDescription defaults to false here
        /// but to true in StartUpload.
        /// </summary>
        private bool StartUpload2(VideoCapture_PropertyItemManaged propertyItemManaged, string filePath, UploadManager managerProvider, MultipleProgressManager progressManagerProvider, bool remuxFile, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = null, bool usePerformanceThrottling = false, bool usePerformanceThrottlingIfNotTranscoding = false, bool overrideDontWriteExportDescription = false)
        {
            return StartUpload(propertyItemManaged, filePath, managerProvider, progressManagerProvider, /*storeCover:*/false, remuxFile, VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_NONE, 1.0, exportTracks, usePerformanceThrottling, usePerformanceThrottlingIfNotTranscoding, /*isAutomaticExport:*/false, overrideDontWriteExportDescription);
        }

        /// <summary>
        /// The result reflects only whether remux preparation succeeded. Without remuxing it is
        /// always true, even when FileValid rejects the file and nothing is uploaded.
        /// managerProvider.ProviderId is read both when remuxing and on the direct path, so the
        /// provider manager is needed in both.
        /// </summary>
        private bool StartUpload(VideoCapture_PropertyItemManaged propertyItemManaged, string filePath, UploadManager managerProvider, MultipleProgressManager progressManagerProvider, bool storeCover, bool remuxFile, VIDEO_CAPTURE_VID_TRANS_PROFILE profile, double encodingVideoBitrateFactor, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks = null, bool usePerformanceThrottling = false, bool usePerformanceThrottlingIfNotTranscoding = false, bool isAutomaticExport = false, bool overrideDontWriteExportDescription = true)
        {
            bool result = true;
            UploadManager manager = null;
            if (remuxFile)
            {
                // PrepareRemuxing hands back the manager that performs the remux through its out
                // parameter. When remuxFile is false, manager stays null and control goes to the
                // direct upload below.
                result = PrepareRemuxing(propertyItemManaged, filePath, profile, encodingVideoBitrateFactor, exportTracks, (VideoCapture_ShareProvider)managerProvider.ProviderId, out manager, storeCover, usePerformanceThrottling, usePerformanceThrottlingIfNotTranscoding, isAutomaticExport, overrideDontWriteExportDescription);
            }
            if (result)
            {
                if (manager != null)
                {
                    if (managerProvider != null)
                    {
                        manager.AttachManager(managerProvider);
                        // Size and duration limits are copied only when the provider sets a
                        // positive maxSize. In that case OnRemuxFinished is hooked as the
                        // file-finished callback, which requires the remux manager to be an
                        // UploadManagerVideoProcessing, or the cast throws.
                        if (managerProvider.UploadSettings.maxSize > 0)
                        {
                            manager.UploadSettings.maxSize = managerProvider.UploadSettings.maxSize;
                            manager.UploadSettings.maxDurationMs = managerProvider.UploadSettings.maxDurationMs;
                            ((UploadManagerVideoProcessing)manager).del_OnUploadFileFinished = new UploadManagerDelegate(OnRemuxFinished);
                        }
                    }
                    // Both progress managers and the current upload list are attached before
                    // UploadFile starts the work, so the upload is registered with them from the
                    // start.
                    progressManagerProvider.AttachUploadManager(manager);
                    this.progressManagerOverall.AttachUploadManager(manager);
                    AttachToCurrentUploadList(manager);
                    manager.UploadFile();
                }
                else if (FileValid((VideoCapture_ShareProvider)managerProvider.ProviderId, filePath, managerProvider.UploadSettings.maxSize, managerProvider.UploadSettings.maxDurationMs))
                {
                    this.progressManagerOverall.AttachUploadManager(managerProvider);
                    progressManagerProvider.AttachUploadManager(managerProvider);
                    AttachToCurrentUploadList(managerProvider);
                    managerProvider.UploadFile();
                }
            }
            return result;
        }

        /// <summary>
        /// Sets path to an empty string first, so callers see an empty path whenever false is
        /// returned. The install folder comes from a registry value and the executable name is
        /// joined onto it. True is returned only if that file exists.
        /// </summary>
        private bool GetWindowsMovieMakerPath(ref string path)
        {
            path = "";
            string appPath = null;
            RegistryKey registryKey;
            try
            {
                // The 32-bit registry view is requested explicitly. OpenSubKey returns null for a
                // missing key, and the resulting exception is caught and logged, leaving appPath
                // null.
                registryKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                registryKey = registryKey.OpenSubKey(StringResources.Get(23505));
                appPath = (string)registryKey.GetValue(StringResources.Get(23525));
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }
            if (appPath == null)
            {
                return false;
            }
            appPath = Path.Combine(appPath, StringResources.Get(17429));
            if (!File.Exists(appPath))
            {
                return false;
            }
            path = appPath;
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on explicit disposal, never from the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // base.Dispose is called whatever the value of disposing, so the base class can
            // release its own resources in both paths.
            base.Dispose(disposing);
        }
    }
}
