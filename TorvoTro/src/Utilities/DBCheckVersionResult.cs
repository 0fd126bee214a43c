/*
 * Lists the outcomes of a database version check; Success comes first, so it is the default value.
 */
namespace TorvoTro.Utilities {
    public enum DBCheckVersionResult {
        Success,
        ConnectionError,
        InvalidVersion,
        InvalidCredentials,
        StartServiceStopped,
        CouldNotSetMaxAllowedPacket,
        MySqlProcTableNotFound
    }
}
