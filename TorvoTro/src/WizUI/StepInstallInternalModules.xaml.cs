/*
 * Lists module zip packages found at an alternate installer source, either a local directory or a
 * web page listing, and lets the user tick which ones go into Setup.LicensedModules. On load, the
 * file names are gathered into moduleFiles, and the list box is bound to a dictionary keyed by
 * each name without ".zip". The checkbox handlers add or remove the matching ".zip" name. Next
 * asks DbHelper which modules were left unselected and shows a warning before moving on. Load
 * failures are logged, not shown to the user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using TorvoTro.Utilities;
using Microsoft.Win32; //Registry
using System.Text;
using System.Management;
using System.ServiceProcess;

namespace TorvoTro.WizUI
{
    /// <summary>
    /// Interaction logic for StepInstallInternalModules.xaml
    /// </summary>
    public partial class StepInstallInternalModules : UserControl
    {
        #region "Initialization"

        /// <summary>
        /// Pointer to main window to help with navigation
        /// </summary>
        private readonly MainWindow _window;
        /// <summary>
        /// Holds the zip file names, extension included, found on the last load. DbHelper receives
        /// this list on Next.
        /// </summary>
        List<String> moduleFiles= new List<string>();


        public StepInstallInternalModules(MainWindow wnd)
        {
            InitializeComponent();
            _window = wnd;
            // Guarantees a list exists, so the checkbox handlers always have somewhere to add
            // names.
            if (_window.Setup.LicensedModules == null)
            {
                _window.Setup.LicensedModules = new List<string>();
            }
        }

        #endregion

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                System.Windows.Application.Current.Dispatcher.InvokeShutdown();
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            _window.ShowSpinner();
            List<String> notSelected = DbHelper.GetListOfModulesNotSelectedForInstall(_window.Setup, moduleFiles);
            // A null or empty result skips the warning and goes straight to the next step.
            if (notSelected != null && notSelected.Count > 0)
            {
                // The box has only an OK button, so dismissing it returns OK and navigation
                // continues. The warning informs the user but does not block.
                if (System.Windows.MessageBox.Show($"{String.Join(",", notSelected)} module(s) were previously installed but has not been selected. This is not recommended and may cause problems.", "Warning") == MessageBoxResult.OK)
                    _window.CurrentStep = _window.Wizard.NavigateToNextVisibleStep(true);
            }
            else//no modules need to be verified
            {
                _window.CurrentStep = _window.Wizard.NavigateToNextVisibleStep(true);
            }
            _window.HideSpinner();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            _window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                string location = null;
                // Cleared so that reloading the step does not duplicate entries.
                moduleFiles.Clear();

                if (_window.Setup.CheckAlternateSource)
                {
                    // A location is chosen only when an alternate source is enabled and is a
                    // Directory or a URL. Otherwise location stays null and the list comes out
                    // empty.
                    if (_window.Setup.AlternateInstallerSource == AlternateSource.Directory || _window.Setup.AlternateInstallerSource == AlternateSource.URL)
                        location = _window.Setup.AlternateInstallerSource == AlternateSource.URL ? _window.Setup.TxtAlternateURLSource : _window.Setup.TxtAlternateDirectorySource;


                }

                if (location != null)
                    location = Path.Combine(location, "licensedmodules");

                if (location != null && _window.Setup.AlternateInstallerSource == AlternateSource.Directory)
                {
                    DirectoryInfo dir = new DirectoryInfo(location);
                    var files = dir.GetFiles("*.zip");
                    // Skips one core package matched by its exact name, along with any file whose
                    // name starts with a digit.
                    moduleFiles.AddRange(files.Where(fileInfo => fileInfo.Name != "Decisions.Core.zip" && !Char.IsDigit(fileInfo.Name[0])).Select(fileInfo => fileInfo.Name));
                }

                if (location != null && _window.Setup.AlternateInstallerSource == AlternateSource.URL)
                {
                    // The URL is rebuilt with a forward slash, because Path.Combine above would
                    // join with a backslash on Windows.
                    location = _window.Setup.TxtAlternateURLSource + "/licensedmodules";
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(location);

                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    Encoding encode = System.Text.Encoding.GetEncoding(1252);
                    StreamReader sr = new StreamReader(response.GetResponseStream(), encode);
                    string html = sr.ReadToEnd();

                    //remove tags.
                    Regex regex = new Regex(@"<.*?>", RegexOptions.Compiled);
                    // Replace HTML tags with a separator so adjacent text is not joined.
                    string cleaned = regex.Replace(html, "|");
                    //split on the separator and return .zip files
                    String[] files = cleaned.Split('|').Where(s => s.Contains(".zip")).ToArray();
                    // Replaces the list instance with the scraped names instead of adding to it.
                    moduleFiles = files.ToList();
                    response.Close();
                }

                if (_window.Setup.LicensedModules != null && _window.Setup.LicensedModules.Count > 0)
                {
                    // A module shows as ticked when LicensedModules already contains its full
                    // ".zip" name. Duplicate keys make ToDictionary throw, and the catch below
                    // logs that.
                    lstBoxModules.ItemsSource = moduleFiles.ToDictionary(s => s.Replace(".zip", ""), s => _window.Setup.LicensedModules.Contains(s));

                }
                else
                {
                    // With no saved selections, each value is the full file name instead of a
                    // checked flag.
                    lstBoxModules.ItemsSource = moduleFiles.ToDictionary(s => s.Replace(".zip", ""));
                }


            }
            catch (Exception ex) { Log.Current.LogError(ex, ex.Message); }

        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Content is the dictionary key, so ".zip" is added back to match the stored names.
            // For example, "Reports" becomes "Reports.zip".
            String checkedModule = $"{(sender as CheckBox).Content}.zip";
            // The Contains check keeps the list free of duplicates when a box is checked again.
            if (_window.Setup.LicensedModules != null && !_window.Setup.LicensedModules.Contains(checkedModule))
                _window.Setup.LicensedModules.Add(checkedModule);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            String checkedModule = $"{(sender as CheckBox).Content}.zip";
            if (_window.Setup.LicensedModules != null &&  _window.Setup.LicensedModules.Contains(checkedModule))
                _window.Setup.LicensedModules.Remove(checkedModule);
        }
    }
}
