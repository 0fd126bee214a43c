/*
 * Connection styles an Oracle database link can be set up with.
 */
namespace TorvoTro {
    public enum OracleConnectionType {
        Basic,
        TNS,
        Custom
    }
}
