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
        public GameCapture_Cropping Device_VideoCropping_iPhone
        {
            // Device properties follow one pattern. Without device settings the getter returns a
            // fixed default and the setter silently drops the value. The change flag is raised
            // only when the stored value actually differs.
            get { return (st!=null) ? st.videoCropping_iPhone : GameCapture_Cropping.None; }
            set { if (st!=null) {
                    if (value != st.videoCropping_iPhone) {
                        st.videoCropping_iPhone = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public GameCapture_Cropping Device_VideoCropping_Other
        {
            get { return (st!=null) ? st.videoCropping_Other : GameCapture_Cropping.None; }
            set { if (st!=null) {
                    if (value != st.videoCropping_Other) {
                        st.videoCropping_Other = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public bool Device_AudioModeStereo
        {
            get { return (st!=null) ? st.audioModeStereo : false; }
            set { if (st!=null) {
                    if (value != st.audioModeStereo) {
                        st.audioModeStereo = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public bool Device_GetPictureSettings(VideoCapture_VideoInput videoInput, out int brightness, out int contrast, out int saturation, out int hue)
        {
            // The outs are zeroed before any early return, so a false result always comes with
            // four zeros.
            brightness = contrast = saturation = hue = 0;
            if (st==null) return false;

            AppSettings_PictureSettings ps = null;
            switch (videoInput)
            {
                case VideoCapture_VideoInput.Component:
                    ps = st.pictureSettingsComponent;
                    break;
                case VideoCapture_VideoInput.Composite:
                    ps = st.pictureSettingsComposite;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    ps = st.pictureSettingsSVideo;
                    break;
                case VideoCapture_VideoInput.HDMI:
                // Any input other than Component, Composite or SVideo, including unknown values,
                // maps to the HDMI picture settings.
                default:
                    ps = st.pictureSettingsHDMI;
                    break;
            }
            // A missing settings block for the chosen input returns false with the zeroed outs.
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
            // never touches st and always returns true.
            AppSettings_PictureSettings ps = new AppSettings_PictureSettings();

            brightness = ps.brightness;
            contrast = ps.contrast;
            saturation = ps.saturation;
            hue = ps.hue;
            return true;
        }

        public bool Device_SetPictureSettings(VideoCapture_VideoInput videoInput, int brightness, int contrast, int saturation, int hue)
        {
            if (st==null) return false;

            AppSettings_PictureSettings ps = null;
            switch (videoInput)
            {
                case VideoCapture_VideoInput.Component:
                    ps = st.pictureSettingsComponent;
                    break;
                case VideoCapture_VideoInput.Composite:
                    ps = st.pictureSettingsComposite;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    ps = st.pictureSettingsSVideo;
                    break;
                case VideoCapture_VideoInput.HDMI:
                // The mapping here must match the getter, so Get and Set address the same block
                // for a given input.
                default:
                    ps = st.pictureSettingsHDMI;
                    break;
            }
            // A missing block means nothing is written and false is returned.
            if (ps==null) return false;

            // All four values are written together, but only when at least one differs. This way
            // an unchanged save does not mark the settings dirty.
            if ((brightness != ps.brightness) || (contrast != ps.contrast) || (hue != ps.hue) || (saturation != ps.saturation)) {
                ps.brightness = brightness;
                ps.contrast = contrast;
                ps.saturation = saturation;
                ps.hue = hue;

                settingsChanged = true;
            }
            return true;
        }

        public double Device_GetAnalogAudioGain(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput)
        {
            if (st!=null) {
                switch (videoInput) {
                    case VideoCapture_VideoInput.Component:
                        return st.audioGainComponentAnalog;
                    case VideoCapture_VideoInput.Composite:
                        return st.audioGainCompositeAnalog;
                    case VideoCapture_VideoInput.HDMI:
                        // For HDMI, a stored analog gain is returned only when audio comes in as
                        // Embedded_Analog. Every other HDMI audio input reports 0.0.
                        if (audioInput != VideoCapture_AudioInput.Embedded_Analog) return 0.0;
                        else return st.audioGainHDMIAnalog;
                    case VideoCapture_VideoInput.SVideo:
                        return st.audioGainSVideoAnalog;
                }
            }
            // This is returned when device settings are missing or the video input is none of the
            // four listed.
            return -6.0;
        }

        public double Device_GetDefaultAnalogAudioGain(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput)
        {
            // A freshly constructed AppSettings_Device supplies the defaults. This local st hides
            // the field, so stored settings are never read here.
            AppSettings_Device st = new AppSettings_Device();

            switch (videoInput)
            {
                case VideoCapture_VideoInput.Component:
                    return st.audioGainComponentAnalog;
                case VideoCapture_VideoInput.Composite:
                    return st.audioGainCompositeAnalog;
                case VideoCapture_VideoInput.HDMI:
                    if (audioInput != VideoCapture_AudioInput.Embedded_Analog) return 0.0;
                    else return st.audioGainHDMIAnalog;
                case VideoCapture_VideoInput.SVideo:
                    return st.audioGainSVideoAnalog;
            }
            // An unlisted video input gets -6.0, the same fallback as the stored-gain getter.
            return -6.0;
        }

        public bool Device_SetAnalogAudioGain(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput, double audioGain)
        {
            if (st==null) return false;

            switch (videoInput) {
                case VideoCapture_VideoInput.Component:
                    st.audioGainComponentAnalog = audioGain;
                    break;
                case VideoCapture_VideoInput.Composite:
                    st.audioGainCompositeAnalog = audioGain;
                    break;
                case VideoCapture_VideoInput.HDMI:
                    // Only Embedded_HDMI skips the write. Any other audio input on HDMI stores
                    // into the HDMI analog gain.
                    if (audioInput == VideoCapture_AudioInput.Embedded_HDMI) break;
                    else st.audioGainHDMIAnalog = audioGain;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    st.audioGainSVideoAnalog = audioGain;
                    break;
            }
            // The change flag is set on every call where device settings exist. It is set without
            // comparing old and new gain, and even when no case matched.
            settingsChanged = true;
            return true;
        }

        public double Device_GetDigitalAudioGain(VideoCapture_VideoInput videoInput)
        {
            if (st!=null) {
                switch (videoInput) {
                    case VideoCapture_VideoInput.HDMI:
                        return st.audioGainHDMIDigital;
                    case VideoCapture_VideoInput.Component:
                        return st.audioGainComponentDigital;
                    case VideoCapture_VideoInput.Composite:
                        return st.audioGainCompositeDigital;
                    case VideoCapture_VideoInput.SVideo:
                        return st.audioGainSVideoDigital;
                }
            }
            // The fallback here is 0.0, while the default-gain getter below falls back to -6.0 for
            // an unlisted input.
            return 0.0;
        }

        public double Device_GetDefaultDigitalAudioGain(VideoCapture_VideoInput videoInput)
        {
            // The local st hides the field, so only constructor defaults are read.
            AppSettings_Device st = new AppSettings_Device();

            switch (videoInput)
            {
                case VideoCapture_VideoInput.HDMI:
                    return st.audioGainHDMIDigital;
                case VideoCapture_VideoInput.Component:
                    return st.audioGainComponentDigital;
                case VideoCapture_VideoInput.Composite:
                    return st.audioGainCompositeDigital;
                case VideoCapture_VideoInput.SVideo:
                    return st.audioGainSVideoDigital;
            }
            // An unlisted video input yields -6.0.
            return -6.0;
        }

        public bool Device_SetDigitalAudioGain(VideoCapture_VideoInput videoInput, double audioGain)
        {
            if (st==null) return false;

            switch (videoInput) {
                case VideoCapture_VideoInput.HDMI:
                    st.audioGainHDMIDigital = audioGain;
                    break;
                case VideoCapture_VideoInput.Component:
                    st.audioGainComponentDigital = audioGain;
                    break;
                case VideoCapture_VideoInput.Composite:
                    st.audioGainCompositeDigital = audioGain;
                    break;
                case VideoCapture_VideoInput.SVideo:
                    st.audioGainSVideoDigital = audioGain;
                    break;
            }
            // As with the analog setter, the flag is raised on every call with device settings
            // present, changed value or not.
            settingsChanged = true;
            return true;
        }

        public int Device_LatchDelay
        {
            get { return (st!=null) ? st.latchDelay : 0; }
            set { if (st!=null) {
                    if (value != st.latchDelay) {
                        st.latchDelay = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public int Device_PllChargePump
        {
            get { return (st!=null) ? st.pllChargePump : 0; }
            set { if (st!=null) {
                    if (value != st.pllChargePump) {
                        st.pllChargePump = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public VideoCapture_ColorRange Device_HdmiInputColorRange
        {
            get { 
                int i = (int)sz;
                // sz is cast to int and used as an index into a 14-entry table, so only 0 to 13
                // are read. Any other value, or missing device settings, gives Limited.
                return ((i>=0) && (i<=13) && (st!=null)) ? st.hdmiInputColorRanges[i] : VideoCapture_ColorRange.Limited; 
            }
            set {
                // This uses the same 0 to 13 bound as the getter. An out-of-range index or missing
                // device settings drops the value without flagging a change.
                int i = (int)sz;
                if ((i>=0) && (i<=13) && (st!=null)) {
                    if (st.hdmiInputColorRanges[i] != value) {
                        st.hdmiInputColorRanges[i] = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public void SetDefaultHdmiColorRanges()
        {
            // Entries 0 and 9 default to Full and every other entry defaults to Limited. This
            // writes through st with no null check, so device settings must already exist.
            for (int i=0;i<14;i++) {
                if (i==0) st.hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
                else if (i==9) st.hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
                else st.hdmiInputColorRanges[i] = VideoCapture_ColorRange.Limited;
            }
        }

        public VideoCapture_ColorRange Device_ComponentInputColorRange
        {
            get { 
                int i = (int)sz;
                // This has the same 0 to 13 bound and Limited fallback as the HDMI colour range.
                return ((i>=0) && (i<=13) && (st!=null)) ? st.componentInputColorRanges[i] : VideoCapture_ColorRange.Limited; 
            }
            set {
                int i = (int)sz;
                if ((i>=0) && (i<=13) && (st!=null)) {
                    if (st.componentInputColorRanges[i] != value) {
                        st.componentInputColorRanges[i] = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public void SetDefaultComponentColorRanges()
        {
            // Every one of the 14 component entries defaults to Full, unlike the HDMI table. This
            // also writes through st with no null check.
            for (int i=0;i<14;i++) {
                st.componentInputColorRanges[i] = VideoCapture_ColorRange.Full;
            }
        }


        public bool Device_LowLatencyMode
        {
            get { return (st!=null) ? st.lowLatencyMode : false; }
            set { if (st!=null) {
                    if (value != st.lowLatencyMode) {
                        st.lowLatencyMode = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public int Device_MaxCPBDelayMs
        {
            // -1 is returned when no device settings exist, rather than 0 as the other numeric
            // device properties return.
            get { return (st!=null) ? st.maxCPBDelayMs : -1; }
            set { if (st!=null) {
                    if (value != st.maxCPBDelayMs) {
                        st.maxCPBDelayMs = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public bool Device_AlwaysOverwriteEDID
        {
            get { return (st!=null) ? st.alwaysOverwriteEDID : false; }
            set { if (st!=null) {
                    if (value != st.alwaysOverwriteEDID) {
                        st.alwaysOverwriteEDID = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public bool Device_ResetPreviewOnce
        {
            get { return (st!=null) ? st.resetPreviewOnce : false; }
            set { if (st!=null) {
                    if (value != st.resetPreviewOnce) {
                        st.resetPreviewOnce = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        public VideoCapture_UsbPipeMode Device_UsbPipeMode
        {
            // Auto is the fallback when device settings are missing.
            get { return (st!=null) ? st.usbPipeMode : VideoCapture_UsbPipeMode.Auto; }
            set { if (st!=null) {
                    if (value != st.usbPipeMode) {
                        st.usbPipeMode = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public int Device_AudioFrameBuffersize
        {
            get { return (st!=null) ? st.audioFrameBuffersize : 0;}
            set { if (st!=null)
                {
                    if (value != st.audioFrameBuffersize)
                    {
                        st.audioFrameBuffersize = value;
                        settingsChanged = true;
                    }
                }
            }
        }

        public bool Device_EnableInterlacedVideo
        {
            get { return (st!=null) ? st.enableInterlacedVideo : false; }
            set
            {
                if (st!=null)
                {
                    if (value != st.enableInterlacedVideo)
                    {
                        st.enableInterlacedVideo = value;
                        settingsChanged = true;
                    }
                }
            }
        }
        #endregion
        #region YouTube settings
        public string YouTubeSelectedAccount
        {
            // The YouTube properties dereference ss and its YouTube block without null checks, so
            // both must exist before any access. Setters flag a change only on a real difference.
            get { return ss.YouTube.selectedAccount; }
            set { 
                if (ss.YouTube.selectedAccount != value) {
                    ss.YouTube.selectedAccount = value;
                    settingsChanged = true;
                }
            }
        }
        public string YouTubeSelectedCategory
        {
            get { return ss.YouTube.selectedCategory; }
            set { 
                if (ss.YouTube.selectedCategory != value) {
                    ss.YouTube.selectedCategory = value;
                    settingsChanged = true;
                }
            }
        }
        public string YouTubeTags
        {
            get { return ss.YouTube.tags; }
            set { 
                if (ss.YouTube.tags != value) {
                    ss.YouTube.tags = value;
                    settingsChanged = true;
                }
            }
        }
        public bool YouTubePrivateFlag
        {
            get { return ss.YouTube.privateFlag; }
            set { 
                if (ss.YouTube.privateFlag != value) {
                    ss.YouTube.privateFlag = value;
                    settingsChanged = true;
                }
            }
        }
        public bool YouTubeAddToObvotoGaming
        {
            get { return ss.YouTube.addToObvotoGaming; }
            set { 
                if (ss.YouTube.addToObvotoGaming != value) {
                    ss.YouTube.addToObvotoGaming = value;
                    settingsChanged = true;
                }
            }
        }
        /// <summary>
        /// Stored as given, with no range check on the chunk size.
        /// </summary>
        public int YouTubeChunkSizeBytes
        {
            get { return ss.YouTube.chunkSizeBytes; }
            set { 
                if (ss.YouTube.chunkSizeBytes != value) {
                    ss.YouTube.chunkSizeBytes= value;
                    settingsChanged = true;
                }
            }
        }

        public List<AccessToken> YouTubeStreamingAccessTokens
        {
            get { 
                // Each read builds a new list of new AccessToken objects. Edits to the returned
                // list are not kept until the list is assigned back.
                List<AccessToken> accessTokens = new List<AccessToken>();
                if (ss.YouTubeStreaming.accessTokens!=null) {
                    // This loop variable is named st and hides the device settings field inside
                    // the loop.
                    foreach (AppSettings_AccessToken st in ss.YouTubeStreaming.accessTokens) {
                        accessTokens.Add(new AccessToken(st.encryptedKey, st.encryptedSecret, st.name, st.displayName));
                    }
                }
                return accessTokens;
            }
            set {
                // A null assignment is ignored and leaves the stored tokens untouched.
                if (value != null) {
                    // If no stored token list exists, the assignment is dropped and nothing is
                    // flagged.
                    if (ss.YouTubeStreaming.accessTokens == null) return;
                    // The stored list is replaced wholesale, so tokens left out of value are
                    // removed.
                    ss.YouTubeStreaming.accessTokens.Clear();
                    foreach (AccessToken t in value) {
                        AppSettings_AccessToken st = new AppSettings_AccessToken();
                        st.encryptedKey = t.encryptedkey;
                        st.encryptedSecret = t.encryptedSecret;
                        st.name = t.name;
                        st.displayName = t.displayName;
                        ss.YouTubeStreaming.accessTokens.Add(st);
                    }
                    // The flag is set after any non-null assignment, even one with identical
                    // tokens.
                    settingsChanged = true;
                }
            }
        }
        public string YouTubeAuthCodeRegEx
        {
            // Unlike the upload settings, this reads the YouTubeStreaming block, which must exist
            // as well.
            get { return ss.YouTubeStreaming.authCodeRegEx; }
            set { 
                if (ss.YouTubeStreaming.authCodeRegEx != value) {
                    ss.YouTubeStreaming.authCodeRegEx = value;
                    settingsChanged = true;
                }
            }
        }
        public bool YouTubeUseMonitorStream
        {
            get { return ss.YouTubeStreaming.useMonitorStream; }
            set { 
                if (ss.YouTubeStreaming.useMonitorStream != value) {
                    ss.YouTubeStreaming.useMonitorStream = value;
                    settingsChanged = true;
                }
            }
        }
        public VideoCapture_StreamingProtocol YouTubeStreamingProtocol
        {
            get { return ss.YouTubeStreaming.streamingProtocol; }
            set { 
                if (ss.YouTubeStreaming.streamingProtocol != value) {
                    ss.YouTubeStreaming.streamingProtocol = value;
                    settingsChanged = true;
                }
            }
        }
        public string YouTubeStreamingCategoryId
        {
            get { return ss.YouTubeStreaming.categoryId; }
            set { 
                if (ss.YouTubeStreaming.categoryId != value) {
                    ss.YouTubeStreaming.categoryId = value;
                    settingsChanged = true;
                }
            }
        }
        #endregion
    }
}
