/*
 * Registry key paths and value names used for checks. The IIS keys include the HKEY_LOCAL_MACHINE
 * root in the string, while the SQL Server LocalDB key is relative and needs a root hive chosen by
 * the caller.
 */
using System;

namespace TorvoTro
{
    public class RegistryProperties
    {
        public const String IISVerRegKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\InetStp";
        public const String IISVerRegKeyValue = "MajorVersion";

        public const String ComponentsKeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\InetStp\Components";

        public const String StaticContentKeyValue = "StaticContent";

        public const string SQLServerLocalDBKey = @"SOFTWARE\Microsoft\Microsoft SQL Server Local DB\Installed Versions\11.0";

        public const String HTTPStaticCompressionKeyName = "HttpCompressionStatic";
        public const String HTTPDynamicCompressionKeyName = "HttpCompressionDynamic";
    }
}
