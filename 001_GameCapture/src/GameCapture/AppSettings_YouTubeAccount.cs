/*
 * Holds one account's username, password and display name, serialized as an XML "Account" element
 * with every value defaulting to empty.
 */
using System.Xml.Serialization;

namespace GameCapture
{
    [XmlRoot("Account")]
    public class AppSettings_YouTubeAccount
    {
        [XmlElement("Username")]
        public string username = "";
        [XmlElement("Password")]
        public string password = "";
        [XmlElement("DisplayName")]
        public string displayName = "";
    }
}
