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
            // Each setter follows the same rule: an equal value returns early, so settingsChanged
            // means that a value really changed since it was last cleared.
            set
            {
                if (ss.YouTubeStreaming.transitionDurationMs == value)
                    return;
                ss.YouTubeStreaming.transitionDurationMs = value;
                settingsChanged = true;
            }
            get { return ss.YouTubeStreaming.transitionDurationMs; }
        }

        public int YouTubeStreamingBitrateKbps
        {
            set
            {
                if (ss.YouTubeStreaming.bitrateKbps == value)
                    return;
                ss.YouTubeStreaming.bitrateKbps = value;
                settingsChanged = true;
            }
            get { return ss.YouTubeStreaming.bitrateKbps; }
        }

        /// <summary>
        /// The limits and max profile are read-only here, so nothing in this class ever changes
        /// them or marks them as changed.
        /// </summary>
        public int YouTubeStreamingMaxBitrateKbps
        {
            get { return ss.YouTubeStreaming.maxBitrateKbps; }
        }

        public int YouTubeStreamingMaxBitrate60fpsKbps
        {
            get { return ss.YouTubeStreaming.maxBitrate60fpsKbps; }
        }

        public VideoCapture_VidEncProfile YouTubeStreamingMaxProfile
        {
            get { return ss.YouTubeStreaming.maxProfile; }
        }

        /// <summary>
        /// Returns without storing anything while st is null, so a value set at that point is lost
        /// and settingsChanged stays false.
        /// </summary>
        public VideoCapture_VidEncProfile YouTubeStreamingVideoEncoderProfile
        {
            set
            {
                if (st == null)
                    return;
                if (value == ss.YouTubeStreaming.videoEncoderProfileStreaming)
                    return;
                ss.YouTubeStreaming.videoEncoderProfileStreaming = value;
                settingsChanged = true;
            }
            get { return ss.YouTubeStreaming.videoEncoderProfileStreaming; }
        }

        /// <summary>
        /// Like the profile setter, this does nothing while st is null.
        /// </summary>
        public bool YouTubeStreamingUseConstantBitrate
        {
            set
            {
                if (st == null)
                    return;
                if (value == ss.YouTubeStreaming.useConstantBitrate)
                    return;
                ss.YouTubeStreaming.useConstantBitrate = value;
                settingsChanged = true;
            }
            get { return ss.YouTubeStreaming.useConstantBitrate; }
        }

        public bool YouTubeStreamingAllowFullFrameRate
        {
            set
            {
                if (value == ss.YouTubeStreaming.allowFullFrameRate)
                    return;
                ss.YouTubeStreaming.allowFullFrameRate = value;
                settingsChanged = true;
            }
            get { return ss.YouTubeStreaming.allowFullFrameRate; }
        }

        //
        // Facebook
        //
        public double FacebookMinApiVersion
        {
            set
            {
                if (ss.Facebook.minApiVersion == value)
                    return;
                ss.Facebook.minApiVersion = value;
                settingsChanged = true;
            }
            get { return ss.Facebook.minApiVersion; }
        }

        public bool FacebookVideoUploadEnabled
        {
            set
            {
                if (ss.Facebook.videoUploadEnabled == value)
                    return;
                ss.Facebook.videoUploadEnabled = value;
                settingsChanged = true;
            }
            get { return ss.Facebook.videoUploadEnabled; }
        }

        public bool FacebookVideoUploadEnabledOverrideForApi
        {
            set
            {
                if (ss.Facebook.videoUploadEnabledOverrideForApi == value)
                    return;
                ss.Facebook.videoUploadEnabledOverrideForApi = value;
                settingsChanged = true;
            }
            get { return ss.Facebook.videoUploadEnabledOverrideForApi; }
        }

        public bool FacebookLiveStreamingEnabled
        {
            set
            {
                if (ss.Facebook.liveStreamingEnabled == value)
                    return;
                ss.Facebook.liveStreamingEnabled = value;
                settingsChanged = true;
            }
            get { return ss.Facebook.liveStreamingEnabled; }
        }

        public bool FacebookUploadMediaFlag
        {
            set
            {
                if (ss.Facebook.uploadMediaFlag == value )
                    return;
                
                ss.Facebook.uploadMediaFlag = value;
                settingsChanged = true;
            }

            get { return ss.Facebook.uploadMediaFlag; }
        }

        public FacebookPrivacy FacebookSelectedPrivacyLevel
        {
            set
            {
                if (ss.Facebook.selectedPrivacyLevel == value)
                    return;
                ss.Facebook.selectedPrivacyLevel = value;
                settingsChanged = true;
            }
            get { return ss.Facebook.selectedPrivacyLevel; }
        }

        /// <summary>
        /// String comparison is by value. Null and an empty string are treated as different, so
        /// switching between them marks a change.
        /// </summary>
        public string FacebookSelectedAccount
        {
            set
            {
                if (ss.Facebook.selectedAccount == value)
                    return;
                ss.Facebook.selectedAccount = value;
                settingsChanged = true;
            }
            get { return ss.Facebook.selectedAccount; }
        }

        //
        // FacebookStreaming
        //
        public List<AccessToken> FacebookStreamingAccessTokens
        {
            // A null list, or a missing stored list, leaves the stored tokens as they are and
            // marks nothing changed.
            set
            {
                if (value == null)
                    return;
                if (ss.FacebookStreaming.accessTokens == null)
                    return;
                // Replaces the whole stored list, so tokens left out of value are dropped.
                // settingsChanged is set even when the new list equals the old one, because no
                // comparison is made.
                ss.FacebookStreaming.accessTokens.Clear();
                foreach (var v in value)
                {
                    // Each token is copied into a new settings entry, so later edits to the
                    // caller's objects do not reach the stored settings.
                    AppSettings_AccessToken at = new AppSettings_AccessToken();
                    at.encryptedKey = v.encryptedkey;
                    at.encryptedSecret = v.encryptedSecret;
                    at.name = v.name;
                    at.displayName = v.displayName;
                    ss.FacebookStreaming.accessTokens.Add(at);
                }

                settingsChanged = true;
            }
            // Builds a fresh list on every read. Adding to or removing from the returned list
            // changes nothing that is stored, so callers must assign the list back to keep edits.
            // Gives an empty list when none is stored.
            get
            {
                List<AccessToken> copy = new List<AccessToken>();
                if (ss.FacebookStreaming.accessTokens != null)
                {
                    foreach (AppSettings_AccessToken at in ss.FacebookStreaming.accessTokens)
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
                if (ss.FacebookStreaming.bitrateKbps == value)
                    return;
                ss.FacebookStreaming.bitrateKbps = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.bitrateKbps; }
        }

        public int FacebookStreamingMaxBitrateKbps
        {
            get { return ss.FacebookStreaming.maxBitrateKbps; }
        }

        public int FacebookStreamingMaxBitrate60fpsKbps
        {
            get { return ss.FacebookStreaming.maxBitrate60fpsKbps; }
        }

        public VideoCapture_VidEncProfile FacebookStreamingMaxProfile
        {
            get { return ss.FacebookStreaming.maxProfile; }
        }

        /// <summary>
        /// Returns without storing anything while st is null, so the value is not kept and
        /// settingsChanged stays false.
        /// </summary>
        public VideoCapture_VidEncProfile FacebookStreamingVideoEncoderProfile
        {
            set
            {
                if (st == null)
                    return;
                if (value == ss.FacebookStreaming.videoEncoderProfileStreaming)
                    return;
                ss.FacebookStreaming.videoEncoderProfileStreaming = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.videoEncoderProfileStreaming; }
        }

        /// <summary>
        /// Does nothing while st is null. Otherwise the value is stored only when it differs from
        /// the current one.
        /// </summary>
        public bool FacebookStreamingUseConstantBitrate
        {
            set
            {
                if (st == null)
                    return;
                if (value == ss.FacebookStreaming.useConstantBitrate)
                    return;
                ss.FacebookStreaming.useConstantBitrate = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.useConstantBitrate; }
        }

        public VideoCapture_StreamingProtocol FacebookStreamingProtocol
        {
            set
            {
                if (ss.FacebookStreaming.streamingProtocol == value)
                    return;
                ss.FacebookStreaming.streamingProtocol = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.streamingProtocol; }
        }

        public bool FacebookStreamingAllowFullFrameRate
        {
            set
            {
                if (value == ss.FacebookStreaming.allowFullFrameRate)
                    return;
                ss.FacebookStreaming.allowFullFrameRate = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.allowFullFrameRate; }
        }

        public StreamingPrivacy FacebookStreamingPrivacy
        {
            set
            {
                if (ss.FacebookStreaming.privacy == value)
                    return;
                ss.FacebookStreaming.privacy = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.privacy; }
        }

        public bool FacebookStreamingArchive
        {
            set
            {
                if (ss.FacebookStreaming.archive == value)
                    return;
                ss.FacebookStreaming.archive = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.archive; }
        }

        public bool FacebookStreamingForceSquarePixels
        {
            set
            {
                if (ss.FacebookStreaming.forceSquarePixels == value)
                    return;
                ss.FacebookStreaming.forceSquarePixels = value;
                settingsChanged = true;
            }
            get { return ss.FacebookStreaming.forceSquarePixels; }
        }
        
        //
        // Twitter
        //
        public int TwitterSelectedProviderId
        {
            set
            {
                if (ss.Twitter.selectedProviderId == value)
                    return;
                ss.Twitter.selectedProviderId = value;
                settingsChanged = true;
            }
            get { return ss.Twitter.selectedProviderId; }
        }

        public string TwitterSelectedScreenName
        {
            set
            {
                if (ss.Twitter.selectedScreenName == value)
                    return;
                ss.Twitter.selectedScreenName = value;
                settingsChanged = true;
            }
            get { return ss.Twitter.selectedScreenName; }
        }

        /// <summary>
        /// Stored exactly as given. This setter does not check the size for range or sign.
        /// </summary>
        public int TwitterPreferredUploadChunkSizeInByte
        {
            set
            {
                if (ss.Twitter.preferredUploadChunkSizeInByte == value)
                    return;
                ss.Twitter.preferredUploadChunkSizeInByte = value;
                settingsChanged = true;
            }
            get { return ss.Twitter.preferredUploadChunkSizeInByte; }
        }

        public List<AccessToken> TwitterAccessTokens
        {
            // A null list, or a missing stored list, leaves the stored tokens untouched and marks
            // nothing changed.
            set
            {
                if (value == null)
                    return;
                if (ss.Twitter.accessTokens == null)
                    return;
                // Clears and refills the stored list, then always sets settingsChanged, even if
                // the content is the same.
                ss.Twitter.accessTokens.Clear();
                foreach (var v in value)
                {
                    // Only the key, the secret and the name are copied into the stored entry here.
                    AppSettings_AccessToken at = new AppSettings_AccessToken();
                    at.encryptedKey = v.encryptedkey;
                    at.encryptedSecret = v.encryptedSecret;
                    at.name = v.name;
                    ss.Twitter.accessTokens.Add(at);
                }

                settingsChanged = true;
            }
            // Returns a new list each time. Changes to it are not saved until it is assigned back.
            // Gives an empty list when none is stored.
            get
            {
                List<AccessToken> accessTokens = new List<AccessToken>();
                if (ss.Twitter.accessTokens != null)
                {
                    foreach (AppSettings_AccessToken sat in ss.Twitter.accessTokens)
                    {
                        accessTokens.Add(new AccessToken(sat.encryptedKey, sat.encryptedSecret, sat.name, sat.displayName));
                    }
                }
                return accessTokens;
            }
        }

        /// <summary>
        /// Kept as a raw string. It is not compiled or validated when it is set.
        /// </summary>
        public string TwitterPinRegex
        {
            set
            {
                if (ss.Twitter.pinRegEx == value)
                    return;
                ss.Twitter.pinRegEx = value;
                settingsChanged = true;
            }
            get { return ss.Twitter.pinRegEx; }
        }

        //
        // EMail
        //
        public int EMailSelectedProviderId
        {
            set
            {
                if (ss.Twitter.selectedProviderId == value)
                    return;
                ss.Twitter.selectedProviderId = value;
                settingsChanged = true;
            }
            get { return ss.Twitter.selectedProviderId; }
        }

        //
        // Streaming
        //
        public string StreamingSelectedScreenName
        {
            set
            {
                if (ss.Streaming.selectedScreenName == value)
                    return;
                ss.Streaming.selectedScreenName = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.selectedScreenName; }
        }

        public GameCapture_StreamingProvider StreamingSelectedProvider
        {
            set
            {
                if (ss.Streaming.selectedProvider == value)
                    return;
                ss.Streaming.selectedProvider = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.selectedProvider; }
        }

        /// <summary>
        /// Routes one bitrate to the property of the given provider, so that provider's own
        /// equality check decides whether settingsChanged is set. Invalid, and any value not
        /// listed, stores nothing.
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
        /// Reads the stored bitrate of the given provider. Invalid and any value not listed give 0,
        /// so callers must treat 0 as "no provider" rather than as a real rate.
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
        /// Bitrate of the provider in StreamingSelectedProvider, looked up anew on every read, so
        /// changing the selection changes this value without any copy to update.
        /// </summary>
        public int StreamingBitrateKbps
        {
            get
            { 
                return GetStreamingBitrateKbps(StreamingSelectedProvider);
            }
        }

        /// <summary>
        /// Upper bitrate limit of the given provider. These limits are read-only here and are never
        /// marked as changed. Invalid and unknown providers give 0.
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
        /// Bitrate limit of the given provider when streaming at 60 fps, kept apart from the
        /// general limit. Invalid and unknown providers give 0.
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
        /// Invalid and any provider not listed give false, so full frame rate is never allowed
        /// without a known provider.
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
        /// Invalid and unknown providers give Profile_Invalid, which callers can test to tell that
        /// no limit applies.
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
        /// Invalid and unknown providers fall back to RTMP_libRTMP instead of a marker value, so
        /// callers always get a usable protocol.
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
        /// Despite the name, this returns each provider's chosen video encoder profile, not its max
        /// profile. Invalid and unknown providers give Profile_720.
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
        /// Only TwitchTV and RestreamIo keep a selected server URL. Every other provider gives an
        /// empty string, not null.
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
        /// For providers other than TwitchTV and RestreamIo the call is ignored and nothing is
        /// stored or marked changed.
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
        /// Encoder profile of the currently selected provider, resolved on every read.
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
                if (ss.Streaming.privacy == value)
                    return;
                ss.Streaming.privacy = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.privacy; }
        }

        /// <summary>
        /// Stored in milliseconds exactly as given. Zero and negative values are not rejected.
        /// </summary>
        public int StreamingDelayStreamMs
        {
            set
            {
                if (ss.Streaming.delayStreamMs == value)
                    return;
                ss.Streaming.delayStreamMs = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.delayStreamMs; }
        }

        public bool StreamingRecording
        {
            set
            {
                if (ss.Streaming.recordStream == value)
                    return;
                ss.Streaming.recordStream = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.recordStream; }
        }

        /// <summary>
        /// Only stores the value when it differs from the current one, which is the same rule as
        /// the early return used in the other setters.
        /// </summary>
        public ES_VIDEO_DECODER_MODE StreamingVideoDecoderMode
        {
            set
            {
                if (ss.Streaming.videoDecoderMode != value)
                {
                    ss.Streaming.videoDecoderMode = value;
                    settingsChanged = true;
                }
            }
            get { return ss.Streaming.videoDecoderMode; }
        }

        public VIDEO_CAPTURE_VID_ENC_MODE StreamingVideoEncoderMode
        {
            set
            {
                if (ss.Streaming.videoEncoderMode == value)
                    return;
                ss.Streaming.videoEncoderMode = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.videoEncoderMode; }
        }

        /// <summary>
        /// Stored exactly as given. It is not checked against the number of GPUs present.
        /// </summary>
        public int StreamingVideoEncoderGpuIndex
        {
            set
            {
                if (ss.Streaming.videoEncoderGpuIndex == value)
                    return;
                ss.Streaming.videoEncoderGpuIndex = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.videoEncoderGpuIndex; }
        }

        public int StreamingVideoEncoderQuality
        {
            set
            {
                if (ss.Streaming.videoEncoderQuality == value)
                    return;
                ss.Streaming.videoEncoderQuality = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.videoEncoderQuality; }
        }

        /// <summary>
        /// Stored on its own, with no check that it is at least StreamingVideoEncoderQuality.
        /// </summary>
        public int StreamingVideoEncoderMaxQuality
        {
            set
            {
                if (ss.Streaming.videoEncoderMaxQuality == value)
                    return;
                ss.Streaming.videoEncoderMaxQuality = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.videoEncoderMaxQuality; }
        }

        public VideoCapture_AudEncProvider StreamingAudioEncoderProvider
        {
            set
            {
                if (ss.Streaming.audioEncoderProvider == value)
                    return;
                ss.Streaming.audioEncoderProvider = value;
                settingsChanged = true;
            }
            get { return ss.Streaming.audioEncoderProvider; }
        }
    }
}
