/*
 * Exposes the capture-device settings and the YouTube upload and streaming settings as properties
 * and get/set methods over two shared objects: the device settings object and the settings
 * object's YouTube and YouTubeStreaming blocks. Device members go through device. When it is null,
 * getters return a fixed fallback and setters do nothing or return false. Per-input values are
 * picked either by a VideoCapture_VideoInput argument or by indexing 14-entry tables with
 * deviceDeviceInput. Writers raise the shared settingsChanged flag, in most cases only when a
 * stored value actually differs. The YouTube members read and write their blocks directly with no
 * null handling.
 */
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using System.IO.Compression;
using Obvoto.VideoCapture;
using static Obvoto.BaseClasses.Common;

namespace GameCapture {
    public partial class SettingsContainer
    {
        #region Device Settings
        /// <summary>
        /// Gives None when there are no device settings. The setter writes and raises
        /// settingsChanged only when the new value differs, so assigning the current value leaves
        /// the flag as it was; the device properties below follow the same read, compare and write
        /// pattern.
        /// </summary>
        public GameCapture_Cropping Device_VideoCropping_iPhone
        {
            get { return (device!=null) ? device.videoCropping_iPhone : GameCapture_Cropping.None; }
            set { if (device!=null) {
                    if (value != device.videoCropping_iPhone) {
                        device.videoCropping_iPhone = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// This cropping value is stored separately from the iPhone one; it uses the same None
        /// fallback and compare-before-write rule.
        /// </summary>
        public GameCapture_Cropping Device_VideoCropping_Other
        {
            get { return (device!=null) ? device.videoCropping_Other : GameCapture_Cropping.None; }
            set { if (device!=null) {
                    if (value != device.videoCropping_Other) {
                        device.videoCropping_Other = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// A false result does not show whether device settings exist, because the getter also
        /// returns false when device is null.
        /// </summary>
        public bool Device_AudioModeStereo
        {
            get { return (device!=null) ? device.audioModeStereo : false; }
            set { if (device!=null) {
                    if (value != device.audioModeStereo) {
                        device.audioModeStereo = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the four picture values for one video input out of its own settings block. HDMI
        /// and any value not listed in the switch share the HDMI block. Returns false when there is
        /// no device or the chosen block is null. For example, Composite copies brightness,
        /// contrast, saturation and hue from pictureSettingsComposite and returns true.
        /// </summary>
        public bool Device_GetPictureSettings(VideoCapture_VideoInput videoInput, out int brightness, out int contrast, out int saturation, out int hue)
        {
            // Every out value must be assigned before any return, so the false paths hand back
            // zeros.
            brightness = contrast = saturation = hue = 0;
            if (device==null) return false;

            AppSettings_PictureSettings ps = null;
            switch (videoInput)
            {
                case VideoCapture_VideoInput.Component:
                    ps = device.pictureSettingsComponent;
                    break;
                case VideoCapture_VideoInput.Composite:
                    ps = device.pictureSettingsComposite;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    ps = device.pictureSettingsSVideo;
                    break;
                case VideoCapture_VideoInput.HDMI:
                // With default here, an unexpected input value reads the HDMI block instead of
                // returning false.
                default:
                    ps = device.pictureSettingsHDMI;
                    break;
            }
            if (ps==null) return false;

            brightness = ps.brightness;
            contrast = ps.contrast;
            saturation = ps.saturation;
            hue = ps.hue;
            return true;
        }

        public bool Device_GetDefaultPictureSettings(out int brightness, out int contrast, out int saturation, out int hue)
        {
            // A new AppSettings_PictureSettings carries the constructor defaults. This method
            // never touches device and always returns true.
            AppSettings_PictureSettings ps = new AppSettings_PictureSettings();

            brightness = ps.brightness;
            contrast = ps.contrast;
            saturation = ps.saturation;
            hue = ps.hue;
            return true;
        }

        /// <summary>
        /// Uses the same input-to-block mapping as Device_GetPictureSettings, including the HDMI
        /// default, and returns false without writing when there is no device or block.
        /// </summary>
        public bool Device_SetPictureSettings(VideoCapture_VideoInput videoInput, int brightness, int contrast, int saturation, int hue)
        {
            if (device==null) return false;

            AppSettings_PictureSettings ps = null;
            switch (videoInput)
            {
                case VideoCapture_VideoInput.Component:
                    ps = device.pictureSettingsComponent;
                    break;
                case VideoCapture_VideoInput.Composite:
                    ps = device.pictureSettingsComposite;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    ps = device.pictureSettingsSVideo;
                    break;
                case VideoCapture_VideoInput.HDMI:
                default:
                    ps = device.pictureSettingsHDMI;
                    break;
            }
            if (ps==null) return false;

            // If any one of the four values differs, all four are overwritten and the change is
            // flagged. If all match, nothing is written but the call still returns true.
            if ((brightness != ps.brightness) || (contrast != ps.contrast) || (hue != ps.hue) || (saturation != ps.saturation)) {
                ps.brightness = brightness;
                ps.contrast = contrast;
                ps.saturation = saturation;
                ps.hue = hue;

                settingsChanged = true;
            }
            return true;
        }

        /// <summary>
        /// Returns the stored analog gain for the input. For HDMI the stored value is returned only
        /// when the audio input is Embedded_Analog; any other audio input gives 0.0.
        /// </summary>
        public double Device_GetAnalogAudioGain(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput)
        {
            if (device!=null) {
                switch (videoInput) {
                    case VideoCapture_VideoInput.Component:
                        return device.audioGainComponentAnalog;
                    case VideoCapture_VideoInput.Composite:
                        return device.audioGainCompositeAnalog;
                    case VideoCapture_VideoInput.HDMI:
                        if (audioInput != VideoCapture_AudioInput.Embedded_Analog) return 0.0;
                        else return device.audioGainHDMIAnalog;
                    case VideoCapture_VideoInput.SVideo:
                        return device.audioGainSVideoAnalog;
                }
            }
            // Reached when there are no device settings or the input is not listed, so these cases
            // give -6.0, while HDMI with a non-analog audio input gives 0.0.
            return -6.0;
        }

        public double Device_GetDefaultAnalogAudioGain(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput)
        {
            // A freshly constructed AppSettings_Device supplies the defaults. This local device hides
            // the field, so stored settings are never read here.
            AppSettings_Device device = new AppSettings_Device();

            // Uses the same branching as Device_GetAnalogAudioGain, including 0.0 for HDMI with a
            // non-analog audio input and -6.0 for unlisted inputs.
            switch (videoInput)
            {
                case VideoCapture_VideoInput.Component:
                    return device.audioGainComponentAnalog;
                case VideoCapture_VideoInput.Composite:
                    return device.audioGainCompositeAnalog;
                case VideoCapture_VideoInput.HDMI:
                    if (audioInput != VideoCapture_AudioInput.Embedded_Analog) return 0.0;
                    else return device.audioGainHDMIAnalog;
                case VideoCapture_VideoInput.SVideo:
                    return device.audioGainSVideoAnalog;
            }
            return -6.0;
        }

        /// <summary>
        /// Stores an analog gain for one input, with no range check on audioGain. Returns false
        /// only when there is no device.
        /// </summary>
        public bool Device_SetAnalogAudioGain(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput, double audioGain)
        {
            if (device==null) return false;

            switch (videoInput) {
                case VideoCapture_VideoInput.Component:
                    device.audioGainComponentAnalog = audioGain;
                    break;
                case VideoCapture_VideoInput.Composite:
                    device.audioGainCompositeAnalog = audioGain;
                    break;
                case VideoCapture_VideoInput.HDMI:
                    // For HDMI, only Embedded_HDMI skips the write. Every other audio input value
                    // writes audioGainHDMIAnalog.
                    if (audioInput == VideoCapture_AudioInput.Embedded_HDMI) break;
                    else device.audioGainHDMIAnalog = audioGain;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    device.audioGainSVideoAnalog = audioGain;
                    break;
            }
            // The flag is set on every call that has a device, even when the value is unchanged,
            // the HDMI write was skipped, or the input matched no case.
            settingsChanged = true;
            return true;
        }

        /// <summary>
        /// Each of the four inputs has its own digital gain field. The fallback is 0.0 when there
        /// is no device or the input is unlisted.
        /// </summary>
        public double Device_GetDigitalAudioGain(VideoCapture_VideoInput videoInput)
        {
            if (device!=null) {
                switch (videoInput) {
                    case VideoCapture_VideoInput.HDMI:
                        return device.audioGainHDMIDigital;
                    case VideoCapture_VideoInput.Component:
                        return device.audioGainComponentDigital;
                    case VideoCapture_VideoInput.Composite:
                        return device.audioGainCompositeDigital;
                    case VideoCapture_VideoInput.SVideo:
                        return device.audioGainSVideoDigital;
                }
            }
            return 0.0;
        }

        public double Device_GetDefaultDigitalAudioGain(VideoCapture_VideoInput videoInput)
        {
            // The local device hides the field, so only constructor defaults are read.
            AppSettings_Device device = new AppSettings_Device();

            switch (videoInput)
            {
                case VideoCapture_VideoInput.HDMI:
                    return device.audioGainHDMIDigital;
                case VideoCapture_VideoInput.Component:
                    return device.audioGainComponentDigital;
                case VideoCapture_VideoInput.Composite:
                    return device.audioGainCompositeDigital;
                case VideoCapture_VideoInput.SVideo:
                    return device.audioGainSVideoDigital;
            }
            // For an unlisted input the default reads -6.0, while Device_GetDigitalAudioGain
            // returns 0.0 in that case.
            return -6.0;
        }

        /// <summary>
        /// Unlike the other device setters, this raises settingsChanged unconditionally once a
        /// device exists, including for unchanged or unlisted inputs.
        /// </summary>
        public bool Device_SetDigitalAudioGain(VideoCapture_VideoInput videoInput, double audioGain)
        {
            if (device==null) return false;

            switch (videoInput) {
                case VideoCapture_VideoInput.HDMI:
                    device.audioGainHDMIDigital = audioGain;
                    break;
                case VideoCapture_VideoInput.Component:
                    device.audioGainComponentDigital = audioGain;
                    break;
                case VideoCapture_VideoInput.Composite:
                    device.audioGainCompositeDigital = audioGain;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    device.audioGainSVideoDigital = audioGain;
                    break;
            }
            settingsChanged = true;
            return true;
        }

        /// <summary>
        /// Stored as given with no range check, and reads as 0 when there are no device settings.
        /// </summary>
        public int Device_LatchDelay
        {
            get { return (device!=null) ? device.latchDelay : 0; }
            set { if (device!=null) {
                    if (value != device.latchDelay) {
                        device.latchDelay = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads as 0 without device settings, and setter values are stored without validation.
        /// </summary>
        public int Device_PllChargePump
        {
            get { return (device!=null) ? device.pllChargePump : 0; }
            set { if (device!=null) {
                    if (value != device.pllChargePump) {
                        device.pllChargePump = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads and writes the table entry for the current deviceDeviceInput, so the same property
        /// addresses a different entry after that input changes.
        /// </summary>
        public VideoCapture_ColorRange Device_HdmiInputColorRange
        {
            get { 
                int i = (int)deviceDeviceInput;
                // deviceDeviceInput is cast to int and used as an index into a 14-entry table, so only 0 to 13
                // are read. Any other value, or missing device settings, gives Limited.
                return ((i>=0) && (i<=13) && (device!=null)) ? device.hdmiInputColorRanges[i] : VideoCapture_ColorRange.Limited; 
            }
            set {
                int i = (int)deviceDeviceInput;
                // When the index is outside 0 to 13 or device is null, the assignment is dropped
                // with no error and no change flag.
                if ((i>=0) && (i<=13) && (device!=null)) {
                    if (device.hdmiInputColorRanges[i] != value) {
                        device.hdmiInputColorRanges[i] = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public void SetDefaultHdmiColorRanges()
        {
            // Entries 0 and 9 default to Full and every other entry defaults to Limited. This
            // writes through device with no null check, so device settings must already exist.
            for (int i=0;i<14;i++) {
                // The defaults are written directly into the table without setting
                // settingsChanged, so this reset alone does not mark the settings as changed.
                if (i==0) device.hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
                else if (i==9) device.hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
                else device.hdmiInputColorRanges[i] = VideoCapture_ColorRange.Limited;
            }
        }

        /// <summary>
        /// Indexed by deviceDeviceInput with the same 0 to 13 bounds as the HDMI table. The
        /// fallback is Limited even though SetDefaultComponentColorRanges fills this table with
        /// Full.
        /// </summary>
        public VideoCapture_ColorRange Device_ComponentInputColorRange
        {
            get { 
                int i = (int)deviceDeviceInput;
                return ((i>=0) && (i<=13) && (device!=null)) ? device.componentInputColorRanges[i] : VideoCapture_ColorRange.Limited; 
            }
            set {
                int i = (int)deviceDeviceInput;
                if ((i>=0) && (i<=13) && (device!=null)) {
                    if (device.componentInputColorRanges[i] != value) {
                        device.componentInputColorRanges[i] = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public void SetDefaultComponentColorRanges()
        {
            // Every one of the 14 component entries defaults to Full, unlike the HDMI table. This
            // also writes through device with no null check.
            for (int i=0;i<14;i++) {
                // As with the HDMI defaults, settingsChanged is not set here.
                device.componentInputColorRanges[i] = VideoCapture_ColorRange.Full;
            }
        }


        /// <summary>
        /// Reads as false without device settings; the setter flags a change only on a real
        /// difference.
        /// </summary>
        public bool Device_LowLatencyMode
        {
            get { return (device!=null) ? device.lowLatencyMode : false; }
            set { if (device!=null) {
                    if (value != device.lowLatencyMode) {
                        device.lowLatencyMode = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Without device settings this reads as -1, unlike the other integer device properties
        /// here, which fall back to 0.
        /// </summary>
        public int Device_MaxCPBDelayMs
        {
            get { return (device!=null) ? device.maxCPBDelayMs : -1; }
            set { if (device!=null) {
                    if (value != device.maxCPBDelayMs) {
                        device.maxCPBDelayMs = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads as false when there are no device settings, and writes are ignored in that case.
        /// </summary>
        public bool Device_AlwaysOverwriteEDID
        {
            get { return (device!=null) ? device.alwaysOverwriteEDID : false; }
            set { if (device!=null) {
                    if (value != device.alwaysOverwriteEDID) {
                        device.alwaysOverwriteEDID = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same pattern: false without device settings, and the flag is raised only when
        /// the value differs.
        /// </summary>
        public bool Device_ResetPreviewOnce
        {
            get { return (device!=null) ? device.resetPreviewOnce : false; }
            set { if (device!=null) {
                    if (value != device.resetPreviewOnce) {
                        device.resetPreviewOnce = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        /// <summary>
        /// Falls back to Auto when there are no device settings.
        /// </summary>
        public VideoCapture_UsbPipeMode Device_UsbPipeMode
        {
            get { return (device!=null) ? device.usbPipeMode : VideoCapture_UsbPipeMode.Auto; }
            set { if (device!=null) {
                    if (value != device.usbPipeMode) {
                        device.usbPipeMode = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads as 0 without device settings; any integer, including zero or negative, is stored
        /// as given.
        /// </summary>
        public int Device_AudioFrameBuffersize
        {
            get { return (device!=null) ? device.audioFrameBuffersize : 0;}
            set { if (device!=null)
                {
                    if (value != device.audioFrameBuffersize)
                    {
                        device.audioFrameBuffersize = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads as false without device settings; the setter compares before writing, so repeated
        /// assignments do not re-flag a change.
        /// </summary>
        public bool Device_EnableInterlacedVideo
        {
            get { return (device!=null) ? device.enableInterlacedVideo : false; }
            set
            {
                if (device!=null)
                {
                    if (value != device.enableInterlacedVideo)
                    {
                        device.enableInterlacedVideo = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        #endregion
        #region YouTube settings
        public string YouTubeSelectedAccount
        {
            // The YouTube properties dereference settings and its YouTube block without null checks, so
            // both must exist before any access. Setters flag a change only on a real difference.
            get { return settings.YouTube.selectedAccount; }
            set { 
                if (settings.YouTube.selectedAccount != value) {
                    settings.YouTube.selectedAccount = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Like the other YouTube string properties, this uses ordinal string inequality, so a
        /// change in letter case alone counts as a change and sets the flag.
        /// </summary>
        public string YouTubeSelectedCategory
        {
            get { return settings.YouTube.selectedCategory; }
            set { 
                if (settings.YouTube.selectedCategory != value) {
                    settings.YouTube.selectedCategory = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// The tags are kept as one string exactly as assigned. Nothing is split or trimmed here.
        /// </summary>
        public string YouTubeTags
        {
            get { return settings.YouTube.tags; }
            set { 
                if (settings.YouTube.tags != value) {
                    settings.YouTube.tags = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Reads and writes the YouTube block directly, so the block must exist before first use.
        /// </summary>
        public bool YouTubePrivateFlag
        {
            get { return settings.YouTube.privateFlag; }
            set { 
                if (settings.YouTube.privateFlag != value) {
                    settings.YouTube.privateFlag = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Raises settingsChanged only when the stored flag actually flips.
        /// </summary>
        public bool YouTubeAddToObvotoGaming
        {
            get { return settings.YouTube.addToObvotoGaming; }
            set { 
                if (settings.YouTube.addToObvotoGaming != value) {
                    settings.YouTube.addToObvotoGaming = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// The chunk size is stored without checking for zero, negative or oversized values.
        /// </summary>
        public int YouTubeChunkSizeBytes
        {
            get { return settings.YouTube.chunkSizeBytes; }
            set { 
                if (settings.YouTube.chunkSizeBytes != value) {
                    settings.YouTube.chunkSizeBytes= value;
                    settingsChanged = true;
                }
            }
        }

        /// <summary>
        /// Each get builds a new list of AccessToken copies, so editing the returned list changes
        /// nothing until it is assigned back. A null stored list reads as an empty list.
        /// </summary>
        public List<AccessToken> YouTubeStreamingAccessTokens
        {
            get { 
                List<AccessToken> accessTokens = new List<AccessToken>();
                if (settings.YouTubeStreaming.accessTokens!=null) {
                    // This loop variable is named device and hides the device settings field inside
                    // the loop.
                    foreach (AppSettings_AccessToken device in settings.YouTubeStreaming.accessTokens) {
                        accessTokens.Add(new AccessToken(device.encryptedKey, device.encryptedSecret, device.name, device.displayName));
                    }
                }
                return accessTokens;
            }
            // A null value is ignored. If the stored list is null, the setter returns without
            // creating one, so the assigned tokens are dropped and no change is flagged.
            set {
                if (value != null) {
                    if (settings.YouTubeStreaming.accessTokens == null) return;
                    // The stored list is cleared and rebuilt from value in order. settingsChanged
                    // is set even when the new tokens match the old ones, and an empty value
                    // leaves an empty stored list.
                    settings.YouTubeStreaming.accessTokens.Clear();
                    foreach (AccessToken t in value) {
                        AppSettings_AccessToken device = new AppSettings_AccessToken();
                        // The public encryptedkey field of each AccessToken is copied into
                        // encryptedKey here; the getter maps the values back the other way.
                        device.encryptedKey = t.encryptedkey;
                        device.encryptedSecret = t.encryptedSecret;
                        device.name = t.name;
                        device.displayName = t.displayName;
                        settings.YouTubeStreaming.accessTokens.Add(device);
                    }
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Holds the pattern text as given. It is not compiled or checked for validity when
        /// assigned.
        /// </summary>
        public string YouTubeAuthCodeRegEx
        {
            get { return settings.YouTubeStreaming.authCodeRegEx; }
            set { 
                if (settings.YouTubeStreaming.authCodeRegEx != value) {
                    settings.YouTubeStreaming.authCodeRegEx = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Lives in the YouTubeStreaming block, which must exist before any access, just like the
        /// YouTube block.
        /// </summary>
        public bool YouTubeUseMonitorStream
        {
            get { return settings.YouTubeStreaming.useMonitorStream; }
            set { 
                if (settings.YouTubeStreaming.useMonitorStream != value) {
                    settings.YouTubeStreaming.useMonitorStream = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Compares enum values before writing, so reassigning the current protocol leaves
        /// settingsChanged untouched.
        /// </summary>
        public VideoCapture_StreamingProtocol YouTubeStreamingProtocol
        {
            get { return settings.YouTubeStreaming.streamingProtocol; }
            set { 
                if (settings.YouTubeStreaming.streamingProtocol != value) {
                    settings.YouTubeStreaming.streamingProtocol = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// The category id is stored as a string apart from YouTubeSelectedCategory in the upload
        /// block; the two are never synchronized here.
        /// </summary>
        public string YouTubeStreamingCategoryId
        {
            get { return settings.YouTubeStreaming.categoryId; }
            set { 
                if (settings.YouTubeStreaming.categoryId != value) {
                    settings.YouTubeStreaming.categoryId = value;
                    settingsChanged = true;
                }
            }
        }
        #endregion
    }
}
