/*
 * Lets the user optionally write the collected setup to a file before moving to the next wizard
 * step. Checking the save box opens a save dialog and stores the chosen path. The Next handler
 * then uses that path and the encryption checkbox to choose which write the window's shared Setup
 * object performs.
 */
using System.CodeDom;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Wizard;

namespace TorvoTro.WizUI
{
    /// <summary>
    /// Interaction logic for StepSaveSettingsFile.xaml
    /// </summary>
    public partial class StepSaveSettingsFile : System.Windows.Controls.UserControl
    {

        private MainWindow _window;
        /// <summary>
        /// Holds the path picked in the save dialog. While it is blank, Next writes nothing.
        /// </summary>
        string saveSettingfilePath = string.Empty;

        public StepSaveSettingsFile(MainWindow wnd)
        {
            this.InitializeComponent();
            _window = wnd;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            _window.ShowSpinner();
            // A file is written only when the save box is checked and a path is set, and
            // navigation goes ahead either way.
            if (checkSaveToFile.IsChecked == true)
            {
                // When the encrypted option is checked, WriteInstallerSetup is used. Otherwise
                // WriteSettings writes to the same path.
                if (encryptedSettingFile.IsChecked == true && !string.IsNullOrWhiteSpace(saveSettingfilePath))
                {
                    _window.Setup.WriteInstallerSetup(saveSettingfilePath);
                }
                else if (!string.IsNullOrWhiteSpace(saveSettingfilePath))
                {
                    _window.Setup.WriteSettings(saveSettingfilePath);
                }
            }
            _window.HideSpinner();
            _window.CurrentStep = _window.Wizard.NavigateNext(true);                        
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            _window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
        }

        private void checkSaveToFile_Checked(object sender, RoutedEventArgs e)
        {            
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            encryptedSettingFile.Visibility = Visibility.Visible;
            // Encryption is switched on by default each time the save box is checked.
            encryptedSettingFile.IsChecked = true;
            saveFileDialog.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            if (saveFileDialog.ShowDialog() == true)
            {
                saveSettingfilePath = saveFileDialog.FileName;
            }
            else
            {
                // Cancelling the dialog clears the box, which raises Unchecked and hides the
                // encryption option again.
                checkSaveToFile.IsChecked = false;
            }            
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            PanelSaveSettingsFile.Visibility = Visibility.Visible;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Application.Current.Dispatcher.InvokeShutdown();
            }

        }

        private void checkSaveToFile_Unchecked(object sender, RoutedEventArgs e)
        {
            // Hidden rather than Collapsed keeps the option's layout space.
            encryptedSettingFile.Visibility = Visibility.Hidden;
        }
    }
}
