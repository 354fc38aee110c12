/*
 * Keeps the application settings on disk and derives per-device settings, folders and file names
 * from them, as one part of SettingsContainer. SaveSettings moves the current XML file to a
 * backup, writes the new one, reloads it through LoadSettings to verify it, and then either
 * deletes the backup or restores it. RegisterDevice, UnregisterDevice and SelectDevice share the
 * settings.Devices list: records are matched by uniqueId and keep their values while disconnected.
 * SelectDevice then sets device and selectedDeviceId together and raises settingsChanged. The path
 * helpers build folders under LibraryDirectory or the user's application data folder, and the
 * export-name methods fill placeholder templates and fit them into a length budget.
 */
namespace GameCapture {

	using Obvoto.BaseClasses.Localization;

    using Obvoto.VideoCapture;

    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Windows;



    public partial class SettingsContainer
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////////
        #region Load and Save Settings from XML-File

        private static bool SaveSettings(AppSettings settings, string filePath)
        {
            // Stays false when settings is null, so nothing on disk is touched and false is
            // returned.
            bool ret = false;

            if (settings != null)
            {
                // The backup sits next to the settings file with only the extension replaced by
                // EXTENSION_BAK.
                string bakFilePath = Path.ChangeExtension(filePath, GameCaptureGlobals.EXTENSION_BAK);

                // rename the settings file as a backup
                if (File.Exists(filePath))
                {
                    // File.Move throws when the destination exists, so any stale backup is deleted
                    // first. Any exception aborts the save with false before anything is written,
                    // and CopyXslFiles is skipped.
                    try
                    {
                        Obvoto.BaseClasses.Common.SafeDeleteFile(bakFilePath);
                        File.Move(filePath, bakFilePath);
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                }

                // Assume success from here on; the catch below and the verification step can reset
                // it.
                ret = true;
                StreamWriter fileWriter = null;
                try
                {
                    // After the move above, the path is free, so this creates a fresh file.
                    fileWriter = new StreamWriter(filePath);
                    XmlWriterSettings settingsWriter = new XmlWriterSettings();
                    settingsWriter.Indent = true;
                    // Entitize writes newline characters inside values as character references, so
                    // they are not lost to newline normalization when the file is read back.
                    settingsWriter.NewLineHandling = NewLineHandling.Entitize;

                    XmlWriter xmlWriter = XmlWriter.Create(fileWriter, settingsWriter);
                    // The declaration has to come first, so the comments below land between it and
                    // the serialized root element.
                    xmlWriter.WriteStartDocument();

                    // write comments
                    if (settings.Comments != null)
                    {
                        // Each entry becomes its own XML comment ahead of the settings element.
                        foreach (string comment in settings.Comments)
                        {
                            xmlWriter.WriteComment(comment);
                        }
                    }

                    // write setting
                    XmlSerializer serailizer = new XmlSerializer(settings.GetType());
                    // The serializer is built from the runtime type, so members of a derived
                    // settings class are written too.
                    serailizer.Serialize(xmlWriter, settings);

                    xmlWriter.WriteEndDocument();
                    // XmlWriter buffers output; without this flush, closing the StreamWriter below
                    // could leave the file truncated.
                    xmlWriter.Flush();

                    if (null != fileWriter)
                    {
                        // If an exception is thrown, this is never reached; the catch below then
                        // closes the stream so the delete and restore can work on the file.
                        fileWriter.Close();
                        fileWriter.Dispose();
                        fileWriter = null;
                    }
                }
                catch (System.Exception)
                {
                    // Any failure while writing marks the save as failed. Releasing the handle
                    // lets the restore step below delete the partial file.
                    ret = false;
                    if (null != fileWriter)
                    {
                        try
                        {
                            fileWriter.Dispose();
                        }
                        catch
                        {
                            // ignore
                        }
                        fileWriter = null;
                    }
                }

                // verify deserialization
                if (ret == true)
                {
                    // The written file is read back through LoadSettings; a null result counts as
                    // a failed save, which triggers the restore.
                    AppSettings verifySettings = LoadSettings(filePath);
                    ret = verifySettings == null ? false : true;
                }

                // delete settings backup if successfully saved
                if (ret == true)
                {
                    // Success: the new file was verified, so the backup is no longer needed.
                    Obvoto.BaseClasses.Common.SafeDeleteFile(bakFilePath);
                }
                // try restore settings if unsuccessfully
                else
                {
                    // Failure: the partial or unreadable file is removed and the backup moved
                    // back. On a first save with no backup, the settings file is simply gone
                    // afterwards.
                    Obvoto.BaseClasses.Common.SafeDeleteFile(filePath);
                    if (File.Exists(bakFilePath))
                    {
                        try
                        {
                            File.Move(bakFilePath, filePath);
                        }
                        catch (System.Exception)
                        {
                            // If the backup cannot be moved back, return at once and skip
                            // CopyXslFiles.
                            return false;
                        }
                    }
                }

                // Copy XML-&XSL-File to target directory for easier customisation:
                string targetPath = Path.GetDirectoryName(filePath);
                // Reached after a success or after a completed restore, so the stylesheet copies
                // end up beside the settings file in both cases.
                CopyXslFiles(targetPath);
            }

            return ret;
        }

        #endregion
        ////////////////////////////////////////////////////////////////////////////////////////////////////
        #region public methods for settings container

        #region device handling

        /// <summary>
        /// registers device with its deviceIndex and unique ID
        /// </summary>
        public bool RegisterDevice(int deviceIdx, string deviceId)
        {
            // Only marks an existing record as connected. An unknown id returns false and adds
            // nothing; new records are created by SelectDevice.
            if (settings != null)
            {
                // is device already registered ?
                if (null != settings.Devices)
                {
                    // The first record whose uniqueId matches wins.
                    for (int i = 0; i < settings.Devices.Count; i++ )
                    {
                        AppSettings_Device s = settings.Devices[i];
                        if (s.uniqueId == deviceId)
                        {
                            // device found
                            if (false == s.connected)
                            {
                                s.connected = true;
                                // Validation runs only on the change from disconnected to
                                // connected; a record that is already connected returns true
                                // unchanged.
                                ValidateDeviceSettings(deviceIdx, ref s);
                            }
                            return true;
                        }
                    }
                }
                else
                {
                    // A null device list counts as not registered.
                    return false;
                }
            }
            return false;
        }


        /// <summary>
        /// Clears the connected flag on the first record with this id. The record stays in the
        /// list, so its values come back when the device is registered or selected again.
        /// </summary>
        public bool UnregisterDevice(string deviceId)
        {
            if (settings != null)
            {
                // is device already registered ?
                if (null == settings.Devices)
                {
                    return false;
                }
                else
                {
                    foreach (AppSettings_Device s in settings.Devices)
                    {
                        if (s.uniqueId == deviceId)
                        {
                            // device found
                            s.connected = false;
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        

        public bool SelectDevice(int deviceIdx, VideoCapture_DeviceType deviceType, UInt16 vendorId, UInt16 productId, string deviceId, int defaultPllChargePump, int defaultLatchDelay)
        {
            // is current selected device - return immediately
            if (device != null && deviceId == settings.Application.selectedDeviceId)
            {
                // Already the selected device, so nothing is looked up or changed and
                // settingsChanged is not raised.
                return true;
            }

            if (settings == null)
            {
                return false;
            }

            if (settings.Devices == null)
            {
                return false;
            }

            // Lookup order: exact uniqueId, then a disconnected record of the same vendor and
            // product, then a new record.
            AppSettings_Device deviceSettings = null;

            // is device already registered ?
            foreach (AppSettings_Device s in settings.Devices)
            {
                if (s.uniqueId == deviceId)
                {
                    deviceSettings = s;
                    break;
                }
            }

            // unique Id hasn't been found - search for products with same vendor- and productId (guid could be corrupted ...)
            if (deviceSettings == null)
            {
                foreach (AppSettings_Device s in settings.Devices)
                {
                    // Only disconnected records qualify. With two identical units plugged in, the
                    // second cannot take over the record of the connected first one and gets its
                    // own record instead.
                    if (false == s.connected && (s.vendorId == vendorId && s.productId == productId))
                    {
                        // The matched record is re-keyed in place, so later lookups by this id
                        // find it directly.
                        s.uniqueId = deviceId;
                        deviceSettings = s;
                        break;
                    }
                }
            }


            if (deviceSettings == null)
            {
                // add device settings
                deviceSettings = new AppSettings_Device();
                // New records start as connected and take the caller's pump and latch defaults.
                deviceSettings.vendorId = vendorId;
                deviceSettings.productId = productId;
                deviceSettings.uniqueId = deviceId;
                deviceSettings.connected = true;
                deviceSettings.pllChargePump = defaultPllChargePump;
                deviceSettings.latchDelay = defaultLatchDelay;
                // The listed device types start with the 1080 profile. Any other type keeps
                // whatever videoEncoderProfile a new AppSettings_Device carries.
                if (VideoCapture_DeviceType.GameCaptureHd60 == deviceType ||
                    VideoCapture_DeviceType.GameCaptureHd60Pro == deviceType ||
                    VideoCapture_DeviceType.GameCaptureHd60S == deviceType ||

                    VideoCapture_DeviceType.GameCapture4K == deviceType ||

                    VideoCapture_DeviceType.CamLink == deviceType ||
                    VideoCapture_DeviceType.CamLink4K == deviceType)
                {
                    deviceSettings.videoEncoderProfile = VideoCapture_VidEncProfile.Profile_1080;
                }
                // A new record is validated before it is added to the list, matching what
                // RegisterDevice does on reconnect.
                ValidateDeviceSettings(deviceIdx, ref deviceSettings);
                settings.Devices.Add(deviceSettings);
            }

            // update device settings
            UpdateDefaultDeviceSettings(deviceIdx, ref deviceSettings);

            // device and selectedDeviceId always change together. The short cut at the top relies on
            // this.
            device = deviceSettings;
            settings.Application.selectedDeviceId = deviceSettings.uniqueId;

            // Raised on every path that gets past the shortcut at the top, including re-selecting
            // an existing record.
            settingsChanged = true;

            return true;
        }


        /// <summary>
        /// Fills one-time defaults for a device record. Each block runs only until its flag is set,
        /// so values the user changes later are not overwritten on later calls.
        /// </summary>
        public void UpdateDefaultDeviceSettings(int deviceIdx, ref AppSettings_Device deviceSettings)
        {
            // With a hardware encoder, previewEnableFullFrameRate keeps its current value, but the
            // flag is still set below.
            if (deviceSettings.previewEnableFullFrameRateSet == false)
            {
                // HD-Devices without HW-encoder
                // support only 1080p30 / 720p30 as constant or variable framerate
                // all all HD-Devices with HW-encoders support
                // use 1080p60 default for variable or constant framerate
                if (false == Game.VideoCaptureApi.Device_HasHardwareEncoder(deviceIdx))
                {
                    // Without a hardware encoder, 60 fps preview depends on the measured
                    // performance.
                    deviceSettings.previewEnableFullFrameRate = Game.IsPerformanceSufficient_60fpsPreview();
                }

                deviceSettings.previewEnableFullFrameRateSet = true;
            }

            // enableFullFrameRate & VideoCapture_VidEncProfile

            if (!deviceSettings.videoEncProfileInitialized )
            {
                // For hardware encoders the profile is left as it is but still marked initialized,
                // so this check does not run again.
                if (Game.VideoCaptureApi.Device_HasHardwareEncoder(deviceIdx))
                {
                    // decide on free perf 
                    // In 950UC and 850UC we have only HW-encoding profiles togehther with HW-encoders only
                    
                    // use the same values as before - just in case there is no actual free HW-session
                }
                else
                {
                    // Candidates are ordered from most to least demanding; the first one the
                    // performance check accepts is used.
                    Pair<VideoCapture_VidEncProfile, double>[] check = new Pair<VideoCapture_VidEncProfile, double>[]
                    {
                        new Pair<VideoCapture_VidEncProfile,double>(VideoCapture_VidEncProfile.Profile_1080, 60),
                        new Pair<VideoCapture_VidEncProfile,double>(VideoCapture_VidEncProfile.Profile_1080, 30),
                        new Pair<VideoCapture_VidEncProfile,double>(VideoCapture_VidEncProfile.Profile_720, 60),
                        new Pair<VideoCapture_VidEncProfile,double>(VideoCapture_VidEncProfile.Profile_720, 30),
                    };

                    // i counts the candidates tried, so the last candidate is taken even if its
                    // check fails and a profile is always chosen.
                    int i = 0;
                    foreach(Pair<VideoCapture_VidEncProfile, double> value in check)
                    {
                        i++;
                        // Example: if 1080/60 and 1080/30 fail and 720/60 passes, the result is
                        // Profile_720 with full frame rate. If all four fail, i reaches 4 on
                        // 720/30, giving Profile_720 without full frame rate.
                        if (Game.IsPerformanceSufficient_SoftwareEncoding(value.one, value.two) || i >= check.Length)
                        {
                            deviceSettings.videoEncoderProfile = value.one;
                            // Full frame rate means any candidate above 30 fps, so 60 gives true
                            // and 30 gives false.
                            deviceSettings.enableFullFrameRate = value.two > 30;
                            break;
                        }
                    }
                }

                // Set even on the hardware-encoder path, so later calls keep the user's choice.
                deviceSettings.videoEncProfileInitialized = true;
            }




        }

        #endregion  

        public string GetLibraryFolder()
        {
            return LibraryDirectory;
        }

        public string GetStreamingFolder( bool createNew)
        {
            // Goes through GetFolder, so with createNew it can return an empty string when the
            // folder cannot be created.
            return GetFolder(GameCaptureGlobals.STREAMING_FOLDER, createNew);
        }

        public string GetTimeshiftFolder(bool createNew)
        {
            return GetFolder(GameCaptureGlobals.TIMESHIFT_FOLDERNAME, createNew); 
        }

        /// <summary>
        /// Returns LibraryDirectory combined with the subfolder. Without createNew the path is
        /// returned without any existence check. With createNew a missing folder is created, and ""
        /// is returned if it still does not exist.
        /// </summary>
        private string GetFolder(string subFolder, bool createNew)
        {
            string folder = Path.Combine(LibraryDirectory, subFolder);

            if (createNew)
            {
                if (!Directory.Exists(folder))
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Directory does not exist: " + folder);

                    try
                    {
                        Directory.CreateDirectory(folder);
                    }
                    catch (System.Exception ex)
                    {
                        // Creation errors are logged rather than thrown; the existence check that
                        // follows decides the result.
                        Game.DumpException(ex, false, true);
                    }
 
                    if (!Directory.Exists(folder)) {
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "unable to create folder " + folder);
                        folder = "";
                    }
                }
            }

            return folder;
        }


        /// <summary>
        /// Builds a new settings object on every call and creates the timeshift folder as a side
        /// effect.
        /// </summary>
        public Obvoto.VideoCapture.VideoCapture_TimeshiftSettings GetTimeshiftSettings()
        {
            Obvoto.VideoCapture.VideoCapture_TimeshiftSettings timeshiftSettings = new Obvoto.VideoCapture.VideoCapture_TimeshiftSettings();

            // Can be "" if the folder could not be created; DriveInfo then throws, and the catch
            // turns segmentation on.
            timeshiftSettings.wszTimeshiftFolder = GetTimeshiftFolder(true);
            timeshiftSettings.wszAudioDeviceIdOutput = Application_AudioOutputId;
            timeshiftSettings.nTimeshiftOffsetFromLiveMsec = settings.Preview.timeshiftOffsetFromLiveMsec;
            timeshiftSettings.nTimeshiftDetectionRangeAddOffsetMsec = settings.Preview.timeshiftDetectionRangeAddOffsetMsec;
            GetCroppingValues(out timeshiftSettings.dbHorizontalCroppingPercent, out timeshiftSettings.dbVerticalCroppingPercent);
            // Starts off; 1 enables 4 GB segmentation.
            timeshiftSettings.use4GbSegmetnation = 0;

            try
            {
                // DriveInfo takes the drive root from the folder path. The "FAT" substring test
                // also matches exFAT, and the force flag turns segmentation on whatever the file
                // system is.
                DriveInfo d = new DriveInfo(timeshiftSettings.wszTimeshiftFolder);
                if (Application_ForceFileSegmentation || d.DriveFormat.ToUpper().Contains("FAT")) // fat or fat32
                    timeshiftSettings.use4GbSegmetnation = 1;
            }
            catch
            {
                // Any failure to read the drive, such as an empty path or a drive that is not
                // ready, falls back to segmentation.
                timeshiftSettings.use4GbSegmetnation = 1;
            }

            return timeshiftSettings;
        }


        /// <summary>
        /// Both values start at 0, and they stay 0 when cropping is off or the input type is not
        /// one listed below.
        /// </summary>
        public void GetCroppingValues(out double horizontalCroppingPercent, out double verticalCroppingPercent)
        {
            horizontalCroppingPercent = 0;
            verticalCroppingPercent = 0;

            // The enum is compared through its underlying int, so every non-zero cropping mode
            // continues.
            if ((int)deviceCropping != 0)
            {
                if (CurrentDeviceInput == GameCapture_DeviceInput.iPhone)
                {
                    // iPhone: iDeviceLess gives 5.4 on both axes; any other non-zero mode gives
                    // 9.6.
                    if (deviceCropping == GameCapture_Cropping.iDeviceLess)
                    {
                        verticalCroppingPercent = 5.4;
                        horizontalCroppingPercent = 5.4;
                    }
                    else
                    {
                        verticalCroppingPercent = 9.6;
                        horizontalCroppingPercent = 9.6;
                    }
                }
                else if (CurrentDeviceInput == GameCapture_DeviceInput.iPad)
                {
                    // iPad uses different horizontal and vertical values, 5.5 and 29 for
                    // iDeviceLess, otherwise 9.6 and 32.2.
                    if (deviceCropping == GameCapture_Cropping.iDeviceLess)
                    {
                        verticalCroppingPercent = 5.5;
                        horizontalCroppingPercent = 29;
                    }
                    else
                    {
                        verticalCroppingPercent = 9.6;
                        horizontalCroppingPercent = 32.2;
                    }
                }
                else if (CurrentDeviceInput == GameCapture_DeviceInput.Other)
                {
                    // Other inputs get the same values whatever non-zero mode is set.
                    verticalCroppingPercent = 6.3;
                    horizontalCroppingPercent = 3.5;
                }
                else if (CurrentDeviceInput == GameCapture_DeviceInput.Playstation_4)
                {
                    //Check if PS4 is playing VR
                    if (deviceCropping == GameCapture_Cropping.PS4VR)
                    {
                        // PS4 crops only in the PS4VR mode; other modes leave both values at 0.
                        verticalCroppingPercent = 12.5;
                        horizontalCroppingPercent = 12.5;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the cached lastRecordingFilePath and makes a new one only when createNew is set.
        /// That can be "" if the directory could not be made; before the first generating call it
        /// is whatever the field already holds.
        /// </summary>
        public string GetRecordingFilePath(bool createNew)
        {
            Game.VideoCaptureApi.TraceIn("SettingsContainer", "GetRecordingFilePath");
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "library directory: " + LibraryDirectory);

            if (createNew)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "generate recording file path");

                lastRecordingFilePath = GetNewRecordingFilePath();
            }

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info," using recording file path: " + lastRecordingFilePath);

            Game.VideoCaptureApi.TraceOut("SettingsContainer", "GetRecordingFilePath");

            return lastRecordingFilePath;
        }

        /// <summary>
        /// Works like GetRecordingFilePath but caches in its own field, so stream recordings do not
        /// replace the recording path.
        /// </summary>
        public string GetStreamRecordingFilePath(bool createNew)
        {
            Game.VideoCaptureApi.TraceIn("SettingsContainer", "GetStreamRecordingFilePath");
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "library directory: " + LibraryDirectory);

            if (createNew)
            {
                lastStreamRecordingFilePath = GetNewRecordingFilePath();
            }

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, " using recording file path: " + lastStreamRecordingFilePath);

            Game.VideoCaptureApi.TraceOut("SettingsContainer", "GetStreamRecordingFilePath");
            
            return lastStreamRecordingFilePath;
        }

        /// <summary>
        /// Each call creates a new GUID-named folder under LibraryDirectory and returns the
        /// CAPTURE_RECORDING_FILENAME path inside it with EXTENSION_TS. It returns "" if the folder
        /// does not exist afterwards.
        /// </summary>
        private string GetNewRecordingFilePath()
        {
            Guid id = Guid.NewGuid();

            string recordingFilePath = "";
            recordingFilePath = Path.Combine(LibraryDirectory, id.ToString());
            if (!Directory.Exists(recordingFilePath)) {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Directory does not exist: " + recordingFilePath);

                try
                {
                    Directory.CreateDirectory(recordingFilePath);
                }
                catch (System.Exception ex)
                {
                    // The exception is only logged; the existence check below decides between a
                    // path and "".
                    Game.DumpException(ex, true, true);
                }
            }

            if (Directory.Exists(recordingFilePath)) {
                // file extension is required by the DLL for application other than CamRecorder, specifies the file extension of the 
                // main movie file produced
                recordingFilePath = Path.Combine(recordingFilePath, GameCaptureGlobals.CAPTURE_RECORDING_FILENAME);
                // ChangeExtension replaces any extension the base file name carries, or adds one
                // if it has none.
                recordingFilePath = Path.ChangeExtension(recordingFilePath, GameCaptureGlobals.EXTENSION_TS);
                return recordingFilePath;
            }

            // TraceOut runs only on the failure path.
            Game.VideoCaptureApi.TraceOut("SettingsContainer", "GetNewRecordingFilePath");
            return "";
        }

        /// <summary>
        /// Stores a copy of the manager's current values, and a null manager is ignored. No
        /// duplicate check is made, so adding the same upload twice gives two entries.
        /// </summary>
        public void AddUpload(Obvoto.BaseClasses.Upload.UploadManager manager)
        {
            if (null != manager)
            {
                AppSettings_Upload uploadSettings = new AppSettings_Upload();
                uploadSettings.clipId = manager.ClipId;
                uploadSettings.providerId = manager.ProviderId;
                uploadSettings.uploadGuid = manager.UploadGuid;
                uploadSettings.parentGuid = manager.ParentGuid;
                // The status enum is stored as its int value.
                uploadSettings.uploadStatus = (int)manager.UploadStatus;
                uploadSettings.statusMsg = manager.StatusMessage;
                uploadSettings.title = manager.UploadSettings.title;
                uploadSettings.description = manager.UploadSettings.description;
                uploadSettings.clipDir = manager.UploadSettings.clipDir;
                uploadSettings.isSubProcess = manager.IsSubProcess;
                uploadSettings.isSelectedUpload = manager.IsSelectedUpload;
                uploadSettings.showProgress = manager.ShowProgress;
                settings.Uploads.Add(uploadSettings);
            }
        }

        /// <summary>
        /// Removes only the first record with the same uploadGuid. The break is needed because
        /// changing the list inside foreach would throw on the next step of the loop.
        /// </summary>
        public void RemoveUpload(Obvoto.BaseClasses.Upload.UploadManager manager)
        {
            foreach (AppSettings_Upload s in settings.Uploads)
            {
                if (manager.UploadGuid == s.uploadGuid)
                {
                    settings.Uploads.Remove(s);
                    break;
                }
            }
        }

        public void ClearUploads()
        {
            settings.Uploads.Clear();
        }

        /// <summary>
        /// Gets a list of CreationDateReplacementValues that have already been translated to the current selected language
        /// </summary>
        public Dictionary<string, string> GetCreationDateReplacementString()
        {
            // Keys are the placeholder tokens and values are their localized labels.
            // Dictionary.Add throws if two keys are equal, so every token must be distinct.
            Dictionary<string, string> creationDateReplacements = new Dictionary<string, string>();

            creationDateReplacements.Add(GameCaptureGlobals.FILE_EXPORT_TITLE, Loc.GetString(GameCaptureGlobals.FILE_EXPORT_HEADER_STRING_TITLE));
            creationDateReplacements.Add(GameCaptureGlobals.FILE_EXPORT_GAME, Loc.GetString(GameCaptureGlobals.FILE_EXPORT_HEADER_STRING_GAME));
            creationDateReplacements.Add(GameCaptureGlobals.FILE_EXPORT_DATETIME, Loc.GetString(GameCaptureGlobals.LOC_FILE_EXPORT_HEADER_STRING_DATETIME));
            creationDateReplacements.Add(GameCaptureGlobals.FILE_EXPORT_DATE, Loc.GetString(GameCaptureGlobals.LOC_FILE_EXPORT_HEADER_STRING_DATE));
            creationDateReplacements.Add(GameCaptureGlobals.FILE_EXPORT_TIME, Loc.GetString(GameCaptureGlobals.LOC_FILE_EXPORT_HEADER_STRING_TIME));
            // These three tokens are literal strings here rather than GameCaptureGlobals
            // constants.
            creationDateReplacements.Add("{Year}", Loc.GetString("FILE_EXPORT_HEADER_STRING_YEAR"));
            creationDateReplacements.Add("{Month}", Loc.GetString("FILE_EXPORT_HEADER_STRING_MONTH"));
            creationDateReplacements.Add("{Day}", Loc.GetString("FILE_EXPORT_HEADER_STRING_DAY"));

            return creationDateReplacements;
        }

        #region Setting-File related Methods

        /// <summary>
        /// Both paths sit under the application data folder, in COMPANY_NAME_SHORT, then
        /// PRODUCT_NAME_SHORT. Both outs stay "" with false if that folder cannot be made. If only
        /// the log folder fails, settingsFilePath is set, logFilePath stays "" and the result is
        /// false.
        /// </summary>
        public bool GetSettingsPath(out string settingsFilePath, out string logFilePath)
        {
            bool ret = true;
            settingsFilePath = "";
            logFilePath = "";

            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = Path.Combine(path, GameCaptureGlobals.COMPANY_NAME_SHORT);
            path = Path.Combine(path, GameCaptureGlobals.PRODUCT_NAME_SHORT);
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                ret = true;
            }
            catch 
            {
                ret = false;
            }
            
            if (ret)
                settingsFilePath = Path.Combine(path, GameCaptureGlobals.SETTINGS_FILENAME);
            else
                return false;

            // The log folder is a subfolder of the settings folder.
            path = Path.Combine(path, GameCaptureGlobals.LOG_FOLDER);
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

            }
            catch 
            {
                ret = false;
            }

            if (ret)
                logFilePath = Path.Combine(path, GameCaptureGlobals.LOG_FILENAME);

            return ret;
        }

