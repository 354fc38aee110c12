/*
 * Exposes the audio dubbing, recording tag and editor settings of the loaded settings object as
 * members of SettingsContainer, each reading or writing straight into settings.AudioDubbing,
 * settings.Tags or settings.Edit. The property setters compare the new value with the stored one
 * and only assign it and raise the shared settingsChanged flag when they differ, so re-applying
 * the current value leaves the flag untouched. Per-device input gain is kept as a list of device
 * id and gain entries that is updated in place or appended to. Export modes for the live
 * commentary, webcam and sound capture tracks are looked up per share provider, with fixed answers
 * for the four separate-file export providers. The commentary and webcam setters can copy the file
 * export choice to the progressive and MovieMaker slots when shared settings are in use.
 */
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;

namespace GameCapture
{
    public partial class SettingsContainer
    {
        /// <summary>
        /// Records the gain for one capture device in settings.AudioDubbing.inputGainDb, a list
        /// searched linearly by deviceId with ordinal string equality. A null or empty id is
        /// ignored entirely and leaves settingsChanged as it was. For a list holding {"mic1", 3},
        /// passing ("mic1", 3) changes nothing. Passing ("mic1", 5) overwrites that entry's gain
        /// and sets the flag, and ("mic2", 2) appends a new entry and sets the flag.
        /// </summary>
        public void SetAudioDubbing_InputGainDb(string deviceId, int gainDb)
        {
            if (!string.IsNullOrEmpty(deviceId))
            {
                // Assigning to rGain's field inside foreach compiles only because
                // AppSettings_InputGain is a reference type, so the change lands in the stored
                // entry itself. Only the first entry whose deviceId matches is reached; if the
                // list already held two entries for one device, the later one would keep its old
                // gain.
                foreach (AppSettings_InputGain rGain in settings.AudioDubbing.inputGainDb)
                {
                    if (deviceId == rGain.deviceId)
                    {
                        // Update
                        if (rGain.inputGainDb == gainDb)
                            return;

                        rGain.inputGainDb = gainDb;
                        settingsChanged = true;

                        // Returning here ends the search after the first match and also skips the
                        // append below, which is how an existing device avoids getting a second
                        // entry.
                        return;
                    }
                    else
                        continue;
                }

                // Reached only when no entry matched, including when the list is empty; the list
                // itself must be non-null, since it is enumerated above without a check.
                AppSettings_InputGain sGain = new AppSettings_InputGain();
                sGain.deviceId = deviceId;
                sGain.inputGainDb = gainDb;
                settings.AudioDubbing.inputGainDb.Add(sGain);
                settingsChanged = true;
            }
        }

