namespace TorvoTro.Utilities {
    public static class InstallHelper {
        /// <summary>
        /// Name of the services installer file that an installer source (directory or URL) holds.
        /// </summary>
        public static string GetServicesInstallerName() {
            return "ServicesInstaller.zip";
        }
    }
}
