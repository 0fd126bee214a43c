/*
 * Handles the wizard step where the server type is chosen. On Next, the radio-button choice is
 * turned into a ServerType and two Setup flags, the visible steps are recomputed, and the wizard
 * advances.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace TorvoTro.WizUI
{
	/// <summary>
	/// Interaction logic for StepServerType.xaml
	/// </summary>
	public partial class StepServerType : UserControl
	{
		readonly MainWindow _window;
		private List<BindingExpression> _bindingsToUpdate;
	

		public StepServerType( MainWindow wnd )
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

		private void btnNext_Click( object sender, RoutedEventArgs e )
		{
			_window.Setup.ServerType = GetServerTypeFromUIControls();
			// This runs after ServerType is set, so the recomputation sees the new choice before
			// navigation.
			MainWindow.CheckAndSetVisibleSteps(_window);
			_window.CurrentStep = _window.Wizard.NavigateNext();
			_window.HideSpinner();
		}

		/// <summary>
		/// Mapping: Repository returns Repository with both flags false. Failover returns Standard
		/// with offline mode true. Free trial returns Standard with dynamic loading true. No
		/// checked button returns Standard with both flags false.
		/// </summary>
		private ServerType GetServerTypeFromUIControls()
		{
			if ( rbRepositoryServer.IsChecked == true )
			{
				_window.Setup.CheckInstallServerOfflineMode = false;
				_window.Setup.AllowDynamicLoadingLocals = false;
				return ServerType.Repository;
			}
			else { _window.Setup.CheckInstallServerOfflineMode = rbFailoverServer.IsChecked == true; }

			if(rbFreeTrialServer.IsChecked == true)
			{
				_window.Setup.AllowDynamicLoadingLocals=true;
			}
			else
			{
				_window.Setup.AllowDynamicLoadingLocals = false;
			}

			return ServerType.Standard;
		}

		private void btnBack_Click( object sender, RoutedEventArgs e )
		{
			_window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
		}

		/// <summary>
		/// The list is created on first use. Only when it holds bindings is Setup marked valid and
		/// each binding's target refreshed from its source.
		/// </summary>
		void ReValidateControls()
		{
			if(_bindingsToUpdate == null)
				_bindingsToUpdate = new List<BindingExpression>();

			if ( _bindingsToUpdate.Count > 0 )
			{
				_window.Setup.IsValid = true;
				_bindingsToUpdate.ForEach( b => b.UpdateTarget() );
			}
		}
	}
}
