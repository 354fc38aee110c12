/*
 * Exposes sharing and streaming settings as properties over a settings object grouped by service:
 * YouTube streaming, Facebook, Facebook streaming, Twitter and general streaming. Every storing
 * setter returns early when the new value equals the stored one, so only a real change sets
 * settingsChanged. The YouTube and Facebook streaming encoder-profile and constant-bitrate setters
 * also do nothing while device is null. The provider-keyed Get and Set methods switch on
 * GameCapture_StreamingProvider and forward to the matching per-service property, with fixed
 * fallbacks for Invalid and unlisted providers, and StreamingBitrateKbps and
 * StreamingMaxResolution apply those lookups to StreamingSelectedProvider on each read. The
 * access-token lists are converted between AccessToken and AppSettings_AccessToken in both
 * directions, so readers receive a newly built list rather than the stored one.
 */
using System.Collections.Generic;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using static Obvoto.BaseClasses.Common;
using Obvoto.BaseClasses.Facebook;
using Obvoto.BaseClasses.Streaming;

namespace GameCapture
{
    /// <summary>
    /// Wrapper for Settings we store on the HD
    /// </summary>
    public partial class SettingsContainer
    {
        //
        // YouTubeStreaming
        //
        public int YouTubeStreamingTransitionDurationMs
        {
            set
            {
                // The equality test comes first so that writing the value already stored leaves
                // settingsChanged untouched; only a different value, for example 2000 replacing
                // 1500, marks the settings as changed.
                if (settings.YouTubeStreaming.transitionDurationMs == value)
                    return;
                settings.YouTubeStreaming.transitionDurationMs = value;
                // In these setters settingsChanged is only ever set to true; nothing in these
                // properties or methods resets it to false.
                settingsChanged = true;
            }
            get { return settings.YouTubeStreaming.transitionDurationMs; }
        }

        /// <summary>
        /// When the provider is YouTube, SetStreamingBitrateKbps and GetStreamingBitrateKbps go
        /// through this property, so those calls share its change check and flag.
        /// </summary>
        public int YouTubeStreamingBitrateKbps
        {
            set
            {
                if (settings.YouTubeStreaming.bitrateKbps == value)
                    return;
                settings.YouTubeStreaming.bitrateKbps = value;
                settingsChanged = true;
            }
            get { return settings.YouTubeStreaming.bitrateKbps; }
        }

        /// <summary>
        /// This property has only a getter; GetStreamingMaxBitrateKbps returns this value when the
        /// provider is YouTube.
        /// </summary>
        public int YouTubeStreamingMaxBitrateKbps
        {
            get { return settings.YouTubeStreaming.maxBitrateKbps; }
        }

        /// <summary>
        /// This is a second ceiling kept beside the plain maximum; GetStreamingMaxBitrate60fpsKbps
        /// returns this one for YouTube.
        /// </summary>
        public int YouTubeStreamingMaxBitrate60fpsKbps
        {
            get { return settings.YouTubeStreaming.maxBitrate60fpsKbps; }
        }

        /// <summary>
        /// This property has only a getter; GetStreamingMaxProfile returns it for YouTube.
        /// </summary>
        public VideoCapture_VidEncProfile YouTubeStreamingMaxProfile
        {
            get { return settings.YouTubeStreaming.maxProfile; }
        }

        /// <summary>
        /// Returns without storing anything while device is null, so a value set at that point is lost
        /// and settingsChanged stays false.
        /// </summary>
        public VideoCapture_VidEncProfile YouTubeStreamingVideoEncoderProfile
        {
            set
            {
                if (device == null)
                    return;
                if (value == settings.YouTubeStreaming.videoEncoderProfileStreaming)
                    return;
                settings.YouTubeStreaming.videoEncoderProfileStreaming = value;
                settingsChanged = true;
            }
            get { return settings.YouTubeStreaming.videoEncoderProfileStreaming; }
        }

        /// <summary>
        /// Like the profile setter, this does nothing while device is null.
        /// </summary>
        public bool YouTubeStreamingUseConstantBitrate
        {
            set
            {
                if (device == null)
                    return;
                if (value == settings.YouTubeStreaming.useConstantBitrate)
                    return;
                settings.YouTubeStreaming.useConstantBitrate = value;
                settingsChanged = true;
            }
            get { return settings.YouTubeStreaming.useConstantBitrate; }
        }

