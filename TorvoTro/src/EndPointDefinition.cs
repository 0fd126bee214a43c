/*
 * Describes the settings of one service endpoint for XML serialization, with one subclass per
 * binding kind, each adding a SecurityMode typed by that binding's own enum. The expandable
 * converter lets a property grid open each definition.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoTro
{
    /// <summary>
    /// XmlInclude lets a list typed as the base class write and read back these subclasses; a
    /// subclass not listed here cannot be serialized through the base type.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [XmlInclude(typeof(BasicHTTPEndPointDefinition))]
    [XmlInclude(typeof(WSHTTPEndPointDefinition))]
    [XmlInclude(typeof(NetNamedEndPointDefinition))]
    [XmlInclude(typeof(NetTcpEndPointDefinition))]
    [XmlInclude(typeof(WebHTTPBindingEndPointDefinition))]
    [XmlInclude(typeof(XMLWebHttpEndpointDefinition))]
    public class EndPointDefinition
    {
        public long MaxReceivedMessageSize { get; set; }
        public int MaxArrayLength { get; set; }
        public long ReceiveTimeoutSeconds { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
    }

    public class WebHTTPBindingEndPointDefinition : EndPointDefinition
    {
        public SecurityType SecurityMode { get; set; }
    }

    public class BasicHTTPEndPointDefinition : EndPointDefinition
    {
        public BasicHttpSecurityType SecurityMode { get; set; }
    }

    public class WSHTTPEndPointDefinition : EndPointDefinition
    {
        public SecurityType SecurityMode { get; set; }
    }

    public class NetTcpEndPointDefinition : EndPointDefinition
    {
        public SecurityType SecurityMode { get; set; }
    }

    public class NetNamedEndPointDefinition : EndPointDefinition
    {
        public NetNamedPipeSecurityType SecurityMode { get; set; }
    }

    public class XMLWebHttpEndpointDefinition : WebHTTPBindingEndPointDefinition
    {
        /// <summary>
        /// This property hides the inherited SecurityMode and keeps a separate value, so code
        /// holding the object as WebHTTPBindingEndPointDefinition reads and writes the base one.
        /// </summary>
        public new SecurityType SecurityMode { get; set; }
    }
}
