/*
 * Holds every choice the wizard collects, serves as the window's binding source, and carries the
 * machine-level actions those choices drive. Values persist as XML through XmlSerializer, either
 * plain or encrypted through SettingsHelper, and [XmlIgnore] marks the runtime-only state. The
 * IDataErrorInfo indexer validates only fields currently in use, and any error clears IsValid,
 * which the navigator consults. Other members read the registry for installed services and SQL
 * Server instances, probe the installer URL, and start or stop the ServiceHostManager services.
 * BeginUnInstall runs these on a pool thread and reports back through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using System.Xml.Serialization;
using Microsoft.Win32;
using TorvoTro.Utilities;

namespace TorvoTro
{
    /// <summary>
    /// Everything the wizard's steps choose; the DataContext of the main window. Saved to and
    /// read from setup files as XML, plain or encrypted.
    /// </summary>
    public class WizardSetup : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Used for the default destination folder and for uninstall error captions.
        /// </summary>
        public const string COMPANY_NAME = "Decisions";
        /// <summary>
        /// The registry lookup, status queries, start, stop and delete all use these two names.
        /// </summary>
        public const string SHM_SERVICE_NAME = "ServiceHostManager";
        public const string SHM_WATCHER_SERVICE_NAME = "ServiceHostManagerWatcher";

        public enum InstallStatusEnum
        {
            NotStarted,
            Running,
            Completed,
            Failed
        }

        /// <summary>
        /// Backing fields for the only properties that raise PropertyChanged. Changes made in code
        /// to the auto-properties are not announced to bindings.
        /// </summary>
        private string _installMessage;
        private string _txtDBServer;
        private string _customConnectionString;
        private string _txtAlternateURLSource;
        private string _txtSettingsFile;
        private bool _checkUseSettingsFile;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// XmlSerializer also runs this constructor, so any value missing from a loaded file keeps
        /// its Initialize default.
        /// </summary>
        public WizardSetup()
        {
            Initialize();
        }

        #region Statics
        public static bool AllowCustomInstallerSource
        {
            // A missing or unparsable value gives false. "true" in any letter case gives true.
            get { return bool.TryParse(ConfigurationManager.AppSettings["AllowCustomInstallerSource"], out bool allow) && allow; }
        }

        /// <summary>
        /// The staged source of the installer files, from the appSettings of the program's config.
        /// </summary>
        public static string InstallerSourceURL
        {
            // Null when the key is absent from appSettings.
            get { return ConfigurationManager.AppSettings["InstallerSourceURL"]; }
        }

        /// <summary>
        /// Folder of the registered ServiceHostManager service's executable; null when the service
        /// is not registered.
        /// </summary>
        public static string GetInstalledServiceHostManagerPath()
        {
            // A missing key or value, or a value that is not a string, all give null here.
            string imagePath = Registry.GetValue(ServiceHelper.SERVICES_KEY + SHM_SERVICE_NAME, "ImagePath", null) as string;
            if (string.IsNullOrWhiteSpace(imagePath))
                return null;
            imagePath = imagePath.Trim();
            // The image path may be quoted and followed by arguments.
            if (imagePath.StartsWith("\""))
                imagePath = imagePath.Substring(1, imagePath.IndexOf('"', 1) - 1);
            else if (imagePath.IndexOf(".exe", StringComparison.OrdinalIgnoreCase) > 0)
                imagePath = imagePath.Substring(0, imagePath.IndexOf(".exe", StringComparison.OrdinalIgnoreCase) + 4);
            // For C:\Svc\host.exe the folder returned is C:\Svc.
            return Path.GetDirectoryName(imagePath);
        }

        public static WizardSetup LoadFromFile(string fileName)
        {
            // Plain XML only. A missing file or bad XML throws to the caller.
            using (var reader = new StreamReader(fileName))
                return (WizardSetup)new XmlSerializer(typeof(WizardSetup)).Deserialize(reader);
        }

        /// <summary>
        /// Reads a setup file written by WriteInstallerSetup; null when the file is not an
        /// encrypted setup.
        /// </summary>
        public static WizardSetup ReadInstallerSetup(string fileName)
        {
            string xml;
            try
            {
                // A failed read, non-Base64 text, a bad length or a wrong padding all land in the
                // catch. A plain XML setup file therefore gives null instead of an error.
                xml = SettingsHelper.DencryptedString(File.ReadAllText(fileName).Trim());
            }
            catch (Exception ex)
            {
                Log.Current.LogDebug(string.Format("'{0}' is not an encrypted setup: {1}", fileName, ex.Message));
                return null;
            }
            // Once decryption succeeds, XML errors are not caught and propagate.
            using (var reader = new StringReader(xml))
                return (WizardSetup)new XmlSerializer(typeof(WizardSetup)).Deserialize(reader);
        }
        #endregion

        #region Properties
        [XmlIgnore]
        public string CompanyName { get { return COMPANY_NAME; } }

        [XmlIgnore]
        public bool IsInstalledOnLocalMachine { get { return GetInstalledServiceHostManagerPath() != null; } }

        [XmlIgnore]
        public bool IsValid { get; set; }

        /// <summary>
        /// Progress of a running job; "UninstallCompleted" when BeginUnInstall has finished.
        /// </summary>
        [XmlIgnore]
        public string InstallMessage
        {
            get { return _installMessage; }
            // BeginUnInstall sets this on the dispatcher thread so bound controls update safely.
            set { _installMessage = value; OnPropertyChanged("InstallMessage"); }
        }

        public InstallType InstallType { get; set; }
        public ServerType ServerType { get; set; }
        public bool CheckInstallServerOfflineMode { get; set; }
        public bool AllowDynamicLoadingLocals { get; set; }
        public bool CheckAdvancedSettings { get; set; }

        public bool CheckUseSettingsFile
        {
            get { return _checkUseSettingsFile; }
            set { _checkUseSettingsFile = value; OnPropertyChanged("CheckUseSettingsFile"); }
        }

        public string TxtSettingsFile
        {
            get { return _txtSettingsFile; }
            set { _txtSettingsFile = value; OnPropertyChanged("TxtSettingsFile"); }
        }

        public bool CheckAllowSettingsChanges { get; set; }
        public bool CheckPasswordResetUtil { get; set; }
        public bool CheckChangeDefaultSysAdmin { get; set; }
        public string TxtUserName { get; set; }
        /// <summary>
        /// Kept encrypted through SettingsHelper.
        /// </summary>
        public string TxtPassword { get; set; }
        public bool CheckUseTimeZoneTranslation { get; set; }
        public bool CheckChangeDestFolder { get; set; }
        public string TxtDestFolder { get; set; }
        public bool CheckAlternateSource { get; set; }
        public AlternateSource AlternateInstallerSource { get; set; }

        public string TxtAlternateURLSource
        {
            get { return _txtAlternateURLSource; }
            set { _txtAlternateURLSource = value; OnPropertyChanged("TxtAlternateURLSource"); }
        }

        public string TxtAlternateDirectorySource { get; set; }
        public bool CheckSpecifyServiceAccount { get; set; }
        public bool CheckAllowDynamicLoading { get; set; }
        public bool CheckRunServiceHostManagerWatcher { get; set; }
        public bool CheckSkipDatabaseConnectionTesting { get; set; }
        public bool CheckAllowNoDynamicCompression { get; set; }

        public DataBaseType DataBaseType { get; set; }
        [XmlIgnore]
        public DataBaseType InitialDataBaseType { get; set; }
        public bool IsSQLServer { get; set; }
        public MSSQLAuthentication MsSQLAuthentication { get; set; }

        public string TxtDBServer
        {
            get { return _txtDBServer; }
            set { _txtDBServer = value; OnPropertyChanged("TxtDBServer"); }
        }

        public string TxtDBDatabase { get; set; }
        public string TxtUserID { get; set; }
        /// <summary>
        /// Serialized as it stands. Only WriteInstallerSetup encrypts the file, and it encrypts the
        /// document as a whole.
        /// </summary>
        public string TxtDBPassword { get; set; }

        public string CustomConnectionString
        {
            get { return _customConnectionString; }
            set { _customConnectionString = value; OnPropertyChanged("CustomConnectionString"); }
        }

        [XmlIgnore]
        public bool ShowEncryptionKeysPage { get; set; }
        /// <summary>
        /// Modules the target database already has installed.
        /// </summary>
        [XmlIgnore]
        public List<string> Modules { get; set; }
        /// <summary>
        /// File names (with ".zip") of the modules chosen for install.
        /// </summary>
        public List<string> LicensedModules { get; set; }

        /// <summary>
        /// The custom connection string when no server is given, else one built from the server,
        /// database and security fields.
        /// </summary>
        [XmlIgnore]
        public string ConnectionString
        {
            get
            {
                // The custom string is used only when no server is given, and then it is returned
                // unchanged.
                if (string.IsNullOrEmpty(TxtDBServer))
                    return CustomConnectionString;
                var builder = new SqlConnectionStringBuilder { DataSource = TxtDBServer };
                if (!string.IsNullOrEmpty(TxtDBDatabase))
                    builder.InitialCatalog = TxtDBDatabase;
                if (MsSQLAuthentication == MSSQLAuthentication.SQLServerSecurity)
                {
                    // ?? keeps a null field from reaching the builder as null.
                    builder.UserID = TxtUserID ?? string.Empty;
                    builder.Password = TxtDBPassword ?? string.Empty;
                }
                else
                {
                    builder.IntegratedSecurity = true;
                }
                // Example: server "(local)", database "Main" and Windows security give "Data
                // Source=(local);Initial Catalog=Main;Integrated Security=True".
                return builder.ConnectionString;
            }
        }
        #endregion

        #region Validation
        [XmlIgnore]
        public string Error { get { return null; } }

        /// <summary>
        /// Validates a bound field that is in use; any error marks the whole setup invalid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // The value is read by reflection. A name with no matching property gives null,
                // and a name with no case below gets no rule.
                object value = GetType().GetProperty(columnName)?.GetValue(this, null);
                System.Windows.Controls.ValidationRule rule = null;
                switch (columnName)
                {
                    case "TxtAlternateURLSource":
                        // A rule applies only while its field is in use. The URL is checked only
                        // when an alternate source is on and URL is the chosen kind.
                        if (CheckAlternateSource && AlternateInstallerSource == AlternateSource.URL)
                            rule = new UriRule();
                        break;
                    case "TxtAlternateDirectorySource":
                        if (CheckAlternateSource && AlternateInstallerSource == AlternateSource.Directory)
                            rule = new DirectoryExistsRule();
                        break;
                    case "TxtDestFolder":
                        if (CheckChangeDestFolder)
                            rule = new IsNullOrEmptyRule();
                        break;
                    case "TxtSettingsFile":
                        if (CheckUseSettingsFile)
                            rule = new IsNullOrEmptyRule();
                        break;
                    case "TxtUserID":
                        if (MsSQLAuthentication == MSSQLAuthentication.SQLServerSecurity)
                            rule = new IsNullOrEmptyRule();
                        break;
                    case "TxtDBServer":
                    case "TxtDBDatabase":
                    case "CustomConnectionString":
                        // These three are checked on every request, whichever way the connection
                        // is entered.
                        rule = new IsNullOrEmptyRule();
                        break;
                }
                if (rule == null)
                    return null;
                var result = rule.Validate(value, CultureInfo.CurrentCulture);
                if (result.IsValid)
                    return null;
                // This is the only place here that lowers IsValid, and Initialize is the only
                // place that raises it again. Fixing a field does not by itself make the setup
                // valid.
                IsValid = false;
                // ErrorContent that is not a string becomes null, which the binding reads as no
                // error.
                return result.ErrorContent as string;
            }
        }
        #endregion

        /// <summary>
        /// Resets every choice to a fresh install's defaults.
        /// </summary>
        public void Initialize()
        {
            // Values go through the properties, so the notifying ones raise their own events as
            // well.
            InstallMessage = null;
            IsValid = true;
            InstallType = InstallType.InstallCustom;
            ServerType = ServerType.Standard;
            CheckInstallServerOfflineMode = false;
            AllowDynamicLoadingLocals = false;
            CheckAdvancedSettings = false;
            CheckUseSettingsFile = false;
            TxtSettingsFile = null;
            CheckAllowSettingsChanges = false;
            CheckPasswordResetUtil = false;
            CheckChangeDefaultSysAdmin = false;
            TxtUserName = null;
            TxtPassword = null;
            CheckUseTimeZoneTranslation = false;
            CheckChangeDestFolder = false;
            // Defaults to a folder named after COMPANY_NAME under Program Files.
            TxtDestFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), COMPANY_NAME);
            CheckAlternateSource = false;
            AlternateInstallerSource = AlternateSource.URL;
            // Starts from the staged source in config, which TestURLAndResetToStagedIfNotFound
            // also falls back to.
            TxtAlternateURLSource = InstallerSourceURL;
            TxtAlternateDirectorySource = null;
            CheckSpecifyServiceAccount = false;
            CheckAllowDynamicLoading = false;
            CheckRunServiceHostManagerWatcher = false;
            CheckSkipDatabaseConnectionTesting = false;
            CheckAllowNoDynamicCompression = false;
            DataBaseType = DataBaseType.MSSQL;
            // Records the type the setup started with, apart from later changes to DataBaseType.
            InitialDataBaseType = DataBaseType;
            IsSQLServer = true;
            MsSQLAuthentication = MSSQLAuthentication.WindowsIntegratedSecurity;
            TxtDBServer = null;
            TxtDBDatabase = null;
            TxtUserID = null;
            TxtDBPassword = null;
            CustomConnectionString = null;
            ShowEncryptionKeysPage = false;
            Modules = new List<string>();
            LicensedModules = new List<string>();
            // Bound controls read every value again.
            OnPropertyChanged(string.Empty);
        }

        public void WriteSettings(string fileName)
        {
            // Overwrites the file with plain XML. Members marked [XmlIgnore] are left out, and
            // passwords are written as they stand.
            using (var writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(WizardSetup)).Serialize(writer, this);
        }

        /// <summary>
        /// Writes the same XML as WriteSettings, encrypted through SettingsHelper.
        /// </summary>
        public void WriteInstallerSetup(string fileName)
        {
            using (var writer = new StringWriter())
            {
                // Serialized to memory first, so the file only ever receives the encrypted text,
                // which ReadInstallerSetup can read back.
                new XmlSerializer(typeof(WizardSetup)).Serialize(writer, this);
                File.WriteAllText(fileName, SettingsHelper.EncryptedString(writer.ToString()));
            }
        }

        /// <summary>
        /// Picks a local SQL Server instance from the registry: the default one, else a named
        /// one, else LocalDB.
        /// </summary>
        public void AutoSetMSSQLServer()
        {
            // Under this key each value name is an installed instance name, and MSSQLSERVER is the
            // default instance.
            using (RegistryKey instances = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL"))
            {
                string[] names = instances?.GetValueNames() ?? new string[0];
                if (Array.IndexOf(names, "MSSQLSERVER") >= 0)
                {
                    TxtDBServer = "(local)";
                    return;
                }
                if (names.Length > 0)
                {
                    // Example: a single instance named SQLEXPRESS gives ".\SQLEXPRESS". With
                    // several instances, the first name the registry returns wins.
                    TxtDBServer = @".\" + names[0];
                    return;
                }
            }
            // Reached only when no full instance exists. If LocalDB is also absent, TxtDBServer is
            // left as it was.
            using (RegistryKey localDB = Registry.LocalMachine.OpenSubKey(RegistryProperties.SQLServerLocalDBKey))
            {
                if (localDB != null)
                    TxtDBServer = @"(localdb)\v11.0";
            }
        }

        /// <summary>
        /// When the URL source does not answer for the services installer file, the staged
        /// source is used instead.
        /// </summary>
        public void TestURLAndResetToStagedIfNotFound()
        {
            // A directory source is never probed or replaced.
            if (AlternateInstallerSource != AlternateSource.URL)
                return;
            try
            {
                // TrimEnd lets a source that ends in one or more slashes get exactly one before
                // the file name.
                var request = WebRequest.Create(TxtAlternateURLSource.TrimEnd('/') + "/" + InstallHelper.GetServicesInstallerName());
                // HEAD fetches headers only. GetResponse throws for error statuses such as 404,
                // and a null source throws before the request, so both reach the catch.
                request.Method = "HEAD";
                request.GetResponse().Close();
            }
            catch (Exception ex)
            {
                Log.Current.LogError(ex, string.Format("Installer source '{0}' not found, using '{1}'", TxtAlternateURLSource, InstallerSourceURL));
                // Set through the property so bound fields show the fallback.
                TxtAlternateURLSource = InstallerSourceURL;
            }
        }

        public ServiceController GetServiceContoler(string serviceName)
        {
            // Each call returns a new controller that the caller disposes. The service is only
            // contacted when Status or a command is first used.
            return new ServiceController(serviceName);
        }

        /// <summary>
        /// Stops the watcher, then the service host manager, and waits until both have stopped.
        /// </summary>
        public void ShutdownSHMServices()
        {
            // The watcher is stopped before the service host manager.
            foreach (string name in new[] { SHM_WATCHER_SERVICE_NAME, SHM_SERVICE_NAME })
            {
                // Services that are not installed are skipped rather than queried.
                if (!ServiceHelper.IsServiceInstalled(name))
                    continue;
                using (ServiceController service = GetServiceContoler(name))
                {
                    if (service.Status == ServiceControllerStatus.Stopped)
                        continue;
                    // A service already stopping is not sent Stop again; the loop only waits for
                    // it.
                    if (service.Status != ServiceControllerStatus.StopPending)
                        service.Stop();
                    // If the service has not stopped after two minutes, WaitForStatus throws a
                    // TimeoutException, which ends the loop.
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(2));
                }
            }
        }

        public void StartServiceHostManager()
        {
            // Does not wait for Running. Start throws when the service cannot be started, for
            // example when it is already running.
            using (ServiceController service = GetServiceContoler(SHM_SERVICE_NAME))
                service.Start();
        }

        /// <summary>
        /// Starts the watcher service where it is installed.
        /// </summary>
        public void StartServiceHostManagerWatcher()
        {
            if (!ServiceHelper.IsServiceInstalled(SHM_WATCHER_SERVICE_NAME))
                return;
            using (ServiceController watcher = GetServiceContoler(SHM_WATCHER_SERVICE_NAME))
            {
                // Only a stopped watcher is started; any other state is left alone.
                if (watcher.Status == ServiceControllerStatus.Stopped)
                    watcher.Start();
            }
        }

        /// <summary>
        /// Stops and deletes the services and the service host manager's folder off the UI
        /// thread; InstallMessage becomes "UninstallCompleted" on the dispatcher's thread.
        /// </summary>
        public void BeginUnInstall(Dispatcher dispatcher)
        {
            // Read on the calling thread before anything is deleted, because the path comes from
            // the service's registry entry.
            string installPath = GetInstalledServiceHostManagerPath();
            // The stops and deletes run on a pool thread so the UI stays responsive.
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    // Both services are stopped before sc.exe deletes them.
                    ShutdownSHMServices();
                    foreach (string name in new[] { SHM_WATCHER_SERVICE_NAME, SHM_SERVICE_NAME })
                    {
                        if (!ServiceHelper.IsServiceInstalled(name))
                            continue;
                        // Runs with no console window, and each delete finishes before the next
                        // begins.
                        using (Process sc = Process.Start(new ProcessStartInfo("sc.exe", "delete " + name) { UseShellExecute = false, CreateNoWindow = true }))
                            sc.WaitForExit();
                    }
                    // Deletes the whole service folder, including subfolders.
                    if (installPath != null && Directory.Exists(installPath))
                        Directory.Delete(installPath, true);
                    Log.Current.LogDebug("Uninstall completed");
                    // Raised through the dispatcher so PropertyChanged fires on the UI thread.
                    dispatcher.BeginInvoke(new Action(() => InstallMessage = "UninstallCompleted"));
                }
                catch (Exception ex)
                {
                    // Any failure skips the remaining steps. It is logged, and the message box is
                    // shown through the dispatcher.
                    Log.Current.LogError(ex, "Error uninstalling");
                    dispatcher.BeginInvoke(new Action(() => MessageBox.Show("Error Uninstalling " + COMPANY_NAME + "." + Environment.NewLine + "Error Message : " + ex.Message, "Error Uninstalling " + COMPANY_NAME, MessageBoxButton.OK, MessageBoxImage.Error)));
                }
            });
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