        /// <summary>
        /// Unlike the profile and constant-bitrate setters above, this setter has no device test,
        /// so it stores a change even while device is null.
        /// </summary>
        public bool YouTubeStreamingAllowFullFrameRate
        {
            set
            {
                if (value == settings.YouTubeStreaming.allowFullFrameRate)
                    return;
                settings.YouTubeStreaming.allowFullFrameRate = value;
                settingsChanged = true;
            }
            get { return settings.YouTubeStreaming.allowFullFrameRate; }
        }

        //
        // Facebook
        //
        public double FacebookMinApiVersion
        {
            set
            {
                // minApiVersion is a double compared with ==, so only an exactly equal value
                // counts as unchanged; 2.1 and 2.10 parse to the same double and leave the flag
                // alone.
                if (settings.Facebook.minApiVersion == value)
                    return;
                settings.Facebook.minApiVersion = value;
                settingsChanged = true;
            }
            get { return settings.Facebook.minApiVersion; }
        }

        public bool FacebookVideoUploadEnabled
        {
            set
            {
                if (settings.Facebook.videoUploadEnabled == value)
                    return;
                settings.Facebook.videoUploadEnabled = value;
                settingsChanged = true;
            }
            get { return settings.Facebook.videoUploadEnabled; }
        }

        /// <summary>
        /// This flag is stored separately from videoUploadEnabled; setting one never changes the
        /// other.
        /// </summary>
        public bool FacebookVideoUploadEnabledOverrideForApi
        {
            set
            {
                if (settings.Facebook.videoUploadEnabledOverrideForApi == value)
                    return;
                settings.Facebook.videoUploadEnabledOverrideForApi = value;
                settingsChanged = true;
            }
            get { return settings.Facebook.videoUploadEnabledOverrideForApi; }
        }

        public bool FacebookLiveStreamingEnabled
        {
            set
            {
                if (settings.Facebook.liveStreamingEnabled == value)
                    return;
                settings.Facebook.liveStreamingEnabled = value;
                settingsChanged = true;
            }
            get { return settings.Facebook.liveStreamingEnabled; }
        }

        public bool FacebookUploadMediaFlag
        {
            set
            {
                if (settings.Facebook.uploadMediaFlag == value )
                    return;
                
                settings.Facebook.uploadMediaFlag = value;
                settingsChanged = true;
            }

            get { return settings.Facebook.uploadMediaFlag; }
        }

        /// <summary>
        /// The Facebook privacy level uses the FacebookPrivacy type and its own field, apart from
        /// FacebookStreamingPrivacy and StreamingPrivacy, which use StreamingPrivacy.
        /// </summary>
        public FacebookPrivacy FacebookSelectedPrivacyLevel
        {
            set
            {
                if (settings.Facebook.selectedPrivacyLevel == value)
                    return;
                settings.Facebook.selectedPrivacyLevel = value;
                settingsChanged = true;
            }
            get { return settings.Facebook.selectedPrivacyLevel; }
        }

        public string FacebookSelectedAccount
        {
            set
            {
                // C# compares strings by value, so assigning an equal string built elsewhere does
                // not set the flag. Assigning null while a name is stored does count as a change.
                if (settings.Facebook.selectedAccount == value)
                    return;
                settings.Facebook.selectedAccount = value;
                settingsChanged = true;
            }
            get { return settings.Facebook.selectedAccount; }
        }

        //
        // FacebookStreaming
        //
        public List<AccessToken> FacebookStreamingAccessTokens
        {
            set
            {
                // A null list is ignored rather than treated as empty. To remove all tokens, pass
                // an empty list: the stored list is then cleared, the loop adds nothing, and
                // settingsChanged is still set.
                if (value == null)
                    return;
                // If the stored list itself is null, nothing is written and the flag stays as it
                // was; this setter never creates the list.
                if (settings.FacebookStreaming.accessTokens == null)
                    return;
                // The whole stored list is replaced rather than merged. The flag is set after the
                // loop in every case, even when the new tokens equal the old ones.
                settings.FacebookStreaming.accessTokens.Clear();
                foreach (var v in value)
                {
                    // Each incoming token is copied into a new AppSettings_AccessToken, so adding
                    // to or removing from the caller's list afterwards does not alter the stored
                    // list.
                    AppSettings_AccessToken at = new AppSettings_AccessToken();
                    at.encryptedKey = v.encryptedkey;
                    at.encryptedSecret = v.encryptedSecret;
                    at.name = v.name;
                    at.displayName = v.displayName;
                    settings.FacebookStreaming.accessTokens.Add(at);
                }

                settingsChanged = true;
            }
            get
            {
                // A fresh list of new AccessToken objects is built on every read, so editing the
                // returned list changes nothing stored and must be written back through the
                // setter. If the stored list is null, the result is an empty list, never null.
                List<AccessToken> copy = new List<AccessToken>();
                if (settings.FacebookStreaming.accessTokens != null)
                {
                    foreach (AppSettings_AccessToken at in settings.FacebookStreaming.accessTokens)
                    {
                        copy.Add(new AccessToken(at.encryptedKey, at.encryptedSecret, at.name, at.displayName));
                    }
                }
                return copy;
            }
        }

