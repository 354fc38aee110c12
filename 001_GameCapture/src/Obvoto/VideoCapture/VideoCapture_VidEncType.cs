using System.Xml.Serialization;

namespace Obvoto.VideoCapture
{
	/// <summary>
	///		Enumeration of video encoder type settings.
	/// </summary>
	public enum VideoCapture_VidEncType
	{
		/// <summary>	Choose encoder automatically.			</summary>
		[XmlEnum("Auto")]
		Auto,

		/// <summary>	Use MSH264 encoder.						</summary>
		[XmlEnum("H264")]
		H264,

		/// <summary>	Use MPEG2 encoder.						</summary>
		[XmlEnum("MPEG")]
		MPEG2,

		/// <summary>
		/// Min and Max bound the explicit encoders, excluding Auto; they alias H264 and MPEG2.
		/// </summary>
		Min = H264,
		Max = MPEG2,
	};
}
