using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;

namespace GameCapture
{
    public partial class SettingsContainer
    {
        /// <summary>
        /// Stores the input gain for one capture device, keyed by device id. An existing entry is
        /// updated in place; an unknown id appends a new entry, so each id appears at most once as
        /// long as entries are added only here.
        /// </summary>
        public void SetAudioDubbing_InputGainDb(string deviceId, int gainDb)
        {
            // A null or empty device id is ignored, with no entry added and no change flagged.
            if (!string.IsNullOrEmpty(deviceId))
            {
                foreach (AppSettings_InputGain rGain in ss.AudioDubbing.inputGainDb)
                {
                    if (deviceId == rGain.deviceId)
                    {
                        // Update
                        if (rGain.inputGainDb == gainDb)
                            return;

                        rGain.inputGainDb = gainDb;
                        settingsChanged = true;

                        return;
                    }
                    else
                        continue;
                }

                // No entry matched the id, so this is the first gain stored for that device.
                AppSettings_InputGain sGain = new AppSettings_InputGain();
                sGain.deviceId = deviceId;
                sGain.inputGainDb = gainDb;
                ss.AudioDubbing.inputGainDb.Add(sGain);
                settingsChanged = true;
            }
        }

        public int AudioDubbing_AudioDelayOffsetMsec
        {
            get { return ss.AudioDubbing.audioDelayOffsetMsec; }
            set
            {
                // Every setter in this class follows the same rule: an equal value returns early,
                // any other value is stored and marks the settings as changed so they are saved
                // later. No range is checked here, so values are stored as given.
                if (value == ss.AudioDubbing.audioDelayOffsetMsec)
                    return;

                ss.AudioDubbing.audioDelayOffsetMsec = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_AttenuationDb
        {
            get { return ss.AudioDubbing.attenuationDb; }
            set
            {
                if (value == ss.AudioDubbing.attenuationDb)
                    return;

                ss.AudioDubbing.attenuationDb = value;
                settingsChanged = true;
            }
        }

        public bool AudioDubbing_EnableDucking
        {
            get { return ss.AudioDubbing.enableDucking; }
            set
            {
                if (value == ss.AudioDubbing.enableDucking)
                    return;

                ss.AudioDubbing.enableDucking = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_DuckingFadeInMsec
        {
            get { return ss.AudioDubbing.duckingFadeInMsec; }
            set
            {
                if (value == ss.AudioDubbing.duckingFadeInMsec)
                    return;

                ss.AudioDubbing.duckingFadeInMsec = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_DuckingFadeOutMsec
        {
            get { return ss.AudioDubbing.duckingFadeOutMsec; }
            set
            {
                if (value == ss.AudioDubbing.duckingFadeOutMsec)
                    return;

                ss.AudioDubbing.duckingFadeOutMsec = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_DuckingThresholdDb
        {
            get { return ss.AudioDubbing.duckingThresholdDb; }
            set
            {
                if (value == ss.AudioDubbing.duckingThresholdDb)
                    return;

                ss.AudioDubbing.duckingThresholdDb = value;
                settingsChanged = true;
            }
        }

        public bool AudioDubbing_ApplyMonoMix
        {
            get { return ss.AudioDubbing.applyMonoMix; }
            set
            {
                if (value == ss.AudioDubbing.applyMonoMix)
                    return;

                ss.AudioDubbing.applyMonoMix = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_AudioClientBuffersizeMs
        {
            get { return ss.AudioDubbing.audioClientBuffersizeMs; }
            set
            {
                if (value == ss.AudioDubbing.audioClientBuffersizeMs)
                    return;

                ss.AudioDubbing.audioClientBuffersizeMs = value;
                settingsChanged = true;
            }
        }
        public int AudioDubbing_SrcMaxClump
        {
            get { return ss.AudioDubbing.srcMaxClump; }
            set
            {
                if (value == ss.AudioDubbing.srcMaxClump)
                    return;

                ss.AudioDubbing.srcMaxClump = value;
                settingsChanged = true;
            }
        }
        public int AudioDubbing_SrcMemoryTarget
        {
            get { return ss.AudioDubbing.srcMemoryTarget; }
            set
            {
                if (value == ss.AudioDubbing.srcMemoryTarget)
                    return;

                ss.AudioDubbing.srcMemoryTarget = value;
                settingsChanged = true;
            }
        }

        public bool AudioDubbing_CaptureVirtualAudioDriver
        {
            get { return ss.AudioDubbing.captureVirtualAudioDriver; }
            set
            {
                if (value == ss.AudioDubbing.captureVirtualAudioDriver)
                    return;

                ss.AudioDubbing.captureVirtualAudioDriver = value;
                settingsChanged = true;
            }
        }

        public string Tags_Game
        {
            // The tag getters return an empty string when ss is null, but the setters read ss
            // without that check, so setting a tag needs ss to be loaded.
            get { return (ss != null) ? ss.Tags.Game : ""; }
            set
            {
                // The comparison is ordinal string equality, so a change in case alone still
                // counts as a change; null and an empty string are treated as different values.
                if (value == ss.Tags.Game)
                    return;

                ss.Tags.Game = value;
                settingsChanged = true;
            }
        }
        public string Tags_Title
        {
            get { return (ss != null) ? ss.Tags.Title : ""; }
            set
            {
                if (value == ss.Tags.Title)
                    return;

                ss.Tags.Title = value;
                settingsChanged = true;
            }
        }
        public string Tags_Level
        {
            get { return (ss != null) ? ss.Tags.Level : ""; }
            set
            {
                if (value == ss.Tags.Level)
                    return;

                ss.Tags.Level = value;
                settingsChanged = true;
            }
        }
        public string Tags_Configuration
        {
            get { return (ss != null) ? ss.Tags.Configuration : ""; }
            set
            {
                if (value == ss.Tags.Configuration)
                    return;

                ss.Tags.Configuration = value;
                settingsChanged = true;
            }
        }
        public string Tags_Description
        {
            get { return (ss != null) ? ss.Tags.Description : ""; }
            set
            {
                if (value == ss.Tags.Description)
                    return;

                ss.Tags.Description = value;
                settingsChanged = true;
            }
        }
        public string Tags_Tags
        {
            get { return (ss != null) ? ss.Tags.Tags : ""; }
            set
            {
                if (value == ss.Tags.Tags)
                    return;

                ss.Tags.Tags = value;
                settingsChanged = true;
            }
        }
        public string Edit_SelectedMenuPropertyId
        {
            // The editor getters and setters read ss without a null check, so ss must be loaded
            // before any of them is used.
            get { return (ss.Edit.SelectedMenuPropertyId); }
            set
            {
                if (value == ss.Edit.SelectedMenuPropertyId)
                    return;

                ss.Edit.SelectedMenuPropertyId = value;
                settingsChanged = true;
            }
        }
        public string Edit_SelectedLibraryGroup
        {
            get { return (ss.Edit.SelectedLibraryGroup); }
            set
            {
                if (value == ss.Edit.SelectedLibraryGroup)
                    return;

                ss.Edit.SelectedLibraryGroup = value;
                settingsChanged = true;
            }
        }
        public string Edit_SelectedLibraryClip
        {
            get { return (ss.Edit.SelectedLibraryClip); }
            set
            {
                if (value == ss.Edit.SelectedLibraryClip)
                    return;

                ss.Edit.SelectedLibraryClip = value;
                settingsChanged = true;
            }
        }
        public int Edit_SplitterDistanceClips
        {
            get { return (ss.Edit.SplitterDistanceClips); }
            set
            {
                if (value == ss.Edit.SplitterDistanceClips)
                    return;

                ss.Edit.SplitterDistanceClips = value;
                settingsChanged = true;
            }
        }
        public int Edit_SplitterDistanceGroups
        {
            get { return (ss.Edit.SplitterDistanceGroups); }
            set
            {
                if (value == ss.Edit.SplitterDistanceGroups)
                    return;

                ss.Edit.SplitterDistanceGroups = value;
                settingsChanged = true;
            }
        }
        public int Edit_MaxVisibleClips
        {
            get { return (ss.Edit.MaxVisibleClips); }
            set
            {
                if (value == ss.Edit.MaxVisibleClips)
                    return;

                ss.Edit.MaxVisibleClips = value;
                settingsChanged = true;
            }
        }
        public double Edit_TimelineScrollSpeedFactor
        {
            get { return ss.Edit.TimelineScrollSpeedFactor; }
            set
            {
                // Exact floating-point equality: a value that differs only by rounding still
                // counts as a change and flags a save.
                if (value == ss.Edit.TimelineScrollSpeedFactor)
                    return;

                ss.Edit.TimelineScrollSpeedFactor = value;
                settingsChanged = true;
            }
        }
        public int Edit_EditorHeight
        {
            get { return ss.Edit.EditorHeight; }
            set
            {
                if (value == ss.Edit.EditorHeight)
                    return;

                ss.Edit.EditorHeight = value;
                settingsChanged = true;
            }
        }
        public bool Edit_MuteSound
        {
            get { return ss.Edit.MuteSound; }
            set
            {
                if (value == ss.Edit.MuteSound)
                    return;

                ss.Edit.MuteSound = value;
                settingsChanged = true;
            }
        }
        public bool Edit_Enable1080pExport
        {
            get { return ss.Edit.Enable1080pExport; }
            set
            {
                if (value == ss.Edit.Enable1080pExport)
                    return;

                ss.Edit.Enable1080pExport = value;
                settingsChanged = true;
            }
        }
        public bool Edit_ForceFixedVideoFrameRate
        {
            get { return ss.Edit.ForceFixedVideoFrameRate; }
            set
            {
                if (value == ss.Edit.ForceFixedVideoFrameRate)
                    return;

                ss.Edit.ForceFixedVideoFrameRate = value;
                settingsChanged = true;
            }
        }

        public bool Edit_EnableGopCacheForExport
        {
            get { return ss.Edit.EnableGopCacheForExport; }
            set { setValue(ref ss.Edit.EnableGopCacheForExport, value); }
        }

        public bool Edit_Export_VideoFrameCompensation
        {
            get { return ss.Edit.Export_VideoFrameCompensation; }
            set { setValue(ref ss.Edit.Export_VideoFrameCompensation, value); }
        }

        public bool Edit_Export_AudioFrameCompensation
        {
            get { return ss.Edit.Export_AudioFrameCompensation; }
            set { setValue(ref ss.Edit.Export_AudioFrameCompensation, value); }
        }

        /// <summary>
        /// Shared setter for the boolean options: it writes through the reference and flags a
        /// change only when the value actually differs, matching the explicit setters elsewhere.
        /// </summary>
        private void setValue(ref bool storedValue, bool newValue)

        {
            if (storedValue != newValue)
            {
                storedValue = newValue;
                settingsChanged = true;
            }
        }

        public bool Edit_SeparateAudioTracks
        {
            get { return ss.Edit.SeparateAudioTracks; }
            set
            {
                if (value == ss.Edit.SeparateAudioTracks)
                    return;

                ss.Edit.SeparateAudioTracks = value;
                settingsChanged = true;
            }
        }


        public VIDEO_CAPTURE_TRACK_EXPORT_MODE Edit_GetLiveCommentaryExportMode(VideoCapture_ShareProvider shareProvider)
        {
            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    return ss.Edit.LiveCommentaryExportMode_YouTube;
                case VideoCapture_ShareProvider.Facebook:
                    return ss.Edit.LiveCommentaryExportMode_Facebook;
                case VideoCapture_ShareProvider.Twitter:
                    return ss.Edit.LiveCommentaryExportMode_Twitter;
                case VideoCapture_ShareProvider.EMail:
                    return ss.Edit.LiveCommentaryExportMode_EMail;
                case VideoCapture_ShareProvider.IPhone:
                    return ss.Edit.LiveCommentaryExportMode_IPhone;
                case VideoCapture_ShareProvider.MMaker:
                    return ss.Edit.LiveCommentaryExportMode_MovieMaker;
                case VideoCapture_ShareProvider.FileExport:
                    return ss.Edit.LiveCommentaryExportMode_FileExport;
                case VideoCapture_ShareProvider.AppleTV:
                    return ss.Edit.LiveCommentaryExportMode_AppleTV;
                case VideoCapture_ShareProvider.IPad:
                    return ss.Edit.LiveCommentaryExportMode_iPad;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    return ss.Edit.LiveCommentaryExportMode_FileExportProgressive;
                case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    // The separate-file providers have no stored setting. Commentary is included
                    // only in its own separate-file export and goes to a separate file for the
                    // game audio, webcam and sound-capture exports; setting these providers does
                    // nothing.
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE;
                case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
            }
            // Any provider not listed, including a value outside the enum, gets the enum's default
            // value here, unlike the webcam and sound-capture getters, which fall back to
            // INCLUDE_AS_SEPARATE_FILE.
            return default(VIDEO_CAPTURE_TRACK_EXPORT_MODE);
        }

        public void Edit_SetLiveCommentaryExportMode(VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_TRACK_EXPORT_MODE mode)
        {
            if (!ss.Edit.LiveCommentaryExportMode_UseSeparateSettings)
            {
                if (VideoCapture_ShareProvider.FileExport == shareProvider)
                {
                    // Only this shared path skips an unchanged value; the per-provider switch
                    // below always flags a change, even when the mode is the same or the provider
                    // has no case.
                    if (mode == ss.Edit.LiveCommentaryExportMode_FileExport)
                        return;

                    ss.Edit.LiveCommentaryExportMode_FileExport = mode;
                    ss.Edit.LiveCommentaryExportMode_FileExportProgressive = mode;

                    ss.Edit.LiveCommentaryExportMode_MovieMaker = mode;

                    settingsChanged = true;

                    return;
                }
            }


            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    ss.Edit.LiveCommentaryExportMode_YouTube = mode;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    ss.Edit.LiveCommentaryExportMode_Facebook = mode;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    ss.Edit.LiveCommentaryExportMode_Twitter = mode;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    ss.Edit.LiveCommentaryExportMode_EMail = mode;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    ss.Edit.LiveCommentaryExportMode_IPhone = mode;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    ss.Edit.LiveCommentaryExportMode_MovieMaker = mode;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    ss.Edit.LiveCommentaryExportMode_FileExport = mode;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    ss.Edit.LiveCommentaryExportMode_AppleTV = mode;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    ss.Edit.LiveCommentaryExportMode_iPad = mode;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    ss.Edit.LiveCommentaryExportMode_FileExportProgressive = mode;
                    break;
            }

            settingsChanged = true;
        }

        /// <summary>
        /// Returns how the webcam track is exported for a provider. Providers without a case return
        /// INCLUDE_AS_SEPARATE_FILE; only the webcam's own separate-file export includes it
        /// directly.
        /// </summary>
        public VIDEO_CAPTURE_TRACK_EXPORT_MODE Edit_GetWebcamExportMode(VideoCapture_ShareProvider shareProvider)
        {
            VIDEO_CAPTURE_TRACK_EXPORT_MODE trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;

            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    trackMode = ss.Edit.WebcamExportMode_YouTube;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    trackMode = ss.Edit.WebcamExportMode_Facebook;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    trackMode = ss.Edit.WebcamExportMode_Twitter;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    trackMode = ss.Edit.WebcamExportMode_EMail;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    trackMode = ss.Edit.WebcamExportMode_IPhone;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    trackMode = ss.Edit.WebcamExportMode_MovieMaker;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    trackMode = ss.Edit.WebcamExportMode_FileExport;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    trackMode = ss.Edit.WebcamExportMode_AppleTV;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    trackMode = ss.Edit.WebcamExportMode_iPad;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    trackMode = ss.Edit.WebcamExportMode_FileExportProgressive;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                    break;
            }

            return trackMode;
        }

        /// <summary>
        /// Same rules as the commentary setter: without separate settings, a FileExport change also
        /// sets FileExportProgressive and MovieMaker and returns early when unchanged; otherwise
        /// the switch sets one provider and always flags a change.
        /// </summary>
        public void Edit_SetWebcamExportMode(VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_TRACK_EXPORT_MODE mode)
        {
            VIDEO_CAPTURE_TRACK_EXPORT_MODE trackMode = mode;
            if (!ss.Edit.WebcamExportMode_UseSeparateSettings)
            {
                if (VideoCapture_ShareProvider.FileExport == shareProvider)
                {
                    if (trackMode == ss.Edit.WebcamExportMode_FileExport)
                        return;

                    ss.Edit.WebcamExportMode_FileExport = trackMode;
                    ss.Edit.WebcamExportMode_FileExportProgressive = trackMode;

                    ss.Edit.WebcamExportMode_MovieMaker = trackMode;

                    settingsChanged = true;

                    return;
                }
            }

            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    ss.Edit.WebcamExportMode_YouTube = trackMode;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    ss.Edit.WebcamExportMode_Facebook = trackMode;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    ss.Edit.WebcamExportMode_Twitter = trackMode;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    ss.Edit.WebcamExportMode_EMail = trackMode;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    ss.Edit.WebcamExportMode_IPhone = trackMode;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    ss.Edit.WebcamExportMode_MovieMaker = trackMode;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    ss.Edit.WebcamExportMode_FileExport = trackMode;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    ss.Edit.WebcamExportMode_AppleTV = trackMode;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    ss.Edit.WebcamExportMode_iPad = trackMode;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    ss.Edit.WebcamExportMode_FileExportProgressive = trackMode;
                    break;
            }

            settingsChanged = true;
        }

        /// <summary>
        /// Returns how the sound-capture track is exported for a provider; unlisted providers
        /// return INCLUDE_AS_SEPARATE_FILE. Both the sound-capture and the webcam separate-file
        /// exports include this track directly, while the game-audio and commentary ones put it in
        /// a separate file.
        /// </summary>
        public VIDEO_CAPTURE_TRACK_EXPORT_MODE Edit_GetSoundCaptureExportMode(VideoCapture_ShareProvider shareProvider)
        {
            VIDEO_CAPTURE_TRACK_EXPORT_MODE trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;

            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    trackMode = ss.Edit.SoundCaptureExportMode_YouTube;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    trackMode = ss.Edit.SoundCaptureExportMode_Facebook;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    trackMode = ss.Edit.SoundCaptureExportMode_Twitter;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    trackMode = ss.Edit.SoundCaptureExportMode_EMail;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    trackMode = ss.Edit.SoundCaptureExportMode_IPhone;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    trackMode = ss.Edit.SoundCaptureExportMode_MovieMaker;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    trackMode = ss.Edit.SoundCaptureExportMode_FileExport;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    trackMode = ss.Edit.SoundCaptureExportMode_AppleTV;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    trackMode = ss.Edit.SoundCaptureExportMode_iPad;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    trackMode = ss.Edit.SoundCaptureExportMode_FileExportProgressive;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE;
                    break;
                case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE;
                    break;
            }

            return trackMode;
        }
    }
}
