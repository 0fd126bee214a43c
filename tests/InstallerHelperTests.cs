/*
 * Runs the built InstallerHelper.exe as a separate process and checks the files it leaves behind.
 * Each test gets a fresh temp folder holding a copy of the exe. Run serializes the connection
 * string into TestSettings.xml beside it, starts the helper, waits for it to exit and deserializes
 * TestResults.xml if one appeared. Dispose removes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace TorvoTro.Tests
{
    /// <summary>
    /// Runs the built InstallerHelper.exe in a folder of its own, as the wizard does.
    /// </summary>
    [Collection("InstallerHelper")]
    public class InstallerHelperTests : IDisposable
    {
        private readonly SqlServerStandIn _server;
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens; a new folder per test instance keeps
        /// one test's settings or results from being read by another.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "InstallerHelper" + Guid.NewGuid().ToString("N"));

        public InstallerHelperTests(SqlServerStandIn server)
        {
            _server = server;
            Directory.CreateDirectory(_folder);
            // The exe is taken from the test output directory, so it must be built and copied
            // there before these tests run.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstallerHelper.exe"), Path.Combine(_folder, "InstallerHelper.exe"));
        }

        private TestResults Run(string connectionString)
        {
            // A null connection string writes no settings file at all, which is the case
            // NoSettingsFileWritesNoResults checks.
            if (connectionString != null)
            {
                using (var fs = new FileStream(Path.Combine(_folder, "TestSettings.xml"), FileMode.Create))
                    new XmlSerializer(typeof(TestSettings)).Serialize(fs, new TestSettings { ConnectionString = connectionString });
            }
            // No working directory is set, so the helper inherits the runner's; the tests rely on
            // it using the files next to its own exe.
            using (Process helper = Process.Start(new ProcessStartInfo(Path.Combine(_folder, "InstallerHelper.exe")) { UseShellExecute = false }))
                Assert.True(helper.WaitForExit(60000));
            string results = Path.Combine(_folder, "TestResults.xml");
            // No results file yields null rather than an exception.
            if (!File.Exists(results))
                return null;
            using (var fs = new FileStream(results, FileMode.Open))
                return (TestResults)new XmlSerializer(typeof(TestResults)).Deserialize(fs);
        }

        [Fact]
        public void GoodLoginReportsTheServerVersionAndDeletesTheSettings()
        {
            TestResults results = Run(_server.ConnectionString());

            Assert.True(results.DBOK);
            Assert.Equal(SqlServerStandIn.Version, results.DBMessage);
            // The helper removes the settings file after a run, so the connection string it
            // contained doesn't stay on disk.
            Assert.False(File.Exists(Path.Combine(_folder, "TestSettings.xml")));
        }

        [Fact]
        public void WrongPasswordReportsTheError()
        {
            TestResults results = Run(_server.ConnectionString("wrong"));

            Assert.False(results.DBOK);
            Assert.Contains("Login failed for user 'sa'", results.DBMessage);
        }

        [Fact]
        public void MalformedConnectionStringIsReportedAsAFailedTest()
        {
            TestResults results = Run("Data Source=127.0.0.1;Bogus Key=1");

            Assert.False(results.DBOK);
            // A connection string the helper cannot parse is reported through DBOK and DBMessage
            // like a failed login, and the message names the offending key in lower case.
            Assert.Contains("bogus key", results.DBMessage);
        }

        [Fact]
        public void NoSettingsFileWritesNoResults()
        {
            // Without settings the helper is expected to exit without writing TestResults.xml.
            Assert.Null(Run(null));
        }

        public void Dispose()
        {
            // Recursive, because the folder still holds the copied exe and any XML files the run
            // produced.
            Directory.Delete(_folder, true);
        }
    }
}
