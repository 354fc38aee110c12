/*
 * Groups the XML-serializable settings sections for the streaming providers (Restream, Twitch,
 * custom RTMP, Ustream, Dailymotion), for Twitter and generic streaming, and for email, LED
 * animations, webcam, gain controls and browser and text overlays. Each class maps its public
 * fields to XML element names through attributes. Field initializers supply the values a fresh
 * instance starts with. Each Validate method reads only its own fields and rewrites out-of-range
 * or unusable values in place, so it can be run on any instance to bring it back into bounds. No
 * class here calls another's methods, so the sections can be validated in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using System.Windows.Forms;
using Obvoto.BaseClasses.Localization;


namespace GameCapture
{
    /// <summary>
    /// Settings for Restream; the bitrate cap depends on allowFullFrameRate, and the caps
    /// themselves are readonly so XmlSerializer neither writes nor reads them.
    /// </summary>
    [XmlRoot("RestreamIo")]
    public class AppSettings_Streaming_RestreamIo : AppSettingsBase
    {
        /// <summary>
        /// Stored tokens; Validate drops null entries and entries whose encryptedKey is empty.
        /// </summary>
        [XmlArray("AccessTokens"), XmlArrayItem("Token")]
        public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

        /// <summary>
        /// With DefaultValue, XmlSerializer leaves the element out when the value equals 2500, and
        /// a missing element leaves the initializer's 2500 in place.
        /// </summary>
        [XmlElement("BitrateKbps"), DefaultValue(2500)]
        public int bitrateKbps = 2500;
        /// <summary>
        /// Lower bound Validate applies in both frame-rate modes.
        /// </summary>
        public readonly int minBitrateKbps = 500;
        /// <summary>
        /// Upper bound used when allowFullFrameRate is false.
        /// </summary>
        public readonly int maxBitrateKbps = 8000;
        /// <summary>
        /// Upper bound used when allowFullFrameRate is true; it is above maxBitrateKbps, so full
        /// frame rate allows 2000 Kbps more here.
        /// </summary>
        public readonly int maxBitrate60fpsKbps = 10000;
        /// <summary>
        /// Has no Xml attribute but is public and writable, so XmlSerializer still persists it
        /// under its field name.
        /// </summary>
        public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_1080;

        [XmlElement( "VideoEncProfile" )]
        public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_720;

        [XmlElement("StreamingFramework")]
        public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

        [XmlElement("ConstantBitrate")]
        public bool useConstantBitrate = true;

        [XmlElement("AllowFullFrameRate")]
        public bool allowFullFrameRate = true;

        [XmlElement("SelectedServerUrl")]
        public string selectedServerUrl = "";

        [XmlArray("CustomServers"), XmlArrayItem("Server")]
        public List<StreamingServer> customServers = new List<StreamingServer>();

        public AppSettings_Streaming_RestreamIo()
        {
        }

        /// <summary>
        /// Clamps the bitrate to the range for the current frame-rate mode, then filters the token
        /// list; nothing is returned, the fields are changed in place.
        /// </summary>
        public void Validate()
        {
            // Lower bound first: 300 becomes 500, and since 500 is below both caps the upper
            // checks leave it alone.
            if (bitrateKbps < minBitrateKbps)
            {
                bitrateKbps = minBitrateKbps;
            }

            // Picks the cap by mode: 9000 stays 9000 with full frame rate (cap 10000) but becomes
            // 8000 without it.
            if (allowFullFrameRate)
            {
                if (bitrateKbps > maxBitrate60fpsKbps)
                {
                    bitrateKbps = maxBitrate60fpsKbps;
                }
            }
            else
            {
                if (bitrateKbps > maxBitrateKbps)
                {
                    bitrateKbps = maxBitrateKbps;
                }
            }

            // A null list is left as null rather than replaced.
            if (accessTokens != null)
            {
                // RemoveAll keeps the order of the surviving tokens.
                accessTokens.RemoveAll(delegate(AppSettings_AccessToken accessToken)
                {
                    if (accessToken == null)
                    {
                        return true;
                    }
                    if (accessToken.encryptedKey.Length <= 0)
                    {
                        return true;
                    }
                    return false;
                });
            }
        }
    }

    /// <summary>
    /// Twitter settings; Validate filters tokens and caps the upload chunk size.
    /// </summary>
    [XmlRoot("Twitter")]
    public class AppSettings_Twitter : AppSettingsBase
    {
        [XmlElement("SelectedProviderId")]
        public int selectedProviderId = -1;

        [XmlElement("SelectedScreenName")]
        public string selectedScreenName = "";

        /// <summary>
        /// Captures exactly seven digits between code tags into the named group pin.
        /// </summary>
        [XmlElement("PinRegEx")]
        public string pinRegEx = @"<code>(?<pin>[0-9]{7})</code>";

        [XmlElement("AccessToken")]
        public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

        /// <summary>
        /// Initialized to -1; Validate only caps this value from above, so -1 and other negatives
        /// pass through unchanged.
        /// </summary>
        [XmlElement("ChunkSizeInByte")]
        public int preferredUploadChunkSizeInByte = -1;

        public AppSettings_Twitter()
        {
        }

        /// <summary>
        /// Filters tokens and then caps the chunk size; the two steps are independent.
        /// </summary>
        public void Validate()
        {
            if (accessTokens != null)
            {
                // Unlike the streaming sections, a token here must have both a non-empty
                // encryptedKey and a non-empty encryptedSecret to stay.
                accessTokens.RemoveAll(delegate(AppSettings_AccessToken accessToken)
                {
                    if (accessToken == null)
                    {
                        return true;
                    }
                    if (accessToken.encryptedKey.Length <= 0)
                    {
                        return true;
                    }
                    if (accessToken.encryptedSecret.Length <= 0)
                    {
                        return true;
                    }
                    return false;
                });
            }

            // clamp chunk size value to a maximum of 1Mb
            preferredUploadChunkSizeInByte = Math.Min(1024 * 1024, preferredUploadChunkSizeInByte);
        }
    }

    /// <summary>
    /// General streaming options shared across providers: privacy, delay, recording, encoder and
    /// decoder choices.
    /// </summary>
    [XmlRoot("Streaming")]
    public class AppSettings_Streaming : AppSettingsBase
    {
        [XmlElement("SelectedScreenName")]
        public string selectedScreenName = "";

        [XmlElement("SelectedProvider")]
        public GameCapture_StreamingProvider selectedProvider = GameCapture_StreamingProvider.TwitchTV;

        [XmlElement("Privacy")]
        public StreamingPrivacy privacy = StreamingPrivacy.Public;

        [XmlElement("DelayStreamMs")]
        public int delayStreamMs = 0;

        [XmlElement("RecordStream")]
        public bool recordStream = false;

        [XmlElement("UseHardwareAcceleration")]
        public bool hardwareUseAcceleration = false;

        [XmlElement("VideoEncoderMode")]
        public VIDEO_CAPTURE_VID_ENC_MODE videoEncoderMode = VIDEO_CAPTURE_VID_ENC_MODE.VID_ENC_LOWLATENCY;

        /// <summary>
        /// The default of 0 is not changed by Validate.
        /// </summary>
        [XmlElement("VideoEncoderGpuIndex")]
        public int videoEncoderGpuIndex = 0;  // 0 == default for current video enc mode

        [XmlElement("VideoDecoderMode")]
        public ES_VIDEO_DECODER_MODE videoDecoderMode = ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_SLOW_QUEUE;

        [XmlElement("VideoEncoderQuality")]
        public int videoEncoderQuality = 5;

        /// <summary>
        /// Upper limit for videoEncoderQuality; Validate keeps it within 0 to 15.
        /// </summary>
        [XmlElement("VideoEncoderMaxQuality")]
        public int videoEncoderMaxQuality = 5;

        [XmlElement("VideoEncoderMaxQualitySet")]
        public bool videoEncoderMaxQualitySet = false;

        [XmlElement("AudioEncoderProvider")]
        public VideoCapture_AudEncProvider audioEncoderProvider = VideoCapture_AudEncProvider.McFhg;

        [XmlElement("TransferDataOnGpu")]
        public bool transferDataOnGpu = true;

        /// <summary>
        /// The XML element name differs from the field name, so older files that used a different
        /// element fall back to the initializer's true.
        /// </summary>
        [XmlElement("Allow1080p60WithStreamCommand_v2")]
        public bool allow1080p60WithStreamCommand = true;

        [XmlElement("VideoEncoderParameters")]
        public string videoEncoderParameters = "";

        [XmlElement("ShowAllVideoEncoders")]
        public bool showAllVideoEncoders = false;

        public AppSettings_Streaming()
        {
        }

        /// <summary>
        /// Clamps the delay, then the maximum quality, then the quality against that maximum.
        /// </summary>
        public void Validate()
        {
            // A negative delay becomes 0; there is no upper limit.
            if (delayStreamMs < 0)
            {
                delayStreamMs = 0;
            }

            // The maximum is clamped before the quality check so the quality is compared with a
            // bounded value: max 30 and quality 20 give max 15 and quality 15.
            if (videoEncoderMaxQuality < 0)
                videoEncoderMaxQuality = 0;
            if (videoEncoderMaxQuality > 15)
                videoEncoderMaxQuality = 15;

            // A quality of -3 with a maximum of 5 becomes 0 and then passes the cap check.
            if (videoEncoderQuality < 0)
            {
                videoEncoderQuality = 0;
            }

            if (videoEncoderQuality > videoEncoderMaxQuality)
            {
                videoEncoderQuality = videoEncoderMaxQuality;
            }
        }
    }

    /// <summary>
    /// Twitch settings; both bitrate caps are 8000, so allowFullFrameRate does not change the
    /// clamped bitrate.
    /// </summary>
    [XmlRoot("Twitch")]
    public class AppSettings_Twitch : AppSettingsBase
    {
        [XmlElement("SelectedServerUrl")]
        public string selectedServerUrl = "";

        [XmlElement("StatusText")]
        public string statusText = "";

        /// <summary>
        /// Saved status text entries, each written as a String element.
        /// </summary>
        [XmlArray("AutoCompleteStatusText"), XmlArrayItem("String")]
        public List<string> autoCompleteStatusText = new List<string>();

        [XmlElement("UseOauthLogin")]
        public bool useOauthLogin = true;

        [XmlArray("AccessTokens"), XmlArrayItem("Token")]
        public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

        [XmlArray("CustomServers"), XmlArrayItem("Server")]
        public List<StreamingServer> customServers = new List<StreamingServer>();

        /// <summary>
        /// Written under the element name SelectedScreenName; with DefaultValue("") the element is
        /// left out on save while the value is empty.
        /// </summary>
        [XmlElement("SelectedScreenName"), DefaultValue("")]
        public string selectedScreenNameOld = "";

        [XmlElement("BitrateKbps"), DefaultValue(2500)]
        public int bitrateKbps = 2500;
        public readonly int minBitrateKbps = 500;
        public readonly int maxBitrateKbps = 8000;
        /// <summary>
        /// Equal to maxBitrateKbps, so both branches of the frame-rate check use the same cap.
        /// </summary>
        public readonly int maxBitrate60fpsKbps = 8000;
        public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_1080;

        [XmlElement("ConstantBitrate")]
        public bool useConstantBitrate = true;

        [XmlElement("StreamingFramework")]
        public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

        [XmlElement("VideoEncProfile")]
        public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_1080;


        /// <summary>
        /// Static, so XmlSerializer ignores it; it is the fallback Validate restores: six digits
        /// anywhere in the text.
        /// </summary>
        public static readonly string default2faRegex = @"\d{6}";
        [XmlElement("TFARegEx")]
        public string tfaRegEx = default2faRegex;

        [XmlElement("AllowFullFrameRate")]
        public bool allowFullFrameRate = true;

        /// <summary>
        /// Sets statusText from the localized string table, replacing the empty initializer before
        /// any deserialized value is applied.
        /// </summary>
        public AppSettings_Twitch()
        {
            statusText = Loc.GetString("STRING_TWITCH_CHANNEL_STATUS_TEXT_DEFAULT");
        }

        /// <summary>
        /// Clamps the bitrate, filters tokens, then makes sure tfaRegEx is a non-empty pattern that
        /// compiles.
        /// </summary>
        public void Validate()
        {
            if (bitrateKbps < minBitrateKbps)
            {
                bitrateKbps = minBitrateKbps;
            }
            
            // Both caps are 8000 here, so a bitrate of 9000 becomes 8000 in either mode.
            if (allowFullFrameRate)
            {
                if (bitrateKbps > maxBitrate60fpsKbps)
                {
                    bitrateKbps = maxBitrate60fpsKbps;
                }
            }
            else
            {
                if (bitrateKbps > maxBitrateKbps)
                {
                    bitrateKbps = maxBitrateKbps;
                }
            }

            // Tokens stay only if non-null with a non-empty encryptedKey.
            if (accessTokens != null)
            {
                accessTokens.RemoveAll(delegate(AppSettings_AccessToken accessToken)
                {
                    if (accessToken == null)
                    {
                        return true;
                    }
                    if (accessToken.encryptedKey.Length <= 0)
                    {
                        return true;
                    }
                    return false;
                });
            }

            // Catches both null and empty values; the compile test below would otherwise see them
            // as valid patterns.
            if (string.IsNullOrEmpty(tfaRegEx))
            {
                // Default to existing behavior if a user has no setting yet
                tfaRegEx = default2faRegex;
            }

            // test if regex pattern is valid to avoid exceptions down the road
            try
            {
                // Only the construction matters: an unparsable pattern such as an unmatched
                // opening parenthesis throws, and the catch resets the field to default2faRegex.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(tfaRegEx);
            }
            catch
            {
                // Ignore errors, can happen if persisted regex pattern is wrong
                tfaRegEx = default2faRegex;
            }
        }
    }

    /// <summary>
    /// Custom RTMP settings; unlike the other providers, both bitrate caps here are serialized
    /// fields, so they can be changed through the XML.
    /// </summary>
    [XmlRoot("CustomRtmp")]
    public class AppSettings_Streaming_CustomRtmp : AppSettingsBase
    {
        [XmlElement("SelectedServerUrl")]
        public string selectedServerUrl = "";

        [XmlArray("AccessTokens"), XmlArrayItem("Token")]
        public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

        [XmlElement("BitrateKbps"), DefaultValue(2500)]
        public int bitrateKbps = 2500;
        /// <summary>
        /// The lower bound is readonly and not persisted.
        /// </summary>
        public readonly int minBitrateKbps = 500;

        [XmlElement("MaxBitrateKbps")]
        public int maxBitrateKbps = 8000;

        /// <summary>
        /// Validate places no upper limit on this value.
        /// </summary>
        [XmlElement("MaxBitrate60fpsKbps")]
        public int maxBitrate60fpsKbps = 10000;

        public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_1080;

        [XmlElement("VideoEncProfile")]
        public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_1080;

        [XmlElement("StreamingFramework")]
        public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

        [XmlElement("ConstantBitrate")]
        public bool useConstantBitrate = true;

        [XmlElement("AllowFullFrameRate")]
        public bool allowFullFrameRate = true;

        public AppSettings_Streaming_CustomRtmp()
        {
        }

        /// <summary>
        /// Caps maxBitrateKbps, then clamps the bitrate, then filters tokens.
        /// </summary>
        public void Validate()
        {
            // limit to absolute maximum of 100000Kbps
            if (maxBitrateKbps > 100000)
            {
                // Only maxBitrateKbps has this cap; maxBitrate60fpsKbps is used as stored.
                maxBitrateKbps = 100000;
            }

            // The lower bound is applied before the cap, so a stored cap below 500 wins: cap 300
            // with full frame rate off turns 2500 into 500 and then 300.
            if (bitrateKbps < minBitrateKbps)
            {
                bitrateKbps = minBitrateKbps;
            }

            // Full frame rate uses maxBitrate60fpsKbps, off uses maxBitrateKbps.
            if (allowFullFrameRate)
            {
                if (bitrateKbps > maxBitrate60fpsKbps)
                {
                    bitrateKbps = maxBitrate60fpsKbps;
                }
            }
            else
            {
                if (bitrateKbps > maxBitrateKbps)
                {
                    bitrateKbps = maxBitrateKbps;
                }
            }

            if (accessTokens != null)
            {
                // This filter checks encryptedSecret instead of encryptedKey, so a token with only
                // a key is removed.
                accessTokens.RemoveAll(delegate(AppSettings_AccessToken accessToken)
                {
                    if (accessToken == null)
                    {
                        return true;
                    }
                    if (accessToken.encryptedSecret.Length <= 0)
                    {
                        return true;
                    }
                    return false;
                });
            }
        }
    }

    /// <summary>
    /// Ustream settings; full frame rate defaults to off and both caps are 8000.
    /// </summary>
    [XmlRoot("Ustream")]
    public class AppSettings_Streaming_Ustream : AppSettingsBase
    {
        [XmlElement("SelectedServerUrl")]
        public string selectedServerUrl = "";

        [XmlArray("AccessTokens"), XmlArrayItem("Token")]
        public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

        [XmlElement("BitrateKbps"), DefaultValue(2500)]
        public int bitrateKbps = 2500;
        public readonly int minBitrateKbps = 500;
        public readonly int maxBitrateKbps = 8000;
        public readonly int maxBitrate60fpsKbps = 8000;
        public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_1080;

        [XmlElement("VideoEncProfile")]
        public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_1080;

        [XmlElement("StreamingFramework")]
        public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

        [XmlElement("ConstantBitrate")]
        public bool useConstantBitrate = true;

        [XmlElement("AllowFullFrameRate")]
        public bool allowFullFrameRate = false;

        public AppSettings_Streaming_Ustream()
        {
        }

        /// <summary>
        /// Same steps as the other fixed-cap providers: lower bound 500, cap 8000 in either mode,
        /// then filter tokens without a key.
        /// </summary>
        public void Validate()
        {
            if (bitrateKbps < minBitrateKbps)
            {
                bitrateKbps = minBitrateKbps;
            }

            if (allowFullFrameRate)
            {
                if (bitrateKbps > maxBitrate60fpsKbps)
                {
                    bitrateKbps = maxBitrate60fpsKbps;
                }
            }
            else
            {
                if (bitrateKbps > maxBitrateKbps)
                {
                    bitrateKbps = maxBitrateKbps;
                }
            }

            // Null entries and entries with an empty encryptedKey are removed.
            if (accessTokens != null)
            {
                accessTokens.RemoveAll(delegate(AppSettings_AccessToken accessToken)
                {
                    if (accessToken == null)
                    {
                        return true;
                    }
                    if (accessToken.encryptedKey.Length <= 0)
                    {
                        return true;
                    }
                    return false;
                });
            }
        }
    }

    /// <summary>
    /// Dailymotion settings with the lowest limits in this group: bitrate at most 5000 and a 720
    /// profile.
    /// </summary>
    [XmlRoot("Dailymotion")]
    public class AppSettings_Streaming_Dailymotion : AppSettingsBase
    {
        [XmlElement("SelectedServerUrl")]
        public string selectedServerUrl = "";

        [XmlArray("AccessTokens"), XmlArrayItem("Token")]
        public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

        [XmlElement("BitrateKbps"), DefaultValue(2500)]
        public int bitrateKbps = 2500;
        public readonly int minBitrateKbps = 500;
        /// <summary>
        /// Both caps are 5000, so a bitrate of 6000 becomes 5000 whatever allowFullFrameRate is.
        /// </summary>
        public readonly int maxBitrateKbps = 5000;
        public readonly int maxBitrate60fpsKbps = 5000;
        public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_720;

        [XmlElement("VideoEncProfile")]
        public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_720;

        [XmlElement("StreamingFramework")]
        public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

        [XmlElement("ConstantBitrate")]
        public bool useConstantBitrate = true;

        /// <summary>
        /// Starts from the shared default category id, and Validate restores that default when the
        /// value is null or empty.
        /// </summary>
        [XmlElement("CategoryId")]
        public string categoryId = GameCaptureGlobals.DAILYMOTION_DEFAULT_CATEGORY_ID;

        [XmlElement("AllowFullFrameRate")]
        public bool allowFullFrameRate = false;

        public AppSettings_Streaming_Dailymotion()
        {
        }

        /// <summary>
        /// Clamps the bitrate, restores an empty category, then filters tokens.
        /// </summary>
        public void Validate()
        {
            if (bitrateKbps < minBitrateKbps)
            {
                bitrateKbps = minBitrateKbps;
            }

            if (allowFullFrameRate)
            {
                if (bitrateKbps > maxBitrate60fpsKbps)
                {
                    bitrateKbps = maxBitrate60fpsKbps;
                }
            }
            else
            {
                if (bitrateKbps > maxBitrateKbps)
                {
                    bitrateKbps = maxBitrateKbps;
                }
            }

            // A null or empty category id is replaced; any other text is kept as it is, without
            // checking.
            if (string.IsNullOrEmpty(categoryId)) categoryId = GameCaptureGlobals.DAILYMOTION_DEFAULT_CATEGORY_ID;

            if (accessTokens != null)
            {
                accessTokens.RemoveAll(delegate(AppSettings_AccessToken accessToken)
                {
                    if (accessToken == null)
                    {
                        return true;
                    }
                    if (accessToken.encryptedKey.Length <= 0)
                    {
                        return true;
                    }
                    return false;
                });
            }
        }
    }

    /// <summary>
    /// Email section holding only the selected provider id; Validate changes nothing.
    /// </summary>
    [XmlRoot("EMail")]
    public class AppSettings_EMail : AppSettingsBase
    {
        [XmlElement("SelectedProviderId")]
        public int selectedProviderId = -1;

        public AppSettings_EMail()
        {
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// LED animation section with a single flag; Validate changes nothing.
    /// </summary>
    [XmlRoot("LEDAnimations")]
    public class AppSettings_LEDAnimations : AppSettingsBase
    {
        [XmlElement("PlayApplicationAnimations")]
        public bool playApplicationAnimations = true;

        public AppSettings_LEDAnimations()
        {
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// Webcam settings; Validate bounds height and maxVideoHeight.
    /// </summary>
    [XmlRoot("Webcam")]
    public class AppSettings_Webcam : AppSettingsBase
    {
        [XmlElement("SelectedDeviceId")]
        public string selectedDeviceId = "";

        /// <summary>
        /// Validate keeps this within 0 to 1.
        /// </summary>
        [XmlElement("Height")]
        public float height = 0.25f;

        [XmlElement("DelayOffsetMs")]
        public int delayOffsetMs = 0;

        [XmlElement("EnableSoftwareDevices")]
        public bool enableSoftwareDevices = false;

        /// <summary>
        /// Unsigned, so it cannot be negative; Validate raises it to at least 280 and sets no upper
        /// bound.
        /// </summary>
        [XmlElement("maxVideoHeight")]
        public uint maxVideoHeight = 720;

        /// <summary>
        /// Stored as an int rather than a bool; Validate does not check these three values.
        /// </summary>
        [XmlElement("UseCacheForPreview")]
        public int useCacheForPreview = 0;

        [XmlElement("UseCacheForStreaming")]
        public int useCacheForStreaming = 1;

        [XmlElement("UseCacheForExport")]
        public int useCacheForExport = 1;

        public AppSettings_Webcam()
        {
        }

        /// <summary>
        /// Clamps height to the closed range 0 to 1 and sets a floor on maxVideoHeight.
        /// </summary>
        public void Validate()
        {
            // A height of -0.5 becomes 0 and one of 1.3 becomes 1; values inside the range are
            // kept.
            if (height < 0)
            {
                height = 0;
            }
            if (height > 1)
            {
                height = 1;
            }

            // A stored 240 becomes 280; 720 is kept.
            maxVideoHeight = Math.Max(280, maxVideoHeight);
        }
    }

    /// <summary>
    /// Display modes for three volume controls; each defaults to the image mode, and Validate
    /// changes nothing.
    /// </summary>
    [XmlRoot("GainControls")]
    public class AppSettings_GainControls : AppSettingsBase
    {
        [XmlElement("GameVolumeMode")]
        public CircularImageTrackBar.CenterDisplayMode GameVolumeMode = CircularImageTrackBar.CenterDisplayMode.CenterDisplay_Image;
        [XmlElement("DubbingVolumeMode")]
        public CircularImageTrackBar.CenterDisplayMode DubbingVolumeMode = CircularImageTrackBar.CenterDisplayMode.CenterDisplay_Image;
        [XmlElement("VAVolumeMode")]
        public CircularImageTrackBar.CenterDisplayMode VAVolumeMode = CircularImageTrackBar.CenterDisplayMode.CenterDisplay_Image;

        public AppSettings_GainControls()
        {
        }

        public void Validate()
        {
        }
    }

    /// <summary>
    /// Browser overlay settings: last folder used, remembered URLs and the size limits.
    /// </summary>
    [XmlRoot("BrowserOverlays")]
    public class AppSettings_BrowserOverlays : AppSettingsBase
    {
        [XmlElement("LastDirectory")]
        public string lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);

        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        [XmlArray("AutoCompleteUrls"), XmlArrayItem("Url")]
        public string[] autoCompleteUrls = new string[0];

        [XmlElement("BrowserMaxSizeX")]
        public uint maxSizeX = 1920;
        [XmlElement("BrowserMaxSizeY")]
        public uint maxSizeY = 1080;

        /// <summary>
        /// The element names carry a suffix, so values saved under other element names are not read
        /// into these fields.
        /// </summary>
        [XmlElement("BrowserMinSizeX_2")]
        public uint minSizeX = 32;
        [XmlElement("BrowserMinSizeY_2")]
        public uint minSizeY = 32;

        public AppSettings_BrowserOverlays()
        {
        }

        /// <summary>
        /// Restores an empty folder, then orders the size limits so that 1 &lt;= min &lt;= max on
        /// each axis.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(this.lastDirectory))
            {
                this.lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Favorites);
            }

            // The maximum is raised first to at least the minimum and to at least 1: max 16 with
            // min 32 gives 32, and max 0 with min 0 gives 1.
            maxSizeX = Math.Max(Math.Max(maxSizeX, minSizeX), 1);
            maxSizeY = Math.Max(Math.Max(maxSizeY, minSizeY), 1);

            // After the step above max is never below min, so this only lifts a 0 minimum to 1,
            // keeping min no greater than max.
            minSizeX = Math.Max(Math.Min(maxSizeX, minSizeX), 1);
            minSizeY = Math.Max(Math.Min(maxSizeY, minSizeY), 1);
        }
    }

    /// <summary>
    /// Text overlay settings: last folder used and the saved overlay history.
    /// </summary>
    [XmlRoot("TextOverlays")]
    public class AppSettings_TextOverlays : AppSettingsBase
    {
        [XmlElement("LastDirectory")]
        public string lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        [XmlArray("HistoryTextOverlays"), XmlArrayItem("Data")]
        public string[] historyTextOverlays = new string[0];

        public AppSettings_TextOverlays()
        {
        }

        /// <summary>
        /// Restores the Personal folder when lastDirectory is null or empty; the history array is
        /// not checked.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(this.lastDirectory))
            {
                this.lastDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }
    }

}
