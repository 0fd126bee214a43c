/*
 * Code-behind for a wizard step that collects an administrator e-mail and password and moves the
 * shared MainWindow wizard forward or back. The constructor fills both password boxes from the
 * stored setup value and shows the time-zone option only when the local zone is UTC. On Next with
 * the change-admin box checked, bindings are refreshed, custom installs check the fields and write
 * them into _window.Setup, and any failure hides the spinner and keeps the wizard on this step.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TorvoTro.Utilities;

namespace TorvoTro.WizUI {
	/// <summary>
	/// Interaction logic for StepAdvancedSettings.xaml
	/// </summary>
	public partial class StepAdvancedSettings : UserControl {
		private readonly MainWindow _window;
		/// <summary>
		/// Built on the first revalidation and reused afterwards; it holds only the user-name text
		/// binding.
		/// </summary>
		private List<BindingExpression> _bindingsToUpdate;

		public StepAdvancedSettings( MainWindow wnd ) {
			this.InitializeComponent();
			_window = wnd;

			TimeZoneInfo local = TimeZoneInfo.Local;
			// When the machine is not on UTC the option is hidden and also unchecked, so no hidden
			// setting stays on.
			if ( local.Id == TimeZoneInfo.Utc.Id ) {
				this.brdTimeZoneTranslation.Visibility = Visibility.Visible;
			}
			else {
				this.brdTimeZoneTranslation.Visibility = Visibility.Collapsed;
				this.chkUseTimeZoneTranslation.IsChecked = false;
			}
			this.txtPassword.Password = SettingsHelper.DencryptedString( _window.Setup.TxtPassword );
			// Both boxes start equal, so an untouched password passes the match check below.
			this.txtConfirmPassword.Password = this.txtPassword.Password;
		}

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            MessageBoxResult res = MessageBox.Show("Are you sure you want to cancel the setup?", "Cancel Installation", MessageBoxButton.YesNo);
            if (res == MessageBoxResult.Yes){
                Application.Current.Dispatcher.InvokeShutdown();
            }
        }

		private void btnNext_Click(object sender, RoutedEventArgs e) {
			this._window.ShowSpinner();
			// With the box unchecked, all validation is skipped and the wizard simply advances.
			if (this.checkChangeDefaultSysAdmin != null)
			{
				if (this.checkChangeDefaultSysAdmin.IsChecked == true)
				{
					this.ReValidateControls();
					if (this._window.Setup.InstallType == InstallType.InstallCustom)
					{
						if (string.IsNullOrEmpty(this.txtUserName.Text))
						{
							_window.HideSpinner();
							MessageBox.Show("EmailID cannot be Blank", "Error");
							return;
						}
						if (!(new Regex("\\w+@[a-zA-Z0-9_-]+?\\.[a-zA-Z]{2,6}")).IsMatch(this.txtUserName.Text))
						{
							_window.HideSpinner();
							MessageBox.Show("Invalid EmailID format", "Error");
                            return;
                        } else if (this.txtPassword.Password.Length == 0 && this.txtConfirmPassword.Password.Length == 0) {
							_window.HideSpinner();
							MessageBox.Show("Password cannot be Blank", "Error");
							return;
						}
                        else if (this.txtPassword.Password != this.txtConfirmPassword.Password) {
							_window.HideSpinner();
							MessageBox.Show("Password do not match. Please enter same password", "Error");
							// Both boxes are cleared after a mismatch so the user has to retype
							// them.
							this.txtPassword.Password = "";
							this.txtConfirmPassword.Password = "";
                            return;
                        }
                        else {
                            _window.Setup.TxtUserName = this.txtUserName.Text;
                            _window.Setup.TxtPassword = SettingsHelper.EncryptedString(this.txtPassword.Password);
                        }
                    }
                    if (!_window.Setup.IsValid) {
                        _window.HideSpinner();
                        System.Windows.MessageBox.Show("Some fields are invalid. Please review them before continuing.", "Error");
                        return;
                    }
				}
            }
			_window.HideSpinner();
			_window.CurrentStep = _window.Wizard.NavigateToNextVisibleStep(true);
		}

		private void btnBack_Click( object sender, RoutedEventArgs e ) {
			_window.CurrentStep = _window.Wizard.NavigateToPreviousVisibleStep();
		}

		private void ReValidateControls() {
			if ( this._bindingsToUpdate == null ) {
				this._bindingsToUpdate = new List<BindingExpression> {
					this.txtUserName.GetBindingExpression( TextBox.TextProperty ),
				};
			}
			
			if ( this._bindingsToUpdate.Count > 0 ) {
				// IsValid is reset to true before the binding is refreshed; the check in
				// btnNext_Click reads whatever value it holds afterwards.
				this._window.Setup.IsValid = true;
				this._bindingsToUpdate.ForEach( ( BindingExpression b ) => { 
					b.UpdateTarget();
				} );
			}
		}
	}
}
