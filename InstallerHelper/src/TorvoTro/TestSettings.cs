/*
 * Holds the connection string read from TestSettings.xml.
 */
using System.Runtime.Serialization;

namespace TorvoTro {
  [DataContract]
  public class TestSettings {
    [DataMember]
    public string ConnectionString { get; set; }
  }
}
