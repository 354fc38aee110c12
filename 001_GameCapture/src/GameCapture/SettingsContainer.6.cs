using System.Collections.Generic;
using Obvoto.VideoCapture;
using static Obvoto.BaseClasses.Common;
using Obvoto.BaseClasses.Streaming;

namespace GameCapture
{
    public partial class SettingsContainer
    {
        public bool StreamingTransferDataOnGpu
        {
            get { return ss.Streaming.transferDataOnGpu; }
            // Every scalar setter here follows the same rule: assigning the current value returns
            // early, so settingsChanged is set only on a real change and a save is not triggered
            // needlessly.
            set { if (ss.Streaming.transferDataOnGpu == value) return; ss.Streaming.transferDataOnGpu = value; settingsChanged = true; }
        }
        public bool StreamingAllow1080p60WithStreamCommand
        {
            get { return ss.Streaming.allow1080p60WithStreamCommand; }
            set { if (ss.Streaming.allow1080p60WithStreamCommand == value) return; ss.Streaming.allow1080p60WithStreamCommand = value; settingsChanged = true; }
        }
        public string StreamingVideoEncoderParameters
        {
            get { return ss.Streaming.videoEncoderParameters; }
            // String == compares by value, so re-assigning equal text is not a change. Null and an
            // empty string count as different values.
            set { if (ss.Streaming.videoEncoderParameters == value) return; ss.Streaming.videoEncoderParameters = value; settingsChanged = true; }
        }
        public bool StreamingShowAllVideoEncoders
        {
            get { return ss.Streaming.showAllVideoEncoders; }
            set { if (ss.Streaming.showAllVideoEncoders == value) return; ss.Streaming.showAllVideoEncoders = value; settingsChanged = true; }
        }


