using System;
using System.Windows.Forms;
using Obvoto.VideoCapture;
using System.Drawing;
using System.IO;

namespace GameCapture
{
    public partial class SettingsContainer
    {
        /// <summary>
        /// This value and the Current*, device-index and trim values below live only in fields.
        /// Setting them never flags the settings as changed.
        /// </summary>
        public bool CheckForBetaVersions { get { return td; } set { td = value; } }
        /// <summary>
        /// Returns null when no completion list exists for the title key. The same applies to the
        /// game, configuration and level lists below.
        /// </summary>
        public AutoCompleteStringCollection AutoCompletionStrings_Title { get { return tf.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_TITLE) ? tf[GameCaptureGlobals.CAPTURE_OPTION_STRING_TITLE] : null; } }
        public AutoCompleteStringCollection AutoCompletionStrings_Game { get { return tf.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_GAME) ? tf[GameCaptureGlobals.CAPTURE_OPTION_STRING_GAME] : null; } }
        public AutoCompleteStringCollection AutoCompletionStrings_Configuration { get { return tf.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_CONFIGURATION) ? tf[GameCaptureGlobals.CAPTURE_OPTION_STRING_CONFIGURATION] : null; } }
        public AutoCompleteStringCollection AutoCompletionStrings_Level { get { return tf.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_LEVEL) ? tf[GameCaptureGlobals.CAPTURE_OPTION_STRING_LEVEL] : null; } }

        /// <summary>
        /// Changing the device index reloads the aspect ratio, input type, video input, audio input
        /// and audio input id from the per-device settings. The index has to be stored first so
        /// that those Device_ properties read the new device.
        /// </summary>
        public int CurrentDeviceIndex
        {
            get { return tb; }
            set
            {
                tb = value;
                sv = Device_VideoAspectRatio;
                sz = Device_Input;
                sw = Device_VideoInput;
                sx = Device_AudioInput;
                sy = Device_AudioInputId;

                // Cropping depends on the input type just loaded, so this switch must run after sz
                // is set. Any input type without its own cropping setting gets no cropping.
                switch (sz)
                {
                    case GameCapture_DeviceInput.iPad:
                        ta = Device_VideoCropping_iPad;
                        break;
                    case GameCapture_DeviceInput.iPhone:
                        ta = Device_VideoCropping_iPhone;
                        break;
                    case GameCapture_DeviceInput.Other:
                        ta = Device_VideoCropping_Other;
                        break;
                    default:
                        ta = GameCapture_Cropping.None;
                        break;
                }
            }
        }         
        public int LastSelectedDeviceIndex { get { return tc; } set { tc = value; } }
        /// <summary>
        /// When the stored clip is null, the getter returns null, never a clip without a value.
        /// </summary>
        public VideoCapture_PropertyItemManaged? CurrentClip
        {
            get 
            { 
                return (su != null && su.HasValue ? su : null); 
            }
            // Clearing the clip leaves Edit_SelectedLibraryClip unchanged. Only a clip with a
            // value writes its base file name there.
            set 
            {
                su = value;
                if (su == null || !su.HasValue) return;
                Edit_SelectedLibraryClip = su.Value.propertyItem.baseFilename;
            }
        }
        /// <summary>
        /// Maps the clip's visible area, after cropping, to a display ratio. Example: 1920x1080
        /// with 0% horizontal and 25% vertical cropping gives 1920 / 810 ≈ 2.37, which matches
        /// neither band, so the input size comes back as given.
        /// </summary>
        public Size GetCurrentClipCroppedAspectRatio(int x, int y)
        {
            Size size = new Size(x, y);
            // With no current clip there is nothing to crop, so the caller's size is returned as a
            // plain Size rather than a ratio.
            if (su == null || !su.HasValue) return size;

            double cropX = su.Value.propertyItem.horizontalCroppingPercent;
            double cropY = su.Value.propertyItem.verticalCroppingPercent;

            double w = (size.Width * (1 - (cropX / 100)));
            double h = (size.Height * (1 - (cropY / 100)));
            // If vertical cropping is 100%, h is zero and div becomes infinity or NaN. Neither
            // matches a band, so the uncropped size is returned.
            double div = w / h;

            // Ratios between the two bands (above 1.5 and below 1.6) and outside them return the
            // caller's x and y unchanged. A 1440x1080 frame with no cropping gives 1.33 and maps
            // to 4:3.
            if (div >= 1.2 && div <= 1.5)    // 4:3
                size = new Size(4, 3);
            else  if (div >= 1.6 && div <= 1.9)  // 16:9
                size = new Size(16, 9);

            return size;
        }
        public VideoCapture_AspectRatio CurrentAspectRatio
        {
            get { return sv; }
            set { sv = value; }
        }
        /// <summary>
        /// Setting the input type also replaces the current cropping with the one stored for that
        /// type. A cropping chosen earlier through CurrentCropping is lost when the input type
        /// changes.
        /// </summary>
        public GameCapture_DeviceInput CurrentDeviceInput
        {
            get { return sz; }
            set
            {
                sz = value;
                switch (sz)
                {
                    case GameCapture_DeviceInput.iPad:
                        ta = Device_VideoCropping_iPad;
                        break;
                    case GameCapture_DeviceInput.iPhone:
                        ta = Device_VideoCropping_iPhone;
                        break;
                    case GameCapture_DeviceInput.Other:
                        ta = Device_VideoCropping_Other;
                        break;
                    default:
                        ta = GameCapture_Cropping.None;
                        break;
                }
            }
        }
        public GameCapture_Cropping CurrentCropping
        {
            get { return ta; }
            set { ta = value; }
        }
        public VideoCapture_VideoInput CurrentVideoInput
        {
            get { return sw; }
            set { sw = value; }
        }
        public VideoCapture_AudioInput CurrentAudioInput
        {
            get { return sx; }
            set { sx = value; }
        }
        public string CurrentAudioInputId
        {
            get { return sy; }
            set { sy = value; }
        }
        public string LogFilePath
        {
            get { return sp; }
        }
        /// <summary>
        /// This is the library subfolder inside the configured capture library directory, not that
        /// directory itself.
        /// </summary>
        public string LibraryDirectory
        {
            get { return Path.Combine(Capture_LibraryDirectory, GameCaptureGlobals.CAPTURE_LIBRARY_FOLDERNAME); }
        }        
        /// <summary>
        /// Milliseconds. This does not flag the settings as changed, unlike the Capture_
        /// properties.
        /// </summary>
        public ulong CaptureTrimDurationMs
        {
            get { return te; }
            set { te = value; }
        }
        /// <summary>
        /// The getter returns the stored language only when overwriteLanguage is set, otherwise the
        /// default language. The setter compares against the stored language, so a value equal to
        /// the stored one is ignored even while the default language is in effect.
        /// </summary>
        public string Application_Language
        {
            get 
            {
                return (ss.Application.overwriteLanguage ? ss.Application.language : ss.Application.defaultLanguage);
                
            }
            set 
            { 
                if (value == ss.Application.language) return;
                ss.Application.language = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// This is read-only here. Device selection goes through CurrentDeviceIndex, which does not
        /// write this id.
        /// </summary>
        public string Application_SelectedDeviceId
        {
            get { return ss.Application.selectedDeviceId; }            
        }
        public string Application_AudioOutputIdUser
        {
            get { return ss.Application.audioOutputId; }
            set
            {
                if (value == ss.Application.audioOutputId) return;
                ss.Application.audioOutputId = value;
                settingsChanged = true;
            }
        }
        public string Application_AudioOutputIdAutomatic
        {
            get { return ss.Application.audioOutputIdAutomatic; }
            set
            {
                if (value == ss.Application.audioOutputIdAutomatic) return;
                ss.Application.audioOutputIdAutomatic = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The address set by the user takes priority over the one detected automatically. If both
        /// are empty, the result is an empty string. A null value in either one would throw here,
        /// because Length is read without a null check.
        /// </summary>
        public string Application_AudioOutputId
        {
            get 
            {
                if (this.Application_AudioOutputIdUser.Length > 0)
                    return this.Application_AudioOutputIdUser;
                else if (this.Application_AudioOutputIdAutomatic.Length > 0)
                    return this.Application_AudioOutputIdAutomatic;
                else
                    return "";
            }
        }
        public GameCapturePage Application_CurrentPage
        {
            get { return ss.Application.currentPage; }
            set 
            {
                if (value == ss.Application.currentPage) return;
                ss.Application.currentPage = value;
                settingsChanged = true;
            }
        }
        public bool Application_CheckForUpdates
        {
            get { return ss.Application.checkForUpdates; }
            set 
            {
                if (value == ss.Application.checkForUpdates) return;
                ss.Application.checkForUpdates = value;
                settingsChanged = true;
            }
        }
        public string Application_LastSkippedUpdate
        {
            get { return ss.Application.lastSkippedUpdate; }
            set 
            {
                if (value == ss.Application.lastSkippedUpdate) return;
                ss.Application.lastSkippedUpdate = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Rectangle equality compares position and size, so moving or resizing the window by a
        /// single pixel flags a change.
        /// </summary>
        public Rectangle Application_FormRectangle
        {
            get { return ss.Application.formRectangle; }
            set
            {
                if (value == ss.Application.formRectangle) return;
                ss.Application.formRectangle = value;
                settingsChanged = true;
            }
        }
        public bool Application_EnableToolTips
        {
            get { return ss.Application.enableToolTips; }
            set
            {
                if (value == ss.Application.enableToolTips) return;
                ss.Application.enableToolTips = value;
                settingsChanged = true;
            }
        }
        public bool Application_EnableTimeshift
        {
            get { return ss.Application.enableTimeshift; }
            set
            {
                if (value == ss.Application.enableTimeshift) return;
                ss.Application.enableTimeshift = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Besides flagging the change, this tells the main window to refresh its state, if the
        /// window exists. It is skipped when the value is the same.
        /// </summary>
        public bool Application_EnableStreamCommand
        {
            get { return ss.Application.enableStreamCommand; }
            set
            {
                if (value == ss.Application.enableStreamCommand) return;
                ss.Application.enableStreamCommand = value;
                settingsChanged = true;
                if (Game.UiManager != null) Game.UiManager.MainForm.UpdateState();
            }
        }
        public bool Application_EnableInstantGameviewOverlay
        {
            get { return ss.Application.enableInstantGameviewOverlay; }
            set
            {
                if (value == ss.Application.enableInstantGameviewOverlay) return;
                ss.Application.enableInstantGameviewOverlay = value;
                settingsChanged = true;
            }
        }
        public bool Application_ControlBarCollpased
        {
            get { return ss.Application.controlBarCollpased; }
            set
            {
                if (value == ss.Application.controlBarCollpased) return;
                ss.Application.controlBarCollpased = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetDeviceCollapsed
        {
            get { return ss.Application.widgetDeviceCollapsed; }
            set
            {
                if (value == ss.Application.widgetDeviceCollapsed) return;
                ss.Application.widgetDeviceCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetLevelsCollapsed
        {
            get { return ss.Application.widgetLevelsCollapsed; }
            set
            {
                if (value == ss.Application.widgetLevelsCollapsed) return;
                ss.Application.widgetLevelsCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetDubbingCollapsed
        {
            get { return ss.Application.widgetDubbingCollapsed; }
            set
            {
                if (value == ss.Application.widgetDubbingCollapsed) return;
                ss.Application.widgetDubbingCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetStreamingCollapsed
        {
            get { return ss.Application.widgetStreamingCollapsed; }
            set
            {
                if (value == ss.Application.widgetStreamingCollapsed) return;
                ss.Application.widgetStreamingCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetVirtualAudioCollapsed
        {
            get { return ss.Application.widgetVirtualAudioCollapsed; }
            set
            {
                if (value == ss.Application.widgetVirtualAudioCollapsed) return;
                ss.Application.widgetVirtualAudioCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_DoNotShowCompositVideoInfo
        {
            get { return ss.Application.doNotShowCompositVideoInfo; }
            set
            {
                if (value == ss.Application.doNotShowCompositVideoInfo) return;
                ss.Application.doNotShowCompositVideoInfo = value;
                settingsChanged = true;
            }
        }
        public int Application_SelectedDeviceSettingsTab
        {
            get { return ss.Application.selectedDeviceSettingsTab; }
            set
            {
                if (value == ss.Application.selectedDeviceSettingsTab) return;
                ss.Application.selectedDeviceSettingsTab = value;
                settingsChanged = true;
            }
        }
        public int Application_SelectedSettingsTab
        {
            get { return ss.Application.selectedSettingsTab; }
            set
            {
                if (value == ss.Application.selectedSettingsTab) return;
                ss.Application.selectedSettingsTab = value;
                settingsChanged = true;
            }
        }
        public bool Application_AutoHideSidebar
        {
            get { return ss.Application.autoHideSidebar; }
            set
            {
                if (value == ss.Application.autoHideSidebar) return;
                ss.Application.autoHideSidebar = value;
                settingsChanged = true;
            }
        }
        public bool Application_ShowSidebarShadow
        {
            get { return ss.Application.showSidebarShadow; }
            set
            {
                if (value == ss.Application.showSidebarShadow) return;
                ss.Application.showSidebarShadow = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// This is read-only in this class, so it is never flagged as changed from here.
        /// </summary>
        public bool Application_AlwaysOverwriteFirmware
        {
            get { return ss.Application.alwaysOverwriteFirmware; }
        }

        public bool Application_VideoDecoderWasResetToSoftware
        {
            get { return ss.Application.videoDecoderWasResetToSoftware; }
        }
        
        /// <summary>
        /// The check uses DateTime equality, which compares ticks and ignores Kind. Two values for
        /// the same instant stored with different Kinds may therefore still count as different.
        /// </summary>
        public DateTime Application_LastCrashReport
        {
            get { return ss.Application.lastCrashReport; }
            set
            {
                if (value == ss.Application.lastCrashReport) return;
                ss.Application.lastCrashReport = value;
                settingsChanged = true;
            }
        }
        public bool Application_ForceFileSegmentation
        {
            get { return ss.Application.forceFileSegmentation; }
            set
            {
                if (value == ss.Application.forceFileSegmentation) return;
                ss.Application.forceFileSegmentation = value;
                settingsChanged = true;
            }
        }
        public int Application_InstantGameviewDurationMs
        {
            get { return ss.Application.instantGameviewDurationMs; }
            set
            {
                if (value == ss.Application.instantGameviewDurationMs) return;
                ss.Application.instantGameviewDurationMs = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Hotkeys are stored as int and cast to Keys. The equality test compares the int form, so
        /// modifier flags combined into the Keys value count as part of the hotkey.
        /// </summary>
        public Keys Hotkey_ToggleRecording 
        {
            get { return (Keys)ss.Hotkeys.toggleRecording; }
            set 
            {
                if ((int)value == ss.Hotkeys.toggleRecording) return;
                ss.Hotkeys.toggleRecording = (int)value;
                settingsChanged = true;
            }
        }
        public Keys Hotkey_TakeScreenshot
        {
            get { return (Keys)ss.Hotkeys.takeScreenshot; }
            set 
            {
                if ((int)value == ss.Hotkeys.takeScreenshot) return;
                ss.Hotkeys.takeScreenshot = (int)value;
                settingsChanged = true;
            }
        }
        public Keys Hotkey_QuickCapture 
        {
            get { return (Keys)ss.Hotkeys.quickCapture; }
            set
            {
                if ((int)value == ss.Hotkeys.quickCapture) return;
                ss.Hotkeys.quickCapture = (int)value;
                settingsChanged = true;
            }
        }
        public Keys Hotkey_ToggleLiveCommentary 
        {
            get { return (Keys)ss.Hotkeys.toggleLiveCommentary; }
            set
            {
                if ((int)value == ss.Hotkeys.toggleLiveCommentary) return;
                ss.Hotkeys.toggleLiveCommentary = (int)value;
                settingsChanged = true;
            }        
        }
        public Keys Hotkey_ToggleStreaming
        {
            get { return (Keys)ss.Hotkeys.toggleStreaming; }
            set
            {
                if ((int)value == ss.Hotkeys.toggleStreaming) return;
                ss.Hotkeys.toggleStreaming = (int)value;
                settingsChanged = true;
            }        
        }

        public bool UserStatistics_Activated 
        {
            get { return ss.UserStatistics.activated; }
            set 
            {
                if (value == ss.UserStatistics.activated) return;
                ss.UserStatistics.activated = value;
                settingsChanged = true;
            }
        }
        public bool UserStatistics_IsBeta
        {
            get { return ss.UserStatistics.isBeta; }
            set
            {
                if (value == ss.UserStatistics.isBeta) return;
                ss.UserStatistics.isBeta = value;
                settingsChanged = true;
            }
        }

        public bool Preview_MuteSound 
        {
            get { return ss.Preview.muteSound; }
            set
            {
                if (value == ss.Preview.muteSound) return;
                ss.Preview.muteSound = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Milliseconds. No range is checked, so negative offsets are stored as given.
        /// </summary>
        public int Preview_TimeshiftOffsetFromLiveMsec
        {
            get { return ss.Preview.timeshiftOffsetFromLiveMsec; }
            set
            {
                if (value == ss.Preview.timeshiftOffsetFromLiveMsec) return;
                ss.Preview.timeshiftOffsetFromLiveMsec = value;
                settingsChanged = true;
            }
        }
        public int Preview_TimeshiftDetectionRangeAddOffsetMsec
        {
            get { return ss.Preview.timeshiftDetectionRangeAddOffsetMsec; }
            set
            {
                if (value == ss.Preview.timeshiftDetectionRangeAddOffsetMsec) return;
                ss.Preview.timeshiftDetectionRangeAddOffsetMsec = value;
                settingsChanged = true;
            }
        }
        public bool Preview_ForceYUY2
        {
            get { return ss.Preview.forceYUY2; }
            set 
            {
                if (value == ss.Preview.forceYUY2) return;
                ss.Preview.forceYUY2 = value;
                settingsChanged = true;
            }        
        }
        public bool Preview_DisablePreview
        {
            get { return ss.Preview.disablePreview; }
            set
            {
                if (value == ss.Preview.disablePreview) return;
                ss.Preview.disablePreview = value;
                settingsChanged = true;
            }
        }
        public bool Preview_BypassPreviewWhileStreaming
        {
            get { return ss.Preview.bypassPreviewWhileStreaming; }
            set
            {
                if (value == ss.Preview.bypassPreviewWhileStreaming) return;
                ss.Preview.bypassPreviewWhileStreaming = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Changing the library folder clears the selected menu property, library group, clip and
        /// current clip, because they refer to the old library. The new library folder is created
        /// before the change is flagged.
        /// </summary>
        public string Capture_LibraryDirectory 
        { 
            get { return ss.Capture.libraryDirectory; }
            set 
            {
                if (value == ss.Capture.libraryDirectory) return;
                ss.Capture.libraryDirectory = value;
                ss.Edit.SelectedMenuPropertyId = string.Empty;
                ss.Edit.SelectedLibraryGroup = string.Empty;
                ss.Edit.SelectedLibraryClip = string.Empty;
                su = null;
                CreateLibraryDir();
                settingsChanged = true;
            }
        }
        public string Capture_DefaultDirectory { get { return ss.Capture.directory_Default; } }
        public string Capture_SnapshotDirectory 
        { 
            get { return ss.Capture.snapshotDirectory; }
            set 
            {
                if (value == ss.Capture.snapshotDirectory) return;
                ss.Capture.snapshotDirectory = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// Seconds, unsigned, so negative values cannot be stored. Zero is accepted.
        /// </summary>
        public ulong Capture_QuickCaptureSeconds
        {
            get { return ss.Capture.quickCaptureSeconds; }
            set
            {
                if (value == ss.Capture.quickCaptureSeconds) return;
                ss.Capture.quickCaptureSeconds = value;
                settingsChanged = true;
            }
        }
        public string Capture_SnapshotFileName
        {
            get { return ss.Capture.snapshotFileName; }
            set
            {
                if (value == ss.Capture.snapshotFileName) return;
                ss.Capture.snapshotFileName = value;
                settingsChanged = true;
            }
        }
        public string Capture_VideoExportDirectory
        {
            get { return ss.Capture.videoExportDirectory; }
            set 
            {
                if (value == ss.Capture.videoExportDirectory) return;
                ss.Capture.videoExportDirectory = value; 
                settingsChanged = true;
            }
        }
        public string Capture_VideoExportFileName
        {
            get { return ss.Capture.videoExportFileName; }
            set
            {
                if (value == ss.Capture.videoExportFileName) return;
                ss.Capture.videoExportFileName = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// The value is in kilobytes. Zero is stored like any other value, with no check on its
        /// range.
        /// </summary>
        public ulong Capture_MinFreeHardDiskSpaceKB
        {
            get { return ss.Capture.minFreeHardDiskSpaceKB; }
            set
            {
                if (value == ss.Capture.minFreeHardDiskSpaceKB) return;
                ss.Capture.minFreeHardDiskSpaceKB = value;
                settingsChanged = true;
            }        
        }
        public VideoCapture_VidEncProfile Capture_MaxProfileWhileStreaming
        {
            get { return ss.Capture.maxProfileWhileStreaming; }
            set
            {
                if (value == ss.Capture.maxProfileWhileStreaming) return;
                ss.Capture.maxProfileWhileStreaming = value;
                settingsChanged = true;
            }         
        }


        public bool AudioDubbing_Enable
        {
            get { return ss.AudioDubbing.enableLiveCommentary; }
            set
            {
                if (value == ss.AudioDubbing.enableLiveCommentary) return;
                ss.AudioDubbing.enableLiveCommentary = value;
                settingsChanged = true;
            }
        }
        public string AudioDubbing_SelectedDeviceId
        {
            get { return ss.AudioDubbing.selectedDeviceId; }
            set
            {
                if (value == ss.AudioDubbing.selectedDeviceId) return;
                ss.AudioDubbing.selectedDeviceId = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// Returns the gain of the first entry whose device id matches. If no entry matches, it
        /// returns 0 dB. A null deviceId only matches entries whose id is null.
        /// </summary>
        public int GetAudioDubbing_InputGainDb(string deviceId)
        {
            foreach (AppSettings_InputGain inputGain_ in ss.AudioDubbing.inputGainDb)
                if (deviceId == inputGain_.deviceId)
                    return inputGain_.inputGainDb;
            return 0;
        }
    }
}
