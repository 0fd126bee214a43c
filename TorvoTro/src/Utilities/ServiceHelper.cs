using Microsoft.Win32;

namespace TorvoTro.Utilities {
    /// <summary>
    /// Reads a Windows service's registration from the registry.
    /// </summary>
    public static class ServiceHelper {
        public const string SERVICES_KEY = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\";
        private const int SERVICE_DISABLED = 4;

        public static bool IsServiceInstalled(string serviceName) {
            return Registry.GetValue(SERVICES_KEY + serviceName, "ImagePath", null) != null;
        }

        /// <summary>
        /// True when the service is registered with the Disabled start type.
        /// </summary>
        public static bool IsServiceDisabled(string serviceName) {
            return Registry.GetValue(SERVICES_KEY + serviceName, "Start", null) as int? == SERVICE_DISABLED;
        }
    }
}
