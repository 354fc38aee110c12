/*
 * Exposes streaming settings as properties that read and write sections of the shared settings
 * object: a general Streaming section and one section per service (Twitch, CustomRtmp, Ustream,
 * Dailymotion, RestreamIo). Most setters compare the incoming value with the stored one and return
 * early on a match, and otherwise store it and raise settingsChanged. Scalars and strings are
 * compared by value, while lists are compared only by reference. Access-token lists are converted
 * between AccessToken and AppSettings_AccessToken in both directions, so callers always work on
 * copies. Several encoder-profile and constant-bitrate setters are ignored while device is null,
 * and the per-service maximum bitrates and profiles are read-only. The container also holds one
 * DeviceFirmwareInfo instance for the selected device.
 */
using System.Collections.Generic;
using Obvoto.VideoCapture;
using static Obvoto.BaseClasses.Common;
using Obvoto.BaseClasses.Streaming;

namespace GameCapture
{
    public partial class SettingsContainer
    {
        /// <summary>
        /// A plain bool in the Streaming section. The early return means settingsChanged rises only
        /// on a real flip, such as false to true, never when the current value is reassigned.
        /// </summary>
        public bool StreamingTransferDataOnGpu
        {
            get { return settings.Streaming.transferDataOnGpu; }
            set { if (settings.Streaming.transferDataOnGpu == value) return; settings.Streaming.transferDataOnGpu = value; settingsChanged = true; }
        }
        /// <summary>
        /// This setter has no device check, so the flag can be changed before a device exists,
        /// unlike the per-service encoder-profile setters further down.
        /// </summary>
        public bool StreamingAllow1080p60WithStreamCommand
        {
            get { return settings.Streaming.allow1080p60WithStreamCommand; }
            set { if (settings.Streaming.allow1080p60WithStreamCommand == value) return; settings.Streaming.allow1080p60WithStreamCommand = value; settingsChanged = true; }
        }
        /// <summary>
        /// C# string equality compares content, so assigning an equal string built elsewhere does
        /// not raise settingsChanged. Null and an empty string count as different values, so
        /// switching between them does raise it.
        /// </summary>
        public string StreamingVideoEncoderParameters
        {
            get { return settings.Streaming.videoEncoderParameters; }
            set { if (settings.Streaming.videoEncoderParameters == value) return; settings.Streaming.videoEncoderParameters = value; settingsChanged = true; }
        }
        /// <summary>
        /// Like the other bool settings, assigning the value already stored is a no-op and leaves
        /// the change flag alone.
        /// </summary>
        public bool StreamingShowAllVideoEncoders
        {
            get { return settings.Streaming.showAllVideoEncoders; }
            set { if (settings.Streaming.showAllVideoEncoders == value) return; settings.Streaming.showAllVideoEncoders = value; settingsChanged = true; }
        }


