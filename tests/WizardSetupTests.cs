/*
 * Checks WizardSetup's persistence, connection-string building and URL source check. ChosenSetup
 * sets non-default values and AssertChosen compares what is read back, for both the encrypted
 * installer file and plain settings. The URL test serves HTTP on a loopback port, answering
 * success only for the services installer file. Each test instance owns a temp file that Dispose
 * deletes.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TorvoTro.Utilities;
using Xunit;

namespace TorvoTro.Tests
{
    public class WizardSetupTests : IDisposable
    {
        private readonly string _file = Path.GetTempFileName();

        private static WizardSetup ChosenSetup()
        {
            var setup = new WizardSetup
            {
                InstallType = InstallType.ReInstall,
                ServerType = ServerType.Repository,
                TxtDBServer = @".\SQL",
                TxtDBDatabase = "Setup",
                CheckAlternateSource = true,
                AlternateInstallerSource = AlternateSource.Directory,
                TxtAlternateDirectorySource = @"C:\Source"
            };
            // LicensedModules is added to without being assigned, so a new WizardSetup must
            // already hold an empty list.
            setup.LicensedModules.Add("Reports.zip");
            return setup;
        }

        private static void AssertChosen(WizardSetup read)
        {
            Assert.Equal(InstallType.ReInstall, read.InstallType);
            Assert.Equal(ServerType.Repository, read.ServerType);
            Assert.Equal(@".\SQL", read.TxtDBServer);
            Assert.Equal(AlternateSource.Directory, read.AlternateInstallerSource);
            Assert.Equal(@"C:\Source", read.TxtAlternateDirectorySource);
            Assert.Equal(new[] { "Reports.zip" }, read.LicensedModules);
        }

        [Fact]
        public void EncryptedSetupReadsBack()
        {
            ChosenSetup().WriteInstallerSetup(_file);

            // "Setup" would show up in plain XML both as the database name and inside element
            // names, so its absence shows the whole file is encrypted.
            Assert.DoesNotContain("Setup", File.ReadAllText(_file));
            AssertChosen(WizardSetup.ReadInstallerSetup(_file));
        }

        [Fact]
        public void PlainSetupIsNoEncryptedSetupAndLoadsFromFile()
        {
            ChosenSetup().WriteSettings(_file);

            // A plain settings file is not a valid encrypted one, so ReadInstallerSetup returns
            // null; the next line uses that null to fall back to LoadFromFile.
            Assert.Null(WizardSetup.ReadInstallerSetup(_file));
            AssertChosen(WizardSetup.ReadInstallerSetup(_file) ?? WizardSetup.LoadFromFile(_file));
        }

        [Fact]
        public void ConnectionStringIsTheCustomOneWithoutAServer()
        {
            var setup = new WizardSetup { CustomConnectionString = "Data Source=db;Initial Catalog=x;Integrated Security=True" };

            // With no TxtDBServer set, the custom string is returned verbatim.
            Assert.Equal(setup.CustomConnectionString, setup.ConnectionString);
        }

        [Fact]
        public void ConnectionStringUsesWindowsOrSqlServerSecurity()
        {
            // Once a server is given the custom string is ignored. Parsing the result with
            // SqlConnectionStringBuilder makes the checks independent of key order and spelling.
            var setup = new WizardSetup { TxtDBServer = "db", TxtDBDatabase = "Setup", TxtUserID = "sa", TxtDBPassword = "pw", CustomConnectionString = "ignored" };

            var windows = new SqlConnectionStringBuilder(setup.ConnectionString);
            setup.MsSQLAuthentication = MSSQLAuthentication.SQLServerSecurity;
            var sqlServer = new SqlConnectionStringBuilder(setup.ConnectionString);

            Assert.Equal("db", windows.DataSource);
            Assert.Equal("Setup", windows.InitialCatalog);
            Assert.True(windows.IntegratedSecurity);
            Assert.Equal("", windows.UserID);
            Assert.False(sqlServer.IntegratedSecurity);
            Assert.Equal("sa", sqlServer.UserID);
            Assert.Equal("pw", sqlServer.Password);
        }

        [Fact]
        public void UrlSourceFallsBackToTheStagedSourceOnlyWithoutTheInstallerFile()
        {
            // Binding to port 0 lets the OS pick a free port; the listener is released at once so
            // HttpListener can claim that port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string source = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/source/";
            port.Stop();
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(source);
                server.Start();
                Task.Run(() =>
                {
                    // Exactly two requests are served, one per TestURLAndResetToStagedIfNotFound
                    // call below.
                    for (int request = 0; request < 2; request++)
                    {
                        HttpListenerContext context = server.GetContext();
                        // Only the path of the source folder plus the services installer name
                        // answers 200; anything else gets 404.
                        context.Response.StatusCode = context.Request.Url.AbsolutePath == "/source/" + InstallHelper.GetServicesInstallerName() ? 200 : 404;
                        context.Response.Close();
                    }
                });
                var found = new WizardSetup { AlternateInstallerSource = AlternateSource.URL, TxtAlternateURLSource = source };
                // Appending "missing" keeps the host but changes the path, so the installer
                // request gets 404.
                var missing = new WizardSetup { AlternateInstallerSource = AlternateSource.URL, TxtAlternateURLSource = source + "missing" };

                found.TestURLAndResetToStagedIfNotFound();
                missing.TestURLAndResetToStagedIfNotFound();

                Assert.Equal(source, found.TxtAlternateURLSource);
                // A 404 replaces the URL with the staged InstallerSourceURL, while the URL that
                // answered 200 is kept unchanged.
                Assert.Equal(WizardSetup.InstallerSourceURL, missing.TxtAlternateURLSource);
            }
        }

        public void Dispose()
        {
            File.Delete(_file);
        }
    }
}