        public VideoCapture_StreamingProtocol TwitchStreamingProtocol
        {
            get { return ss.Twitch.streamingProtocol; }
            set { if (ss.Twitch.streamingProtocol == value) return; ss.Twitch.streamingProtocol = value; settingsChanged = true; }
        }
        public bool TwitchUseConstantBitrate
        {
            get { return ss.Twitch.useConstantBitrate; }
            set { if (ss.Twitch.useConstantBitrate == value) return; ss.Twitch.useConstantBitrate = value; settingsChanged = true; }
        }
        public string TwitchTFARegEx
        {
            get { return ss.Twitch.tfaRegEx; }
            set { if (ss.Twitch.tfaRegEx == value) return; ss.Twitch.tfaRegEx = value; settingsChanged = true; }
        }
        public string TwitchSelectedServerUrl
        {
            get { return ss.Twitch.selectedServerUrl; }
            set { if (ss.Twitch.selectedServerUrl == value) return; ss.Twitch.selectedServerUrl = value; settingsChanged = true; }
        }
        public string TwitchStatusText
        {
            get { return ss.Twitch.statusText; }
            set { if (ss.Twitch.statusText == value) return; ss.Twitch.statusText = value; settingsChanged = true; }
        }
        public List<string> TwitchAutoCompleteStatusText
        {
            get { return ss.Twitch.autoCompleteStatusText; }
            // The comparison is by reference. Editing the list returned by the getter in place and
            // assigning that same instance back does not set settingsChanged, even though the
            // contents changed.
            set { if (ss.Twitch.autoCompleteStatusText == value) return; ss.Twitch.autoCompleteStatusText = value; settingsChanged = true; }
        }
        public bool TwitchUseOauthLogin
        {
            get { return ss.Twitch.useOauthLogin; }
            set { if (ss.Twitch.useOauthLogin == value) return; ss.Twitch.useOauthLogin = value; settingsChanged = true; }
        }
        public List<StreamingServer> TwitchCustomServers
        {
            get { return ss.Twitch.customServers; }
            // This is a reference comparison, as for TwitchAutoCompleteStatusText. In-place edits
            // to the list are not flagged as changes. Only assigning a different list instance is.
            set { if (ss.Twitch.customServers == value) return; ss.Twitch.customServers = value; settingsChanged = true; }
        }
        public List<AccessToken> TwitchAccessTokens
        {
            get
            {
                // The getter always builds a new list of new AccessToken objects, so adding,
                // removing or editing entries in the returned list never reaches the stored
                // settings. Callers must assign the edited list back through the setter. A null
                // stored list yields an empty list, not null.
                List<AccessToken> ret = new List<AccessToken>();
                if (ss.Twitch.accessTokens != null) foreach (AppSettings_AccessToken t in ss.Twitch.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                // A null value is ignored, and settingsChanged stays as it was.
                if (value == null) return;
                // If the stored list is null, nothing is written and nothing is flagged as
                // changed. The setter never creates the list, so tokens assigned at that point are
                // dropped silently.
                if (ss.Twitch.accessTokens == null) return;
                // The setter replaces the whole list: clear, then copy each token field by field.
                // An empty value therefore removes every saved token.
                ss.Twitch.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    ss.Twitch.accessTokens.Add(appSettingsToken);
                }
                // Unlike the scalar setters, this one has no equality check. Assigning the same
                // tokens again still marks the settings as modified.
                settingsChanged = true;
            }
        }
        public int TwitchBitrateKbps
        {
            get { return ss.Twitch.bitrateKbps; }
            set { if (ss.Twitch.bitrateKbps == value) return; ss.Twitch.bitrateKbps = value; settingsChanged = true; }
        }
        /// <summary>
        /// Read-only: the limit comes from the stored service settings and cannot be changed
        /// through this class. TwitchBitrateKbps is stored as given and is not clamped against it.
        /// </summary>
        public int TwitchMaxBitrateKbps
        {
            get { return ss.Twitch.maxBitrateKbps; }
        }
        public int TwitchMaxBitrate60fpsKbps
        {
            get { return ss.Twitch.maxBitrate60fpsKbps; }
        }
        /// <summary>
        /// Read-only ceiling for TwitchVideoEncoderProfile. The profile setter does not enforce it.
        /// </summary>
        public VideoCapture_VidEncProfile TwitchMaxProfile
        {
            get { return ss.Twitch.maxProfile; }
        }
        public VideoCapture_VidEncProfile TwitchVideoEncoderProfile
        {
            get { return ss.Twitch.videoEncoderProfileStreaming; }
            // The assignment is skipped while st is null, so setting the profile at that point is
            // a silent no-op with no change flag.
            set { if (st == null || value == ss.Twitch.videoEncoderProfileStreaming) return; ss.Twitch.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool TwitchAllowFullFrameRate
        {
            get { return ss.Twitch.allowFullFrameRate; }
            set { if (value == ss.Twitch.allowFullFrameRate) return; ss.Twitch.allowFullFrameRate = value; settingsChanged = true; }
        }

        public string CustomRtmpSelectedServerUrl
        {
            get { return ss.CustomRtmp.selectedServerUrl; }
            set { if (ss.CustomRtmp.selectedServerUrl == value) return; ss.CustomRtmp.selectedServerUrl = value; settingsChanged = true; }
        }
        public List<AccessToken> CustomRtmpAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                // The same copy semantics as TwitchAccessTokens apply: the result is a detached
                // list, and a null stored list yields an empty one.
                if (ss.CustomRtmp.accessTokens != null) foreach (AppSettings_AccessToken t in ss.CustomRtmp.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                // Null input, or a null stored list, leaves the tokens and the change flag
                // untouched. Otherwise the stored list is replaced, and the settings are always
                // marked modified.
                if (value == null) return;
                if (ss.CustomRtmp.accessTokens == null) return;
                ss.CustomRtmp.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    ss.CustomRtmp.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        public int CustomRtmpBitrateKbps
        {
            get { return ss.CustomRtmp.bitrateKbps; }
            set { if (ss.CustomRtmp.bitrateKbps == value) return; ss.CustomRtmp.bitrateKbps = value; settingsChanged = true; }
        }
        public int CustomRtmpMaxBitrateKbps
        {
            get { return ss.CustomRtmp.maxBitrateKbps; }
        }
        public int CustomRtmpMaxBitrate60fpsKbps
        {
            get { return ss.CustomRtmp.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile CustomRtmpMaxProfile
        {
            get { return ss.CustomRtmp.maxProfile; }
        }
        public VideoCapture_VidEncProfile CustomRtmpVideoEncoderProfile
        {
            get { return ss.CustomRtmp.videoEncoderProfileStreaming; }
            // This is ignored while st is null, like the other encoder-profile setters.
            set { if (st == null || value == ss.CustomRtmp.videoEncoderProfileStreaming) return; ss.CustomRtmp.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool CustomRtmpUseConstantBitrate
        {
            get { return ss.CustomRtmp.useConstantBitrate; }
            // This setter also bails out while st is null. The Twitch constant-bitrate setter has
            // no such guard, so the behaviour differs per service.
            set { if (st == null || value == ss.CustomRtmp.useConstantBitrate) return; ss.CustomRtmp.useConstantBitrate = value; settingsChanged = true; }
        }
        public VideoCapture_StreamingProtocol CustomRtmpStreamingProtocol
        {
            get { return ss.CustomRtmp.streamingProtocol; }
            set { if (ss.CustomRtmp.streamingProtocol == value) return; ss.CustomRtmp.streamingProtocol = value; settingsChanged = true; }
        }
        public bool CustomRtmpAllowFullFrameRate
        {
            get { return ss.CustomRtmp.allowFullFrameRate; }
            set { if (value == ss.CustomRtmp.allowFullFrameRate) return; ss.CustomRtmp.allowFullFrameRate = value; settingsChanged = true; }
        }



        public string UstreamSelectedServerUrl
        {
            get { return ss.Ustream.selectedServerUrl; }
            set { if (ss.Ustream.selectedServerUrl == value) return; ss.Ustream.selectedServerUrl = value; settingsChanged = true; }
        }
        public List<AccessToken> UstreamAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                // This returns a fresh copy. Edits reach the settings only when the list is
                // assigned back.
                if (ss.Ustream.accessTokens != null) foreach (AppSettings_AccessToken t in ss.Ustream.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                // No tokens are stored if the stored list is null, and the settings are not
                // flagged as modified.
                if (ss.Ustream.accessTokens == null) return;
                ss.Ustream.accessTokens.Clear();
                foreach (AccessToken a in value)   
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;    
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    ss.Ustream.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        public int UstreamBitrateKbps
        {
            get { return ss.Ustream.bitrateKbps; }
            set { if (ss.Ustream.bitrateKbps == value) return; ss.Ustream.bitrateKbps = value; settingsChanged = true; }
        }
        public int UstreamMaxBitrateKbps
        {
            get { return ss.Ustream.maxBitrateKbps; }
        }
        public int UstreamMaxBitrate60fpsKbps
        {
            get { return ss.Ustream.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile UstreamMaxProfile
        {
            get { return ss.Ustream.maxProfile; }
        }
        public VideoCapture_VidEncProfile UstreamVideoEncoderProfile
        {
            get { return ss.Ustream.videoEncoderProfileStreaming; }
            // This is ignored while st is null.
            set { if (st == null || value == ss.Ustream.videoEncoderProfileStreaming) return; ss.Ustream.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool UstreamUseConstantBitrate
        {
            get { return ss.Ustream.useConstantBitrate; }
            // This is ignored while st is null.
            set { if (st == null || value == ss.Ustream.useConstantBitrate) return; ss.Ustream.useConstantBitrate = value; settingsChanged = true; }
        }
        public VideoCapture_StreamingProtocol UstreamStreamingProtocol
        {
            get { return ss.Ustream.streamingProtocol; }
            set { if (ss.Ustream.streamingProtocol == value) return; ss.Ustream.streamingProtocol = value; settingsChanged = true; }
        }
        public bool UstreamAllowFullFrameRate
        {
            get { return ss.Ustream.allowFullFrameRate; }
            set { if (value == ss.Ustream.allowFullFrameRate) return; ss.Ustream.allowFullFrameRate = value; settingsChanged = true; }
        }
        
        public string DailymotionSelectedServerUrl 
        {
            get { return ss.Dailymotion.selectedServerUrl; }
            set { if (ss.Dailymotion.selectedServerUrl == value) return; ss.Dailymotion.selectedServerUrl = value; settingsChanged = true; }
        }
        public List<AccessToken> DailymotionAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                // This returns a fresh copy. A null stored list gives an empty result.
                if (ss.Dailymotion.accessTokens != null) foreach (AppSettings_AccessToken t in ss.Dailymotion.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                // The same replace-all rule as the other token setters: a null input or a null
                // stored list does nothing. Otherwise the list is cleared, refilled and always
                // flagged as changed.
                if (ss.Dailymotion.accessTokens == null) return;
                ss.Dailymotion.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    ss.Dailymotion.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        public int DailymotionBitrateKbps
        {
            get { return ss.Dailymotion.bitrateKbps; }
            set { if (ss.Dailymotion.bitrateKbps == value) return; ss.Dailymotion.bitrateKbps = value; settingsChanged = true; }
        }
        public int DailymotionMaxBitrateKbps
        {
            get { return ss.Dailymotion.maxBitrateKbps; }
        }
        public int DailymotionMaxBitrate60fpsKbps
        {
            get { return ss.Dailymotion.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile DailymotionMaxProfile
        {
            get { return ss.Dailymotion.maxProfile; }
        }
        public VideoCapture_VidEncProfile DailymotionVideoEncoderProfile
        {
            get { return ss.Dailymotion.videoEncoderProfileStreaming; }
            // This is ignored while st is null.
            set { if (st == null || value == ss.Dailymotion.videoEncoderProfileStreaming) return; ss.Dailymotion.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool DailymotionUseConstantBitrate
        {
            get { return ss.Dailymotion.useConstantBitrate; }
            // This is ignored while st is null.
            set { if (st == null || value == ss.Dailymotion.useConstantBitrate) return; ss.Dailymotion.useConstantBitrate = value; settingsChanged = true; }
        }
        public VideoCapture_StreamingProtocol DailymotionStreamingProtocol
        {
            get { return ss.Dailymotion.streamingProtocol; }
            set { if (ss.Dailymotion.streamingProtocol == value) return; ss.Dailymotion.streamingProtocol = value; settingsChanged = true; }
        }
        public string DailymotionCategoryId
        {
            get { return ss.Dailymotion.categoryId; }
            set { if (ss.Dailymotion.categoryId == value) return; ss.Dailymotion.categoryId = value; settingsChanged = true; }
        }
        public bool DailymotionAllowFullFrameRate
        {
            get { return ss.Dailymotion.allowFullFrameRate; }
            set { if (value == ss.Dailymotion.allowFullFrameRate) return; ss.Dailymotion.allowFullFrameRate = value; settingsChanged = true; }
        }

        public List<AccessToken> RestreamIoAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                // This returns a fresh copy. Edits reach the settings only when the list is
                // assigned back.
                if (ss.RestreamIo.accessTokens != null) foreach (AppSettings_AccessToken t in ss.RestreamIo.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                // A null input or a null stored list does nothing. Otherwise every stored token is
                // replaced, and the settings are always marked modified.
                if (ss.RestreamIo.accessTokens == null) return;
                ss.RestreamIo.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    ss.RestreamIo.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        public int RestreamIoBitrateKbps
        {
            get { return ss.RestreamIo.bitrateKbps; }
            set { if (ss.RestreamIo.bitrateKbps == value) return; ss.RestreamIo.bitrateKbps = value; settingsChanged = true; }
        }
        public int RestreamIoMaxBitrateKbps
        {
            get { return ss.RestreamIo.maxBitrateKbps; }
        }
        public int RestreamIoMaxBitrate60fpsKbps
        {
            get { return ss.RestreamIo.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile RestreamIoMaxProfile
        {
            get { return ss.RestreamIo.maxProfile; }
        }
        public VideoCapture_VidEncProfile RestreamIoVideoEncoderProfile
        {
            get { return ss.RestreamIo.videoEncoderProfileStreaming; }
            // This is ignored while st is null.
            set { if (st == null || value == ss.RestreamIo.videoEncoderProfileStreaming) return; ss.RestreamIo.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool RestreamIoUseConstantBitrate
        {
            get { return ss.RestreamIo.useConstantBitrate; }
            // This is ignored while st is null.
            set { if (st == null || value == ss.RestreamIo.useConstantBitrate) return; ss.RestreamIo.useConstantBitrate = value; settingsChanged = true; }
        }
        public VideoCapture_StreamingProtocol RestreamIoStreamingProtocol
        {
            get { return ss.RestreamIo.streamingProtocol; }
            set { if (ss.RestreamIo.streamingProtocol == value) return; ss.RestreamIo.streamingProtocol = value; settingsChanged = true; }
        }
        public bool RestreamIoAllowFullFrameRate
        {
            get { return ss.RestreamIo.allowFullFrameRate; }
            set { if (value == ss.RestreamIo.allowFullFrameRate) return; ss.RestreamIo.allowFullFrameRate = value; settingsChanged = true; }
        }
        public string RestreamIoSelectedServerUrl
        {
            get { return ss.RestreamIo.selectedServerUrl; }
            set { if (ss.RestreamIo.selectedServerUrl == value) return; ss.RestreamIo.selectedServerUrl = value; settingsChanged = true; }
        }
        public List<StreamingServer> RestreamIoCustomServers
        {
            get { return ss.RestreamIo.customServers; }
            // Reference comparison: in-place edits to the list are not flagged as a change.
            set { if (ss.RestreamIo.customServers == value) return; ss.RestreamIo.customServers = value; settingsChanged = true; }
        }

        private readonly DeviceFirmwareInfo currentDeviceInfo = new DeviceFirmwareInfo();

        /// <summary>
        /// The firmware update on offer for the selected device, shown by the device dialog.
        /// </summary>
        public DeviceFirmwareInfo CurrentDeviceInfo
        {
            get { return currentDeviceInfo; }
        }
    }

    /// <summary>
    /// Version and change log of the firmware the capture engine would write to the device. The
    /// engine reports neither, so both stay empty unless set.
    /// </summary>
    public class DeviceFirmwareInfo
    {
        public string UpdateFirmwareVersion = "";
        public string NewFirmwareChangeLog = "";
    }

}
