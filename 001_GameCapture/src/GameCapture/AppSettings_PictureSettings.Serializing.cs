/*
 * Holds one set of brightness, contrast, saturation and hue values on a 0 to 10000 scale,
 * defaulting to 5000. Validate resets any out-of-range value to 5000 rather than clamping it, so
 * 12000 becomes 5000.
 */
using System.Xml.Serialization;
using System.Xml;

namespace GameCapture
{
	[XmlRoot("PictureSettings")]
	public class AppSettings_PictureSettings : Settings<AppSettings_PictureSettings>
	{
		[XmlElement("VideoBrightness")]
		public int brightness = 5000;

		[XmlElement("VideoContrast")]
		public int contrast = 5000;

		[XmlElement("VideoSaturation")]
		public int saturation = 5000;

		[XmlElement("VideoHue")]
		public int hue = 5000;

		public void Validate()
		{
			while (brightness < 0 || brightness > 10000)
				brightness = 5000;
			while (contrast < 0 || contrast > 10000)
				contrast = 5000;
			while (saturation < 0 || saturation > 10000)
				saturation = 5000;
			while (hue < 0 || hue > 10000)
				hue = 5000;
		}
	}
}
