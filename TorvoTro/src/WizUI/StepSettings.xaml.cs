/*
 * Runs the settings step of a WPF installer wizard. The step gathers a replacement admin account,
 * an alternate installer source (a directory or a URL), a destination folder and a settings file,
 * and checks them before moving on. All values are shared through _window.Setup: bound controls
 * write into it, and the settings-file browser can replace it outright. On Next, the synchronous
 * checks run first. A directory source then advances at once. Every other case runs urlChecker,
 * whose completion handler re-enables the buttons and calls WorkComplete, which makes the final
 * IsValid check and navigates.
 */
using Microsoft.Win32;
using TorvoTro.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;

namespace TorvoTro.WizUI
{
    public partial class StepSettings : UserControl, IBeforeShowUI
    {
        #region Properties
        /// <summary>
        /// Built on the first ReValidateControls call and reused on every later call, so it holds
        /// the bindings of the options that were not selected at that first moment.
        /// </summary>
        private List<BindingExpression> _bindingsToUpdate = null;
        /// <summary>
        /// Runs the URL test off the UI thread so the window stays responsive while the spinner
        /// shows.
        /// </summary>
        private readonly BackgroundWorker urlChecker = new BackgroundWorker();
        public MainWindow Window { get { return _window; } }
        private readonly MainWindow _window;
        #endregion
        #region Constructors
        public StepSettings(MainWindow wnd)
        {
            InitializeComponent();

            _window = wnd;

            // The worker is started from the UI thread, so BackgroundWorker raises
            // RunWorkerCompleted back on that thread, and its handler may touch controls directly.
            urlChecker.DoWork += _urlChecker_DoWork;
            urlChecker.RunWorkerCompleted += _urlChecker_RunWorkerCompleted;
        }
        #endregion

        /// <summary>
        /// Method that will advance the installer to the next screen after all of the required
        /// tests have been passed.
        /// </summary>
        private void WorkComplete()
        {
            // Reached from both the directory path and the URL worker's completion, so each path
            // ends with the spinner hidden.
            _window.HideSpinner();

            // On failure the wizard stays on this step. IsValid holds whatever the binding
            // validation and the worker left in Setup.
            if (!_window.Setup.IsValid)
            {
                MessageBox.Show("Some fields are invalid. Please review them before you continue.", "Error");
                return;
            }

            // NavigateNext(true) returns the step to show, and that step becomes CurrentStep.
            // InstallStepsSet is cleared only after a successful move.
            _window.CurrentStep = _window.Wizard.NavigateNext(true);
            _window.InstallStepsSet = false;
        }

        /// <summary>
        /// Once the test has finished running, begin the move to the next page.
        /// </summary>
        private void _urlChecker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the buttons that DoWork disabled, before WorkComplete decides whether to
            // leave the step.
            btnBack.IsEnabled = true; btnNext.IsEnabled = true;
            WorkComplete();
        }

