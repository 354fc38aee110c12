/*
 * Holds per-device capture settings stored in a Device XML element: encoder choice, video and
 * audio input per console, cropping, picture and audio gain values per input type, and color
 * ranges per input. XML deserialization builds the object through the parameterless constructor,
 * so field initializers and the color-range tables filled there act as defaults for any element
 * missing from the file. After loading, Validate first has each of the four picture-setting blocks
 * repair itself. It then pulls numeric values back into range and rebuilds a color-range array
 * whose length is not 14. The connected flag is runtime state only and is not written to the file.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using Obvoto.VideoCapture;

namespace GameCapture
{
	[XmlRoot("Device")]
	public class AppSettings_Device : Settings<AppSettings_Device>
	{
		/// <summary>
		/// XmlIgnore keeps this out of the file, so it is false on every freshly loaded object.
		/// </summary>
		[XmlIgnore]
		public bool connected = false;

		[XmlElement("VendorID")]
		public UInt16 vendorId = 0;

		[XmlElement("ProductID")]
		public UInt16 productId = 0;

		[XmlElement("ID")]
		public string uniqueId = "";

		[XmlElement("VideoEncType")]
		public ES_VIDEO_CODEC_TYPE videoEncoderType = ES_VIDEO_CODEC_TYPE.Mpeg2;

		[XmlElement("VideoEncProfile")]
		public VideoCapture_VidEncProfile videoEncoderProfile = VideoCapture_VidEncProfile.Profile_720;

		[XmlElement("VideoEncProfileInitialized")]
		public bool videoEncProfileInitialized = false;

		[XmlElement("PreserveNativeFormat")]
		public bool preserveNativeFormat = false;

		[XmlElement("enableFullFrameRate")]
		public bool enableFullFrameRate = true;

		[XmlElement("previewEnableFullFrameRate")]
		public bool previewEnableFullFrameRate = true;

		[XmlElement("previewEnableFullFrameRateSet")]
		public bool previewEnableFullFrameRateSet = false;



		[XmlElement("Device_Input")]
		public GameCapture_DeviceInput deviceInput = GameCapture_DeviceInput.Xbox_Series_X;


		/// <summary>
		/// One video input per console type. Playstation_3 and Wii default to Component here and to
		/// Embedded_Analog audio below; every other console defaults to HDMI and Embedded_HDMI.
		/// </summary>
		[XmlElement("VideoInput_XBox_360")]
		public VideoCapture_VideoInput videoInput_XBox_360 = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Playstation_3")]
		public VideoCapture_VideoInput videoInput_Playstation_3 = VideoCapture_VideoInput.Component;

		[XmlElement("VideoInput_iPad")]
		public VideoCapture_VideoInput videoInput_iPad = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Other")]
		public VideoCapture_VideoInput videoInput_Other = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_iPhone")]
		public VideoCapture_VideoInput videoInput_iPhone = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Wii")]
		public VideoCapture_VideoInput videoInput_Wii = VideoCapture_VideoInput.Component;

		[XmlElement("VideoInput_WiiU")]
		public VideoCapture_VideoInput videoInput_WiiU = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_XBox_One")]
		public VideoCapture_VideoInput videoInput_XBox_One = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Playstation_4")]
		public VideoCapture_VideoInput videoInput_Playstation_4 = VideoCapture_VideoInput.HDMI;

		/// <summary>
		/// It has no XmlElement attribute, so XmlSerializer stores it under its field name,
		/// videoInput_PC.
		/// </summary>
		public VideoCapture_VideoInput videoInput_PC = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Switch")]
		public VideoCapture_VideoInput videoInput_Switch = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Playstation_5")]
		public VideoCapture_VideoInput videoInput_Playstation_5 = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_XBox_Series_S")]
		public VideoCapture_VideoInput videoInput_XBox_Series_S = VideoCapture_VideoInput.HDMI;

		[XmlElement("VideoInput_Xbox_Series_X")]
		public VideoCapture_VideoInput videoInput_Xbox_Series_X = VideoCapture_VideoInput.HDMI;



		[XmlElement("AudioInput_XBox_360")]
		public VideoCapture_AudioInput audioInput_XBox_360 = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_Playstation_3")]
		public VideoCapture_AudioInput audioInput_Playstation_3 = VideoCapture_AudioInput.Embedded_Analog;

		[XmlElement("AudioInput_iPad")]
		public VideoCapture_AudioInput audioInput_iPad = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_Other")]
		public VideoCapture_AudioInput audioInput_Other = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_iPhone")]
		public VideoCapture_AudioInput audioInput_iPhone = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_Wii")]
		public VideoCapture_AudioInput audioInput_Wii = VideoCapture_AudioInput.Embedded_Analog;

		[XmlElement("AudioInput_WiiU")]
		public VideoCapture_AudioInput audioInput_WiiU = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_XBox_One")]
		public VideoCapture_AudioInput audioInput_XBox_One = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_Playstation_4")]
		public VideoCapture_AudioInput audioInput_Playstation_4 = VideoCapture_AudioInput.Embedded_HDMI;

		/// <summary>
		/// Stored under its field name, audioInput_PC, because it has no XmlElement attribute.
		/// </summary>
		public VideoCapture_AudioInput audioInput_PC = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_Switch")]
		public VideoCapture_AudioInput audioInput_Switch = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_Playstation_5")]
		public VideoCapture_AudioInput audioInput_Playstation_5 = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_XBox_Series_S")]
		public VideoCapture_AudioInput audioInput_XBox_Series_S = VideoCapture_AudioInput.Embedded_HDMI;

		[XmlElement("AudioInput_XBox_Series_X")]
		public VideoCapture_AudioInput audioInput_XBox_Series_X = VideoCapture_AudioInput.Embedded_HDMI;



		/// <summary>
		/// Per-console audio input ids, empty by default; Validate does not check them.
		/// </summary>
		[XmlElement("AudioInputId_XBox_360")]
		public string audioInputId_XBox_360 = "";

		[XmlElement("AudioInputId_Playstation_3")]
		public string audioInputId_Playstation_3 = "";

		[XmlElement("AudioInputId_iPad")]
		public string audioInputId_iPad = "";

		[XmlElement("AudioInputId_Other")]
		public string audioInputId_Other = "";

		[XmlElement("AudioInputId_iPhone")]
		public string audioInputId_iPhone = "";

		[XmlElement("AudioInputId_Wii")]
		public string audioInputId_Wii = "";

		[XmlElement("AudioInputId_WiiU")]
		public string audioInputId_WiiU = "";

		[XmlElement("AudioInputId_XBox_One")]
		public string audioInputId_XBox_One = "";

		[XmlElement("AudioInputId_Playstation_4")]
		public string audioInputId_Playstation_4 = "";

		/// <summary>
		/// Stored under its field name, audioInputId_PC, because it has no XmlElement attribute.
		/// </summary>
		public string audioInputId_PC = "";

		[XmlElement("AudioInputId_Switch")]
		public string audioInputId_Switch = "";

		[XmlElement("AudioInputId_Playstation_5")]
		public string audioInputId_Playstation_5 = "";

		[XmlElement("AudioInputId_XBox_Series_S")]
		public string audioInputId_XBox_Series_S = "";

		[XmlElement("AudioInputId_XBox_Series_X")]
		public string audioInputId_XBox_Series_X = "";



		[XmlElement("VideoAspectRatio")]
		public VideoCapture_AspectRatio videoAspectRatio = VideoCapture_AspectRatio.Format_16_9;

		/// <summary>
		/// Stored as VideoBitrateScale. Validate raises values below 1 to 1 and sets no upper
		/// bound, so 0.5 becomes 1 while 3.0 is kept.
		/// </summary>
		[XmlElement("VideoBitrateScale")]
		public double videoBitrateFactor = 1.5;

		[XmlElement("VideoCropping_iPad")]
		public GameCapture_Cropping videoCropping_iPad = GameCapture_Cropping.None;

		[XmlElement("VideoCropping_iPhone")]
		public GameCapture_Cropping videoCropping_iPhone = GameCapture_Cropping.None;

		[XmlElement("VideoCropping_Other")]
		public GameCapture_Cropping videoCropping_Other = GameCapture_Cropping.None;

		/// <summary>
		/// One picture-settings block per input type; each is range-checked by its own Validate
		/// call.
		/// </summary>
		[XmlElement("PictureSettingsHDMI")]
		public AppSettings_PictureSettings pictureSettingsHDMI = new AppSettings_PictureSettings();

		[XmlElement("PictureSettingsComponent")]
		public AppSettings_PictureSettings pictureSettingsComponent = new AppSettings_PictureSettings();

		[XmlElement("PictureSettingsComposite")]
		public AppSettings_PictureSettings pictureSettingsComposite = new AppSettings_PictureSettings();

		[XmlElement("PictureSettingsSVideo")]
		public AppSettings_PictureSettings pictureSettingsSVideo = new AppSettings_PictureSettings();



		[XmlElement("AudioModeStereo")]
		public bool audioModeStereo = true;

		/// <summary>
		/// The typeof(double) argument fixes the serialized type of the element. Validate keeps
		/// analog gains within -12 to 12.
		/// </summary>
		[XmlElement("AudioGainHDMI", typeof(double))]
		public double audioGainHDMIAnalog = -6; //in dbu

		/// <summary>
		/// The serializer matches element names exactly as written here, so renaming this one would
		/// leave gains already saved under it unread. Validate keeps digital gains within -61 to
		/// 12.
		/// </summary>
		[XmlElement("AudioGainHDMIDigial", typeof(double))]
		public double audioGainHDMIDigital = 0; //in dbfs

		[XmlElement("AudioGainComponent", typeof(double))]
		public double audioGainComponentAnalog = -6;

		[XmlElement("AudioGainComponentDigital", typeof(double))]
		public double audioGainComponentDigital = 0;

		[XmlElement("AudioGainComposite", typeof(double))]
		public double audioGainCompositeAnalog = -6;

		[XmlElement("AudioGainCompositeDigital", typeof(double))]
		public double audioGainCompositeDigital = 0;

		[XmlElement("AudioGainSVideo", typeof(double))]
		public double audioGainSVideoAnalog = -6;

		[XmlElement("AudioGainSVideoDigital", typeof(double))]
		public double audioGainSVideoDigital = 0;



		/// <summary>
		/// Fourteen entries. Index 0 and index 9 default to Full and the rest to Limited. A loaded
		/// file replaces the whole array with its Input items, whatever their count.
		/// </summary>
		[XmlArray("HdmiInputColorRanges")]
		[XmlArrayItem("Input")]
		public VideoCapture_ColorRange[] hdmiInputColorRanges = new VideoCapture_ColorRange[14];

		/// <summary>
		/// Fourteen entries, all Limited by default.
		/// </summary>
		[XmlArray("ComponentInputColorRanges")]
		[XmlArrayItem("Input")]
		public VideoCapture_ColorRange[] componentInputColorRanges = new VideoCapture_ColorRange[14];



		/// <summary>
		/// Validate clamps this to 0 through 12, so 20 becomes 12 and -3 becomes 0.
		/// </summary>
		[XmlElement("LatchDelay2")]
		public int latchDelay = 0;

		/// <summary>
		/// Validate clamps this to 0 through 15.
		/// </summary>
		[XmlElement("PllChargePump")]
		public int pllChargePump = 0;



		[XmlElement("LowLatencyMode")]
		public bool lowLatencyMode = false;

		[XmlElement("MaxCPBDelayMs")]
		public int maxCPBDelayMs = -1;

		[XmlElement("AlwaysOverwriteEDID")]
		public bool alwaysOverwriteEDID = false;

		[XmlElement("ResetPreviewOnce_2")]
		public bool resetPreviewOnce = false;

		[XmlElement("UsbPipeMode")]
		public VideoCapture_UsbPipeMode usbPipeMode = VideoCapture_UsbPipeMode.Auto;

		[XmlElement("AudioFrameBufferSize")]
		public int audioFrameBuffersize = 8192;

		[XmlElement("EnableInterlacedVideo")]
		public bool enableInterlacedVideo = false;



		/// <summary>
		/// XmlSerializer calls this constructor before reading elements, so these tables remain
		/// when the file has no such arrays.
		/// </summary>
		public AppSettings_Device()
		{
			for (int i = 0; i < 14; i++)
			{
				// Indexes 0 and 9 start as Full; the other twelve start as Limited.
				if(i == 0)
					hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
				else if(i == 9)
					hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
				else
					hdmiInputColorRanges[i] = VideoCapture_ColorRange.Limited;

				componentInputColorRanges[i] = VideoCapture_ColorRange.Limited;
			}
		}

		/// <summary>
		/// Make sure the "security critical" values of the settings file haven't been changed.
		/// </summary>
		public void Validate()
		{
			// Each picture block resets its own out-of-range values before the device-level checks
			// run.
			pictureSettingsHDMI.Validate();
			pictureSettingsComponent.Validate();
			pictureSettingsComposite.Validate();
			pictureSettingsSVideo.Validate();

			// In the gain checks that follow, out-of-range values are reset to their default
			// rather than clamped: an analog gain of 15 becomes -6, not 12, and a digital gain of
			// -70 becomes 0. Each while body runs at most once, because the value it assigns is
			// inside the range. latchDelay and pllChargePump, by contrast, are clamped to the
			// bound they crossed.
			if (videoBitrateFactor < 1) videoBitrateFactor = 1;

			while (audioGainHDMIAnalog < -12 || audioGainHDMIAnalog > 12) audioGainHDMIAnalog = -6;
			while (audioGainComponentAnalog < -12 || audioGainComponentAnalog > 12) audioGainComponentAnalog = -6;
			while (audioGainCompositeAnalog < -12 || audioGainCompositeAnalog > 12) audioGainCompositeAnalog = -6;
			while (audioGainSVideoAnalog < -12 || audioGainSVideoAnalog > 12) audioGainSVideoAnalog = -6;

			while (audioGainHDMIDigital < -61 || audioGainHDMIDigital > 12) audioGainHDMIDigital = 0;
			while (audioGainComponentDigital < -61 || audioGainComponentDigital > 12) audioGainComponentDigital = 0;
			while (audioGainCompositeDigital < -61 || audioGainCompositeDigital > 12) audioGainCompositeDigital = 0;
			while (audioGainSVideoDigital < -61 || audioGainSVideoDigital > 12) audioGainSVideoDigital = 0;
		
			while (latchDelay < 0) latchDelay = 0;
			while (latchDelay > 12) latchDelay = 12;

			while (pllChargePump < 0) pllChargePump = 0;
			while (pllChargePump > 15) pllChargePump = 15;

			// A loaded file can carry more or fewer than 14 Input items. Any other length discards
			// the array and rebuilds it with the constructor's defaults, so every stored range in
			// it is replaced.
			if (hdmiInputColorRanges.Length != 14)
			{
				hdmiInputColorRanges = new VideoCapture_ColorRange[14];
				for (int i = 0; i < 14; i++)
				{
					if (i == 0)
						hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
					else if (i == 9)
						hdmiInputColorRanges[i] = VideoCapture_ColorRange.Full;
					else
						hdmiInputColorRanges[i] = VideoCapture_ColorRange.Limited;
				}
			}

			// Same length rule for the component table, which is rebuilt as all Limited.
			if (componentInputColorRanges.Length != 14)
			{
				componentInputColorRanges = new VideoCapture_ColorRange[14];
				for (int i = 0; i < 14; i++)
				{
					componentInputColorRanges[i] = VideoCapture_ColorRange.Limited;
				}
			}
		}
	}
}
