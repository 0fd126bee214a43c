using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace TorvoTro
{
    /// <summary>
    /// Expandable in the property grid, so the password can be edited inline.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SmtpServer
    {
        /// <summary>
        /// Kept encrypted in Settings.xml.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// The file's other SMTP settings, written back unchanged.
        /// </summary>
        [XmlAnyElement]
        [Browsable(false)]
        public XmlElement[] OtherSettings { get; set; }
    }
}
