/*
 * Holds one endpoint's settings, expandable in a property grid; unlike EndPointDefinition, sizes
 * are int and SecurityMode is free text.
 */
using System.ComponentModel;

namespace TorvoTro
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class InitializationEndPoint
    {
        public int MaxReceivedMessageSize { get; set; }
        public int MaxArrayLength { get; set; }
        public int ReceiveTimeoutSeconds { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string SecurityMode { get; set; }
    }
}
