/*
 * Defines fixed choices for setup: target OS, database kind and connection, server role, channel
 * security, communication scheme, feature toggles, install mode and task progress. Only ServerType
 * carries display text, through DescriptionAttribute from System.ComponentModel.
 */
using System.ComponentModel;
namespace TorvoTro
{
    public enum OSVersion
    {
        WindowsXPSP2,
        WindowsServer2003,
        WindowsVista,
        Windows7,
        WindowsServer2008
    }

    public enum AlternateSource
    {
        URL, Directory
    }
    public enum DataBaseType
    {
        MSSQL,AZURE
    }

    public enum MSSQLConnectionType
    {
        Basic,
        Custom
    }

    public enum MYSQLServerType
    {
        Embedded,
        Specified
    }
    public enum MSSQLAuthentication
    {
        WindowsIntegratedSecurity,
        SQLServerSecurity
    }

    public enum ServerType
    {
        /// <summary>
        /// The Description gives the text shown for a member, which can differ from its name; for
        /// example, Standard reads as Single Instance.
        /// </summary>
        [Description("Single Instance")]
        Standard,
        [Description("Development")]
        Development,
        [Description("Repository")]
        Repository,
        /// <summary>
        /// Hosted is shown as MultiTenant, so its displayed text and its code name do not match.
        /// </summary>
        [Description("MultiTenant")]
        Hosted,
        [Description("AWS Hosted")]
        AWSHosted
    }

    public enum SecurityType
    {
        None,
        Transport,
        Message,
        TransportWithMessageCredential
    }
    /// <summary>
    /// Has SecurityType's members in the same order plus TransportCredentialOnly, so values 0 to 3
    /// mean the same in both enums.
    /// </summary>
    public enum BasicHttpSecurityType
    {
        None,
        Transport,
        Message,
        TransportWithMessageCredential,
        TransportCredentialOnly
    }
    public enum NetNamedPipeSecurityType
    {
        None,
        Transport
    }

    public enum InterServerCommunicationMode
    {
        http,
        https
    }

    public enum FullTextStatus
    {
        /// <summary>
        /// Enabled is value 0, so a default FullTextStatus is Enabled.
        /// </summary>
        Enabled,
        Disabled
    }

    public enum PushModeStatus
    {
        Enabled,
        Disabled
    }

    public enum InstallType
    {
        InstallCustom,
        ReInstall
    }

    public enum TaskStatus
    {
        /// <summary>
        /// None is value 0, so a default TaskStatus reads as None.
        /// </summary>
        None,
        Running,
        Warning,
        Success,
        Failed
    }
}
