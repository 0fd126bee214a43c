using System.Windows;
using System.Windows.Controls;

namespace TorvoTro.WizUI {
	public partial class StepComponents : UserControl {
		private MainWindow _window;

		public StepComponents( MainWindow wnd ) {
			InitializeComponent();
			_window = wnd;
		}

		private void btnNext_Click( object sender, RoutedEventArgs e ) {
			// Passes true to NavigateNext; the Advanced Settings page passes true to
			// NavigateToNextVisibleStep in the same way.
			_window.CurrentStep = _window.Wizard.NavigateNext( true );
		}

		private void btnBack_Click( object sender, RoutedEventArgs e ) {
			_window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
		}

		private void InstallationParametersCustomized( object sender, RoutedEventArgs e ) {
			// these event handlers are required so that we can bind the controls individually, but we do not want to handle this at the XAML
			//  level because the binding is handled seperately in other controls on this screen
		}

		/// <summary>
		/// Typed text is routed through the same handler the radio buttons use, so every edit
		/// counts as a customization.
		/// </summary>
		private void TextChanged( object sender, TextChangedEventArgs e ) {
			this.InstallationParametersCustomized( sender, new RoutedEventArgs() );
		}

		private void btnCancel_Click( object sender, RoutedEventArgs e ) {
			MessageBoxResult res = MessageBox.Show( "Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo );
			if ( res == MessageBoxResult.Yes ) {
				// Shutting down the dispatcher ends the application's message loop, closing the
				// whole wizard rather than just this page.
				Application.Current.Dispatcher.InvokeShutdown();
			}
		}
	}
}
