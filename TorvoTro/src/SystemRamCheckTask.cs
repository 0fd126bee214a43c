/*
 * Checks installed physical memory through WMI and reports success or a warning, never a failure.
 * It adds up the Capacity of every Win32_PhysicalMemory entry and compares the total with a fixed
 * recommended value.
 */
using System;
using System.Management;
using System.Windows;
using Microsoft.Web.Administration;
using System.Xml.Serialization;

namespace TorvoTro
{
    public class SystemRamCheckTask : CheckTask
    {
        public SystemRamCheckTask() : base("System RAM") { }

        public override TaskStatus DoCheck()
        {
            ulong current = 0;
            ulong recommended = 221225472;

            ManagementScope scope = new ManagementScope();
            ObjectQuery query = new ObjectQuery("SELECT Capacity FROM Win32_PhysicalMemory");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);

            ManagementObjectCollection queryCollection = searcher.Get();

            // A missing collection gives a warning with its own message rather than a total of
            // zero.
            if( queryCollection == null) {
                FailedDescription = "System Memory could not be checked.";
                return TaskStatus.Warning;
            }

            foreach (ManagementObject obj in queryCollection) {
                // Entries with no Capacity are skipped, so a query that returns none of them sums
                // to zero and ends in the warning below.
                if (obj["Capacity"] != null)
                {
                    current += (ulong)obj["Capacity"];
                }
            }

            // The comparison is strict: a total exactly equal to the recommended value still
            // returns a warning.
            if (recommended < current) {
                return TaskStatus.Success;
            }
            else {
                FailedDescription = "This system does not have the minimum amount of RAM recommended for Decisions.";
                return TaskStatus.Warning;
            }
        }
    }
}
