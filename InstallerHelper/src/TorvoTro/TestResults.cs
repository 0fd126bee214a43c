/*
 * Holds the outcome of the database check, a success flag plus either the server reply or the
 * exception text, serialized through its public properties.
 */
using System.Runtime.Serialization;

namespace TorvoTro {
  [DataContract]
  public class TestResults {
    private bool _dbOK;
    private string _dbMessage;

    public TestResults() { }

    public TestResults(bool dbOK, string message) {
      this.DBOK = dbOK;
      this.DBMessage = message;
    }

    [DataMember]
    public bool DBOK {
      get { return _dbOK; }
      set { _dbOK = value; }
    }

    [DataMember]
    public string DBMessage {
      get { return _dbMessage; }
      set { _dbMessage = value; }
    }
  }
}
