using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml.Serialization;

namespace TorvoTro.Utilities {
    /// <summary>
    /// Checks on the target database that the database configuration step runs.
    /// </summary>
    public static class DbHelper {
        /// <summary>
        /// Table and column that list the modules installed in the database (an assumption; see
        /// README).
        /// </summary>
        public const string MODULES_TABLE = "installed_module";
        public const string MODULE_NAME_COLUMN = "module_name";
        private const string HELPER_FILE = "InstallerHelper.exe";
        private const int HELPER_TIMEOUT_MS = 120000;

        /// <summary>
        /// True when the target database already holds tables, i.e. data of an earlier
        /// installation whose encryption keys are needed.
        /// </summary>
        public static bool ShowEncryptionKeyPage(WizardSetup setup) {
            try {
                using (var connection = new SqlConnection(setup.ConnectionString)) {
                    connection.Open();
                    var command = new SqlCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE'", connection);
                    return Convert.ToInt32(command.ExecuteScalar()) > 0;
                }
            } catch (Exception ex) {
                Log.Current.LogError(ex, "Could not count the tables of the target database");
                return false;
            }
        }

        public static List<string> GetModulesAlreadyInstalled(WizardSetup setup) {
            var modules = new List<string>();
            try {
                using (var connection = new SqlConnection(setup.ConnectionString)) {
                    connection.Open();
                    var command = new SqlCommand(string.Format("SELECT {0} FROM {1}", MODULE_NAME_COLUMN, MODULES_TABLE), connection);
                    using (SqlDataReader reader = command.ExecuteReader()) {
                        while (reader.Read())
                            modules.Add(reader.GetString(0));
                    }
                }
            } catch (Exception ex) {
                Log.Current.LogError(ex, "Could not read the installed modules");
            }
            return modules;
        }

        /// <summary>
        /// Whether SQL Server's full-text service (MSSQLFDLauncher, or MSSQLFDLauncher$instance)
        /// is registered on this machine.
        /// </summary>
        public static bool CheckFTSEnabled() {
            try {
                return ServiceController.GetServices().Any(s => s.ServiceName.StartsWith("MSSQLFDLauncher", StringComparison.OrdinalIgnoreCase));
            } catch (Exception ex) {
                Log.Current.LogError(ex, "Could not list the services");
                return false;
            }
        }

        /// <summary>
        /// Modules installed in the database that the source offers (as "name.zip" files) but
        /// that are not chosen for install.
        /// </summary>
        public static List<string> GetListOfModulesNotSelectedForInstall(WizardSetup setup, List<string> moduleFiles) {
            if (setup.Modules == null)
                return new List<string>();
            return setup.Modules
                .Where(m => moduleFiles.Contains(m + ".zip") && (setup.LicensedModules == null || !setup.LicensedModules.Contains(m + ".zip")))
                .ToList();
        }

        /// <summary>
        /// Tests the setup's connection through InstallerHelper.exe beside the program: writes
        /// TestSettings.xml, runs the helper and reads TestResults.xml. Skipped tests give Warning.
        /// </summary>
        public static TaskStatus TestConnection(WizardSetup setup, out string message) {
            if (setup.CheckSkipDatabaseConnectionTesting) {
                message = "Database connection testing was skipped.";
                return TaskStatus.Warning;
            }
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string resultsFile = Path.Combine(folder, "TestResults.xml");
            try {
                File.Delete(resultsFile);
                using (var stream = new FileStream(Path.Combine(folder, "TestSettings.xml"), FileMode.Create))
                    new XmlSerializer(typeof(TestSettings)).Serialize(stream, new TestSettings { ConnectionString = setup.ConnectionString });
                var start = new ProcessStartInfo(Path.Combine(folder, HELPER_FILE)) { UseShellExecute = false, CreateNoWindow = true, WorkingDirectory = folder };
                using (Process helper = Process.Start(start)) {
                    if (!helper.WaitForExit(HELPER_TIMEOUT_MS)) {
                        helper.Kill();
                        message = "The database test did not finish in time.";
                        return TaskStatus.Failed;
                    }
                }
                if (!File.Exists(resultsFile)) {
                    message = "The database test wrote no results.";
                    return TaskStatus.Failed;
                }
                TestResults results;
                using (var stream = new FileStream(resultsFile, FileMode.Open))
                    results = (TestResults)new XmlSerializer(typeof(TestResults)).Deserialize(stream);
                message = results.DBMessage;
                return results.DBOK ? TaskStatus.Success : TaskStatus.Failed;
            } catch (Exception ex) {
                Log.Current.LogError(ex, "Error running the database test");
                message = ex.Message;
                return TaskStatus.Failed;
            }
        }
    }
}
