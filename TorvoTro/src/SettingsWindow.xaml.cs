using TorvoTro.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;

namespace TorvoTro
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        private string defaultInstallPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Decisions");
        private const string DEFAULT_SETTINGS_FILENAME = "Settings.xml";

        public SettingsWindow()
        {
            InitializeComponent();
        }
                
        protected void btnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Anything other than Settings in the grid skips saving, and the window just closes.
            var settings = propertyGrid.SelectedObject as Settings;
            if (settings != null)
            {
                var shmPath = WizardSetup.GetInstalledServiceHostManagerPath();
                // With no service host manager path the method returns before anything is
                // encrypted or closed, and the window stays open.
                if( shmPath == null) {
                    return;
                }
                // Values are encrypted in place on the shown object, so the window closes after
                // every write, failed or not, and no value is encrypted twice.
                settings.DatabaseConnectString = SettingsHelper.EncryptedString(settings.DatabaseConnectString);
                settings.SecondaryDatabaseConnectString = SettingsHelper.EncryptedString(settings.SecondaryDatabaseConnectString);
                settings.InstanceDatabaseConnectionStringTemplate = SettingsHelper.EncryptedString(settings.InstanceDatabaseConnectionStringTemplate);
                settings.InstanceSecondaryDatabaseConnectionStringTemplate = SettingsHelper.EncryptedString(settings.InstanceSecondaryDatabaseConnectionStringTemplate);
                // An empty or missing password is left as it is, so an empty value is not
                // encrypted.
                if (settings.Mail != null && settings.Mail.SmtpServer != null && !String.IsNullOrEmpty(settings.Mail.SmtpServer.Password )) {
                    settings.Mail.SmtpServer.Password = SettingsHelper.EncryptedString(settings.Mail.SmtpServer.Password);
                }
                if (Directory.Exists(shmPath))
                {
                    Log.Current.LogDebug(String.Format("Application seems to be already installed at '{0}'", shmPath));
                }
                else
                {
                    Log.Current.LogError("SHM service is installed on a location that doesn't exists");
                    // Falls back to the default install folder under Program Files when the
                    // recorded folder is missing.
                    shmPath = System.IO.Path.Combine(defaultInstallPath, "Decisions Services Manager");
                }
                var filePath = System.IO.Path.Combine(shmPath, DEFAULT_SETTINGS_FILENAME);
                // Write errors are logged and shown to the user before the window closes.
                try {
                    SettingsHelper.WriteSettingFile(filePath,settings);
                } catch (Exception ex) {
                    Log.Current.LogError("Error while saving the values in settings");
                    MessageBox.Show("Error while saving the values in settings." + Environment.NewLine + "Error Message : " + ex.Message, "Error");
                }
            }
            Close();
        }

        protected void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Close();
        }
    }
}
