/*
 * Check task for embedded SQL that fails only when SQL 2012 is present but its LocalDB component
 * is missing, and turns that failure into a link to instructions.
 */
namespace TorvoTro
{
    public class SQLLocalDBCheckTask : CheckTask
    {
        public SQLLocalDBCheckTask()
            : base("Embedded SQL (LocalDB)")
        {
        }

        /// <summary>
        /// Method responsible for check if localdb exists for SQL 2012
        /// </summary>
        /// <returns>Success if exists else failed</returns>
        public override TaskStatus DoCheck()
        {
            // If SQL 2012 is absent the check still succeeds, so only an install without LocalDB
            // is flagged.
            if (!Utilities.DbHelper.CheckSQL2012SQLLocalDBExists() && Utilities.DbHelper.CheckSQL2012Exists())
            {
                // IsLink, the description and LinkAddress are set only on this failing path.
                IsLink = true;

                FailedDescription = "SQL has been detected, but without the LocalDB option.  Please click this task for instructions on how to correct this for Express installation.";
                LinkAddress = "http://docs.vendor.example/?p=6544";

                return TaskStatus.Failed;
            }
            return TaskStatus.Success;
        }
    }
}
