using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace TorvoTro.Tests
{
    /// <summary>
    /// The tests that run InstallerHelper.exe share one stand-in and run one at a time.
    /// </summary>
    [CollectionDefinition("InstallerHelper")]
    public class InstallerHelperCollection : ICollectionFixture<SqlServerStandIn>
    {
    }

    /// <summary>
    /// Starts stubs/tds_server.py (the SQL Server stand-in) on a free port, with one table in the
    /// database Setup: installed_module, whose module_name column holds Reports and Forms.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        public const string User = "sa";
        public const string Password = "Secret1";
        public const string Version = "1.0.0.0";
        private readonly Process _process;

        public SqlServerStandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "tds_server.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            var info = new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "tds_server.py")}\" --port 0 --user {User} --password {Password} --table Setup.installed_module module_name Reports Forms")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            _process = Process.Start(info);
            Port = int.Parse(_process.StandardOutput.ReadLine());
        }

        public int Port { get; }

        public string ConnectionString(string password = Password)
        {
            return $"Data Source=127.0.0.1,{Port};Initial Catalog=Setup;User ID={User};Password={password};Encrypt=false";
        }

        public void Dispose()
        {
            _process.Kill();
            _process.Dispose();
        }
    }
}
