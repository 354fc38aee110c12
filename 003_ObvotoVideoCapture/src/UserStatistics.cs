/*
 * Declares the enumerations the capture code shares for device and filter state, filter messages,
 * encoder and decoder modes, overlay kinds and overlay template parameters, plus a static class
 * that turns telemetry property names into the keys that are sent. Many enums add alias members
 * after their real values. An alias takes the same number as its target, so comparisons, casts and
 * switches treat both names alike, but Enum.ToString on such a value may return either name.
 * Encoder, decoder and encode-profile values are single bits, with the first software kinds in the
 * low bits and other kinds from 0x10000 up. Members marked with XmlEnum are written and read by
 * XmlSerializer under their short names.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Obvoto.VideoCapture;

#pragma warning disable 1591, 1573

namespace Obvoto.VideoCapture
{
	/// <summary>
	/// Bus kinds are 0 and 1, and NUM_VIDEO_CAPTURE_FILTER_BUS_TYPES is 2, which equals the count
	/// of real members.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_BUS_TYPES {
		VIDEO_CAPTURE_FILTER_BUS_TYPE_USB2 = 0,
		VIDEO_CAPTURE_FILTER_BUS_TYPE_PCI = 1,
		NUM_VIDEO_CAPTURE_FILTER_BUS_TYPES = 2
	}

	/// <summary>
	/// INVALID is 0, so a field left at its default value reads as invalid rather than as FULL.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_COLOR_RANGE {
		VIDEO_CAPTURE_FILTER_COLOR_RANGE_INVALID = 0,
		VIDEO_CAPTURE_FILTER_COLOR_RANGE_FULL = 1,
		VIDEO_CAPTURE_FILTER_COLOR_RANGE_LIMITED = 2,
		VIDEO_CAPTURE_FILTER_COLOR_RANGE_SHOOT = 3
	}

	/// <summary>
	/// NOT_SET is -1, so it stays below every reported mode, and a field left at its zero default
	/// reads as WAITING, not as unset.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_MODE {
		VIDEO_CAPTURE_FILTER_MODE_NOT_SET = -1,
		VIDEO_CAPTURE_FILTER_MODE_WAITING = 0,
		VIDEO_CAPTURE_FILTER_MODE_NO_DEVICE = 1,
		VIDEO_CAPTURE_FILTER_MODE_NO_SIGNAL = 2,
		VIDEO_CAPTURE_FILTER_MODE_FORMAT_NOT_SUPPORTED = 3,
		VIDEO_CAPTURE_FILTER_MODE_STREAMING = 4,
		VIDEO_CAPTURE_FILTER_MODE_DEVICE_IN_USE = 5,
		VIDEO_CAPTURE_FILTER_MODE_NO_AUDIO_DEVICE = 6,
		VIDEO_CAPTURE_FILTER_MODE_USB_3_REQUIRED = 7
	}

	/// <summary>
	/// Values are explicit and sparse (101, 110, 305, 401), so they cannot serve as array indexes.
	/// Casting any other integer to this type still compiles but matches no member.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_NOTIFICATION {
		VIDEO_CAPTURE_FILTER_NOTIFICATION_DEVICE_REMOVED = 101,
		VIDEO_CAPTURE_FILTER_NOTIFICATION_DEVICE_DELAY_CHANGED = 110,
		VIDEO_CAPTURE_FILTER_NOTIFICATION_CAPTURE_OUTPUT_FORMAT_CHANGED = 305,
		VIDEO_CAPTURE_FILTER_NOTIFICATION_VIDEO_SIGNAL_STATE = 401
	}

	/// <summary>
	/// Uses the same numbers as VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE for 0 to 4 and adds
	/// USB_3_REQUIRED at 5. A value cast from this type to the other keeps its number, and 5 lands
	/// on no member there.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_SIGNAL_STATE {
		VIDEO_CAPTURE_FILTER_SIGNAL_STATE_PRESENT = 0,
		VIDEO_CAPTURE_FILTER_SIGNAL_STATE_LOST = 1,
		VIDEO_CAPTURE_FILTER_SIGNAL_STATE_NOT_SUPPORTED = 2,
		VIDEO_CAPTURE_FILTER_SIGNAL_STATE_DOLBY_NOT_SUPPORTED = 3,
		VIDEO_CAPTURE_FILTER_SIGNAL_STATE_DEVICE_IN_USE = 4,
		VIDEO_CAPTURE_FILTER_SIGNAL_STATE_USB_3_REQUIRED = 5
	}

	/// <summary>
	/// Profiles are single bits (1, 2, 4, 8, 16), so several can be combined with |. For example,
	/// 240 | 720 gives 9. Without [Flags], ToString on such a mix prints just the number.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE {
		VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE_INVALID = 0,
		VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE_240 = 1,
		VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE_360 = 2,
		VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE_480 = 4,
		VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE_720 = 8,
		VIDEO_CAPTURE_FILTER_VID_ENC_PROFILE_1080 = 16
	}

	/// <summary>
	/// The first four software members use bits 0x1 to 0x8, and every other nonzero member uses a
	/// bit at 0x10000 or above. So value &amp; 0xFFFF is nonzero only for those four and their
	/// aliases. AUTO is 0 and carries no bit.
	/// </summary>
	public enum VIDEO_CAPTURE_VID_ENC_MODE {
		/// <summary>
		/// XmlSerializer writes and reads these members under the Name given here, so stored XML
		/// holds Auto rather than VIDEO_CAPTURE_VID_ENC_MODE_AUTO. Changing a Name makes XML
		/// written earlier fail to deserialize.
		/// </summary>
		[XmlEnum(Name="Auto")]
		VIDEO_CAPTURE_VID_ENC_MODE_AUTO = 0,
		[XmlEnum(Name="Software")]
		VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE = 1,
		[XmlEnum(Name="SoftwareIntelQSV")]
		VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_INTEL_QSV = 2,
		[XmlEnum(Name="SoftwareX264")]
		VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_X264 = 4,
		[XmlEnum(Name="SoftwareX265")]
		VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_X265 = 8,
		[XmlEnum(Name="HardwareIntelQSV")]
		VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_INTEL_QSV = 65536,
		[XmlEnum(Name="HardwareNvidiaNvenc")]
		VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_NVIDIA_NVENC = 131072,
		[XmlEnum(Name="HardwareAmdVce")]
		VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_AMD_VCE = 262144,
		// names the callers use for the values above
		VIDEO_CAPTURE_VID_ENC_MODE_SOFT = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE,
		/// <summary>
		/// FFMPEG shares the value 4 with SOFTWARE_X264. Because aliases add no new bit, putting
		/// both names as cases in one switch is a duplicate-case compile error.
		/// </summary>
		VIDEO_CAPTURE_VID_ENC_MODE_FFMPEG = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_X264,
		VIDEO_CAPTURE_VID_ENC_MODE_QSV = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_INTEL_QSV,
		VIDEO_CAPTURE_VID_ENC_MODE_NVENC = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_NVIDIA_NVENC,
		/// <summary>
		/// From here new members take fresh bits, doubling from 0x80000 (just above
		/// HARDWARE_AMD_VCE at 0x40000) up to 0x400000 for MFP.
		/// </summary>
		VIDEO_CAPTURE_VID_ENC_MODE_AMF = 0x80000,
		VIDEO_CAPTURE_VID_ENC_MODE_CUDA = 0x100000,
		VIDEO_CAPTURE_VID_ENC_MODE_VIDEOTOOLBOX = 0x200000,
		VIDEO_CAPTURE_VID_ENC_MODE_MFP = 0x400000,
		/// <summary>
		/// CPU is 1 and CPU_MULTITHREAD is 4, the same values as SOFT and FFMPEG above.
		/// </summary>
		CPU = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE,
		CPU_MULTITHREAD = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_X264,
		INTEL = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_INTEL_QSV,
		QSV = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_INTEL_QSV,
		NVIDIA = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_NVIDIA_NVENC,
		VCE = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_AMD_VCE,
		AMD = VIDEO_CAPTURE_VID_ENC_MODE_AMF,
		OSX = VIDEO_CAPTURE_VID_ENC_MODE_VIDEOTOOLBOX,
		Main_x264 = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE_X264,
		/// <summary>
		/// These three continue the doubling after MFP: 0x800000, 0x1000000 and 0x2000000. The next
		/// free bit is 0x4000000.
		/// </summary>
		DM1080pAMD = 0x800000,
		DM1080pIntel = 0x1000000,
		Main_Nvidia_Cba = 0x2000000,
		/// <summary>
		/// VID_ENC_LOWLATENCY is 0, the same as AUTO, so it selects no bit and any &amp; test
		/// against it gives 0.
		/// </summary>
		VID_ENC_LOWLATENCY = VIDEO_CAPTURE_VID_ENC_MODE_AUTO,
		/// <summary>
		/// The EMC names alias existing bits: SW is 1, HW_OPTIMUS is 0x20000 and HW_MULTI is
		/// 0x10000.
		/// </summary>
		VIDEO_CAPTURE_VID_EMC_SW = VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE,
		VIDEO_CAPTURE_VID_EMC_HW_OPTIMUS = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_NVIDIA_NVENC,
		VIDEO_CAPTURE_VID_EMC_HW_MULTI = VIDEO_CAPTURE_VID_ENC_MODE_HARDWARE_INTEL_QSV,
	}

	/// <summary>
	/// INVALID at 0 is also the default of an unset field; real inputs run from 1 to 4.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_VIDEO_INPUT {
		VIDEO_CAPTURE_FILTER_VIDEO_INPUT_INVALID = 0,
		VIDEO_CAPTURE_FILTER_VIDEO_INPUT_COMPOSITE = 1,
		VIDEO_CAPTURE_FILTER_VIDEO_INPUT_SVIDEO = 2,
		VIDEO_CAPTURE_FILTER_VIDEO_INPUT_COMPONENT = 3,
		VIDEO_CAPTURE_FILTER_VIDEO_INPUT_HDMI = 4
	}

	public enum VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE {
		VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE_PRESENT = 0,
		VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE_LOST = 1,
		VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE_NOT_SUPPORTED = 2,
		VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE_DOLBY_NOT_SUPPORTED = 3,
		VIDEO_CAPTURE_FILTER_VIDEO_SIGNAL_STATE_DEVICE_IN_USE = 4
	}

	/// <summary>
	/// Message ids are explicit numbers grouped in blocks. C# accepts two members with the same
	/// number, so a clashing new id would compile and be indistinguishable from the old one.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_MESSAGE {
		VIDEO_CAPTURE_FILTER_MESSAGE_REGISTER_CLIENT = 0,
		VIDEO_CAPTURE_FILTER_MESSAGE_UNREGISTER_CLIENT = 1,
		VIDEO_CAPTURE_FILTER_MESSAGE_GET_CAPTURE_DEVICELIST = 50,
		VIDEO_CAPTURE_FILTER_MESSAGE_SET_CAPTURE_DEVICE = 51,
		VIDEO_CAPTURE_FILTER_MESSAGE_SET_INPUT_DEVICE = 100,
		VIDEO_CAPTURE_FILTER_MESSAGE_GET_SETTINGS = 101,
		VIDEO_CAPTURE_FILTER_MESSAGE_SET_SETTINGS = 102,
		VIDEO_CAPTURE_FILTER_MESSAGE_RESET_SETTINGS = 103,
		VIDEO_CAPTURE_FILTER_MESSAGE_UPDATE_MODE = 104,
		VIDEO_CAPTURE_FILTER_MESSAGE_DROPPED_FRAMES_INFO = 105,
		VIDEO_CAPTURE_FILTER_MESSAGE_GET_SIGNAL_INFO = 200,
		VIDEO_CAPTURE_FILTER_MESSAGE_GET_AUDIO_LEVEL = 300,
		VIDEO_CAPTURE_FILTER_MESSAGE_FILTER_REMOVED = 400,
		VIDEO_CAPTURE_FILTER_MESSAGE_SHOW_WINDOW = 500,
		VIDEO_CAPTURE_FILTER_MESSAGE_HIDE_WINDOW = 501,
		VIDEO_CAPTURE_FILTER_MESSAGE_DESTROY_WINDOW = 502
	}

	/// <summary>
	/// These are indices 0 to 4 of the audio/video parameters, and NUM_AUDIO_VIDEO (5) is their
	/// count. The aliases after it reuse 0 to 4, so no member other than the count reaches 5.
	/// </summary>
	public enum USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM
	{
		INPUT_DEVICE = 0,
		AUDIO_INPUT_TYPE = 1,
		AUDIO_INPUT_NAME = 2,
		VIDEO_INPUT = 3,
		VIDEO_ENCODE_PROFILE = 4,
		/// <summary>Number of params (To Add new Param insert it before this)</summary>
		NUM_AUDIO_VIDEO = 5,
		// names the callers use for the values above
		INPUT = INPUT_DEVICE,
		AUDIOINPUT = AUDIO_INPUT_TYPE,
		/// <summary>
		/// SCHEME is 2, the AUDIO_INPUT_NAME slot, not a separate parameter.
		/// </summary>
		SCHEME = AUDIO_INPUT_NAME,
		VIDEOINPUT = VIDEO_INPUT,
		ENCODERPROFILE = VIDEO_ENCODE_PROFILE,
	}

	/// <summary>
	/// Picture parameters run 0 to 3, with NUM_PICTURE_PARAMS (4) as their count. The aliases below
	/// reuse those indices.
	/// </summary>
	public enum USERSTATISTICS_PICTURE_PARAM
	{
		PIC_BRIGHTNESS = 0,
		PIC_CONTRAST = 1,
		PIC_SATURATION = 2,
		PIC_HUE = 3,
		/// <summary>Number of params  (To Add new Param insert it before this)</summary>
		NUM_PICTURE_PARAMS = 4,
		// names the callers use for the values above
		BRIGHTNESS = PIC_BRIGHTNESS,
		CONTRAST = PIC_CONTRAST,
		/// <summary>
		/// PRESET_VALUE is 2, so it addresses the saturation slot.
		/// </summary>
		PRESET_VALUE = PIC_SATURATION,
		HUE = PIC_HUE,
	}

	/// <summary>
	/// Values skip 3, 4, 6 and 7, so NUM_VIDEO_CAPTURE_DEVICE_TYPE (15) is one above the highest
	/// member, not the number of members (11 precede it).
	/// </summary>
	public enum VIDEO_CAPTURE_DEVICE_TYPE {
		VIDEO_CAPTURE_DEVICE_TYPE_INVALID = 0,
		VIDEO_CAPTURE_DEVICE_TYPE_SW_ENCODER = 1,
		VIDEO_CAPTURE_DEVICE_TYPE_GAME_CAPTURE_HD = 2,
		VIDEO_CAPTURE_DEVICE_TYPE_GAME_CAPTURE_HD60_S = 5,
		VIDEO_CAPTURE_DEVICE_TYPE_GAME_CAPTURE_HD60 = 8,
		VIDEO_CAPTURE_DEVICE_TYPE_GAME_CAPTURE_HD60_PRO = 9,
		VIDEO_CAPTURE_DEVICE_TYPE_GAME_CAPTURE_HD_M03 = 10,
		VIDEO_CAPTURE_DEVICE_TYPE_GAME_CAPTURE_4K = 11,
		VIDEO_CAPTURE_DEVICE_TYPE_CAM_LINK = 12,
		VIDEO_CAPTURE_DEVICE_TYPE_CAM_LINK_4K = 13,
		VIDEO_CAPTURE_DEVICE_TYPE_UNSUPPORTED_OBVOTO_DEVICE = 14,
		NUM_VIDEO_CAPTURE_DEVICE_TYPE = 15
	}

	/// <summary>
	/// Shared devices keep the same numbers as in VIDEO_CAPTURE_DEVICE_TYPE (2, 5, 8, 9), while 11
	/// is named 4K60_PRO here. NUM is 12, one above 11, although only six members precede it.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_DEVICE_TYPE {
		VIDEO_CAPTURE_FILTER_DEVICE_TYPE_INVALID = 0,
		VIDEO_CAPTURE_FILTER_DEVICE_TYPE_GAME_CAPTURE_HD = 2,
		VIDEO_CAPTURE_FILTER_DEVICE_TYPE_GAME_CAPTURE_HD60_S = 5,
		VIDEO_CAPTURE_FILTER_DEVICE_TYPE_GAME_CAPTURE_HD60 = 8,
		VIDEO_CAPTURE_FILTER_DEVICE_TYPE_GAME_CAPTURE_HD60_PRO = 9,
		VIDEO_CAPTURE_FILTER_DEVICE_TYPE_GAME_CAPTURE_4K60_PRO = 11,
		NUM_VIDEO_CAPTURE_FILTER_DEVICE_TYPES = 12
	}

	/// <summary>
	/// Values 0 to 11 are contiguous, so NUM (12) is both the count and the exclusive upper bound
	/// for indexing.
	/// </summary>
	public enum VIDEO_CAPTURE_FILTER_INPUT_DEVICE {
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_INVALID = 0,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_XBOX360 = 1,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_PLAYSTATION3 = 2,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_IPAD = 3,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_IPOD_IPHONE = 4,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_WII = 5,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_OTHER = 6,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_WII_U = 7,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_XBOX_ONE = 8,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_PLAYSTATION4 = 9,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_PC = 10,
		VIDEO_CAPTURE_FILTER_INPUT_DEVICE_SWITCH = 11,
		NUM_VIDEO_CAPTURE_FILTER_INPUT_DEVICES = 12
	}

	/// <summary>
	/// Specifies what type of overlay we're dealing with
	/// </summary>
	public enum OverlayType
	{
		// names the callers use for the values below
		Video = OverlayType_Video,
		/// <summary>
		/// C# lets an enum member refer to one declared later, so Video equals OverlayType_Video
		/// (2) even though that member appears further down.
		/// </summary>
		VideoImageOverlay = OverlayType_Image,
		// video sources of one kind (0x100 | the VideoOverlayType), as COverlaySourceWindows takes them
		OverlayType_GameVideo = 0x101,
		OverlayType_Webcam = 0x102,
		kOverlayBrowser = 0x103,
		OverlayType_Invalid				= 0,
		OverlayType_Canvas				= 1,
		OverlayType_Video				= 2,
		OverlayType_Image				= 3,

		/// <summary>
		/// 4 counts OverlayType_Invalid through OverlayType_Image.
		/// </summary>
		MaxNumOverlayTypes				= 4			// to add new enum, put it ABOVE this line
	}


	/// <summary>
	/// Specifies video overlay type e.g. game, webcam, browser, etc
	/// </summary>
	public enum VideoOverlayType
	{
		// names the callers use for the values below
		None = VideoOverlayType_Invalid,
		/// <summary>
		/// These image aliases take VideoOverlayType_Invalid's 0, the same as None, so once stored
		/// as a number they cannot be told apart from it.
		/// </summary>
		eVideoOverlayTypeImage = VideoOverlayType_Invalid,
		eVideoOverlayTypeImageMedia = VideoOverlayType_Invalid,
		WebCam = VideoOverlayType_WebcamVideo,
		VideoOverlayType_Webcam = VideoOverlayType_WebcamVideo,
		/// <summary>
		/// Six browser-page names all map to 3, and ToString on 3 may give any of them, so compare
		/// numbers rather than names.
		/// </summary>
		HTMLPage = VideoOverlayType_Browser,
		LBrowserPage = VideoOverlayType_Browser,
		LBrowserWindow = VideoOverlayType_Browser,
		ACEFBrowserPage = VideoOverlayType_Browser,
		ChromaBrowserPage = VideoOverlayType_Browser,
		SysBrowserPage = VideoOverlayType_Browser,
		StaticText = VideoOverlayType_BrowserTextStatic,
		kVideoOverlayText = VideoOverlayType_BrowserTextStatic,
		eVideoOverlayTypeText = VideoOverlayType_BrowserTextStatic,
		DynamicText = VideoOverlayType_BrowserTextDynamic,
		kVideoOverlayTextDynamic = VideoOverlayType_BrowserTextDynamic,
		Video = VideoOverlayType_BrowserVideo,
		kVideoOverlayMedia = VideoOverlayType_BrowserVideo,
		eVideoOverlayTypeVideoMedia = VideoOverlayType_BrowserVideo,
		CustomHTML = VideoOverlayType_BrowserCustomHtml,
		kVideoOverlayCustom = VideoOverlayType_BrowserCustomHtml,
		VideoOverlayType_Overlay_Custom = VideoOverlayType_BrowserCustomHtml,
		/// <summary>
		/// ChatBot is MaxNumVideoOverlayTypes + 1 = 11. That leaves 10 unused and places ChatBot
		/// outside the 0 to 9 range the count bounds.
		/// </summary>
		VideoOverlayType_ChatBot = MaxNumVideoOverlayTypes + 1,
		VideoOverlayType_Invalid                 = 0,
		VideoOverlayType_GameVideo               = 1,
		VideoOverlayType_WebcamVideo             = 2,
		VideoOverlayType_Browser                 = 3,
		VideoOverlayType_BrowserTextStatic       = 4,
		VideoOverlayType_BrowserTextDynamic      = 5,
		VideoOverlayType_BrowserVideo            = 6,
		VideoOverlayType_BrowserCustomHtml       = 7,
		VideoOverlayType_ScreenRecordingScreen   = 8,
		VideoOverlayType_ScreenRecordingWindow   = 9,

		/// <summary>
		/// 10 counts VideoOverlayType_Invalid (0) through ScreenRecordingWindow (9).
		/// </summary>
		MaxNumVideoOverlayTypes					= 10  // to add new enum, put it ABOVE this line
	}

	/// <summary>
	/// Specifies what decoder mode we're using
	/// </summary>
	public enum ES_VIDEO_DECODER_MODE
	{

		/// <summary>
		/// Like the encoder modes, the software decoders use bits 0x1 to 0x4 and the hardware ones
		/// use 0x10000 upward. XmlSerializer reads and writes the XmlEnum names, not the member
		/// names.
		/// </summary>
		[XmlEnum(Name="Auto")]
		ES_VIDEO_DECODER_MODE_AUTO						= 0x00,

		[XmlEnum(Name="SoftwareMainConcept")]
		ES_VIDEO_DECODER_MODE_SOFTWARE_MAINCONCEPT		= 0x01,

		[XmlEnum(Name="SoftwareObvoto")]
		ES_VIDEO_DECODER_MODE_SOFTWARE_OBVOTO			= 0x02,

		[XmlEnum(Name="SoftwareIntelQSV")]
		ES_VIDEO_DECODER_MODE_SOFTWARE_INTEL_QSV		= 0x04,

		[XmlEnum(Name="HardwareObvotoAuto")]
		ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_AUTO		= 0x00010000,

		[XmlEnum(Name="HardwareObvotoIntel")]
		ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_INTEL		= 0x00020000,

		[XmlEnum(Name="HardwareObvotoNVidia")]
		ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_NVIDIA	= 0x00040000,

		[XmlEnum(Name="HardwareObvotoAmd")]
		ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_AMD		= 0x00080000,

		[XmlEnum(Name="HardwareIntelQSV")]
		ES_VIDEO_DECODER_MODE_HARDWARE_INTEL_QSV		= 0x00100000,
		// names the callers use for the values above
		ES_VIDEO_DECODER_MODE_SW = ES_VIDEO_DECODER_MODE_SOFTWARE_OBVOTO,
		ES_VIDEO_DECODER_MODE_QSV = ES_VIDEO_DECODER_MODE_HARDWARE_INTEL_QSV,
		ES_VIDEO_DECODER_MODE_DXVA2 = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_AUTO,
		ES_VIDEO_DECODER_MODE_CUDA = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_NVIDIA,
		/// <summary>
		/// MFP through CUVID take new bits that continue from HARDWARE_INTEL_QSV (0x100000):
		/// 0x200000, 0x400000 and so on up to 0x2000000.
		/// </summary>
		ES_VIDEO_DECODER_MODE_MFP = 0x00200000,
		ES_VIDEO_DECODER_MODE_D3D11VA = 0x00400000,
		ES_VIDEO_DECODER_MODE_VAAPI = 0x00800000,
		ES_VIDEO_DECODER_MODE_VIDEOTOOLBOX = 0x01000000,
		ES_VIDEO_DECODER_MODE_CUVID = 0x02000000,
		/// <summary>
		/// Here CPU is the 0x02 decoder and CPU_MULTITHREAD the 0x01 one. This is the reverse order
		/// of the encoder enum, where CPU is 1 and CPU_MULTITHREAD is 4.
		/// </summary>
		CPU = ES_VIDEO_DECODER_MODE_SOFTWARE_OBVOTO,
		CPU_MULTITHREAD = ES_VIDEO_DECODER_MODE_SOFTWARE_MAINCONCEPT,
		NVIDIA = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_NVIDIA,
		INTEL = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_INTEL,
		AMD = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_AMD,
		MICROSOFT = ES_VIDEO_DECODER_MODE_MFP,
		AUTOMATIC = ES_VIDEO_DECODER_MODE_AUTO,
		/// <summary>
		/// FORCE_HARDWARE_MFT equals MFP (0x200000) and FORCE_HARDWARE_DXVA equals 0x10000, so a
		/// forced mode is the same number as simply choosing that mode.
		/// </summary>
		FORCE_HARDWARE_MFT = ES_VIDEO_DECODER_MODE_MFP,
		FORCE_HARDWARE_DXVA = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_AUTO,
		FORCE_HARDWARE_H265 = ES_VIDEO_DECODER_MODE_HARDWARE_OBVOTO_NVIDIA,
		FORCE_HARDWARE_MEDIASDK = ES_VIDEO_DECODER_MODE_HARDWARE_INTEL_QSV,
		FORCE_SOFTWARE = ES_VIDEO_DECODER_MODE_SOFTWARE_OBVOTO,
		/// <summary>
		/// ES_VIDEO_DECODER_SLOW_QUEUE is 0, identical to AUTO.
		/// </summary>
		ES_VIDEO_DECODER_SLOW_QUEUE = ES_VIDEO_DECODER_MODE_AUTO,
	}


	/// <summary>
	/// Specifies the codec of an encoded video stream
	/// </summary>
	public enum ES_VIDEO_CODEC_TYPE
	{
		/// <summary>
		/// UNKNOWN is 0, so an unset codec field reads as unknown. The short names after HEVC alias
		/// 1 and 2.
		/// </summary>
		ES_VIDEO_CODEC_TYPE_UNKNOWN						= 0,
		ES_VIDEO_CODEC_MPEG2							= 1,
		ES_VIDEO_CODEC_H264								= 2,
		ES_VIDEO_CODEC_HEVC								= 3,
		Mpeg2 = ES_VIDEO_CODEC_MPEG2,
		H264 = ES_VIDEO_CODEC_H264,
		kVideoCodecTypeH264 = ES_VIDEO_CODEC_H264,
	}

	/// <summary>
	/// Specifies what video encoder format we're using
	/// </summary>
	public enum ObvotoVideoEncoderFormat
	{
		/// <summary>
		/// There are no explicit values: NTSC is 0 and PAL is 1. An unset field therefore means
		/// NTSC, and reordering the members swaps their stored numbers.
		/// </summary>
		ES_VIDEO_ENCODER_FORMAT_NTSC,
		ES_VIDEO_ENCODER_FORMAT_PAL
	}

	/// <summary>
	/// Specifies what the video post-processor will do when it receives a frame
	/// </summary>
	public enum ObvotoVideoPipelineMode
	{
		/// <summary>
		/// Specifies we should always process downstream if at all possible
		/// </summary>
		ES_PIPELINE_CPU_REQUIRED,

		/// <summary>
		/// Will attempt to process downstream, but will select the mode with current highest performance.
		/// That might be GPU or CPU.
		/// </summary>
		ES_PIPELINE_CPU_PREFERRED,

		/// <summary>
		/// Will attempt to process on the GPU, but will default to the highest availability downstream
		/// handler if no suitable GPU processors are available.
		/// </summary>
		ES_PIPELINE_GPU_PREFERRED,

		/// <summary>
		/// Forces any attempts to process to use the GPU.  Will not process otherwise.
		/// </summary>
		ES_PIPELINE_GPU_REQUIRED,
	}

	/// <summary>
	/// Specifies what type of element is being used to create an overlay
	/// </summary>
	public enum OverlayTemplateUIElementType
	{
		/// <summary>
		/// Invalid is -1, kept apart from None (0), which is the default of an unset field.
		/// </summary>
		OverlayTemplateUIElementTypeInvalid				= -1,
		OverlayTemplateUIElementTypeNone				= 0,
		OverlayTemplateUIElementTypeCheckBox			= 1,
		OverlayTemplateUIElementTypeColorPicker			= 2,
		OverlayTemplateUIElementTypeComboBox			= 3,
		OverlayTemplateUIElementTypeFileDialog			= 4,
		OverlayTemplateUIElementTypeNumericUpDown		= 5,
		OverlayTemplateUIElementTypeTextBox				= 6,
		OverlayTemplateUIElementTypeTextEditor			= 7,
		OverlayTemplateUIElementTypeTrackBar			= 8,
	}

	/// <summary>
	/// Specifies what type the parameter is
	/// </summary>
	public enum OverlayTemplateParameterType
	{
		/// <summary>
		/// Default is -1, so an unset field holds String (0), not Default.
		/// </summary>
		OverlayTemplateParameterTypeDefault				= -1,
		OverlayTemplateParameterTypeString				= 0,
		OverlayTemplateParameterTypeInteger				= 1,
		OverlayTemplateParameterTypeFloat				= 2,
		OverlayTemplateParameterTypeBool				= 3,
		OverlayTemplateParameterTypeColor				= 4,
		OverlayTemplateParameterTypeTime				= 5,
		OverlayTemplateParameterTypeFile				= 6,
	}

	/// <summary>
	/// The custom property names the usage statistics attach to telemetry (context properties,
	/// event properties and metrics).
	/// </summary>
	public static class UserStatistics
	{
		/// <summary>
		/// Members get implicit numbers from 0 in listed order, so inserting one shifts every later
		/// value; numbers stay stable only if new names go at the end. No two members share a
		/// number, so Enum.ToString returns each member's own name, which the method below depends
		/// on.
		/// </summary>
		public enum CUSTOM_PROPERTY
		{
			APP_TIMESHIFT_ENABLED,
			ATTENUATION,
			AVG_VIEWERS,
			CHANGED_PROPERTIES,
			CUSTOM_PROPERTY_CATEGORY_APP_CLIENT_NAME,
			CUSTOM_PROPERTY_CATEGORY_APP_CLIENT_VERSION,
			CUSTOM_PROPERTY_CATEGORY_APP_GCHD_BETA,
			CUSTOM_PROPERTY_CATEGORY_APP_GCHD_NAME,
			CUSTOM_PROPERTY_CATEGORY_APP_GCHD_VERSION,
			CUSTOM_PROPERTY_CATEGORY_CPU_ARCHITECTURE,
			CUSTOM_PROPERTY_CATEGORY_CPU_BRAND,
			CUSTOM_PROPERTY_CATEGORY_CPU_FAMILY,
			CUSTOM_PROPERTY_CATEGORY_CPU_NAME,
			CUSTOM_PROPERTY_CATEGORY_CPU_NUM_CORES,
			CUSTOM_PROPERTY_CATEGORY_DISPLAY_VIRTUAL_RESOLUTION,
			CUSTOM_PROPERTY_CATEGORY_GPU_BRAND,
			CUSTOM_PROPERTY_CATEGORY_GPU_MEMORY,
			CUSTOM_PROPERTY_CATEGORY_GPU_NAME,
			CUSTOM_PROPERTY_CATEGORY_GPU_PRIMARY,
			CUSTOM_PROPERTY_CATEGORY_OBVOTO_FW_VERSIONS,
			CUSTOM_PROPERTY_CATEGORY_OBVOTO_HW,
			CUSTOM_PROPERTY_CATEGORY_OBVOTO_HW_DRIVERS,
			CUSTOM_PROPERTY_CATEGORY_OBVOTO_HW_ID,
			CUSTOM_PROPERTY_CATEGORY_SOUNDCAPTURE_MODE,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_AUDIO_INPUT_NAME,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_AUDIO_INPUT_TYPE,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_INPUT_DEVICE,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_PROFILE,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_VIDEO_INPUT,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_BRIGHTNESS,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_CONTRAST,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_HUE,
			CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_SATURATION,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_MAINBOARD_BRAND,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_MAINBOARD_MODEL,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_ARCHITECTURE,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_FAMILY,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_NAME,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_VERSION,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_WEI_AVAILABLE,
			CUSTOM_PROPERTY_CATEGORY_SYSTEM_TYPE,
			DEFAULT_DECODER_MODE,
			DEFAULT_ENCODER_MODE,
			DEVICEBITRATE,
			DUCKING,
			DYNAMIC,
			EDITED,
			EDIT_ACTION,
			EXPORT_DURATION,
			FILELENGTH,
			FILESIZE,
			FLASHBACK,
			FUNCTION,
			INPUT,
			LIBRARY_SIZE,
			MONO_DOWNMIX,
			NO_ENCODING,
			NO_RECODING,
			NUMBER_DELETEDFILES,
			NUMBER_OVERLAYS_CUSTOM,
			NUMBER_OVERLAYS_IMAGE,
			NUMBER_OVERLAYS_RAW_VALUES,
			NUMBER_OVERLAYS_TEXT,
			NUMBER_OVERLAYS_TOTAL,
			NUMBER_OVERLAYS_VIDEO,
			NUMBER_OVERLAYS_WEBCAM,
			NUMBER_OVERLAYS_WEBPAGE,
			NUMBER_RECORDINGS,
			OVERLAY_LOOP,
			OVERLAY_SET_INDEX,
			OVERLAY_SET_NAME,
			OVERLAY_URLS,
			PEAK_VIEWERS,
			RECORDING_ACTIVE,
			RECORDING_BITRATE,
			RECORDING_DURATION,
			RECORDING_FRAMERATE,
			RECORDING_LIVE_COMMENTARY,
			RECORDING_NUMBER_OVERLAYS,
			RECORDING_RESOLUTION,
			RECORDING_SPLITS,
			RECORDING_WITH_SOUNDCAPTURE,
			RECORDING_WITH_WEBCAM,
			SERVICE,
			STREAMINGBITRATE,
			STREAMING_ACTIVE,
			STREAMING_BITRATE,
			STREAMING_DURATION,
			STREAMING_FRAMERATE,
			STREAMING_LIVE_COMMENTARY,
			STREAMING_NUMBER_OVERLAYS,
			STREAMING_RESOLUTION,
			STREAMING_WITH_SOUNDCAPTURE,
			STREAMING_WITH_WEBCAM,
			TARGET,
			THRESHOLD,
			TOTAL_DEVICEBITRATE,
			WEBCAM_BRAND,
			WEBCAM_MIC_BRAND,
			WEBCAM_MIC_MODEL,
			WEBCAM_MODEL,
			/// <summary>
			/// These mixed-case names carry no category prefix, so they are sent exactly as
			/// written.
			/// </summary>
			feature_DecoderMode,
			feature_EncoderMode,
			feature_TimeshiftEnabled,
			microphoneBrand,
			microphoneModel,
			webcamBrand,
			webcamModel,
		}

		/// <summary>
		/// The key under which a property is sent: its name without the category prefix, e.g.
		/// CPU_NAME for CUSTOM_PROPERTY_CATEGORY_CPU_NAME.
		/// </summary>
		public static string ToString(CUSTOM_PROPERTY property)
		{
			// Enum.ToString yields the member name, for example CUSTOM_PROPERTY_CATEGORY_CPU_NAME.
			string name = property.ToString();
			const string category = "CUSTOM_PROPERTY_CATEGORY_";
			// The prefix is 25 characters, so CUSTOM_PROPERTY_CATEGORY_CPU_NAME (33 characters)
			// becomes CPU_NAME. Names without the prefix, such as DEVICEBITRATE, come back
			// unchanged. StartsWith(string) uses the current culture's comparison.
			return name.StartsWith(category) ? name.Substring(category.Length) : name;
		}
	}
}