        public int FacebookStreamingBitrateKbps
        {
            set
            {
                // SetStreamingBitrateKbps and GetStreamingBitrateKbps reach this property when the
                // provider is Facebook.
                if (settings.FacebookStreaming.bitrateKbps == value)
                    return;
                settings.FacebookStreaming.bitrateKbps = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.bitrateKbps; }
        }

        /// <summary>
        /// This property has only a getter; GetStreamingMaxBitrateKbps returns it for Facebook, and
        /// the 60 fps and profile ceilings below work the same way.
        /// </summary>
        public int FacebookStreamingMaxBitrateKbps
        {
            get { return settings.FacebookStreaming.maxBitrateKbps; }
        }

        public int FacebookStreamingMaxBitrate60fpsKbps
        {
            get { return settings.FacebookStreaming.maxBitrate60fpsKbps; }
        }

        public VideoCapture_VidEncProfile FacebookStreamingMaxProfile
        {
            get { return settings.FacebookStreaming.maxProfile; }
        }

        /// <summary>
        /// Returns without storing anything while device is null, so the value is not kept and
        /// settingsChanged stays false.
        /// </summary>
        public VideoCapture_VidEncProfile FacebookStreamingVideoEncoderProfile
        {
            set
            {
                if (device == null)
                    return;
                if (value == settings.FacebookStreaming.videoEncoderProfileStreaming)
                    return;
                settings.FacebookStreaming.videoEncoderProfileStreaming = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.videoEncoderProfileStreaming; }
        }

        /// <summary>
        /// Does nothing while device is null. Otherwise the value is stored only when it differs from
        /// the current one.
        /// </summary>
        public bool FacebookStreamingUseConstantBitrate
        {
            set
            {
                if (device == null)
                    return;
                if (value == settings.FacebookStreaming.useConstantBitrate)
                    return;
                settings.FacebookStreaming.useConstantBitrate = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.useConstantBitrate; }
        }

        public VideoCapture_StreamingProtocol FacebookStreamingProtocol
        {
            set
            {
                // GetStreamingProtocol returns this stored protocol when the provider is Facebook.
                if (settings.FacebookStreaming.streamingProtocol == value)
                    return;
                settings.FacebookStreaming.streamingProtocol = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.streamingProtocol; }
        }

        /// <summary>
        /// As with the YouTube equivalent, this setter has no device test, so it stores while
        /// device is null.
        /// </summary>
        public bool FacebookStreamingAllowFullFrameRate
        {
            set
            {
                if (value == settings.FacebookStreaming.allowFullFrameRate)
                    return;
                settings.FacebookStreaming.allowFullFrameRate = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.allowFullFrameRate; }
        }

        /// <summary>
        /// This privacy value belongs to Facebook streaming and is a different field from
        /// StreamingPrivacy further down, so changing one does not change the other.
        /// </summary>
        public StreamingPrivacy FacebookStreamingPrivacy
        {
            set
            {
                if (settings.FacebookStreaming.privacy == value)
                    return;
                settings.FacebookStreaming.privacy = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.privacy; }
        }

        public bool FacebookStreamingArchive
        {
            set
            {
                if (settings.FacebookStreaming.archive == value)
                    return;
                settings.FacebookStreaming.archive = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.archive; }
        }

        /// <summary>
        /// Among the services handled here, only Facebook streaming has a square-pixel setting.
        /// </summary>
        public bool FacebookStreamingForceSquarePixels
        {
            set
            {
                if (settings.FacebookStreaming.forceSquarePixels == value)
                    return;
                settings.FacebookStreaming.forceSquarePixels = value;
                settingsChanged = true;
            }
            get { return settings.FacebookStreaming.forceSquarePixels; }
        }
        
