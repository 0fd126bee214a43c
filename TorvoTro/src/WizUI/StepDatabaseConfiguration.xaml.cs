using TorvoTro.Utilities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace TorvoTro.WizUI
{
    /// <summary>
    /// Database Configuration page.
    /// </summary>
    public partial class StepDatabaseConfiguration : UserControl
    {
        MainWindow _window;
        BackgroundWorker dbChecker = new BackgroundWorker();
        private List<System.Windows.Data.BindingExpression> bindingsToUpdate;
        private TaskStatus checkTaskStatus;
        private string dBServer;
        private string customConnectionString;

        /// <summary>
        /// Constructor for the database configuration page.
        /// </summary>
        /// <param name="wnd"></param>
        public StepDatabaseConfiguration(MainWindow wnd)
        {
            InitializeComponent();
            this._window = wnd;
            // The PasswordBox has no binding, so the stored password is copied into it by hand.
            // This only happens for the SQL Server and Azure SQL types.
            switch (_window.Setup.DataBaseType)
            {
                case DataBaseType.MSSQL:
                case DataBaseType.AZURE:
                    txtDBPassword.Password = this._window.Setup.TxtDBPassword;
                    break;
                default:
                    break;
            }

            // initializes background worker that will check database
            dbChecker.DoWork += _dbChecker_DoWork;
            dbChecker.RunWorkerCompleted += _dbChecker_RunWorkerCompleted;
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            btnNext.IsEnabled = false;
            btnCancel.IsEnabled = false;
            _window.ShowSpinner();
            SetTxtDBPassword();  //Note : we need to do it HERE rather than the TextChange event because the change event is set twice (a bug?) and will transform a correct character into an incorrect one
            ReValidateControls();
           
            if (!_window.Setup.IsValid && !string.IsNullOrEmpty(txtCustomConnectionString.Text))
            {
                //check the is valid will fail if predefined credentials were used and only a connection string is provided
                //but the setup can still continue and the connection string will be used if predefined fields are empty
                _window.Setup.IsValid = true;
            }

            // Invalid fields stop here, before the connection test and the database checks run.
            if (!_window.Setup.IsValid)
            {
                _window.HideSpinner();
                btnNext.IsEnabled = true;
                btnCancel.IsEnabled = true;
                MessageBox.Show("Some fields are invalid. Please review them before you continue.", "Error");
                return;
            }

            // ShowDialog blocks until the test dialog closes, so checkTaskStatus holds this run's
            // result when it is read below.
            RunTestConnectionInDialog(true);
            // Both success and warning let the wizard go on. Any other status re-enables the
            // buttons and keeps the user on this page.
            if (checkTaskStatus == TaskStatus.Success || checkTaskStatus == TaskStatus.Warning)
            {
                dbChecker.RunWorkerAsync();
            }
            else
            {
                _window.HideSpinner();
                btnNext.IsEnabled = true;
                btnCancel.IsEnabled = true;
            }
        }

        /// <summary>
        /// This method runs on a background thread and checks the database: whether the
        /// encryption key page is needed, which modules are already installed and whether
        /// full text search is enabled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _dbChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The encryption key page is shown only for a custom install, and only when the
            // database helper says it is needed.
            _window.Setup.ShowEncryptionKeysPage = DbHelper.ShowEncryptionKeyPage(_window.Setup) && _window.Setup.InstallType == InstallType.InstallCustom;
            Log.Current.LogDebug("checking if encryption key page needs to be shown "  + _window.Setup.ShowEncryptionKeysPage);
            _window.ToggleEncryptionPages(_window.Setup.ShowEncryptionKeysPage);

            // The installed-module list replaces Setup.Modules as a whole rather than being merged
            // into it.
            List<string> modules = DbHelper.GetModulesAlreadyInstalled(_window.Setup);
            _window.Setup.Modules = modules;

            bool isFtsEnabled = DbHelper.CheckFTSEnabled();
            _window.ToggleFTSWarning(!isFtsEnabled);
        }

        private void _dbChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Navigation happens here, after the database checks finish, so the next pages see the
            // updated encryption, module and full-text search settings. A failed check keeps the
            // user on this page.
            if (e.Error != null)
                MessageBox.Show("Error checking the database." + System.Environment.NewLine + "Error Message : " + e.Error.Message, "Error");
            else
                _window.CurrentStep = _window.Wizard.NavigateToNextVisibleStep(true);
            this.btnNext.IsEnabled = true;
            this.btnCancel.IsEnabled = true;
            _window.HideSpinner();
        }

        private void SetTxtDBPassword()
        {
            switch (_window.Setup.DataBaseType)
            {
                case DataBaseType.MSSQL:
                case DataBaseType.AZURE:
                    // The password is read from the box directly at the moment of use, not only
                    // through PasswordChanged.
                    _window.Setup.TxtDBPassword = txtDBPassword.Password;
                    break;

                default:
                    break;
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // When advanced settings are off, going back jumps straight to the server type step so
            // the skipped advanced step is never shown.
            if (this._window.Setup.CheckAdvancedSettings)
                _window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
            else //we need to force the back navigation to skip the advanced option step
                _window.CurrentStep = _window.Wizard.NavigateTo(_window.stepServerType, false);
        }

        private void btnTest_Click(object sender, RoutedEventArgs e)
        {
            ReValidateControls();
            if (!_window.Setup.IsValid)
            {
                MessageBox.Show("Some fields are invalid. Please review them before you continue.", "Error");
                return;
            }

            SetTxtDBPassword();  //Note : we need to do it HERE rather than the TextChange event because the change event is set twice (a bug?) and will transform a correct character into an incorrect one

            RunTestConnectionInDialog(false);
        }

        /// <summary>
        /// Runs the TestConnection window in a dialog box.
        /// </summary>
        /// <param name="autoCloseOnOk">If true, window will close if message is OK.</param>
        private void RunTestConnectionInDialog(bool autoCloseOnOk)
        {
            var testConnectionWindow = new TestConnectionDialog(_window, autoCloseOnOk);
            testConnectionWindow.Owner = _window;
            testConnectionWindow.ShowDialog();
            // The status is kept in a field because btnNext_Click reads it right after the dialog
            // closes.
            checkTaskStatus = testConnectionWindow.GetTaskStatus();
        }

        private void InstallationParametersCustomized(object sender, RoutedEventArgs e)
        {
            // Checked handlers in the XAML fire while InitializeComponent runs, before _window is
            // assigned, so changes made during construction are ignored here.
            if (_window == null)
                return;

            if (radioMSSQL.IsChecked.Value)
            {
                _window.Setup.DataBaseType = DataBaseType.MSSQL;
                SetDbServerAndConnectionString();
            }
            else if (radioAZURE.IsChecked.Value)
            {
                _window.Setup.DataBaseType = DataBaseType.AZURE;
                SetDbServerAndConnectionString();
            }
            // IsSQLServer is true only while one of the two database type radios is checked.
            _window.Setup.IsSQLServer = radioAZURE.IsChecked.Value || radioMSSQL.IsChecked.Value;

            if (radioWinSecurity.IsChecked.Value)
            {
                _window.Setup.MsSQLAuthentication = MSSQLAuthentication.WindowsIntegratedSecurity;
            }
            else if (radioSQLSecurity.IsChecked.Value)
            {
                _window.Setup.MsSQLAuthentication = MSSQLAuthentication.SQLServerSecurity;
            }

            // Neither Windows nor SQL Server security chosen falls back to Windows integrated
            // security.
            if (_window.Setup.DataBaseType == DataBaseType.MSSQL || _window.Setup.DataBaseType == DataBaseType.AZURE)
            {
                if (_window.Setup.MsSQLAuthentication != MSSQLAuthentication.WindowsIntegratedSecurity && _window.Setup.MsSQLAuthentication != MSSQLAuthentication.SQLServerSecurity)
                    _window.Setup.MsSQLAuthentication = MSSQLAuthentication.WindowsIntegratedSecurity;
            }

            if (_window.Setup.DataBaseType == DataBaseType.MSSQL || _window.Setup.DataBaseType == DataBaseType.AZURE)
            {
                // A server is filled in automatically only when none has been entered.
                if (string.IsNullOrEmpty(_window.Setup.TxtDBServer))
                {
                    _window.Setup.AutoSetMSSQLServer();
                }
            }
        }

        private void SetDbServerAndConnectionString()
        {
            // The server and connection string are kept on this page so that switching between SQL
            // Server and Azure SQL keeps what the user typed. On the first switch they are seeded
            // from the setup, but only when the initial database type was already MSSQL or AZURE.
            if (string.IsNullOrEmpty(this.dBServer))
            {
                if (_window.Setup.InitialDataBaseType == DataBaseType.MSSQL || _window.Setup.InitialDataBaseType == DataBaseType.AZURE)
                {
                    this.dBServer = _window.Setup.TxtDBServer;
                    this.customConnectionString = _window.Setup.CustomConnectionString;
                }
            }

            // When nothing was cached, this writes null back to the setup, which lets the
            // TxtDBServer check in InstallationParametersCustomized pick a server automatically.
            _window.Setup.TxtDBServer = this.dBServer;
            _window.Setup.CustomConnectionString = this.customConnectionString;
        }

        private void ReValidateControls()
        {
            // The binding list is built once. The connection mode checked on the first validation
            // decides which fields are validated from then on.
            if (bindingsToUpdate == null)
            {
                bindingsToUpdate = new List<System.Windows.Data.BindingExpression>();

                if (radioCustomConnection.IsChecked == false)
                {
                    bindingsToUpdate.Add(txtDBDatabase.GetBindingExpression(TextBox.TextProperty));
                    bindingsToUpdate.Add(txtDBServer.GetBindingExpression(TextBox.TextProperty));
                    bindingsToUpdate.Add(txtUserID.GetBindingExpression(TextBox.TextProperty));
                }
                else
                {
                    //we disable the other fields when connection string is used
                    //(only need to check the connection string)
                    bindingsToUpdate.Add(txtCustomConnectionString.GetBindingExpression(TextBox.TextProperty));
                }
            }

            if (bindingsToUpdate.Count > 0)
            {
                // IsValid is reset to true before the bindings are refreshed, so only what happens
                // during the refresh can change the result.
                this._window.Setup.IsValid = true;

                bindingsToUpdate.ForEach(b =>
                {
                    b.UpdateTarget();
                });
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            var response = MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo);
            if (response == MessageBoxResult.Yes)
            {
                // InvokeShutdown stops the UI dispatcher, which ends the wizard without showing
                // any further page.
                Application.Current.Dispatcher.InvokeShutdown();
            }
        }

        private void txtDBPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            // This keeps the setup in step while the user types. The Next and Test handlers still
            // copy the password again before using it.
            _window.Setup.TxtDBPassword = txtDBPassword.Password;
        }

        private void txtDBServer_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Server text is cached only while a SQL type is selected, so edits made under another
            // type never reach the cache.
            if(this.radioMSSQL.IsChecked == true || this.radioAZURE.IsChecked == true)
            { 
                this.dBServer = txtDBServer.Text;
            }
        }

        private void txtCustomConnectionString_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The same rule applies to the connection string cache.
            if (this.radioMSSQL.IsChecked == true || this.radioAZURE.IsChecked == true)
            {
                this.customConnectionString = txtCustomConnectionString.Text;
            }
        }
    }
}
