using System.Xml.Serialization;

namespace Obvoto.VideoCapture
{
/// <summary>
///		Enumeration of container format settings.
/// </summary>
public enum VideoCapture_ContainerFormat
{
	/// <summary>	Invalid container format setting.						</summary>
	[XmlEnum("Invalid")]
	Invalid = -1,
	/// <summary>	MP4 container format including explicit sample timing.	</summary>
	[XmlEnum("MP4")]
	MP4 = 0,
	/// <summary>	MPEG transport stream transmuxer.						</summary>
	[XmlEnum("MPEG-TS")]
	MPEGTS = 1,
	/// <summary>	MPEG analyzer/decoder.									</summary>
	[XmlEnum("Analyzer")]
	Analyzer = 100,
}

}