        /// <summary>
        /// This method checks to see if the URL specified as the alternate location is correct.
        /// </summary>
        private void _urlChecker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a worker thread, so the UI-owned buttons can only be changed through
            // the Dispatcher. Invoke blocks until the change is done, so both buttons are disabled
            // before the test starts.
            Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => { btnBack.IsEnabled = false; btnNext.IsEnabled = false; }));
            // Runs off the UI thread. When it returns, the completed handler continues on the UI
            // thread.
            _window.Setup.TestURLAndResetToStagedIfNotFound();
        }

        public bool AllowCustomSource
        {
            // Both must be true: the static WizardSetup flag and the advanced-settings check on
            // the current setup.
            get { return WizardSetup.AllowCustomInstallerSource && Window.Setup.CheckAdvancedSettings; }
        }

        /// <summary>
        /// Attempts to move to the next step in the install process, if all validation passes
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // Shown while the synchronous checks run. The finally block hides it on every return
            // path below.
            _window.ShowSpinner();
            // Resets Setup.IsValid to true and re-reads the bound values into the text boxes, so
            // their validation can mark it invalid again.
            ReValidateControls();
            // Visible steps are recomputed before any navigation, so Next and Back see the current
            // set.
            MainWindow.CheckAndSetVisibleSteps(_window);
            try
            {
                // IsChecked is a nullable bool. Comparing it with true treats an indeterminate
                // state as unchecked.
                if (checkChangeDefaultSysAdmin != null
                    && checkChangeDefaultSysAdmin.IsChecked == true) // for a fresh install only, changing default sysadmin
                {
                    ReValidateControls();
                    if (_window.Setup.InstallType == InstallType.InstallCustom)
                    {
                        // The checks run in order: blank email, email format, both passwords
                        // empty, then mismatch. The first failure shows a message and returns. For
                        // example, password "abc" with an empty confirmation passes the blank
                        // check and fails as a mismatch, which clears both boxes.
                        if (String.IsNullOrEmpty(txtUserName.Text))
                        {
                            MessageBox.Show("EmailID cannot be Blank", "Error");
                            return;
                        }
                        else if (!EmailValidation.IsValidEmailAddress(txtUserName.Text))
                        {
                            MessageBox.Show("Invalid Email Address", "Error");
                            return;
                        }
                        else if (txtPassword.Password.Length == 0 && txtConfirmPassword.Password.Length == 0)
                        {
                            MessageBox.Show("Password Cannot be Blank", "Error");
                            return;
                        }
                        else if (txtPassword.Password != txtConfirmPassword.Password)
                        {
                            MessageBox.Show("Passwords do not match. Please enter the same password", "Error");
                            txtPassword.Password = "";
                            txtConfirmPassword.Password = "";
                            return;
                        }
                        else
                        {
                            // Reached only when all four checks pass. The stored password is the
                            // result of SettingsHelper.EncryptedString, not the typed text.
                            _window.Setup.TxtUserName = txtUserName.Text;
                            _window.Setup.TxtPassword = SettingsHelper.EncryptedString(txtPassword.Password);
                        }
                    }

                    // Applies to any install type once the admin checkbox is ticked, not only to a
                    // custom install.
                    if (!_window.Setup.IsValid)
                    {
                        MessageBox.Show("Some fields are invalid. Please review them before continuing.", "Error");
                        return;
                    }
                }

                if (WizardSetup.AllowCustomInstallerSource)
                {
                    if (radioDirectorySource.IsChecked.HasValue)
                    {
                        if (radioDirectorySource.IsChecked.Value)
                        {
                            // Clears the other radio so only one source stays selected.
                            radioURLSource.IsChecked = false;

                            if (txtAlternateDirectorySource.Text.Trim().Length == 0)
                            {
                                FailOnDirectory("Please select a Directory");
                                return;
                            }
                            else if (!File.Exists(Path.Combine(txtAlternateDirectorySource.Text, InstallHelper.GetServicesInstallerName())))
                            {
                                FailOnDirectory("Installer files not found at this path.  Please choose a valid install path or allow the installer to download files by unselecting 'Pick Alternate Source'.");
                                return;
                            }
                        }
                    }

                    if (radioURLSource.IsChecked.HasValue)
                    {
                        if (radioURLSource.IsChecked.Value)
                        {
                            radioDirectorySource.IsChecked = false;

                            // Only blankness is checked here. The worker tests the URL itself
                            // after the synchronous checks.
                            if (txtAlternateURLSource.Text.Trim().Length == 0)
                            {
                                MessageBox.Show("Please enter a URL", "Error");
                                txtAlternateURLSource.Focus();
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Without custom sources, the source is forced to the default URL from
                    // WizardSetup.
                    _window.Setup.AlternateInstallerSource = AlternateSource.URL;
                    _window.Setup.TxtAlternateURLSource = WizardSetup.InstallerSourceURL;
                }
            }
            finally
            {
                _window.HideSpinner();
            }

            // Reached only when no check above returned. A directory source advances directly.
            // Every other case, including disabled custom sources, goes through the URL worker.
            if ((radioDirectorySource.IsChecked.HasValue) && (radioDirectorySource.IsChecked.Value))
                WorkComplete();
            else
            {
                // The spinner was hidden above; it shows again while the URL is tested, and
                // WorkComplete hides it.
                _window.ShowSpinner();
                urlChecker.RunWorkerAsync();
            }
        }

        private void FailOnDirectory(string message)
        {
            // Shows the message, then puts focus on the directory box so the user can correct it.
            MessageBox.Show(message, "Error");
            txtAlternateDirectorySource.Focus();
        }

        /// <summary>
        /// Navigates the wizard to the previous step
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            // Moves to the previous step that is visible, skipping hidden ones.
            _window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
        }

        private void btnBrowseSettingsFile_Click(object sender, RoutedEventArgs e)
        {
            // Saved first, because the loaded file replaces the whole Setup object and may carry a
            // different install type.
            var setupType = _window.Setup.InstallType;
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";
            fd.Multiselect = false;

            if (fd.ShowDialog() == true)
            {
                string fn = fd.FileName;

                // ReadInstallerSetup is tried first. If it returns null, LoadFromFile reads the
                // same file instead.
                _window.Setup = WizardSetup.ReadInstallerSetup(fn) ?? WizardSetup.LoadFromFile(fn);
                // Keeps the install type chosen earlier in the wizard, whatever the file contains.
                if (setupType != _window.Setup.InstallType)
                {
                    _window.Setup.InstallType = setupType;
                }

                // Set after the replacement so the new Setup carries the chosen path and the
                // ticked checkbox.
                _window.Setup.TxtSettingsFile = fn;
                _window.Setup.CheckUseSettingsFile = true;
            }
        }

        private void btnChangeDestFolder_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtDestFolder.Text = fd.SelectedPath;
                // A TextBox.Text binding updates its source on lost focus by default, so setting
                // Text in code does not reach Setup until UpdateSource pushes it now.
                txtDestFolder.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void InstallationParametersCustomized(object sender, RoutedEventArgs e)
        {
            // The URL radio is checked first. If neither radio is checked,
            // AlternateInstallerSource keeps its previous value.
            if (radioURLSource.IsChecked.Value)
            {
                _window.Setup.AlternateInstallerSource = AlternateSource.URL;
                return;
            }

            if (radioDirectorySource.IsChecked.Value)
            {
                _window.Setup.AlternateInstallerSource = AlternateSource.Directory;
            }
        }

        private void btnChangeDirecorySource_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog();

            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtAlternateDirectorySource.Text = fd.SelectedPath;
                // Pushes the picked folder into Setup right away, for the same reason as the
                // destination folder.
                txtAlternateDirectorySource.GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void ReValidateControls()
        {
            // We have to keep holding all bindings to update, otherwise RB could be checked while
            // user left detination url or folder in invalid state then IsValidated would respond really wrong.

            if (_bindingsToUpdate == null)
            {
                _bindingsToUpdate = new List<BindingExpression>();

                if ((!radioURLSource.IsChecked.HasValue) || (!radioURLSource.IsChecked.Value))
                    _bindingsToUpdate.Add(txtAlternateURLSource.GetBindingExpression(TextBox.TextProperty));
                if ((!radioDirectorySource.IsChecked.HasValue) || (!radioDirectorySource.IsChecked.Value))
                    _bindingsToUpdate.Add(txtAlternateDirectorySource.GetBindingExpression(TextBox.TextProperty));

                if ((!checkChangeDestFolder.IsChecked.HasValue) || (!checkChangeDestFolder.IsChecked.Value))
                    _bindingsToUpdate.Add(txtDestFolder.GetBindingExpression(TextBox.TextProperty));

                if ((!checkUseSettingsFile.IsChecked.HasValue) || (!checkUseSettingsFile.IsChecked.Value))
                    _bindingsToUpdate.Add(txtSettingsFile.GetBindingExpression(TextBox.TextProperty));
            }

            // If the first call found every option selected, the list is empty, and IsValid is
            // neither reset nor re-evaluated here.
            if (_bindingsToUpdate.Count > 0)
            {
                _window.Setup.IsValid = true;
                // UpdateTarget copies each source value back into its text box, which runs that
                // binding's validation again.
                _bindingsToUpdate.ForEach(b => b.UpdateTarget());
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Shutting down the application's dispatcher ends the program without visiting
                // further wizard steps.
                Application.Current.Dispatcher.InvokeShutdown();
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Re-evaluated on each Loaded event. When the product is already installed on this
            // machine, the destination folder cannot be changed.
            if (_window.Setup.IsInstalledOnLocalMachine) // Services will be in a set location
            {
                txtDestFolder.IsEnabled = false; btnChangeDestFolder.IsEnabled = false;
            }
            else
            {
                txtDestFolder.IsEnabled = true; btnChangeDestFolder.IsEnabled = true;
            }
        }

        public void BeforeShow()
        {
            // The admin-account and destination-folder options apply only to a fresh install.
            // For other types they are collapsed.
            if (_window.Setup.InstallType == InstallType.InstallCustom)
            {
                checkChangeDefaultSysAdmin.Visibility = Visibility.Visible;
                checkChangeDestFolder.Visibility = Visibility.Visible;
            }
            else
            {
                checkChangeDefaultSysAdmin.Visibility = Visibility.Collapsed;
                checkChangeDestFolder.Visibility = Visibility.Collapsed;
            }
        }
    }
}
