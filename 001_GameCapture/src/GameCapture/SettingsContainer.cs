/*
 * Exposes the application's persisted settings as typed properties that read and write a nested
 * settings object, grouped as Application, Hotkeys, UserStatistics, Preview, Capture and
 * AudioDubbing. Each setter sets settingsChanged only when the new value differs from the stored
 * one, so the flag records real edits only. The class also keeps per-session capture state in
 * private fields: device index, aspect ratio, input type, cropping, video and audio input, and the
 * current clip. Setting CurrentDeviceIndex reloads all of these from the class's Device_*
 * properties. A few setters have side effects: changing the library directory clears edit
 * selections and the current clip, and toggling the stream command refreshes the main form.
 */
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
        /// A plain field accessor. Unlike the settings-backed properties below, setting it does not
        /// set settingsChanged.
        /// </summary>
        public bool CheckForBetaVersions { get { return checkForBetaVersions; } set { checkForBetaVersions = value; } }
        /// <summary>
        /// Returns null when no collection is registered under the title key, so callers must check
        /// for null before binding it to a control. The three getters that follow use the same
        /// lookup with their own keys.
        /// </summary>
        public AutoCompleteStringCollection AutoCompletionStrings_Title { get { return autoCompleteCollections.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_TITLE) ? autoCompleteCollections[GameCaptureGlobals.CAPTURE_OPTION_STRING_TITLE] : null; } }
        public AutoCompleteStringCollection AutoCompletionStrings_Game { get { return autoCompleteCollections.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_GAME) ? autoCompleteCollections[GameCaptureGlobals.CAPTURE_OPTION_STRING_GAME] : null; } }
        public AutoCompleteStringCollection AutoCompletionStrings_Configuration { get { return autoCompleteCollections.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_CONFIGURATION) ? autoCompleteCollections[GameCaptureGlobals.CAPTURE_OPTION_STRING_CONFIGURATION] : null; } }
        public AutoCompleteStringCollection AutoCompletionStrings_Level { get { return autoCompleteCollections.ContainsKey(GameCaptureGlobals.CAPTURE_OPTION_STRING_LEVEL) ? autoCompleteCollections[GameCaptureGlobals.CAPTURE_OPTION_STRING_LEVEL] : null; } }

        /// <summary>
        /// Setting the index reloads every cached device field and then derives the cropping. The
        /// getter returns only the stored index and reloads nothing.
        /// </summary>
        public int CurrentDeviceIndex
        {
            get { return currentDeviceIndex; }
            set
            {
                // The index is stored before the Device_* reads, so any of those reads that depend
                // on currentDeviceIndex see the new device rather than the previous one.
                currentDeviceIndex = value;
                // The device's aspect ratio is cached in the field named deviceResolution, which
                // CurrentAspectRatio exposes.
                deviceResolution = Device_VideoAspectRatio;
                deviceDeviceInput = Device_Input;
                deviceVideoInput = Device_VideoInput;
                deviceAudioInput = Device_AudioInput;
                deviceAudioInputId = Device_AudioInputId;

                // Cropping depends on the input type just loaded, so this switch must run after deviceDeviceInput
                // is set. Any input type without its own cropping setting gets no cropping.
                switch (deviceDeviceInput)
                {
                    case GameCapture_DeviceInput.iPad:
                        deviceCropping = Device_VideoCropping_iPad;
                        break;
                    case GameCapture_DeviceInput.iPhone:
                        deviceCropping = Device_VideoCropping_iPhone;
                        break;
                    case GameCapture_DeviceInput.Other:
                        deviceCropping = Device_VideoCropping_Other;
                        break;
                    default:
                        // Reached for any input value other than iPad, iPhone and Other.
                        deviceCropping = GameCapture_Cropping.None;
                        break;
                }
            }
        }         
        /// <summary>
        /// Kept separately from CurrentDeviceIndex. Setting it stores the number only and reloads
        /// no device fields.
        /// </summary>
        public int LastSelectedDeviceIndex { get { return lastSelectedDeviceIndex; } set { lastSelectedDeviceIndex = value; } }
        /// <summary>
        /// Holds the clip currently selected in the library as a nullable struct. The getter
        /// normalises an empty value to null.
        /// </summary>
        public VideoCapture_PropertyItemManaged? CurrentClip
        {
            get 
            { 
                return (devicePropertyItem != null && devicePropertyItem.HasValue ? devicePropertyItem : null); 
            }
            set 
            {
                // A non-empty clip also records its baseFilename as the selected library clip.
                // Assigning null clears only the clip and leaves the recorded clip name unchanged.
                devicePropertyItem = value;
                if (devicePropertyItem == null || !devicePropertyItem.HasValue) return;
                Edit_SelectedLibraryClip = devicePropertyItem.Value.propertyItem.baseFilename;
            }
        }
        /// <summary>
        /// Maps the given frame size, after the current clip's cropping, to 4:3 or 16:9 when the
        /// cropped ratio falls inside a band. Otherwise it returns the input size unchanged.
        /// Example: 1920x1080 with no cropping gives 1920/1080 ≈ 1.78, which is 16:9. With 25%
        /// horizontal cropping it gives 1440/1080 ≈ 1.33, which is 4:3.
        /// </summary>
        public Size GetCurrentClipCroppedAspectRatio(int x, int y)
        {
            Size size = new Size(x, y);
            // With no current clip there is no cropping to apply, so the raw width and height are
            // returned as given.
            if (devicePropertyItem == null || !devicePropertyItem.HasValue) return size;

            double cropX = devicePropertyItem.Value.propertyItem.horizontalCroppingPercent;
            double cropY = devicePropertyItem.Value.propertyItem.verticalCroppingPercent;

            // The cropping values are percentages of the full dimension, so 25 keeps 75% of the
            // width.
            double w = (size.Width * (1 - (cropX / 100)));
            double h = (size.Height * (1 - (cropY / 100)));
            // If h is zero (y is 0 or the vertical crop is 100%), div is infinity or NaN. Neither
            // falls in a band, so the input size is returned.
            double div = w / h;

            // Ratios between the two bands, such as 1.55, or outside them, such as 1.0 for a
            // square, match neither branch and keep the input size.
            if (div >= 1.2 && div <= 1.5)    // 4:3
                size = new Size(4, 3);
            else  if (div >= 1.6 && div <= 1.9)  // 16:9
                size = new Size(16, 9);

            return size;
        }
        /// <summary>
        /// Only the session field is written. Nothing is persisted, and the next CurrentDeviceIndex
        /// assignment overwrites it from Device_VideoAspectRatio.
        /// </summary>
        public VideoCapture_AspectRatio CurrentAspectRatio
        {
            get { return deviceResolution; }
            set { deviceResolution = value; }
        }
        /// <summary>
        /// Setting the input type also re-derives the cropping, using the same mapping as the
        /// CurrentDeviceIndex setter. Keep the two switches in step, and set CurrentCropping after
        /// this property, because this setter overwrites any cropping chosen earlier.
        /// </summary>
        public GameCapture_DeviceInput CurrentDeviceInput
        {
            get { return deviceDeviceInput; }
            set
            {
                deviceDeviceInput = value;
                switch (deviceDeviceInput)
                {
                    case GameCapture_DeviceInput.iPad:
                        deviceCropping = Device_VideoCropping_iPad;
                        break;
                    case GameCapture_DeviceInput.iPhone:
                        deviceCropping = Device_VideoCropping_iPhone;
                        break;
                    case GameCapture_DeviceInput.Other:
                        deviceCropping = Device_VideoCropping_Other;
                        break;
                    default:
                        deviceCropping = GameCapture_Cropping.None;
                        break;
                }
            }
        }
        /// <summary>
        /// A session value with no persistence. It is replaced whenever CurrentDeviceInput or
        /// CurrentDeviceIndex is set.
        /// </summary>
        public GameCapture_Cropping CurrentCropping
        {
            get { return deviceCropping; }
            set { deviceCropping = value; }
        }
        /// <summary>
        /// This property and the two audio properties below expose session fields only. They do not
        /// set settingsChanged, and CurrentDeviceIndex reloads them.
        /// </summary>
        public VideoCapture_VideoInput CurrentVideoInput
        {
            get { return deviceVideoInput; }
            set { deviceVideoInput = value; }
        }
        public VideoCapture_AudioInput CurrentAudioInput
        {
            get { return deviceAudioInput; }
            set { deviceAudioInput = value; }
        }
        public string CurrentAudioInputId
        {
            get { return deviceAudioInputId; }
            set { deviceAudioInputId = value; }
        }
        /// <summary>
        /// The log file location is the settings parent path itself, not a separate setting.
        /// </summary>
        public string LogFilePath
        {
            get { return settingsParentPath; }
        }
        /// <summary>
        /// Appends the fixed library folder name to the configured library directory. Path.Combine
        /// throws ArgumentNullException if Capture_LibraryDirectory is null.
        /// </summary>
        public string LibraryDirectory
        {
            get { return Path.Combine(Capture_LibraryDirectory, GameCaptureGlobals.CAPTURE_LIBRARY_FOLDERNAME); }
        }        
        /// <summary>
        /// A plain field, not part of the persisted settings, so setting it does not set
        /// settingsChanged.
        /// </summary>
        public ulong CaptureTrimDurationMs
        {
            get { return captureTrimDurationMs; }
            set { captureTrimDurationMs = value; }
        }
        /// <summary>
        /// The getter returns the stored language only when overwriteLanguage is set, and otherwise
        /// returns defaultLanguage. The setter writes language without touching that flag, so a
        /// newly set value is only returned once overwriteLanguage is true.
        /// </summary>
        public string Application_Language
        {
            get 
            {
                return (settings.Application.overwriteLanguage ? settings.Application.language : settings.Application.defaultLanguage);
                
            }
            set 
            { 
                // The setter compares against the stored language, not against the getter's
                // result. Writing the current default therefore still counts as a change whenever
                // the stored language differs.
                if (value == settings.Application.language) return;
                settings.Application.language = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Read-only here. The selected device id is not written through this class.
        /// </summary>
        public string Application_SelectedDeviceId
        {
            get { return settings.Application.selectedDeviceId; }            
        }
        /// <summary>
        /// The user's explicit choice of audio output, which Application_AudioOutputId prefers over
        /// the automatic one.
        /// </summary>
        public string Application_AudioOutputIdUser
        {
            get { return settings.Application.audioOutputId; }
            set
            {
                if (value == settings.Application.audioOutputId) return;
                settings.Application.audioOutputId = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The automatically chosen audio output, used only when the user choice is empty.
        /// </summary>
        public string Application_AudioOutputIdAutomatic
        {
            get { return settings.Application.audioOutputIdAutomatic; }
            set
            {
                if (value == settings.Application.audioOutputIdAutomatic) return;
                settings.Application.audioOutputIdAutomatic = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Resolves the effective output in three steps: the user id if it is non-empty, else the
        /// automatic id, else an empty string. Example: a user id of "" and an automatic id of
        /// "abc" give "abc". Both stored ids must be non-null, because their Length is read.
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
        /// <summary>
        /// Stores the last shown page so it can be persisted like the other Application values.
        /// </summary>
        public GameCapturePage Application_CurrentPage
        {
            get { return settings.Application.currentPage; }
            set 
            {
                if (value == settings.Application.currentPage) return;
                settings.Application.currentPage = value;
                settingsChanged = true;
            }
        }
        public bool Application_CheckForUpdates
        {
            get { return settings.Application.checkForUpdates; }
            set 
            {
                if (value == settings.Application.checkForUpdates) return;
                settings.Application.checkForUpdates = value;
                settingsChanged = true;
            }
        }
        public string Application_LastSkippedUpdate
        {
            get { return settings.Application.lastSkippedUpdate; }
            set 
            {
                if (value == settings.Application.lastSkippedUpdate) return;
                settings.Application.lastSkippedUpdate = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Rectangle equality compares both location and size, so moving or resizing the form by
        /// even one pixel sets settingsChanged.
        /// </summary>
        public Rectangle Application_FormRectangle
        {
            get { return settings.Application.formRectangle; }
            set
            {
                if (value == settings.Application.formRectangle) return;
                settings.Application.formRectangle = value;
                settingsChanged = true;
            }
        }
        public bool Application_EnableToolTips
        {
            get { return settings.Application.enableToolTips; }
            set
            {
                if (value == settings.Application.enableToolTips) return;
                settings.Application.enableToolTips = value;
                settingsChanged = true;
            }
        }
        public bool Application_EnableTimeshift
        {
            get { return settings.Application.enableTimeshift; }
            set
            {
                if (value == settings.Application.enableTimeshift) return;
                settings.Application.enableTimeshift = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Besides marking the change, this setter asks the main form to update its state. The
        /// refresh runs only when the value actually changed and a UI manager exists.
        /// </summary>
        public bool Application_EnableStreamCommand
        {
            get { return settings.Application.enableStreamCommand; }
            set
            {
                if (value == settings.Application.enableStreamCommand) return;
                settings.Application.enableStreamCommand = value;
                settingsChanged = true;
                if (Game.UiManager != null) Game.UiManager.MainForm.UpdateState();
            }
        }
        public bool Application_EnableInstantGameviewOverlay
        {
            get { return settings.Application.enableInstantGameviewOverlay; }
            set
            {
                if (value == settings.Application.enableInstantGameviewOverlay) return;
                settings.Application.enableInstantGameviewOverlay = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The property and field name controlBarCollpased is used as spelled. Together with the
        /// widget flags below, it stores a collapsed state per panel.
        /// </summary>
        public bool Application_ControlBarCollpased
        {
            get { return settings.Application.controlBarCollpased; }
            set
            {
                if (value == settings.Application.controlBarCollpased) return;
                settings.Application.controlBarCollpased = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The five widget flags that follow all use the same compare, store and mark pattern, each
        /// with its own field.
        /// </summary>
        public bool Application_WidgetDeviceCollapsed
        {
            get { return settings.Application.widgetDeviceCollapsed; }
            set
            {
                if (value == settings.Application.widgetDeviceCollapsed) return;
                settings.Application.widgetDeviceCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetLevelsCollapsed
        {
            get { return settings.Application.widgetLevelsCollapsed; }
            set
            {
                if (value == settings.Application.widgetLevelsCollapsed) return;
                settings.Application.widgetLevelsCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetDubbingCollapsed
        {
            get { return settings.Application.widgetDubbingCollapsed; }
            set
            {
                if (value == settings.Application.widgetDubbingCollapsed) return;
                settings.Application.widgetDubbingCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetStreamingCollapsed
        {
            get { return settings.Application.widgetStreamingCollapsed; }
            set
            {
                if (value == settings.Application.widgetStreamingCollapsed) return;
                settings.Application.widgetStreamingCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_WidgetVirtualAudioCollapsed
        {
            get { return settings.Application.widgetVirtualAudioCollapsed; }
            set
            {
                if (value == settings.Application.widgetVirtualAudioCollapsed) return;
                settings.Application.widgetVirtualAudioCollapsed = value;
                settingsChanged = true;
            }
        }
        public bool Application_DoNotShowCompositVideoInfo
        {
            get { return settings.Application.doNotShowCompositVideoInfo; }
            set
            {
                if (value == settings.Application.doNotShowCompositVideoInfo) return;
                settings.Application.doNotShowCompositVideoInfo = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Stores the index of the selected device settings tab, alongside the general settings tab
        /// index below.
        /// </summary>
        public int Application_SelectedDeviceSettingsTab
        {
            get { return settings.Application.selectedDeviceSettingsTab; }
            set
            {
                if (value == settings.Application.selectedDeviceSettingsTab) return;
                settings.Application.selectedDeviceSettingsTab = value;
                settingsChanged = true;
            }
        }
        public int Application_SelectedSettingsTab
        {
            get { return settings.Application.selectedSettingsTab; }
            set
            {
                if (value == settings.Application.selectedSettingsTab) return;
                settings.Application.selectedSettingsTab = value;
                settingsChanged = true;
            }
        }
        public bool Application_AutoHideSidebar
        {
            get { return settings.Application.autoHideSidebar; }
            set
            {
                if (value == settings.Application.autoHideSidebar) return;
                settings.Application.autoHideSidebar = value;
                settingsChanged = true;
            }
        }
        public bool Application_ShowSidebarShadow
        {
            get { return settings.Application.showSidebarShadow; }
            set
            {
                if (value == settings.Application.showSidebarShadow) return;
                settings.Application.showSidebarShadow = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Read-only here. No setter in this file changes this flag or the decoder-reset flag
        /// below.
        /// </summary>
        public bool Application_AlwaysOverwriteFirmware
        {
            get { return settings.Application.alwaysOverwriteFirmware; }
        }

        public bool Application_VideoDecoderWasResetToSoftware
        {
            get { return settings.Application.videoDecoderWasResetToSoftware; }
        }
        
        /// <summary>
        /// DateTime equality compares ticks and ignores Kind, so a value with the same ticks but a
        /// different Kind is treated as unchanged.
        /// </summary>
        public DateTime Application_LastCrashReport
        {
            get { return settings.Application.lastCrashReport; }
            set
            {
                if (value == settings.Application.lastCrashReport) return;
                settings.Application.lastCrashReport = value;
                settingsChanged = true;
            }
        }
        public bool Application_ForceFileSegmentation
        {
            get { return settings.Application.forceFileSegmentation; }
            set
            {
                if (value == settings.Application.forceFileSegmentation) return;
                settings.Application.forceFileSegmentation = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The duration is kept in milliseconds as a signed int.
        /// </summary>
        public int Application_InstantGameviewDurationMs
        {
            get { return settings.Application.instantGameviewDurationMs; }
            set
            {
                if (value == settings.Application.instantGameviewDurationMs) return;
                settings.Application.instantGameviewDurationMs = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Hotkeys are persisted as int and cast to and from the Keys enum, so a modifier
        /// combination is stored as one value. Example: Keys.Control | Keys.R is 0x20000 + 0x52 =
        /// 131154. The other hotkey properties follow the same pattern.
        /// </summary>
        public Keys Hotkey_ToggleRecording 
        {
            get { return (Keys)settings.Hotkeys.toggleRecording; }
            set 
            {
                // The comparison is done on the int form, matching the stored type, so identical
                // key combinations never set settingsChanged.
                if ((int)value == settings.Hotkeys.toggleRecording) return;
                settings.Hotkeys.toggleRecording = (int)value;
                settingsChanged = true;
            }
        }
        public Keys Hotkey_TakeScreenshot
        {
            get { return (Keys)settings.Hotkeys.takeScreenshot; }
            set 
            {
                if ((int)value == settings.Hotkeys.takeScreenshot) return;
                settings.Hotkeys.takeScreenshot = (int)value;
                settingsChanged = true;
            }
        }
        public Keys Hotkey_QuickCapture 
        {
            get { return (Keys)settings.Hotkeys.quickCapture; }
            set
            {
                if ((int)value == settings.Hotkeys.quickCapture) return;
                settings.Hotkeys.quickCapture = (int)value;
                settingsChanged = true;
            }
        }
        public Keys Hotkey_ToggleLiveCommentary 
        {
            get { return (Keys)settings.Hotkeys.toggleLiveCommentary; }
            set
            {
                if ((int)value == settings.Hotkeys.toggleLiveCommentary) return;
                settings.Hotkeys.toggleLiveCommentary = (int)value;
                settingsChanged = true;
            }        
        }
        public Keys Hotkey_ToggleStreaming
        {
            get { return (Keys)settings.Hotkeys.toggleStreaming; }
            set
            {
                if ((int)value == settings.Hotkeys.toggleStreaming) return;
                settings.Hotkeys.toggleStreaming = (int)value;
                settingsChanged = true;
            }        
        }

        /// <summary>
        /// User statistics flags are persisted the same way as the Application values.
        /// </summary>
        public bool UserStatistics_Activated 
        {
            get { return settings.UserStatistics.activated; }
            set 
            {
                if (value == settings.UserStatistics.activated) return;
                settings.UserStatistics.activated = value;
                settingsChanged = true;
            }
        }
        public bool UserStatistics_IsBeta
        {
            get { return settings.UserStatistics.isBeta; }
            set
            {
                if (value == settings.UserStatistics.isBeta) return;
                settings.UserStatistics.isBeta = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Preview settings start here. Each one uses the compare, store and mark pattern.
        /// </summary>
        public bool Preview_MuteSound 
        {
            get { return settings.Preview.muteSound; }
            set
            {
                if (value == settings.Preview.muteSound) return;
                settings.Preview.muteSound = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// A signed offset in milliseconds, so negative values can be stored.
        /// </summary>
        public int Preview_TimeshiftOffsetFromLiveMsec
        {
            get { return settings.Preview.timeshiftOffsetFromLiveMsec; }
            set
            {
                if (value == settings.Preview.timeshiftOffsetFromLiveMsec) return;
                settings.Preview.timeshiftOffsetFromLiveMsec = value;
                settingsChanged = true;
            }
        }
        public int Preview_TimeshiftDetectionRangeAddOffsetMsec
        {
            get { return settings.Preview.timeshiftDetectionRangeAddOffsetMsec; }
            set
            {
                if (value == settings.Preview.timeshiftDetectionRangeAddOffsetMsec) return;
                settings.Preview.timeshiftDetectionRangeAddOffsetMsec = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Persists the forceYUY2 preview flag.
        /// </summary>
        public bool Preview_ForceYUY2
        {
            get { return settings.Preview.forceYUY2; }
            set 
            {
                if (value == settings.Preview.forceYUY2) return;
                settings.Preview.forceYUY2 = value;
                settingsChanged = true;
            }        
        }
        public bool Preview_DisablePreview
        {
            get { return settings.Preview.disablePreview; }
            set
            {
                if (value == settings.Preview.disablePreview) return;
                settings.Preview.disablePreview = value;
                settingsChanged = true;
            }
        }
        public bool Preview_BypassPreviewWhileStreaming
        {
            get { return settings.Preview.bypassPreviewWhileStreaming; }
            set
            {
                if (value == settings.Preview.bypassPreviewWhileStreaming) return;
                settings.Preview.bypassPreviewWhileStreaming = value;
                settingsChanged = true;
            }
        }

        /// <summary>
        /// Changing the library directory invalidates everything selected in the old library. The
        /// setter clears the stored menu property, group and clip selections, drops the current
        /// clip and calls CreateLibraryDir before marking the change.
        /// </summary>
        public string Capture_LibraryDirectory 
        { 
            get { return settings.Capture.libraryDirectory; }
            set 
            {
                if (value == settings.Capture.libraryDirectory) return;
                settings.Capture.libraryDirectory = value;
                // These Edit fields are cleared directly on the settings object rather than
                // through properties, and no separate change flags are set for them.
                settings.Edit.SelectedMenuPropertyId = string.Empty;
                settings.Edit.SelectedLibraryGroup = string.Empty;
                settings.Edit.SelectedLibraryClip = string.Empty;
                // The backing field is cleared directly, bypassing the CurrentClip setter, so no
                // clip name is recorded.
                devicePropertyItem = null;
                CreateLibraryDir();
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Read-only. The default capture directory is exposed but not changed here.
        /// </summary>
        public string Capture_DefaultDirectory { get { return settings.Capture.directory_Default; } }
        public string Capture_SnapshotDirectory 
        { 
            get { return settings.Capture.snapshotDirectory; }
            set 
            {
                if (value == settings.Capture.snapshotDirectory) return;
                settings.Capture.snapshotDirectory = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// The quick-capture length in whole seconds, stored unsigned.
        /// </summary>
        public ulong Capture_QuickCaptureSeconds
        {
            get { return settings.Capture.quickCaptureSeconds; }
            set
            {
                if (value == settings.Capture.quickCaptureSeconds) return;
                settings.Capture.quickCaptureSeconds = value;
                settingsChanged = true;
            }
        }
        public string Capture_SnapshotFileName
        {
            get { return settings.Capture.snapshotFileName; }
            set
            {
                if (value == settings.Capture.snapshotFileName) return;
                settings.Capture.snapshotFileName = value;
                settingsChanged = true;
            }
        }
        public string Capture_VideoExportDirectory
        {
            get { return settings.Capture.videoExportDirectory; }
            set 
            {
                if (value == settings.Capture.videoExportDirectory) return;
                settings.Capture.videoExportDirectory = value; 
                settingsChanged = true;
            }
        }
        public string Capture_VideoExportFileName
        {
            get { return settings.Capture.videoExportFileName; }
            set
            {
                if (value == settings.Capture.videoExportFileName) return;
                settings.Capture.videoExportFileName = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// The free disk space threshold is kept in kilobytes, as an unsigned value.
        /// </summary>
        public ulong Capture_MinFreeHardDiskSpaceKB
        {
            get { return settings.Capture.minFreeHardDiskSpaceKB; }
            set
            {
                if (value == settings.Capture.minFreeHardDiskSpaceKB) return;
                settings.Capture.minFreeHardDiskSpaceKB = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// Persists the maximum encoder profile to use while streaming.
        /// </summary>
        public VideoCapture_VidEncProfile Capture_MaxProfileWhileStreaming
        {
            get { return settings.Capture.maxProfileWhileStreaming; }
            set
            {
                if (value == settings.Capture.maxProfileWhileStreaming) return;
                settings.Capture.maxProfileWhileStreaming = value;
                settingsChanged = true;
            }         
        }


        /// <summary>
        /// The public name AudioDubbing_Enable maps to the stored enableLiveCommentary flag.
        /// </summary>
        public bool AudioDubbing_Enable
        {
            get { return settings.AudioDubbing.enableLiveCommentary; }
            set
            {
                if (value == settings.AudioDubbing.enableLiveCommentary) return;
                settings.AudioDubbing.enableLiveCommentary = value;
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Persists the id of the selected dubbing input device.
        /// </summary>
        public string AudioDubbing_SelectedDeviceId
        {
            get { return settings.AudioDubbing.selectedDeviceId; }
            set
            {
                if (value == settings.AudioDubbing.selectedDeviceId) return;
                settings.AudioDubbing.selectedDeviceId = value;
                settingsChanged = true;
            }        
        }
        /// <summary>
        /// Searches the stored per-device gain list linearly and returns the first entry whose
        /// deviceId equals the argument. With duplicate ids, later entries are ignored. String ==
        /// compares by value and allows null, so a null deviceId matches an entry whose id is also
        /// null.
        /// </summary>
        public int GetAudioDubbing_InputGainDb(string deviceId)
        {
            foreach (AppSettings_InputGain inputGain_ in settings.AudioDubbing.inputGainDb)
                if (deviceId == inputGain_.deviceId)
                    return inputGain_.inputGainDb;
            // An unknown device, or an empty list, yields 0 dB.
            return 0;
        }
    }
}
