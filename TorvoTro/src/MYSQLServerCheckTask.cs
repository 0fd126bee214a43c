/*
 * Checks whether a usable MySQL server is available and turns the outcome into a task status plus
 * a short note on the task's title. DoCheck passes the wizard settings to
 * DbHelper.CheckMySQLVersion and keeps the outcome in the static Result. It then maps each known
 * failure to Failed, Warning or Success. Whether the server type is Specified decides how
 * connection and max-allowed-packet failures are treated.
 */
using TorvoTro.Utilities;

namespace TorvoTro
{
    public class MYSQLServerCheckTask : CheckTask
    {
        WizardSetup _setup;

        public MYSQLServerCheckTask(WizardSetup setup) : base("MySQL Server 5.1 or Greater")
        {
            _setup = setup;
        }


        /// <summary>
        /// Static, so every instance shares it and each DoCheck call overwrites it; other code can
        /// read the most recent outcome here.
        /// </summary>
        public static DBCheckVersionResult Result;

        public override TaskStatus DoCheck()
        {

            Result = DbHelper.CheckMySQLVersion(_setup);
            if (Result == DBCheckVersionResult.StartServiceStopped)
            {
                // BeginInvoke queues the title change on the dispatcher without waiting, so the
                // status may be returned before the title updates; += appends, so repeated checks
                // on one instance stack suffixes.
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (Check status of the MySQL Service)"));
                return TaskStatus.Failed;
            }
            else
            if (Result == DBCheckVersionResult.ConnectionError)
            {
                // A connection failure to a Specified server is fatal; for other server types it
                // falls through to Success with a note that the server will be installed.
                if (_setup.MySQLServerType == MYSQLServerType.Specified)
                {
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (Server connection error)"));
                    return TaskStatus.Failed;
                }
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (server will be installed)"));
            }
            else
            if (Result == DBCheckVersionResult.InvalidCredentials)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (invalid root password)"));
                return TaskStatus.Failed;
            }
            else
            if (Result == DBCheckVersionResult.InvalidVersion)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (must uninstall current version)"));
                return TaskStatus.Failed;
            }
            else
            if (Result == DBCheckVersionResult.MySqlProcTableNotFound)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (mysql.proc table not found)"));
                return TaskStatus.Failed;
            }
            else
            if (Result == DBCheckVersionResult.CouldNotSetMaxAllowedPacket)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Threading.ThreadStart)(() => Title += " (Mysql variable not set)"));
                // The same variable failure is Failed for a Specified server but only Warning
                // otherwise.
                if (_setup.MySQLServerType == MYSQLServerType.Specified)
                {
                    return TaskStatus.Failed;
                }
                else
                {
                    return TaskStatus.Warning;
                }
            }
            // Reached for any unlisted Result, and for ConnectionError when the server type is not
            // Specified.
            return TaskStatus.Success;
        }
    }
}