        /// <summary>
        /// Same base folder with a "crash" subfolder; it is not created here.
        /// </summary>
        public static string GetDumpPath()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            path = Path.Combine(path, GameCaptureGlobals.COMPANY_NAME_SHORT);
            path = Path.Combine(path, GameCaptureGlobals.PRODUCT_NAME_SHORT);
            path = Path.Combine(path, "crash");

            return path;
        }

        

        /// <summary>
        /// Builds the cache path under the same base folder without creating it.
        /// </summary>
        public string GetCacheFolder(bool createNew)
        {
            string cachePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            cachePath = Path.Combine(cachePath, GameCaptureGlobals.COMPANY_NAME_SHORT);
            cachePath = Path.Combine(cachePath, GameCaptureGlobals.PRODUCT_NAME_SHORT);
            cachePath = Path.Combine(cachePath, GameCaptureGlobals.CACHE_FOLDERNAME);

            return cachePath;
        }

        /// <summary>
        /// Errors are swallowed. GetFolder and GetNewRecordingFilePath check existence themselves
        /// and return "" if the library folder is missing.
        /// </summary>
        private void CreateLibraryDir()
        {
            try
            {
                if (!Directory.Exists(LibraryDirectory))
                {
                    Directory.CreateDirectory(LibraryDirectory);
                }
            }
            catch (System.Exception)
            {
                
            }
        }

        /// <summary>
        /// The source names are relative, so they resolve against the current working directory. A
        /// file is copied only when the source exists and the target does not, so an existing copy
        /// is never overwritten, and copy errors are ignored.
        /// </summary>
        private static void CopyXslFiles(string destFolder)
        {
            string[] xslts = { GameCaptureGlobals.SETTINGS_FILENAME_XSL, GameCaptureGlobals.SETTINGS_FILENAME_XSL_XML };

            for (int i = 0; i < xslts.Length; i++)
            {
                string src = xslts[i];
                if (File.Exists(src))
                {
                    string dest = Path.Combine(destFolder, src);
                    if (!File.Exists(dest))
                    {
                        try
                        {
                            File.Copy(src, dest);
                        }
                        catch
                        {
                            // ignore
                        }
                    }
                }
            }
        }

        #endregion
        #endregion

        #region export name generation

        public string FormatBaseFileName(string game, string title, DateTime date)
        {
            // Gives names like "Game_Title_yyyyMMdd_HHmm", sanitized after joining, so invalid
            // characters in game or title are removed too.
            string sDate = date.ToString("yyyyMMdd_HHmm");
            string fileName = string.Format("{0}_{1}_{2}", game, title, sDate);

            Obvoto.BaseClasses.Common.RemoveInvalidChars_Filename(ref fileName);

            return fileName;
        }

        public string FormatScreenshotFileName(string game, string title, DateTime date)
        {
            string sDate = date.ToString(GameCaptureGlobals.FILE_EXPORT_DATE_FORMAT);
            string sTime = date.ToString(GameCaptureGlobals.FILE_EXPORT_TIME_FORMAT);
            string sDateTime = date.ToString(GameCaptureGlobals.FILE_EXPORT_DATETIME_FORMAT);

            // The user's template from the settings; each placeholder is replaced everywhere it
            // occurs, in the order below, and the result is sanitized last.
            string filename = settings.Capture.snapshotFileName;
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, title);
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, game);
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_DATETIME, sDateTime);
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_DATE, sDate);
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TIME, sTime);

            Obvoto.BaseClasses.Common.RemoveInvalidChars_Filename(ref filename);

            return filename;
        }

        /// <summary>
        /// Gets the formatted export video file string
        /// Game and Title are shortened or left out if the filename doesn't fit into availableSpace
        /// </summary>
        /// <param name="defaultFileName">The default filename from the clip object</param>
        /// <param name="game">"Auto/Game" string</param>
        /// <param name="title">"Untitled/Title" string</param>
        /// <param name="date">Date Time object overwriting the filename date string</param>
        /// <param name="availableSpace">available space for filenames to export minus 4 for extension</param>
        /// <returns>Processed Filename string, null if availableSpace is negative</returns>
        public static string FormatVideoExportFileName(string defaultFileName, string game, string title, DateTime date, int availableSpace)
        {
            // Only the date and time tokens are filled here; title and game are placed later, once
            // it is known how much room is left.
            string sDate = date.ToString(GameCaptureGlobals.FILE_EXPORT_DATE_FORMAT);
            string sTime = date.ToString(GameCaptureGlobals.FILE_EXPORT_TIME_FORMAT);
            string sDateTime = date.ToString(GameCaptureGlobals.FILE_EXPORT_DATETIME_FORMAT);

            string filename = defaultFileName;
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_DATETIME, sDateTime);
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_DATE, sDate);
            filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TIME, sTime);

            // This is the fixed part of the name, i.e. its length with both tokens removed.
            string emptyFilename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, "").Replace(GameCaptureGlobals.FILE_EXPORT_GAME, "");

            // check if filename is too long
            if (availableSpace < 0) return null;
            // The budget left for title and game text. For example, a 20-character budget with a
            // 10-character fixed part leaves 10.
            availableSpace -= emptyFilename.Length;

            // If the fixed part alone uses up the budget, title and game are dropped and the name
            // is cut (see below).
            if (availableSpace > 0)
            {
                // Counts token occurrences from the length difference; two occurrences of a
                // 7-character token remove 14 characters, and 14 / 7 gives 2.
                int titleReplacementCount = (filename.Length - filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, "").Length) / GameCaptureGlobals.FILE_EXPORT_TITLE.Length;
                int gameReplacementCount = (filename.Length - filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, "").Length) / GameCaptureGlobals.FILE_EXPORT_GAME.Length;

                availableSpace -= titleReplacementCount * title.Length;
                availableSpace -= gameReplacementCount * game.Length;

                // Still negative here means title and game do not fit, which needs at least one
                // token with non-empty text, so the divisor below is not zero.
                if (availableSpace < 0)
                {
                    double shortenLength = 0 - availableSpace;
                    // The overflow is shared across all occurrences. Example: budget 10, one title
                    // and one game of 8 each: 10 - 8 - 8 = -6, so each is shortened by 3 to 5
                    // characters, for 10 + 5 + 5 = 20 in total.
                    shortenLength /= (titleReplacementCount + gameReplacementCount);

                    if (game.Length >= Math.Ceiling(shortenLength) && title.Length >= Math.Ceiling(shortenLength))
                    {
                        filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, title.Substring(0, title.Length - (int)Math.Ceiling(shortenLength)));
                        filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, game.Substring(0, game.Length - (int)Math.Ceiling(shortenLength)));
                    }
                    else if (game.Length >= Math.Ceiling(shortenLength))
                    {
                        // The title is too short to absorb its share, so it is dropped and the
                        // whole overflow minus the freed title length is taken from the game.
                        // Example: budget 10, title 2, game 20 gives -12, shortened by 6 each; the
                        // title is dropped and the game is cut by 10.
                        filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, "");

                        shortenLength = (0 - (availableSpace + titleReplacementCount * title.Length)) / gameReplacementCount;
                        filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, game.Substring(0, game.Length - (int)Math.Ceiling(shortenLength)));
                    }
                    else
                    {
                        // The game is too short, so it is dropped and the title absorbs the
                        // remaining overflow.
                        filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, "");

                        shortenLength = (0 - (availableSpace + gameReplacementCount * game.Length)) / titleReplacementCount;
                        filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, title.Substring(0, title.Length - (int)Math.Ceiling(shortenLength)));
                    }
                }
                else
                {
                    filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, title);
                    filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, game);
                }
            }
            else
            {
                filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_TITLE, "");
                filename = filename.Replace(GameCaptureGlobals.FILE_EXPORT_GAME, "");

                // Keeps the last characters of the name. Example: a 25-character fixed part with
                // budget 20 leaves -5, cutOff is 20, and the first 5 characters are removed. At
                // exactly 0 the whole name is kept.
                int cutOff = filename.Length + availableSpace;
                filename = filename.Substring(filename.Length - cutOff);
            }

            // Sanitizing runs after the length fitting, on the final name.
            Obvoto.BaseClasses.Common.RemoveInvalidChars_Filename(ref filename);

            return filename;
        }
        #endregion

        /// <summary>
        /// Per YouTube account (its decrypted token): whether long uploads are
        /// allowed, as the service last answered; kept for the session.
        /// </summary>
        public Dictionary<string, bool> YouTubeLongUploadsAllowed { get; } = new Dictionary<string, bool>();
    }

    
}
