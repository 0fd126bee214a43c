/*
 * Handles a wizard step that offers only two choices: cancel the whole setup after a Yes/No
 * confirmation, or return to the previous visible step.
 */
using System.Windows;
using System.Windows.Controls;

namespace TorvoTro.WizUI
{
	/// <summary>
	/// Interaction logic for StepSHMControlProblem.xaml
	/// </summary>
	public partial class StepSHMControlProblem : UserControl
	{
		readonly MainWindow _window;
		public StepSHMControlProblem( MainWindow wnd )
		{
			InitializeComponent();
			_window = wnd;
		}

		private void btnCancel_Click( object sender, RoutedEventArgs e )
		{
			MessageBoxResult result = MessageBox.Show( "Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo );
			if ( result == MessageBoxResult.Yes )
				Application.Current.Dispatcher.InvokeShutdown();
		}

		private void btnBack_Click( object sender, RoutedEventArgs e )
		{
			_window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
		}
	}
}
