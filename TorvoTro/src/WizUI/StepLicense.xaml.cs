/*
 * Shows the license text as RTF in a wizard step and moves the wizard on from it. The constructor
 * loads License.rtf from the executing assembly's folder when that file exists and reads, and
 * otherwise loads the relative resource Text/License.rtf. The button handlers act on the
 * MainWindow passed in: Next refreshes the visible steps before moving on, Back jumps to the first
 * step, and Cancel asks before shutting down.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace TorvoTro.WizUI
{
    /// <summary>
    /// Interaction logic for StepLicense.xaml
    /// </summary>
    public partial class StepLicense : UserControl
    {
        MainWindow _window;
        public StepLicense(MainWindow wnd)
        {
            InitializeComponent();
            _window = wnd;
            // Bindings in the XAML, such as to ShowBackButton, resolve against this control
            // itself.
            this.DataContext = this;

            // First try to load from assembly location
            string licensePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "License.rtf");
            if (File.Exists(licensePath))
            {
                try
                {
                    var ms = new MemoryStream(File.ReadAllBytes(licensePath));
                    tbLicense.Selection.Load(ms, DataFormats.Rtf);
                    // Returning here skips the resource load, while any read or RTF parse failure
                    // falls through to it instead.
                    return;
                }
                catch (Exception)
                {
                    // Fall through to resource loading on error
                }
            }

            // Fall back to embedded resource
            var resources = Application.GetResourceStream(new Uri(@"Text/License.rtf", UriKind.Relative));
            tbLicense.Selection.Load(resources.Stream, DataFormats.Rtf);
        }

        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            _window.ShowSpinner();
            // Visible steps are recomputed before NavigateNext runs, so it chooses from the
            // current set.
            MainWindow.CheckAndSetVisibleSteps(_window);
            _window.CurrentStep = _window.Wizard.NavigateNext(false);
            _window.HideSpinner();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                // Shutdown is queued on the dispatcher rather than run inside the click handler.
                Application.Current.Dispatcher.BeginInvokeShutdown(System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            _window.CurrentStep = _window.Wizard.NavigateTo(_window.Wizard.Steps[0], false); // back to the first step
        }

        public Visibility ShowBackButton
        {
            get
            {
                return _window.Setup.IsInstalledOnLocalMachine ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
