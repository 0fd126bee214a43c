/*
 * Compares the account the ServiceHostManager service runs under with the account chosen in the
 * installer, and reports Success, Warning or Failed. A service that is not LocalSystem, paired
 * with no installer account, fails. An installer account that matches neither the full service
 * name nor its last part after a backslash warns. When the account cannot be read, the result is a
 * warning on upgrade and a success otherwise.
 */
using System;
using System.Management;
using System.ServiceProcess;

namespace TorvoTro {
    public class ServiceLogonCompatabilityTask : CheckTask {
        private string settingsUserName;
        private bool isUpgrade;

        public ServiceLogonCompatabilityTask(string serviceUserNameFromSettings, bool isUpgrade) : base("Service Logon Check") {
            this.settingsUserName = serviceUserNameFromSettings;
            this.isUpgrade = isUpgrade;
        }

        public override TaskStatus DoCheck() {
            // The same service name as WizardSetup.SHM_SERVICE_NAME.
            string actualServiceUserName = ServiceHelper.GetServiceUserName("ServiceHostManager");
            // A null name means the account could not be read. That warns only on upgrade and
            // otherwise falls through to Success.
            if (actualServiceUserName != null) {
                // Trimming first keeps stray spaces from spoiling the comparisons below.
                actualServiceUserName = actualServiceUserName.Trim();
                // Fails only for a non-LocalSystem service with no installer account.
                if (!ServiceHelper.CheckLocalSystem(actualServiceUserName) && string.IsNullOrEmpty(this.settingsUserName)) {
                    // The setting is null or empty here; only null becomes LocalSystem.
                    var serviceUserName = this.settingsUserName == null ? "LocalSystem" : this.settingsUserName;
                    this.FailedDescription = "Your service is running under credentials that are NOT setup in the installer.  Please go back and choose 'Advanced Settings' and set your service worker account.";
                    this.Title = string.Format("Service is running with credentials that do not match {0}.  Go back to Advanced Settings and configure before continuing.", serviceUserName);
                    return TaskStatus.Failed;
                } else if (!string.IsNullOrEmpty(this.settingsUserName) && !actualServiceUserName.Equals(this.settingsUserName, StringComparison.OrdinalIgnoreCase) && !actualServiceUserName.EndsWith("\\" + this.settingsUserName, StringComparison.OrdinalIgnoreCase)) {
                    // CleanServiceUserName is applied only to the text shown. The comparison above
                    // uses the trimmed raw name.
                    this.Title = "Your service is running under as " + ServiceHelper.CleanServiceUserName(actualServiceUserName) + " but installer is set to use " + this.settingsUserName;
                    return TaskStatus.Warning;
                }
            } else if (this.isUpgrade) {
                this.FailedDescription = "The user running the 'ServiceHostManager' service could not be determined.  This may be a problem on installation if your services are not running as LocalSystem.";
                return TaskStatus.Warning;
            }
            // Reached for a LocalSystem account with no installer account, for a matching account,
            // and for an unreadable account outside an upgrade.
            return TaskStatus.Success;
        }
    }

}
