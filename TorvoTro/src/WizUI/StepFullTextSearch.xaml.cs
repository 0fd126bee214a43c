/*
 * A wizard step with Cancel, Back and Next buttons. Each move goes through the main window's
 * Wizard, and the step it returns is stored in CurrentStep. Next shows the window's spinner while
 * it revalidates and navigates, then hides it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;


namespace TorvoTro.WizUI
{
    /// <summary>
    /// Interaction logic for StepFullTextSearch.xaml
    /// </summary>
    public partial class StepFullTextSearch : UserControl
    {
        #region "Initialization"

        private MainWindow _window;
        /// <summary>
        /// Created lazily by ReValidateControls, which refreshes the target of each expression it
        /// holds.
        /// </summary>
        private List<BindingExpression> bindingsToUpdate;

        public StepFullTextSearch(MainWindow window)
        {
            InitializeComponent();
            _window = window;

        }

        #endregion

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
           // Yes shuts down the application's dispatcher, which ends the installer. No leaves the
           // user on this step.
           if (System.Windows.MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
               System.Windows.Application.Current.Dispatcher.InvokeShutdown();
        }


       
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            // The spinner stays visible for the whole of revalidation and navigation. It is hidden
            // only after CurrentStep has been updated.
            _window.ShowSpinner();
            
            ReValidateControls();
            _window.CurrentStep = _window.Wizard.NavigateToNextVisibleStep(true);
            _window.HideSpinner();
        }

        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            _window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
        }

        private void ReValidateControls()
        {
            if (bindingsToUpdate == null)
                bindingsToUpdate = new List<BindingExpression>();

            // With bindings present, IsValid is set to true first and each target is then
            // refreshed from its source. With an empty list, IsValid is left untouched.
            if (bindingsToUpdate.Count > 0)
            {
                _window.Setup.IsValid = true;
                bindingsToUpdate.ForEach(b => b.UpdateTarget());
            }
        }
    }

}
