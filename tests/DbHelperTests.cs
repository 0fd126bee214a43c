/*
 * Tests DbHelper's database checks against a live SQL Server endpoint and covers its pure
 * module-list logic. The fixture supplies the port, login, password and expected version string.
 * SetupFor turns these into a WizardSetup that uses SQL Server authentication, so each test
 * changes only the password or database name. The "Setup" database is expected to hold tables and
 * two installed modules, and the "Empty" database neither.
 */
using System.Collections.Generic;
using TorvoTro.Utilities;
using Xunit;

namespace TorvoTro.Tests
{
    [Collection("InstallerHelper")]
    public class DbHelperTests
    {
        /// <summary>
        /// Shared with InstallerHelperTests through the "InstallerHelper" collection, so xUnit runs
        /// those two classes one after the other rather than in parallel.
        /// </summary>
        private readonly SqlServerStandIn _server;

        public DbHelperTests(SqlServerStandIn server)
        {
            _server = server;
        }

        /// <summary>
        /// Builds the wizard state DbHelper reads; callers pass a wrong password to provoke a login
        /// failure, or "Empty" to point at the database with no tables.
        /// </summary>
        private WizardSetup SetupFor(string password, string database = "Setup")
        {
            return new WizardSetup
            {
                TxtDBServer = "127.0.0.1," + _server.Port,
                TxtDBDatabase = database,
                MsSQLAuthentication = MSSQLAuthentication.SQLServerSecurity,
                TxtUserID = SqlServerStandIn.User,
                TxtDBPassword = password
            };
        }

        [Fact]
        public void ConnectionTestThroughInstallerHelperSucceeds()
        {
            // On success the out message carries the server's version text, which the next
            // assertion compares exactly.
            TaskStatus status = DbHelper.TestConnection(SetupFor(SqlServerStandIn.Password), out string message);

            Assert.Equal(TaskStatus.Success, status);
            Assert.Equal(SqlServerStandIn.Version, message);
        }

        [Fact]
        public void ConnectionTestWithWrongPasswordFailsWithTheError()
        {
            TaskStatus status = DbHelper.TestConnection(SetupFor("wrong"), out string message);

            Assert.Equal(TaskStatus.Failed, status);
            // A failed login surfaces the server's own error text rather than a generic message;
            // the expected text names the login 'sa'.
            Assert.Contains("Login failed for user 'sa'", message);
        }

        [Fact]
        public void SkippedConnectionTestWarnsWithoutTesting()
        {
            WizardSetup setup = SetupFor("wrong");
            // With skipping on, the result is Warning even though the password is wrong, which
            // shows no connection is attempted.
            setup.CheckSkipDatabaseConnectionTesting = true;

            Assert.Equal(TaskStatus.Warning, DbHelper.TestConnection(setup, out _));
        }

        [Fact]
        public void KeysAreAskedForOnlyWhenTheDatabaseHoldsTables()
        {
            // The encryption-key page is shown only for a database that already has tables, so
            // reinstalls over existing data ask for the keys and fresh databases don't.
            Assert.True(DbHelper.ShowEncryptionKeyPage(SetupFor(SqlServerStandIn.Password)));
            Assert.False(DbHelper.ShowEncryptionKeyPage(SetupFor(SqlServerStandIn.Password, "Empty")));
        }

        [Fact]
        public void ModulesAlreadyInstalledAreReadFromTheDatabase()
        {
            // The expected list order matches the order the modules come back from the database.
            Assert.Equal(new[] { "Reports", "Forms" }, DbHelper.GetModulesAlreadyInstalled(SetupFor(SqlServerStandIn.Password)));
            Assert.Empty(DbHelper.GetModulesAlreadyInstalled(SetupFor(SqlServerStandIn.Password, "Empty")));
        }

        [Fact]
        public void ModulesInstalledAndOfferedButNotChosenAreListed()
        {
            var setup = new WizardSetup
            {
                Modules = new List<string> { "Reports", "Forms", "Legacy" },
                LicensedModules = new List<string> { "Reports.zip" }
            };

            // Forms is installed and offered but not licensed, so it is listed. Reports is
            // excluded because it was chosen, Legacy because it isn't offered, and Charts because
            // it isn't installed; installed names are matched against offered names with ".zip"
            // dropped.
            List<string> notSelected = DbHelper.GetListOfModulesNotSelectedForInstall(setup, new List<string> { "Reports.zip", "Forms.zip", "Charts.zip" });

            Assert.Equal(new[] { "Forms" }, notSelected);
        }
    }
}
