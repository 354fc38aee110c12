using System.Xml.Serialization;

namespace Obvoto.VideoCapture
{
	/// <summary>
	///		Enumeration of video transcoding profile settings.
	/// </summary>
	public enum VideoCapture_VidTransProfile
	{
		/// <summary>	No transcoding.	</summary>
		[XmlEnum("None")]
		TranscoderProfile_None,
		/// <summary>	Optimized for mobile phones, device, etc.	</summary>
		[XmlEnum("Mobile")]
		TranscoderProfile_Mobile,
		/// <summary>	Optimized for tablets.	</summary>
		[XmlEnum("Tablet")]
		TranscoderProfile_Tablet,
		/// <summary>	Optimized for uploading or read from 720P.	</summary>
		[XmlEnum("720P")]
		TranscoderProfile_720P,
		/// <summary>	Optimized for uploading or read from 1080P.	</summary>
		[XmlEnum("1080P")]
		TranscoderProfile_1080P,
		/// <summary>	Optimized for live streaming.	</summary>
		[XmlEnum("Streaming")]
		TranscoderProfile_Streaming,
	};
}