        /// <summary>
        /// The audio dubbing properties read settings.AudioDubbing with no null check, unlike the
        /// tag getters, so settings has to be loaded before any of them is touched. No range is
        /// enforced on any of these ints, so negative or very large values are stored exactly as
        /// given.
        /// </summary>
        public int AudioDubbing_AudioDelayOffsetMsec
        {
            get { return settings.AudioDubbing.audioDelayOffsetMsec; }
            set
            {
                if (value == settings.AudioDubbing.audioDelayOffsetMsec)
                    return;

                settings.AudioDubbing.audioDelayOffsetMsec = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_AttenuationDb
        {
            get { return settings.AudioDubbing.attenuationDb; }
            set
            {
                if (value == settings.AudioDubbing.attenuationDb)
                    return;

                settings.AudioDubbing.attenuationDb = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Toggling this to true and back to false still leaves settingsChanged set, because the
        /// members in this file only ever raise the flag and never clear it.
        /// </summary>
        public bool AudioDubbing_EnableDucking
        {
            get { return settings.AudioDubbing.enableDucking; }
            set
            {
                if (value == settings.AudioDubbing.enableDucking)
                    return;

                settings.AudioDubbing.enableDucking = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_DuckingFadeInMsec
        {
            get { return settings.AudioDubbing.duckingFadeInMsec; }
            set
            {
                if (value == settings.AudioDubbing.duckingFadeInMsec)
                    return;

                settings.AudioDubbing.duckingFadeInMsec = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_DuckingFadeOutMsec
        {
            get { return settings.AudioDubbing.duckingFadeOutMsec; }
            set
            {
                if (value == settings.AudioDubbing.duckingFadeOutMsec)
                    return;

                settings.AudioDubbing.duckingFadeOutMsec = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_DuckingThresholdDb
        {
            get { return settings.AudioDubbing.duckingThresholdDb; }
            set
            {
                if (value == settings.AudioDubbing.duckingThresholdDb)
                    return;

                settings.AudioDubbing.duckingThresholdDb = value;
                settingsChanged = true;
            }
        }

        public bool AudioDubbing_ApplyMonoMix
        {
            get { return settings.AudioDubbing.applyMonoMix; }
            set
            {
                if (value == settings.AudioDubbing.applyMonoMix)
                    return;

                settings.AudioDubbing.applyMonoMix = value;
                settingsChanged = true;
            }
        }

        public int AudioDubbing_AudioClientBuffersizeMs
        {
            get { return settings.AudioDubbing.audioClientBuffersizeMs; }
            set
            {
                if (value == settings.AudioDubbing.audioClientBuffersizeMs)
                    return;

                settings.AudioDubbing.audioClientBuffersizeMs = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// SrcMaxClump and SrcMemoryTarget are stored as plain ints like the other dubbing values;
        /// nothing here checks them against zero or against each other.
        /// </summary>
        public int AudioDubbing_SrcMaxClump
        {
            get { return settings.AudioDubbing.srcMaxClump; }
            set
            {
                if (value == settings.AudioDubbing.srcMaxClump)
                    return;

                settings.AudioDubbing.srcMaxClump = value;
                settingsChanged = true;
            }
        }
        public int AudioDubbing_SrcMemoryTarget
        {
            get { return settings.AudioDubbing.srcMemoryTarget; }
            set
            {
                if (value == settings.AudioDubbing.srcMemoryTarget)
                    return;

                settings.AudioDubbing.srcMemoryTarget = value;
                settingsChanged = true;
            }
        }

        public bool AudioDubbing_CaptureVirtualAudioDriver
        {
            get { return settings.AudioDubbing.captureVirtualAudioDriver; }
            set
            {
                if (value == settings.AudioDubbing.captureVirtualAudioDriver)
                    return;

                settings.AudioDubbing.captureVirtualAudioDriver = value;
                settingsChanged = true;
            }
        }

        public string Tags_Game
        {
            // The tag getters return an empty string when settings is null, but the setters read settings
            // without that check, so setting a tag needs settings to be loaded.
            get { return (settings != null) ? settings.Tags.Game : ""; }
            // Tag setters compare with string ==, which is ordinal and case-sensitive, so changing
            // "Doom" to "doom" counts as a change and flags it, and null and "" are treated as
            // different values.
            set
            {
                if (value == settings.Tags.Game)
                    return;

                settings.Tags.Game = value;
                settingsChanged = true;
            }
        }
        public string Tags_Title
        {
            get { return (settings != null) ? settings.Tags.Title : ""; }
            set
            {
                if (value == settings.Tags.Title)
                    return;

                settings.Tags.Title = value;
                settingsChanged = true;
            }
        }
        public string Tags_Level
        {
            get { return (settings != null) ? settings.Tags.Level : ""; }
            set
            {
                if (value == settings.Tags.Level)
                    return;

                settings.Tags.Level = value;
                settingsChanged = true;
            }
        }
        public string Tags_Configuration
        {
            get { return (settings != null) ? settings.Tags.Configuration : ""; }
            set
            {
                if (value == settings.Tags.Configuration)
                    return;

                settings.Tags.Configuration = value;
                settingsChanged = true;
            }
        }
        public string Tags_Description
        {
            get { return (settings != null) ? settings.Tags.Description : ""; }
            set
            {
                if (value == settings.Tags.Description)
                    return;

                settings.Tags.Description = value;
                settingsChanged = true;
            }
        }
        public string Tags_Tags
        {
            get { return (settings != null) ? settings.Tags.Tags : ""; }
            set
            {
                if (value == settings.Tags.Tags)
                    return;

                settings.Tags.Tags = value;
                settingsChanged = true;
            }
        }
        public string Edit_SelectedMenuPropertyId
        {
            // The editor getters and setters read settings without a null check, so settings must be loaded
            // before any of them is used.
            get { return (settings.Edit.SelectedMenuPropertyId); }
            set
            {
                if (value == settings.Edit.SelectedMenuPropertyId)
                    return;

                settings.Edit.SelectedMenuPropertyId = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The selected group and clip are kept as two independent strings; nothing here checks
        /// that the stored clip belongs to the stored group.
        /// </summary>
        public string Edit_SelectedLibraryGroup
        {
            get { return (settings.Edit.SelectedLibraryGroup); }
            set
            {
                if (value == settings.Edit.SelectedLibraryGroup)
                    return;

                settings.Edit.SelectedLibraryGroup = value;
                settingsChanged = true;
            }
        }
        public string Edit_SelectedLibraryClip
        {
            get { return (settings.Edit.SelectedLibraryClip); }
            set
            {
                if (value == settings.Edit.SelectedLibraryClip)
                    return;

                settings.Edit.SelectedLibraryClip = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Splitter distances and MaxVisibleClips are stored without validation, so a zero or
        /// negative value passed in is saved as it is.
        /// </summary>
        public int Edit_SplitterDistanceClips
        {
            get { return (settings.Edit.SplitterDistanceClips); }
            set
            {
                if (value == settings.Edit.SplitterDistanceClips)
                    return;

                settings.Edit.SplitterDistanceClips = value;
                settingsChanged = true;
            }
        }
        public int Edit_SplitterDistanceGroups
        {
            get { return (settings.Edit.SplitterDistanceGroups); }
            set
            {
                if (value == settings.Edit.SplitterDistanceGroups)
                    return;

                settings.Edit.SplitterDistanceGroups = value;
                settingsChanged = true;
            }
        }
        public int Edit_MaxVisibleClips
        {
            get { return (settings.Edit.MaxVisibleClips); }
            set
            {
                if (value == settings.Edit.MaxVisibleClips)
                    return;

                settings.Edit.MaxVisibleClips = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The double comparison is exact: 1.0 and 1.0000001 differ and flag a change, and
        /// assigning NaN flags a change on every call because NaN never equals itself.
        /// </summary>
        public double Edit_TimelineScrollSpeedFactor
        {
            get { return settings.Edit.TimelineScrollSpeedFactor; }
            set
            {
                if (value == settings.Edit.TimelineScrollSpeedFactor)
                    return;

                settings.Edit.TimelineScrollSpeedFactor = value;
                settingsChanged = true;
            }
        }
        public int Edit_EditorHeight
        {
            get { return settings.Edit.EditorHeight; }
            set
            {
                if (value == settings.Edit.EditorHeight)
                    return;

                settings.Edit.EditorHeight = value;
                settingsChanged = true;
            }
        }
        public bool Edit_MuteSound
        {
            get { return settings.Edit.MuteSound; }
            set
            {
                if (value == settings.Edit.MuteSound)
                    return;

                settings.Edit.MuteSound = value;
                settingsChanged = true;
            }
        }
        public bool Edit_Enable1080pExport
        {
            get { return settings.Edit.Enable1080pExport; }
            set
            {
                if (value == settings.Edit.Enable1080pExport)
                    return;

                settings.Edit.Enable1080pExport = value;
                settingsChanged = true;
            }
        }
        public bool Edit_ForceFixedVideoFrameRate
        {
            get { return settings.Edit.ForceFixedVideoFrameRate; }
            set
            {
                if (value == settings.Edit.ForceFixedVideoFrameRate)
                    return;

                settings.Edit.ForceFixedVideoFrameRate = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// These three setters route through setValue, which gives the same compare, store and flag
        /// behavior as the written-out setters around them.
        /// </summary>
        public bool Edit_EnableGopCacheForExport
        {
            get { return settings.Edit.EnableGopCacheForExport; }
            set { setValue(ref settings.Edit.EnableGopCacheForExport, value); }
        }

        public bool Edit_Export_VideoFrameCompensation
        {
            get { return settings.Edit.Export_VideoFrameCompensation; }
            set { setValue(ref settings.Edit.Export_VideoFrameCompensation, value); }
        }

        public bool Edit_Export_AudioFrameCompensation
        {
            get { return settings.Edit.Export_AudioFrameCompensation; }
            set { setValue(ref settings.Edit.Export_AudioFrameCompensation, value); }
        }

        /// <summary>
        /// Passing by ref lets one helper update any bool field of the settings in place. This
        /// needs each target to be a field rather than a property, since C# cannot take a ref to a
        /// property. Only a bool overload exists here, so int and string settings use the
        /// written-out pattern.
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
            get { return settings.Edit.SeparateAudioTracks; }
            set
            {
                if (value == settings.Edit.SeparateAudioTracks)
                    return;

                settings.Edit.SeparateAudioTracks = value;
                settingsChanged = true;
            }
        }


        /// <summary>
        /// Returns the stored live commentary mode for the ten regular providers, with MMaker
        /// reading the MovieMaker slot. The separate-file providers get fixed answers: the
        /// commentary separate-file export includes this track directly, while the game audio,
        /// webcam and sound capture ones put it in a separate file. Any other provider value falls
        /// through to default(VIDEO_CAPTURE_TRACK_EXPORT_MODE), the enum's zero value. The webcam
        /// and sound capture getters fall back to INCLUDE_AS_SEPARATE_FILE instead.
        /// </summary>
        public VIDEO_CAPTURE_TRACK_EXPORT_MODE Edit_GetLiveCommentaryExportMode(VideoCapture_ShareProvider shareProvider)
        {
            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    return settings.Edit.LiveCommentaryExportMode_YouTube;
                case VideoCapture_ShareProvider.Facebook:
                    return settings.Edit.LiveCommentaryExportMode_Facebook;
                case VideoCapture_ShareProvider.Twitter:
                    return settings.Edit.LiveCommentaryExportMode_Twitter;
                case VideoCapture_ShareProvider.EMail:
                    return settings.Edit.LiveCommentaryExportMode_EMail;
                case VideoCapture_ShareProvider.IPhone:
                    return settings.Edit.LiveCommentaryExportMode_IPhone;
                case VideoCapture_ShareProvider.MMaker:
                    return settings.Edit.LiveCommentaryExportMode_MovieMaker;
                case VideoCapture_ShareProvider.FileExport:
                    return settings.Edit.LiveCommentaryExportMode_FileExport;
                case VideoCapture_ShareProvider.AppleTV:
                    return settings.Edit.LiveCommentaryExportMode_AppleTV;
                case VideoCapture_ShareProvider.IPad:
                    return settings.Edit.LiveCommentaryExportMode_iPad;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    return settings.Edit.LiveCommentaryExportMode_FileExportProgressive;
                case VideoCapture_ShareProvider.SeparateFileExportGameAudio:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                case VideoCapture_ShareProvider.SeparateFileExportLiveCommentary:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE;
                case VideoCapture_ShareProvider.SeparateFileExportWebcam:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                case VideoCapture_ShareProvider.SeparateFileExportSoundCapture:
                    return VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
            }
            return default(VIDEO_CAPTURE_TRACK_EXPORT_MODE);
        }

        /// <summary>
        /// Stores a live commentary export mode for one provider. When
        /// LiveCommentaryExportMode_UseSeparateSettings is false, a FileExport call is taken as the
        /// shared choice and written to the FileExport, FileExportProgressive and MovieMaker slots
        /// together, so the getter later returns that mode for all three providers. When the flag
        /// is true, FileExport goes through the switch and only its own slot changes.
        /// </summary>
        public void Edit_SetLiveCommentaryExportMode(VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_TRACK_EXPORT_MODE mode)
        {
            if (!settings.Edit.LiveCommentaryExportMode_UseSeparateSettings)
            {
                if (VideoCapture_ShareProvider.FileExport == shareProvider)
                {
                    // Only the FileExport slot is compared here, so if it already holds mode the
                    // call returns even when the progressive or MovieMaker slots hold something
                    // else.
                    if (mode == settings.Edit.LiveCommentaryExportMode_FileExport)
                        return;

                    settings.Edit.LiveCommentaryExportMode_FileExport = mode;
                    settings.Edit.LiveCommentaryExportMode_FileExportProgressive = mode;

                    settings.Edit.LiveCommentaryExportMode_MovieMaker = mode;

                    settingsChanged = true;

                    return;
                }
            }


            // In either state of the shared flag, a direct MMaker or FileExportProgressive call
            // writes only its own slot; only FileExport fans out. This switch stores without
            // comparing, and settingsChanged is set after it on every call that reaches here. That
            // includes calls with an unchanged mode and calls for separate-file providers, which
            // have no case and store nothing.
            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    settings.Edit.LiveCommentaryExportMode_YouTube = mode;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    settings.Edit.LiveCommentaryExportMode_Facebook = mode;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    settings.Edit.LiveCommentaryExportMode_Twitter = mode;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    settings.Edit.LiveCommentaryExportMode_EMail = mode;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    settings.Edit.LiveCommentaryExportMode_IPhone = mode;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    settings.Edit.LiveCommentaryExportMode_MovieMaker = mode;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    settings.Edit.LiveCommentaryExportMode_FileExport = mode;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    settings.Edit.LiveCommentaryExportMode_AppleTV = mode;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    settings.Edit.LiveCommentaryExportMode_iPad = mode;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    settings.Edit.LiveCommentaryExportMode_FileExportProgressive = mode;
                    break;
            }

            settingsChanged = true;
        }

        /// <summary>
        /// Starts from INCLUDE_AS_SEPARATE_FILE, so any provider without a case returns that.
        /// Regular providers read their WebcamExportMode slot, and among the separate-file
        /// providers only SeparateFileExportWebcam returns INCLUDE. For example,
        /// SeparateFileExportSoundCapture gives INCLUDE_AS_SEPARATE_FILE here but INCLUDE from the
        /// sound capture getter.
        /// </summary>
        public VIDEO_CAPTURE_TRACK_EXPORT_MODE Edit_GetWebcamExportMode(VideoCapture_ShareProvider shareProvider)
        {
            VIDEO_CAPTURE_TRACK_EXPORT_MODE trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;

            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    trackMode = settings.Edit.WebcamExportMode_YouTube;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    trackMode = settings.Edit.WebcamExportMode_Facebook;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    trackMode = settings.Edit.WebcamExportMode_Twitter;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    trackMode = settings.Edit.WebcamExportMode_EMail;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    trackMode = settings.Edit.WebcamExportMode_IPhone;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    trackMode = settings.Edit.WebcamExportMode_MovieMaker;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    trackMode = settings.Edit.WebcamExportMode_FileExport;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    trackMode = settings.Edit.WebcamExportMode_AppleTV;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    trackMode = settings.Edit.WebcamExportMode_iPad;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    trackMode = settings.Edit.WebcamExportMode_FileExportProgressive;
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
        /// Follows the same rules as the live commentary setter, but uses
        /// WebcamExportMode_UseSeparateSettings and the WebcamExportMode slots; trackMode is only a
        /// local copy of mode. For example, with the flag false, setting FileExport to INCLUDE also
        /// makes the webcam getter return INCLUDE for FileExportProgressive and MMaker.
        /// </summary>
        public void Edit_SetWebcamExportMode(VideoCapture_ShareProvider shareProvider, VIDEO_CAPTURE_TRACK_EXPORT_MODE mode)
        {
            VIDEO_CAPTURE_TRACK_EXPORT_MODE trackMode = mode;
            if (!settings.Edit.WebcamExportMode_UseSeparateSettings)
            {
                if (VideoCapture_ShareProvider.FileExport == shareProvider)
                {
                    // As in the commentary setter, this early return checks only the FileExport
                    // slot and ignores the two slots it would also overwrite.
                    if (trackMode == settings.Edit.WebcamExportMode_FileExport)
                        return;

                    settings.Edit.WebcamExportMode_FileExport = trackMode;
                    settings.Edit.WebcamExportMode_FileExportProgressive = trackMode;

                    settings.Edit.WebcamExportMode_MovieMaker = trackMode;

                    settingsChanged = true;

                    return;
                }
            }

            // Stores without comparing, and the flag below is raised on every call that gets here,
            // even for providers with no case.
            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    settings.Edit.WebcamExportMode_YouTube = trackMode;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    settings.Edit.WebcamExportMode_Facebook = trackMode;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    settings.Edit.WebcamExportMode_Twitter = trackMode;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    settings.Edit.WebcamExportMode_EMail = trackMode;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    settings.Edit.WebcamExportMode_IPhone = trackMode;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    settings.Edit.WebcamExportMode_MovieMaker = trackMode;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    settings.Edit.WebcamExportMode_FileExport = trackMode;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    settings.Edit.WebcamExportMode_AppleTV = trackMode;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    settings.Edit.WebcamExportMode_iPad = trackMode;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    settings.Edit.WebcamExportMode_FileExportProgressive = trackMode;
                    break;
            }

            settingsChanged = true;
        }

        /// <summary>
        /// Returns how the sound-capture track is exported for a provider; unlisted providers
        /// return INCLUDE_AS_SEPARATE_FILE. Only the sound-capture separate-file export includes
        /// this track directly, while the game-audio, commentary and webcam ones put it in a
        /// separate file.
        /// </summary>
        public VIDEO_CAPTURE_TRACK_EXPORT_MODE Edit_GetSoundCaptureExportMode(VideoCapture_ShareProvider shareProvider)
        {
            VIDEO_CAPTURE_TRACK_EXPORT_MODE trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;

            // MMaker maps to the SoundCaptureExportMode_MovieMaker slot, the same pairing used by
            // the commentary and webcam members, and settings.Edit is read without a null check.
            switch (shareProvider)
            {
                case VideoCapture_ShareProvider.YouTube:
                    trackMode = settings.Edit.SoundCaptureExportMode_YouTube;
                    break;
                case VideoCapture_ShareProvider.Facebook:
                    trackMode = settings.Edit.SoundCaptureExportMode_Facebook;
                    break;
                case VideoCapture_ShareProvider.Twitter:
                    trackMode = settings.Edit.SoundCaptureExportMode_Twitter;
                    break;
                case VideoCapture_ShareProvider.EMail:
                    trackMode = settings.Edit.SoundCaptureExportMode_EMail;
                    break;
                case VideoCapture_ShareProvider.IPhone:
                    trackMode = settings.Edit.SoundCaptureExportMode_IPhone;
                    break;
                case VideoCapture_ShareProvider.MMaker:
                    trackMode = settings.Edit.SoundCaptureExportMode_MovieMaker;
                    break;
                case VideoCapture_ShareProvider.FileExport:
                    trackMode = settings.Edit.SoundCaptureExportMode_FileExport;
                    break;
                case VideoCapture_ShareProvider.AppleTV:
                    trackMode = settings.Edit.SoundCaptureExportMode_AppleTV;
                    break;
                case VideoCapture_ShareProvider.IPad:
                    trackMode = settings.Edit.SoundCaptureExportMode_iPad;
                    break;
                case VideoCapture_ShareProvider.FileExportProgressive:
                    trackMode = settings.Edit.SoundCaptureExportMode_FileExportProgressive;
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
                    trackMode = VIDEO_CAPTURE_TRACK_EXPORT_MODE.INCLUDE_AS_SEPARATE_FILE;
                    break;
            }

            return trackMode;
        }
    }
}
