/*
 * Holds a database test outcome, a success flag and a message, serialized through its two
 * DataMember properties.
 */
using System.Runtime.Serialization;

namespace TorvoTro
{
    [DataContract]
    public class TestResults
    {
        /// <summary>
        /// Leaves DBOK false and DBMessage null until they are set.
        /// </summary>
        public TestResults() { }
        public TestResults(bool dbOK, string message)
        {
            DBOK = dbOK;
            DBMessage = message;
        }
        [DataMember]
        public bool DBOK { get; set; }
        [DataMember]
        public string DBMessage { get; set; }
    }
}
