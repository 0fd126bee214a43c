/*
 * Runs a one-shot SQL Server connectivity check driven by files beside the executable. Startup
 * fixes the working directory and file paths, then RunTest reads a connection string from
 * TestSettings.xml, deletes that file, queries the server, and writes the outcome to
 * TestResults.xml with XmlSerializer. Progress lines are appended to a log file in the same
 * directory. When no settings file exists, only the startup log line is written.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Xml.Serialization;
using TorvoTro;

namespace Decisions.InstallerHelper {
    static class Program {
        private const string SERVICE_NAME = "SHM Installer Helper";
        private const string LOG_FILE = @".\InstallHelperLog.txt";
        /// <summary>
        /// PATH, TEST_FILE and RESULT_FILE are filled in by CheckForSettingsFileAndRunTests and
        /// must be set before RunTest reads them.
        /// </summary>
        private static string PATH;
        private static string TEST_FILE;
        private static string RESULT_FILE;

        private static FileSystemWatcher watch;
        /// <summary>
        /// RunTest fills in this shared result object and then serializes it.
        /// </summary>
        private static TestResults tr = new TestResults();
        private static XmlSerializer x = new XmlSerializer(typeof(TestResults));

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main() {
            CheckForSettingsFileAndRunTests();
        }

        private static void CheckForSettingsFileAndRunTests()
        {

            // Setting the current directory first makes the relative LOG_FILE path resolve next to
            // the executable rather than where the process was launched.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            PATH = AppDomain.CurrentDomain.BaseDirectory;
            TEST_FILE = Path.Combine(PATH, "TestSettings.xml");
            RESULT_FILE = Path.Combine(PATH, "TestResults.xml");
            // DBOK starts false so it only turns true after a successful query.
            tr.DBOK = false;

            Log("Listening now on: "+PATH);
            RunTest();
        }

        private static void RunTest() {
            if (File.Exists(TEST_FILE)){
                Log("Test file found, running local test.");

                TestSettings ts = null;
                XmlSerializer ds = new XmlSerializer(typeof(TestSettings));
                // Reading the settings happens outside any try block, so a malformed
                // TestSettings.xml throws out of RunTest.
                using (FileStream fs = new FileStream(TEST_FILE, FileMode.Open)) {
                    ts = (TestSettings)ds.Deserialize(fs);
                }
                Log("Testing with settings starting now.");
                try {
                    // The settings file is removed before the test runs, so the same settings are
                    // not tested twice; a failed delete is only logged.
                    File.Delete(TEST_FILE);
                } catch (Exception e) { Log("Error prevented deleteing settings file: " + e.ToString()); }
                //open a SQL connection to the given database
                try {
                    using (SqlConnection sc = new SqlConnection(ts.ConnectionString)) {
                        sc.Open();
                        SqlCommand cmd = sc.CreateCommand();
                        cmd.CommandText = "Select SERVERPROPERTY('productversion'), SERVERPROPERTY ('edition')";
                        // ExecuteScalar returns the first column of the first row, here the
                        // product version.
                        tr.DBMessage = cmd.ExecuteScalar().ToString();
                        tr.DBOK = true;
                    }
                } catch (Exception e) {
                    // On failure, a malformed connection string included, the full exception text
                    // becomes the message and DBOK stays false.
                    tr.DBMessage = e.ToString();
                }
                XmlSerializer xs = new XmlSerializer(typeof(TestResults));
                // FileMode.Create replaces any earlier TestResults.xml.
                using (FileStream fs = new FileStream(RESULT_FILE, FileMode.Create)) {
                    xs.Serialize(fs, tr);
                }
            }
        }

        private static void Log(string p) {
            File.AppendAllText(LOG_FILE, string.Format("{0}{1}", p, Environment.NewLine));
        }
    }
}
