using System.Collections.Generic;

namespace TorvoTro
{
    // This is just a list for the endpoints so that List<EndPointDefinition> can be distinguished
    // when reading back in the serialization of the settings
    public class ControlInstanceEndpoints : List<EndPointDefinition>
    {
    }
}