        //
        // Twitter
        //
        public int TwitterSelectedProviderId
        {
            set
            {
                if (settings.Twitter.selectedProviderId == value)
                    return;
                settings.Twitter.selectedProviderId = value;
                settingsChanged = true;
            }
            get { return settings.Twitter.selectedProviderId; }
        }

        public string TwitterSelectedScreenName
        {
            set
            {
                if (settings.Twitter.selectedScreenName == value)
                    return;
                settings.Twitter.selectedScreenName = value;
                settingsChanged = true;
            }
            get { return settings.Twitter.selectedScreenName; }
        }

        /// <summary>
        /// There is no range check, so zero or negative chunk sizes are stored as given.
        /// </summary>
        public int TwitterPreferredUploadChunkSizeInByte
        {
            set
            {
                if (settings.Twitter.preferredUploadChunkSizeInByte == value)
                    return;
                settings.Twitter.preferredUploadChunkSizeInByte = value;
                settingsChanged = true;
            }
            get { return settings.Twitter.preferredUploadChunkSizeInByte; }
        }

        public List<AccessToken> TwitterAccessTokens
        {
            set
            {
                // Same rules as the Facebook streaming token setter: null input is ignored, a null
                // stored list blocks the write, and otherwise the stored list is replaced and the
                // flag is set.
                if (value == null)
                    return;
                if (settings.Twitter.accessTokens == null)
                    return;
                settings.Twitter.accessTokens.Clear();
                foreach (var v in value)
                {
                    AppSettings_AccessToken at = new AppSettings_AccessToken();
                    at.encryptedKey = v.encryptedkey;
                    at.encryptedSecret = v.encryptedSecret;
                    at.name = v.name;
                    settings.Twitter.accessTokens.Add(at);
                }

                settingsChanged = true;
            }
            get
            {
                // Like the Facebook streaming getter, this returns a new list built from the
                // stored entries, or an empty list when the stored list is null.
                List<AccessToken> accessTokens = new List<AccessToken>();
                if (settings.Twitter.accessTokens != null)
                {
                    foreach (AppSettings_AccessToken sat in settings.Twitter.accessTokens)
                    {
                        accessTokens.Add(new AccessToken(sat.encryptedKey, sat.encryptedSecret, sat.name, sat.displayName));
                    }
                }
                return accessTokens;
            }
        }

        public string TwitterPinRegex
        {
            set
            {
                // The pattern string is stored as given; nothing here checks that it is a valid
                // regular expression.
                if (settings.Twitter.pinRegEx == value)
                    return;
                settings.Twitter.pinRegEx = value;
                settingsChanged = true;
            }
            get { return settings.Twitter.pinRegEx; }
        }

        //
        // EMail
        //
        public int EMailSelectedProviderId
        {
            set
            {
                if (settings.Twitter.selectedProviderId == value)
                    return;
                settings.Twitter.selectedProviderId = value;
                settingsChanged = true;
            }
            get { return settings.Twitter.selectedProviderId; }
        }

        //
        // Streaming
        //
        public string StreamingSelectedScreenName
        {
            set
            {
                if (settings.Streaming.selectedScreenName == value)
                    return;
                settings.Streaming.selectedScreenName = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.selectedScreenName; }
        }

        public GameCapture_StreamingProvider StreamingSelectedProvider
        {
            set
            {
                // A new provider changes what StreamingBitrateKbps and StreamingMaxResolution
                // return, because both look up the selected provider on every read.
                if (settings.Streaming.selectedProvider == value)
                    return;
                settings.Streaming.selectedProvider = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.selectedProvider; }
        }

        /// <summary>
        /// The bitrate is routed to that provider's own property, so that property's equality check
        /// and flag apply. For example, YouTube with 3000 goes through YouTubeStreamingBitrateKbps.
        /// Invalid, and any enum value not listed, stores nothing.
        /// </summary>
        public void SetStreamingBitrateKbps(GameCapture_StreamingProvider provider, int bitrateKbps)
        {
            switch(provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    TwitchBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.YouTube:
                    YouTubeStreamingBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.Ustream:
                    UstreamBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.Dailymotion:
                    DailymotionBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.Facebook:
                    FacebookStreamingBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.RestreamIo:
                    RestreamIoBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.CustomRtmp:
                    CustomRtmpBitrateKbps = bitrateKbps;
                    break;
                case GameCapture_StreamingProvider.Invalid:
                    break;

            }
        }

