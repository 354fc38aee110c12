/*
 * Holds debug settings stored in a Debug XML element, and Validate clamps the trace level into 0
 * to 4, so 7 becomes 4.
 */
using System.Xml.Serialization;
using System.Xml;

namespace GameCapture
{
	[XmlRoot("Debug")]
	public class AppSettings_Debug : Settings<AppSettings_Debug>
	{
		[XmlElement("TraceLevel")]
		public int traceLevel = 4;

		[XmlElement("ShowStatistics")]
		public bool showStatistics = false;

		public void Validate()
		{
			while (traceLevel > 4)
				traceLevel = 4;
			while (traceLevel < 0)
				traceLevel = 0;
		}
	}
}
