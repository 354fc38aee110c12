/*
 * Defines the XML-stored settings for YouTube uploads, YouTube streaming, Facebook account options
 * and Facebook streaming, plus plain record types for stored access tokens and per-device input
 * gain. Each settings class is read and written as its own root element, and its Validate method
 * repairs values after loading. Upload chunk sizes are aligned to 256 KiB. Streaming bitrates are
 * clamped to per-service bounds chosen by the full-frame-rate flag. An empty YouTube category
 * falls back to a global default. Token lists lose entries that have no key. The bitrate limits
 * are readonly fields, so the serializer skips them and they keep their coded values.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using Obvoto.VideoCapture;

namespace GameCapture
{
	[XmlRoot("YouTube")]
	public class AppSettings_YouTube : Settings<AppSettings_YouTube>
	{
		[XmlElement("SelectedAccount")]
		public string selectedAccount = "";

		[XmlElement("SelectedCategory")]
		public string selectedCategory = GameCaptureGlobals.YOUTUBE_DEFAULT_CATEGORY;
	
		[XmlElement("Tags")]
		public string tags = "";

		[XmlElement("PrivateFlag")]
		public bool privateFlag = false;

		[XmlElement("AddToObvotoGaming")]
		public bool addToObvotoGaming = true;

		/// <summary>
		/// The default 1&lt;&lt;20 is 1048576 bytes, exactly four 256 KiB units, so Validate leaves
		/// it unchanged.
		/// </summary>
		[XmlElement("ChunkSizeBytes")]
		public int chunkSizeBytes = 1<<20;

		public void Validate()
		{
			while (selectedCategory.Length <= 0) selectedCategory = GameCaptureGlobals.YOUTUBE_DEFAULT_CATEGORY;
			while (chunkSizeBytes < 256 * 1024) chunkSizeBytes = 256 * 1024;
			// After values below 262144 are raised to that floor, this rounds down to a multiple
			// of 262144: 700000 loses 175712 and becomes 524288.
			chunkSizeBytes -= chunkSizeBytes % (256 * 1024);
		}
	}



	/// <summary>
	/// Stored as Token items in both streaming token lists; their Validate methods remove any token
	/// that is null or whose encryptedKey is empty.
	/// </summary>
	[XmlRoot("AccessToken")]
	public class AppSettings_AccessToken
	{
		[XmlElement("Key")]
		public string encryptedKey = "";

		[XmlElement("Secret")]
		public string encryptedSecret = "";

		[XmlElement("Name")]
		public string name = "";

		[XmlElement("DisplayName")]
		public string displayName = "";
	}



	/// <summary>
	/// Pairs a device id with a gain in whole decibels; nothing shown range-checks it.
	/// </summary>
	[XmlRoot("InputGain")]
	public class AppSettings_InputGain
	{
		[XmlElement("DeviceId")]
		public string deviceId = "";

		[XmlElement("GainDb")]
		public int inputGainDb = 0;
	}



	[XmlRoot("YouTubeStreaming")]
	public class AppSettings_YouTubeStreaming : Settings<AppSettings_YouTubeStreaming>
	{
		[XmlArray("NewApiAccessTokens")]
		[XmlArrayItem("Token")]
		public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();



		/// <summary>
		/// The named group Pin captures two four-character runs of letters, digits, '-', '/' or '_'
		/// joined by a hyphen with optional spaces, for example AB12 - cd34. The optional groups
		/// around it let the match also take in surrounding text that contains &gt; and &lt;
		/// characters.
		/// </summary>
		[XmlElement("AuthCodePinRegEx")]
		public string authCodeRegEx = "[\\s]*(.*?[>].+?[<].*?)*[\\s]*(?<Pin>[0-9a-zA-Z-/_]{4}[ ]*[\\-][ ]*[0-9a-zA-Z-/_]{4})[\\s]*(.*?[>].+?[<].*?)*[\\s]*";



		[XmlElement("UseMonitorStream")]
		public bool useMonitorStream = true;

		[XmlElement("StreamingFramework")]
		public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

		[XmlElement("CategoryId")]
		public string categoryId = GameCaptureGlobals.YOUTUBE_DEFAULT_CATEGORY_ID;

		[XmlElement("TransitionDurationMs")]
		public int transitionDurationMs = -1;

		[XmlElement("BitrateKbps")]
		public int bitrateKbps = 2500;	//bitrate used for encoding
		/// <summary>
		/// XmlSerializer skips public readonly fields, so these limits are never read from the
		/// file. maxProfile below is writable and has no attribute, so it is stored under its field
		/// name.
		/// </summary>
		public readonly int minBitrateKbps = 500; //min iBitrate Kbps according to youtube
		public readonly int maxBitrateKbps = 8000; //max iBitrate Kbps according to youtube
		public readonly int maxBitrate60fpsKbps = 10000; //max iBitrate Kbps according to youtube
		public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_1080; 

		[XmlElement("ConstantBitrate")]
		public bool useConstantBitrate = true;

		[XmlElement("VideoEncProfile")]
		public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_1080;

		[XmlElement("AllowFullFrameRate")]
		public bool allowFullFrameRate = true;

		public void Validate()
		{
			// Raise the bitrate to the 500 minimum, then cap it at 10000 when full frame rate is
			// allowed or at 8000 otherwise: 9000 survives only when allowFullFrameRate is true.
			while (bitrateKbps < minBitrateKbps)
				bitrateKbps = minBitrateKbps;
			if (allowFullFrameRate)
			{
				if (bitrateKbps > maxBitrate60fpsKbps)
					bitrateKbps = maxBitrate60fpsKbps;
			}
			else
			{
				if (bitrateKbps > maxBitrateKbps)
					bitrateKbps = maxBitrateKbps;
			}

			if (String.IsNullOrEmpty(categoryId))
				categoryId = GameCaptureGlobals.YOUTUBE_DEFAULT_CATEGORY_ID;

			if (accessTokens != null)
			{
				// Drops null entries and entries with an empty encrypted key; List.RemoveAll keeps
				// the remaining tokens in their order.
				accessTokens.RemoveAll((accessToken) =>
				{
					if ((accessToken == null) ||
						(accessToken.encryptedKey.Length <= 0))
					{
						return true;
					}
					else
					{
						return false;
					}
				});
			}
		}
	}



	[XmlRoot("Facebook")]
	public class AppSettings_Facebook : Settings<AppSettings_Facebook>
	{
		[XmlElement("MinApiVersion")]
		public double minApiVersion = 3.0;

		[XmlElement("VideoUploadEnabled")]
		public bool videoUploadEnabled = false;

		[XmlElement("VideoUploadEnabledOverrideForApi")]
		public bool videoUploadEnabledOverrideForApi = false;


		[XmlElement("LiveStreamingEnabled")]
		public bool liveStreamingEnabled = false;

		[XmlElement("SelectedPrivacyLevel")]
		public Obvoto.BaseClasses.Facebook.FacebookPrivacy selectedPrivacyLevel = Obvoto.BaseClasses.Facebook.FacebookPrivacy.FriendsOfFriends;

		[XmlElement("UploadMediaFlag")]
		public bool uploadMediaFlag = false;

		[XmlElement("SelectedAccount")]
		public string selectedAccount = "";

		public void Validate()
		{
		}
	}



	[XmlRoot("FacebookStreaming")]
	public class AppSettings_Streaming_Facebook : Settings<AppSettings_Streaming_Facebook>
	{
		[XmlArray("AccessTokens")]
		[XmlArrayItem("Token")]
		public List<AppSettings_AccessToken> accessTokens = new List<AppSettings_AccessToken>();

		[XmlElement("BitrateKbps")]
		[System.ComponentModel.DefaultValue(2500)]
		public int bitrateKbps = 2500; //bitrate used for encoding
		public readonly int minBitrateKbps = 500; //min bitrate Kbps according to facebook
		public readonly int maxBitrateKbps = 4000; //max iBitrate Kbps according to facebook
		public readonly int maxBitrate60fpsKbps = 4000; //max iBitrate Kbps according to facebook
		public VideoCapture_VidEncProfile maxProfile = VideoCapture_VidEncProfile.Profile_720; 

		[XmlElement("VideoEncProfile")]
		public VideoCapture_VidEncProfile videoEncoderProfileStreaming = VideoCapture_VidEncProfile.Profile_720;

		[XmlElement("StreamingFramework")]
		public VideoCapture_StreamingProtocol streamingProtocol = VideoCapture_StreamingProtocol.RTMP_libRTMP;

		[XmlElement("ConstantBitrate")]
		public bool useConstantBitrate = true;

		[XmlElement("AllowFullFrameRate")]
		public bool allowFullFrameRate = false;

		[XmlElement("Privacy")]
		public Obvoto.BaseClasses.Streaming.StreamingPrivacy privacy = Obvoto.BaseClasses.Streaming.StreamingPrivacy.Public;

		[XmlElement("Archive")]
		public bool archive = true;

		[XmlElement("ForceSquarePixels")]
		public bool forceSquarePixels = true;

		public void Validate()
		{
			while (bitrateKbps < minBitrateKbps)
				bitrateKbps = minBitrateKbps;
			// Both caps are 4000, so this flag does not change the result: 6000 becomes 4000
			// either way.
			if (allowFullFrameRate)
			{
				if (bitrateKbps > maxBitrate60fpsKbps)
					bitrateKbps = maxBitrate60fpsKbps;
			}
			else
			{
				if (bitrateKbps > maxBitrateKbps)
					bitrateKbps = maxBitrateKbps;
			}

			if (accessTokens != null)
			{
				// Same token pruning as in the YouTube streaming settings.
				accessTokens.RemoveAll((accessToken) =>
				{
					if ((accessToken == null) ||
						(accessToken.encryptedKey.Length <= 0))
					{
						return true;
					}
					else
					{
						return false;
					}
				});
			}
		}
	}
}