        /// <summary>
        /// Reads the matching per-provider property in the same way the setter above writes it.
        /// Invalid or any unlisted enum value returns 0, so callers cannot tell that result apart
        /// from a stored bitrate of 0.
        /// </summary>
        public int GetStreamingBitrateKbps(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchBitrateKbps;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingBitrateKbps;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamBitrateKbps;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionBitrateKbps;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingBitrateKbps;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoBitrateKbps;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpBitrateKbps;
                case GameCapture_StreamingProvider.Invalid:
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// The value is computed on each read from StreamingSelectedProvider. There is no setter,
        /// so bitrates are set through SetStreamingBitrateKbps or the provider's own property.
        /// </summary>
        public int StreamingBitrateKbps
        {
            get
            { 
                return GetStreamingBitrateKbps(StreamingSelectedProvider);
            }
        }

        /// <summary>
        /// Uses the same dispatch as GetStreamingBitrateKbps but reads the getter-only maximum
        /// properties, returning 0 for Invalid or unlisted providers.
        /// </summary>
        public int GetStreamingMaxBitrateKbps(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchMaxBitrateKbps;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingMaxBitrateKbps;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamMaxBitrateKbps;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionMaxBitrateKbps;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingMaxBitrateKbps;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoMaxBitrateKbps;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpMaxBitrateKbps;
                case GameCapture_StreamingProvider.Invalid:
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// Returns the 60 fps ceiling for the given provider, and 0 for Invalid or unlisted values.
        /// </summary>
        public int GetStreamingMaxBitrate60fpsKbps(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpMaxBitrate60fpsKbps;
                case GameCapture_StreamingProvider.Invalid:
                    return 0;
            }
            return 0;
        }

        /// <summary>
        /// false is the fallback for Invalid and unlisted providers, so an unknown provider never
        /// reports full frame rate as allowed.
        /// </summary>
        public bool GetStreamingAllowFullFrameRate(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchAllowFullFrameRate;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingAllowFullFrameRate;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamAllowFullFrameRate;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionAllowFullFrameRate;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingAllowFullFrameRate;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoAllowFullFrameRate;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpAllowFullFrameRate;
                case GameCapture_StreamingProvider.Invalid:
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Invalid or unlisted providers get Profile_Invalid rather than a real profile, so callers
        /// can detect that no provider matched.
        /// </summary>
        public VideoCapture_VidEncProfile GetStreamingMaxProfile(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchMaxProfile;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingMaxProfile;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamMaxProfile;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionMaxProfile;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingMaxProfile;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoMaxProfile;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpMaxProfile;
                case GameCapture_StreamingProvider.Invalid:
                    return VideoCapture_VidEncProfile.Profile_Invalid;
            }
            return VideoCapture_VidEncProfile.Profile_Invalid;
        }

        /// <summary>
        /// Unlike the other lookups, the fallback here is a named protocol, RTMP_libRTMP, rather
        /// than an invalid marker, so an Invalid provider still yields a protocol value.
        /// </summary>
        public VideoCapture_StreamingProtocol GetStreamingProtocol(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchStreamingProtocol;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingProtocol;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamStreamingProtocol;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionStreamingProtocol;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingProtocol;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoStreamingProtocol;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpStreamingProtocol;
                case GameCapture_StreamingProvider.Invalid:
                    return VideoCapture_StreamingProtocol.RTMP_libRTMP;
            }
            return VideoCapture_StreamingProtocol.RTMP_libRTMP;
        }

        /// <summary>
        /// The result comes from each provider's video encoder profile property, not from the
        /// max-profile properties. For YouTube and Facebook these are the properties whose setters
        /// ignore writes while device is null. Invalid and unlisted providers get Profile_720.
        /// </summary>
        public VideoCapture_VidEncProfile GetStreamingMaxResolution(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchVideoEncoderProfile;
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeStreamingVideoEncoderProfile;
                case GameCapture_StreamingProvider.Ustream:
                    return UstreamVideoEncoderProfile;
                case GameCapture_StreamingProvider.Dailymotion:
                    return DailymotionVideoEncoderProfile;
                case GameCapture_StreamingProvider.Facebook:
                    return FacebookStreamingVideoEncoderProfile;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoVideoEncoderProfile;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return CustomRtmpVideoEncoderProfile;
                case GameCapture_StreamingProvider.Invalid:
                    return VideoCapture_VidEncProfile.Profile_720;
            }
            return VideoCapture_VidEncProfile.Profile_720;
        }

