using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace TorvoTro.Utilities {
    /// <summary>
    /// The service host manager's Settings.xml, as the settings editor shows it. The connection
    /// strings and the mail password are kept encrypted in the file.
    /// </summary>
    public class Settings {
        public string DatabaseConnectString { get; set; }
        public string SecondaryDatabaseConnectString { get; set; }
        public string InstanceDatabaseConnectionStringTemplate { get; set; }
        public string InstanceSecondaryDatabaseConnectionStringTemplate { get; set; }
        public Mail Mail { get; set; }

        /// <summary>
        /// The file's other settings, written back unchanged.
        /// </summary>
        [XmlAnyElement]
        [Browsable(false)]
        public XmlElement[] OtherSettings { get; set; }
    }
}