        /// <summary>
        /// Enum values compare by value, so reassigning the current protocol does nothing. Each
        /// service section keeps its own protocol, so changing this one leaves the other services'
        /// protocols untouched.
        /// </summary>
        public VideoCapture_StreamingProtocol TwitchStreamingProtocol
        {
            get { return settings.Twitch.streamingProtocol; }
            set { if (settings.Twitch.streamingProtocol == value) return; settings.Twitch.streamingProtocol = value; settingsChanged = true; }
        }
        /// <summary>
        /// This is stored in the Twitch section only, so it has no effect on the constant-bitrate
        /// choice of CustomRtmp, Ustream, Dailymotion or RestreamIo.
        /// </summary>
        public bool TwitchUseConstantBitrate
        {
            get { return settings.Twitch.useConstantBitrate; }
            set { if (settings.Twitch.useConstantBitrate == value) return; settings.Twitch.useConstantBitrate = value; settingsChanged = true; }
        }
        /// <summary>
        /// The pattern is kept as a raw string. It is not compiled or checked here, so a malformed
        /// pattern is stored without error.
        /// </summary>
        public string TwitchTFARegEx
        {
            get { return settings.Twitch.tfaRegEx; }
            set { if (settings.Twitch.tfaRegEx == value) return; settings.Twitch.tfaRegEx = value; settingsChanged = true; }
        }
        /// <summary>
        /// The URL is not checked against any server list, so any string, including null, can be
        /// stored.
        /// </summary>
        public string TwitchSelectedServerUrl
        {
            get { return settings.Twitch.selectedServerUrl; }
            set { if (settings.Twitch.selectedServerUrl == value) return; settings.Twitch.selectedServerUrl = value; settingsChanged = true; }
        }
        /// <summary>
        /// Compared by content like the other string settings, so only actual text changes mark the
        /// settings as changed.
        /// </summary>
        public string TwitchStatusText
        {
            get { return settings.Twitch.statusText; }
            set { if (settings.Twitch.statusText == value) return; settings.Twitch.statusText = value; settingsChanged = true; }
        }
        /// <summary>
        /// The getter returns the stored list itself, so adding or removing entries on it changes
        /// the settings without raising settingsChanged. The setter compares references, so only a
        /// different list instance counts as a change, even if its contents are equal.
        /// </summary>
        public List<string> TwitchAutoCompleteStatusText
        {
            get { return settings.Twitch.autoCompleteStatusText; }
            set { if (settings.Twitch.autoCompleteStatusText == value) return; settings.Twitch.autoCompleteStatusText = value; settingsChanged = true; }
        }
        /// <summary>
        /// A plain stored bool using the same compare-then-store pattern; nothing else in this
        /// class reads it.
        /// </summary>
        public bool TwitchUseOauthLogin
        {
            get { return settings.Twitch.useOauthLogin; }
            set { if (settings.Twitch.useOauthLogin == value) return; settings.Twitch.useOauthLogin = value; settingsChanged = true; }
        }
        /// <summary>
        /// Same reference semantics as the auto-complete list: in-place edits to the returned
        /// StreamingServer list bypass the change flag, and reassigning the same instance is a
        /// no-op.
        /// </summary>
        public List<StreamingServer> TwitchCustomServers
        {
            get { return settings.Twitch.customServers; }
            set { if (settings.Twitch.customServers == value) return; settings.Twitch.customServers = value; settingsChanged = true; }
        }
        /// <summary>
        /// The getter builds a new list of new AccessToken objects on every call, so edits to the
        /// returned list or its tokens never reach the settings. Changes must go back through the
        /// setter, which replaces the stored tokens wholesale.
        /// </summary>
        public List<AccessToken> TwitchAccessTokens
        {
            get
            {
                // When the stored list is null, the result is an empty list rather than null, so
                // callers can enumerate it without a null check.
                List<AccessToken> ret = new List<AccessToken>();
                if (settings.Twitch.accessTokens != null) foreach (AppSettings_AccessToken t in settings.Twitch.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                // A null assignment is ignored and leaves the stored tokens as they are, so null
                // cannot be used to clear them; assigning an empty list does that.
                if (value == null) return;
                // If the section holds no list, nothing is stored and no list is created, so every
                // assignment is dropped without raising settingsChanged.
                if (settings.Twitch.accessTokens == null) return;
                // Clearing first makes this a full replacement. Assigning [A, B] over stored [C]
                // leaves exactly A and B, duplicates in the input are kept, and an empty input
                // leaves no tokens.
                settings.Twitch.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    // Each token is copied field by field into a fresh settings record, so the
                    // stored list shares no token objects with the caller's list. A null element
                    // throws at the first field read, after the stored list has already been
                    // cleared.
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    settings.Twitch.accessTokens.Add(appSettingsToken);
                }
                // The flag is raised after every assignment that gets past the two guards, without
                // comparing contents, so writing back the same tokens still marks the settings as
                // changed.
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The value is not checked against TwitchMaxBitrateKbps or the 60 fps cap, so 9000 is
        /// stored as given even when the max reads 6000.
        /// </summary>
        public int TwitchBitrateKbps
        {
            get { return settings.Twitch.bitrateKbps; }
            set { if (settings.Twitch.bitrateKbps == value) return; settings.Twitch.bitrateKbps = value; settingsChanged = true; }
        }
        /// <summary>
        /// This limit is read-only here; this class offers no setter to change the stored maximum.
        /// </summary>
        public int TwitchMaxBitrateKbps
        {
            get { return settings.Twitch.maxBitrateKbps; }
        }
        /// <summary>
        /// This is a separate cap read from the same section. Which of the two caps applies to a
        /// stream is not decided in this class.
        /// </summary>
        public int TwitchMaxBitrate60fpsKbps
        {
            get { return settings.Twitch.maxBitrate60fpsKbps; }
        }
        /// <summary>
        /// The profile setter below never compares against this value, so it does not hold the
        /// chosen profile at or below this maximum.
        /// </summary>
        public VideoCapture_VidEncProfile TwitchMaxProfile
        {
            get { return settings.Twitch.maxProfile; }
        }
        /// <summary>
        /// The getter works without a device, so the stored profile can still be read while
        /// assignments to it are being ignored.
        /// </summary>
        public VideoCapture_VidEncProfile TwitchVideoEncoderProfile
        {
            get { return settings.Twitch.videoEncoderProfileStreaming; }
            // The assignment is skipped while device is null, so setting the profile at that point is
            // a silent no-op with no change flag.
            set { if (device == null || value == settings.Twitch.videoEncoderProfileStreaming) return; settings.Twitch.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        /// <summary>
        /// Compared by value before storing, so repeated assignments of the same flag leave
        /// settingsChanged as it was.
        /// </summary>
        public bool TwitchAllowFullFrameRate
        {
            get { return settings.Twitch.allowFullFrameRate; }
            set { if (value == settings.Twitch.allowFullFrameRate) return; settings.Twitch.allowFullFrameRate = value; settingsChanged = true; }
        }

        /// <summary>
        /// This URL belongs to the CustomRtmp section and is independent of the server selections
        /// of every other service.
        /// </summary>
        public string CustomRtmpSelectedServerUrl
        {
            get { return settings.CustomRtmp.selectedServerUrl; }
            set { if (settings.CustomRtmp.selectedServerUrl == value) return; settings.CustomRtmp.selectedServerUrl = value; settingsChanged = true; }
        }
        /// <summary>
        /// This uses the same copy-in and copy-out conversion as the Twitch tokens, applied to the
        /// CustomRtmp list. A null stored list makes the setter a no-op here as well.
        /// </summary>
        public List<AccessToken> CustomRtmpAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                if (settings.CustomRtmp.accessTokens != null) foreach (AppSettings_AccessToken t in settings.CustomRtmp.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                if (settings.CustomRtmp.accessTokens == null) return;
                settings.CustomRtmp.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    settings.CustomRtmp.accessTokens.Add(appSettingsToken);
                }
                // As with Twitch, the flag rises even when the new tokens equal the old ones.
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Stored without comparison to CustomRtmpMaxBitrateKbps or the 60 fps cap.
        /// </summary>
        public int CustomRtmpBitrateKbps
        {
            get { return settings.CustomRtmp.bitrateKbps; }
            set { if (settings.CustomRtmp.bitrateKbps == value) return; settings.CustomRtmp.bitrateKbps = value; settingsChanged = true; }
        }
        /// <summary>
        /// Read-only, like the other services' bitrate caps.
        /// </summary>
        public int CustomRtmpMaxBitrateKbps
        {
            get { return settings.CustomRtmp.maxBitrateKbps; }
        }
        public int CustomRtmpMaxBitrate60fpsKbps
        {
            get { return settings.CustomRtmp.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile CustomRtmpMaxProfile
        {
            get { return settings.CustomRtmp.maxProfile; }
        }
        public VideoCapture_VidEncProfile CustomRtmpVideoEncoderProfile
        {
            get { return settings.CustomRtmp.videoEncoderProfileStreaming; }
            // This is ignored while device is null, like the other encoder-profile setters.
            set { if (device == null || value == settings.CustomRtmp.videoEncoderProfileStreaming) return; settings.CustomRtmp.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool CustomRtmpUseConstantBitrate
        {
            get { return settings.CustomRtmp.useConstantBitrate; }
            // This setter also bails out while device is null. The Twitch constant-bitrate setter has
            // no such guard, so the behaviour differs per service.
            set { if (device == null || value == settings.CustomRtmp.useConstantBitrate) return; settings.CustomRtmp.useConstantBitrate = value; settingsChanged = true; }
        }
        /// <summary>
        /// Protocol choice stored for the CustomRtmp section only; the early return skips
        /// reassignments of the current value.
        /// </summary>
        public VideoCapture_StreamingProtocol CustomRtmpStreamingProtocol
        {
            get { return settings.CustomRtmp.streamingProtocol; }
            set { if (settings.CustomRtmp.streamingProtocol == value) return; settings.CustomRtmp.streamingProtocol = value; settingsChanged = true; }
        }
        /// <summary>
        /// Compared by value; a repeated assignment leaves settingsChanged untouched.
        /// </summary>
        public bool CustomRtmpAllowFullFrameRate
        {
            get { return settings.CustomRtmp.allowFullFrameRate; }
            set { if (value == settings.CustomRtmp.allowFullFrameRate) return; settings.CustomRtmp.allowFullFrameRate = value; settingsChanged = true; }
        }



        /// <summary>
        /// The Ustream section follows the same per-service pattern, with its own URL, tokens,
        /// bitrate, profile and protocol.
        /// </summary>
        public string UstreamSelectedServerUrl
        {
            get { return settings.Ustream.selectedServerUrl; }
            set { if (settings.Ustream.selectedServerUrl == value) return; settings.Ustream.selectedServerUrl = value; settingsChanged = true; }
        }
        /// <summary>
        /// The conversion is identical to the Twitch tokens, but targets the Ustream list. A null
        /// stored list drops every assignment.
        /// </summary>
        public List<AccessToken> UstreamAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                if (settings.Ustream.accessTokens != null) foreach (AppSettings_AccessToken t in settings.Ustream.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                if (settings.Ustream.accessTokens == null) return;
                settings.Ustream.accessTokens.Clear();
                foreach (AccessToken a in value)   
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;    
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    settings.Ustream.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        /// <summary>
        /// No clamping against the Ustream maxima happens on assignment.
        /// </summary>
        public int UstreamBitrateKbps
        {
            get { return settings.Ustream.bitrateKbps; }
            set { if (settings.Ustream.bitrateKbps == value) return; settings.Ustream.bitrateKbps = value; settingsChanged = true; }
        }
        /// <summary>
        /// Read-only cap from the Ustream section.
        /// </summary>
        public int UstreamMaxBitrateKbps
        {
            get { return settings.Ustream.maxBitrateKbps; }
        }
        public int UstreamMaxBitrate60fpsKbps
        {
            get { return settings.Ustream.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile UstreamMaxProfile
        {
            get { return settings.Ustream.maxProfile; }
        }
        public VideoCapture_VidEncProfile UstreamVideoEncoderProfile
        {
            get { return settings.Ustream.videoEncoderProfileStreaming; }
            // This is ignored while device is null.
            set { if (device == null || value == settings.Ustream.videoEncoderProfileStreaming) return; settings.Ustream.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool UstreamUseConstantBitrate
        {
            get { return settings.Ustream.useConstantBitrate; }
            // This is ignored while device is null.
            set { if (device == null || value == settings.Ustream.useConstantBitrate) return; settings.Ustream.useConstantBitrate = value; settingsChanged = true; }
        }
        /// <summary>
        /// Enum compared by value before the store, so only a different protocol marks a change.
        /// </summary>
        public VideoCapture_StreamingProtocol UstreamStreamingProtocol
        {
            get { return settings.Ustream.streamingProtocol; }
            set { if (settings.Ustream.streamingProtocol == value) return; settings.Ustream.streamingProtocol = value; settingsChanged = true; }
        }
        /// <summary>
        /// Bool compared by value, so a repeated assignment is ignored.
        /// </summary>
        public bool UstreamAllowFullFrameRate
        {
            get { return settings.Ustream.allowFullFrameRate; }
            set { if (value == settings.Ustream.allowFullFrameRate) return; settings.Ustream.allowFullFrameRate = value; settingsChanged = true; }
        }
        
        /// <summary>
        /// The Dailymotion section follows the same pattern and adds a category id.
        /// </summary>
        public string DailymotionSelectedServerUrl 
        {
            get { return settings.Dailymotion.selectedServerUrl; }
            set { if (settings.Dailymotion.selectedServerUrl == value) return; settings.Dailymotion.selectedServerUrl = value; settingsChanged = true; }
        }
        /// <summary>
        /// This converts tokens both ways exactly as for the other services. An assignment of null,
        /// or one made while the stored list is null, changes nothing.
        /// </summary>
        public List<AccessToken> DailymotionAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                if (settings.Dailymotion.accessTokens != null) foreach (AppSettings_AccessToken t in settings.Dailymotion.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                if (settings.Dailymotion.accessTokens == null) return;
                settings.Dailymotion.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    settings.Dailymotion.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        /// <summary>
        /// Stored as given with no check against the Dailymotion caps.
        /// </summary>
        public int DailymotionBitrateKbps
        {
            get { return settings.Dailymotion.bitrateKbps; }
            set { if (settings.Dailymotion.bitrateKbps == value) return; settings.Dailymotion.bitrateKbps = value; settingsChanged = true; }
        }
        public int DailymotionMaxBitrateKbps
        {
            get { return settings.Dailymotion.maxBitrateKbps; }
        }
        public int DailymotionMaxBitrate60fpsKbps
        {
            get { return settings.Dailymotion.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile DailymotionMaxProfile
        {
            get { return settings.Dailymotion.maxProfile; }
        }
        public VideoCapture_VidEncProfile DailymotionVideoEncoderProfile
        {
            get { return settings.Dailymotion.videoEncoderProfileStreaming; }
            // This is ignored while device is null.
            set { if (device == null || value == settings.Dailymotion.videoEncoderProfileStreaming) return; settings.Dailymotion.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool DailymotionUseConstantBitrate
        {
            get { return settings.Dailymotion.useConstantBitrate; }
            // This is ignored while device is null.
            set { if (device == null || value == settings.Dailymotion.useConstantBitrate) return; settings.Dailymotion.useConstantBitrate = value; settingsChanged = true; }
        }
        public VideoCapture_StreamingProtocol DailymotionStreamingProtocol
        {
            get { return settings.Dailymotion.streamingProtocol; }
            set { if (settings.Dailymotion.streamingProtocol == value) return; settings.Dailymotion.streamingProtocol = value; settingsChanged = true; }
        }
        /// <summary>
        /// The category id is a plain string compared by content. It is not validated here, so any
        /// text, including null, is stored.
        /// </summary>
        public string DailymotionCategoryId
        {
            get { return settings.Dailymotion.categoryId; }
            set { if (settings.Dailymotion.categoryId == value) return; settings.Dailymotion.categoryId = value; settingsChanged = true; }
        }
        public bool DailymotionAllowFullFrameRate
        {
            get { return settings.Dailymotion.allowFullFrameRate; }
            set { if (value == settings.Dailymotion.allowFullFrameRate) return; settings.Dailymotion.allowFullFrameRate = value; settingsChanged = true; }
        }

        /// <summary>
        /// The RestreamIo token list uses the same conversion as the other services, with the same
        /// null guards and full-replacement semantics.
        /// </summary>
        public List<AccessToken> RestreamIoAccessTokens
        {
            get
            {
                List<AccessToken> ret = new List<AccessToken>();
                if (settings.RestreamIo.accessTokens != null) foreach (AppSettings_AccessToken t in settings.RestreamIo.accessTokens) ret.Add(new AccessToken(t.encryptedKey, t.encryptedSecret, t.name, t.displayName));
                return ret;
            }
            set
            {
                if (value == null) return;
                if (settings.RestreamIo.accessTokens == null) return;
                settings.RestreamIo.accessTokens.Clear();
                foreach (AccessToken a in value)
                {
                    AppSettings_AccessToken appSettingsToken = new AppSettings_AccessToken();
                    appSettingsToken.encryptedKey = a.encryptedkey;
                    appSettingsToken.encryptedSecret = a.encryptedSecret;
                    appSettingsToken.name = a.name;
                    appSettingsToken.displayName = a.displayName;

                    settings.RestreamIo.accessTokens.Add(appSettingsToken);
                }
                settingsChanged = true;
            }
        }
        /// <summary>
        /// The bitrate is stored without comparison to the RestreamIo maxima.
        /// </summary>
        public int RestreamIoBitrateKbps
        {
            get { return settings.RestreamIo.bitrateKbps; }
            set { if (settings.RestreamIo.bitrateKbps == value) return; settings.RestreamIo.bitrateKbps = value; settingsChanged = true; }
        }
        public int RestreamIoMaxBitrateKbps
        {
            get { return settings.RestreamIo.maxBitrateKbps; }
        }
        public int RestreamIoMaxBitrate60fpsKbps
        {
            get { return settings.RestreamIo.maxBitrate60fpsKbps; }
        }
        public VideoCapture_VidEncProfile RestreamIoMaxProfile
        {
            get { return settings.RestreamIo.maxProfile; }
        }
        public VideoCapture_VidEncProfile RestreamIoVideoEncoderProfile
        {
            get { return settings.RestreamIo.videoEncoderProfileStreaming; }
            // This is ignored while device is null.
            set { if (device == null || value == settings.RestreamIo.videoEncoderProfileStreaming) return; settings.RestreamIo.videoEncoderProfileStreaming = value; settingsChanged = true; }
        }
        public bool RestreamIoUseConstantBitrate
        {
            get { return settings.RestreamIo.useConstantBitrate; }
            // This is ignored while device is null.
            set { if (device == null || value == settings.RestreamIo.useConstantBitrate) return; settings.RestreamIo.useConstantBitrate = value; settingsChanged = true; }
        }
        public VideoCapture_StreamingProtocol RestreamIoStreamingProtocol
        {
            get { return settings.RestreamIo.streamingProtocol; }
            set { if (settings.RestreamIo.streamingProtocol == value) return; settings.RestreamIo.streamingProtocol = value; settingsChanged = true; }
        }
        public bool RestreamIoAllowFullFrameRate
        {
            get { return settings.RestreamIo.allowFullFrameRate; }
            set { if (value == settings.RestreamIo.allowFullFrameRate) return; settings.RestreamIo.allowFullFrameRate = value; settingsChanged = true; }
        }
        /// <summary>
        /// The selected URL is not checked against RestreamIoCustomServers or any other list.
        /// </summary>
        public string RestreamIoSelectedServerUrl
        {
            get { return settings.RestreamIo.selectedServerUrl; }
            set { if (settings.RestreamIo.selectedServerUrl == value) return; settings.RestreamIo.selectedServerUrl = value; settingsChanged = true; }
        }
        /// <summary>
        /// Reference semantics match TwitchCustomServers: edits to the returned list bypass
        /// settingsChanged, and only a new list instance counts as a change.
        /// </summary>
        public List<StreamingServer> RestreamIoCustomServers
        {
            get { return settings.RestreamIo.customServers; }
            set { if (settings.RestreamIo.customServers == value) return; settings.RestreamIo.customServers = value; settingsChanged = true; }
        }

        /// <summary>
        /// Readonly fixes the reference, not the contents. There is one instance per container, and
        /// any caller can write its public fields without raising settingsChanged.
        /// </summary>
        private readonly DeviceFirmwareInfo currentDeviceInfo = new DeviceFirmwareInfo();

        /// <summary>
        /// The firmware update on offer for the selected device, shown by the device dialog.
        /// </summary>
        public DeviceFirmwareInfo CurrentDeviceInfo
        {
            // Returns the same instance on every call, so a value written through it is seen by
            // every later reader.
            get { return currentDeviceInfo; }
        }
    }

    /// <summary>
    /// Version and change log of the firmware the capture engine would write to the device. The
    /// engine reports neither, so both stay empty unless set.
    /// </summary>
    public class DeviceFirmwareInfo
    {
        /// <summary>
        /// A public mutable field written directly by callers, so no change tracking or validation
        /// applies to it.
        /// </summary>
        public string UpdateFirmwareVersion = "";
        /// <summary>
        /// Kept alongside the version in the same instance, so callers should set both together for
        /// the pair to describe one update.
        /// </summary>
        public string NewFirmwareChangeLog = "";
    }

}
