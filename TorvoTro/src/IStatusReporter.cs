/*
 * Declares callbacks for reporting messages, install status changes and completion percentage.
 */
namespace TorvoTro
{
    public interface IStatusReporter
    {
        void ReportMessage(string message);
        void ReportStatus(WizardSetup.InstallStatusEnum status);
        void ReportCompletedPercentage(float completedPercentage);
    }
}