        /// <summary>
        /// Only TwitchTV and RestreamIo have a selected server here; every other provider, Invalid
        /// included, gets an empty string.
        /// </summary>
        public string GetStreamingSelectedServerUrl(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return TwitchSelectedServerUrl;
                case GameCapture_StreamingProvider.RestreamIo:
                    return RestreamIoSelectedServerUrl;
            }
            return "";
        }

        /// <summary>
        /// Only TwitchTV and RestreamIo are written; other providers are ignored without error. For
        /// example, a URL set for YouTube is not stored, and a later get for YouTube returns an
        /// empty string.
        /// </summary>
        public void SetStreamingSelectedServerUrl(GameCapture_StreamingProvider provider, string selectedServerUrl)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    TwitchSelectedServerUrl = selectedServerUrl;
                    return;
                case GameCapture_StreamingProvider.RestreamIo:
                    RestreamIoSelectedServerUrl = selectedServerUrl;
                    return;
            }
        }

        /// <summary>
        /// The value is computed on each read from StreamingSelectedProvider through
        /// GetStreamingMaxResolution, so it follows any change of provider at once.
        /// </summary>
        public VideoCapture_VidEncProfile StreamingMaxResolution
        {
            get
            {
                return GetStreamingMaxResolution(StreamingSelectedProvider);
            }
        }

        public StreamingPrivacy StreamingPrivacy
        {
            set
            {
                if (settings.Streaming.privacy == value)
                    return;
                settings.Streaming.privacy = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.privacy; }
        }

        /// <summary>
        /// The delay is stored in milliseconds as given; there is no range check, so zero or
        /// negative values are kept.
        /// </summary>
        public int StreamingDelayStreamMs
        {
            set
            {
                if (settings.Streaming.delayStreamMs == value)
                    return;
                settings.Streaming.delayStreamMs = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.delayStreamMs; }
        }

        public bool StreamingRecording
        {
            set
            {
                if (settings.Streaming.recordStream == value)
                    return;
                settings.Streaming.recordStream = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.recordStream; }
        }

        public ES_VIDEO_DECODER_MODE StreamingVideoDecoderMode
        {
            set
            {
                // This is written as a nested if instead of an early return, with the same effect:
                // only a different mode sets the flag.
                if (settings.Streaming.videoDecoderMode != value)
                {
                    settings.Streaming.videoDecoderMode = value;
                    settingsChanged = true;
                }
            }
            get { return settings.Streaming.videoDecoderMode; }
        }

        public VIDEO_CAPTURE_VID_ENC_MODE StreamingVideoEncoderMode
        {
            set
            {
                if (settings.Streaming.videoEncoderMode == value)
                    return;
                settings.Streaming.videoEncoderMode = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.videoEncoderMode; }
        }

        public int StreamingVideoEncoderGpuIndex
        {
            set
            {
                // The index is not checked against any list of GPUs, so any integer, including a
                // negative one, is stored.
                if (settings.Streaming.videoEncoderGpuIndex == value)
                    return;
                settings.Streaming.videoEncoderGpuIndex = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.videoEncoderGpuIndex; }
        }

        public int StreamingVideoEncoderQuality
        {
            set
            {
                // Quality and max quality are stored independently, and neither setter compares
                // one with the other, so a quality above the maximum can be stored.
                if (settings.Streaming.videoEncoderQuality == value)
                    return;
                settings.Streaming.videoEncoderQuality = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.videoEncoderQuality; }
        }

        public int StreamingVideoEncoderMaxQuality
        {
            set
            {
                if (settings.Streaming.videoEncoderMaxQuality == value)
                    return;
                settings.Streaming.videoEncoderMaxQuality = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.videoEncoderMaxQuality; }
        }

        public VideoCapture_AudEncProvider StreamingAudioEncoderProvider
        {
            set
            {
                // Follows the same store-on-change pattern: assigning the provider already stored
                // leaves settingsChanged as it is.
                if (settings.Streaming.audioEncoderProvider == value)
                    return;
                settings.Streaming.audioEncoderProvider = value;
                settingsChanged = true;
            }
            get { return settings.Streaming.audioEncoderProvider; }
        }
    }
}
