/*
 * Drives the wizard's opening step, from which an existing installation can be updated, removed,
 * restarted or have its settings edited, and a new installation can be started. The constructor
 * sets the buttons from `IsInstalledOnLocalMachine` and subscribes to `Setup.PropertyChanged`.
 * Removal is started through `BeginUnInstall`, and the step resets itself when Setup later reports
 * `InstallMessage` "UninstallCompleted". Restarting services runs on a thread-pool thread, which
 * sends label and button updates back through the UI dispatcher. Moving on through the
 * install/update button removes the subscription, so this step stops reacting to Setup changes
 * made on later steps.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TorvoTro.Utilities;
using Settings = TorvoTro.Utilities.Settings;

namespace TorvoTro.WizUI
{
	/// <summary>
	/// Interaction logic for StepInstallRemoveStart.xaml
	/// </summary>
	public partial class StepInstallRemoveStart : UserControl
	{
		MainWindow _window;
		/// <summary>
		/// Default root under Program Files, used only by EditSetting when the recorded service
		/// path no longer exists on disk.
		/// </summary>
		private readonly string defaultInstallPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Decisions");
		private const string DEFAULT_SETTINGS_FILENAME = "Settings.xml";

		public StepInstallRemoveStart( MainWindow wnd )
		{
			InitializeComponent();
			_window = wnd;
			// The check runs before the step is shown, because SetControlsState can end the
			// process when the service is disabled.
			SetControlsState();
			// This handler stays attached until btnReinstall_Click detaches it.
			_window.Setup.PropertyChanged += Setup_PropertyChanged;
		}
		
		/// <summary>
		/// Any Setup property change clears InstallStepsSet. Only the uninstall-completed message
		/// resets the step: Setup is reinitialized and the controls are recomputed, so after
		/// removal the step shows its not-installed state.
		/// </summary>
		void Setup_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			_window.InstallStepsSet = false;
			string propertyName = e.PropertyName;
			WizardSetup setup = sender as WizardSetup;
			if ( propertyName == "InstallMessage" && setup.InstallMessage == "UninstallCompleted" )
			{
				btnReinstall.IsEnabled = true;
				txtRemove.Text = "REMOVE";
				InitializeComponent();
				_window.Setup.Initialize();
				SetControlsState();
			}
		}

		private void SetControlsState()
		{
			// Environment.Exit(1) ends the whole application once the message box is closed.
			if(ServiceHelper.IsServiceDisabled("ServiceHostManager"))
			{
				MessageBox.Show("Service Host Manager appears to be installed, but disabled.  This happens when some resources cannot be released and requires a full system restart before you can install.");
				Environment.Exit(1);
			}

			// When installed, remove, restart and edit are enabled. When not installed, remove and
			// the change-settings box are collapsed and the main button reads INSTALL.
			if ( _window.Setup.IsInstalledOnLocalMachine )
			{
				// It's installed - can remove it, but can't change the installation directory
				btnRemove.IsEnabled = true;
				btnRemove.Visibility = Visibility.Visible;
				txtInstall.Text = "UPDATE";
				cbChangeSettings.Visibility = Visibility.Visible;
				btnRestartSHM.IsEnabled = true;
				btnEditSetting.IsEnabled = true;
			}
			else
			{
				btnRemove.IsEnabled = false;
				btnRemove.Visibility = Visibility.Collapsed;
				txtInstall.Text = "INSTALL";
				btnRestartSHM.IsEnabled = false;
				cbChangeSettings.Visibility = Visibility.Collapsed;
			}
		}

		private void btnReinstall_Click( object sender, RoutedEventArgs e )
		{
			// For example, on a machine with an existing installation, the next steps run as
			// ReInstall; otherwise they run as InstallCustom.
			if ( _window.Setup.IsInstalledOnLocalMachine )
				_window.Setup.InstallType = InstallType.ReInstall;
			else 
				_window.Setup.InstallType = InstallType.InstallCustom;
			// The handler is detached before navigating, so later Setup changes no longer reset
			// this step.
			_window.Setup.PropertyChanged -= Setup_PropertyChanged;
			_window.CurrentStep = _window.Wizard.NavigateNext();
		}

		private void btnRemove_Click( object sender, RoutedEventArgs e )
		{
			MessageBoxResult result = MessageBox.Show( "Are you sure you want to remove " + _window.Setup.CompanyName + " Applications from computer?",
				"Remove " + _window.Setup.CompanyName + " applications", MessageBoxButton.YesNo, MessageBoxImage.Question );

			if ( result == MessageBoxResult.Yes )
			{
				// These controls stay disabled until Setup reports "UninstallCompleted", which
				// re-enables them through Setup_PropertyChanged.
				btnRemove.IsEnabled = false;
				Cursor = Cursors.Wait;
				try
				{
					txtRemove.Text = "REMOVING . . .";
					btnReinstall.IsEnabled = false;
					btnRestartSHM.IsEnabled = false;
					btnEditSetting.IsEnabled = false;
					cbChangeSettings.Visibility = Visibility.Collapsed;
					_window.Setup.BeginUnInstall( Dispatcher.CurrentDispatcher );
				}
				catch ( Exception ex )
				{
					MessageBox.Show( "Error Uninstalling Decisions." + Environment.NewLine + "Error Message : " + ex.Message, "Error Uninstalling Decisions", MessageBoxButton.OK, MessageBoxImage.Question );
				}
				// The wait cursor is restored as soon as BeginUnInstall returns or throws.
				Cursor = Cursors.Arrow;
			}
		}

		private void btnRestartSHM_Click( object sender, RoutedEventArgs e )
		{
			if(MessageBox.Show( "Are you sure you want to Restart Services?",
				"Restart Services", MessageBoxButton.YesNo, MessageBoxImage.Question ) == MessageBoxResult.Yes )
			{
				cbChangeSettings.Visibility = Visibility.Collapsed; 
				btnReinstall.IsEnabled = false;
				btnRemove.IsEnabled = false;
				btnRemove.Visibility = Visibility.Hidden;
				btnEditSetting.IsEnabled = false;
				txtRestartService.Text = "STOPPING...";
				btnRestartSHM.IsEnabled = false;
				// RestartService runs on a thread-pool thread. The current (UI) dispatcher is
				// passed as state so the worker can update controls.
				ThreadPool.QueueUserWorkItem( RestartService, Dispatcher.CurrentDispatcher );
			}
		}

		/// <summary>
		/// Stops the services, waits one second, starts the service host manager, then polls its
		/// status. If it reaches Running, the watcher is started. The controls are re-enabled on
		/// the UI thread afterwards, or, on any exception, the label is set to RESTART ERROR.
		/// </summary>
		void RestartService(object state)
		{
			try
			{
				Dispatcher dispatcher = state as Dispatcher;
				_window.Setup.ShutdownSHMServices();
				Thread.Sleep( 1000 );
				dispatcher.BeginInvoke( DispatcherPriority.Normal, new Action( () => { txtRestartService.Text = "STARTING..."; } ) );

				_window.Setup.StartServiceHostManager();
				
				ServiceController shmService = _window.Setup.GetServiceContoler("ServiceHostManager");
				// The loop polls once a second and leaves as soon as a refreshed status is
				// anything other than StartPending. For example, StartPending, StartPending,
				// Running exits after about three seconds with success, while StartPending
				// followed by Stopped exits as a failure.
				while ( shmService.Status != ServiceControllerStatus.Running )
				{
					Thread.Sleep( 1000 );
					shmService.Refresh();
					dispatcher.BeginInvoke( DispatcherPriority.Normal, new Action( () => { txtRestartService.Text = "WAITING..."; } ) );
					if(shmService.Status != ServiceControllerStatus.StartPending)
						break;
				}

				// Only Running counts as success. Any other status left by the loop shows the log
				// message instead of starting the watcher.
				if ( shmService.Status != ServiceControllerStatus.Running )
					MessageBox.Show( "Problem starting the service, please check your logs." );
				else
					_window.Setup.StartServiceHostManagerWatcher();
					
				dispatcher.BeginInvoke( DispatcherPriority.Normal, new Action( () => 
					{
						btnReinstall.IsEnabled = true;
						btnRemove.IsEnabled = true;
						btnRestartSHM.IsEnabled = true;
						cbChangeSettings.Visibility = Visibility.Visible;
						// SetControlsState runs after the explicit enables, so it can collapse the
						// remove button again if the installation is no longer detected.
						SetControlsState();

						txtRestartService.Text = "RESTART SERVICE";
					} ) );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( "Error Restarting Service.  You may not have enough permissions to run the installer." + Environment.NewLine + "Error Message : " + ex.Message, "Error Restarting Service", MessageBoxButton.OK, MessageBoxImage.Error );
				(state as Dispatcher).BeginInvoke( DispatcherPriority.Normal, new Action( () =>
					{
						SetControlsState();

						txtRestartService.Text = "RESTART ERROR";
					} ) );
			}

		}

		/// <summary>
		/// Finds the installed service manager folder, falling back to the default path if that
		/// folder is missing. It then loads Settings.xml, decrypts the secret fields and opens them
		/// in a modal property grid. A null path or a missing file ends the method without any
		/// message.
		/// </summary>
		private void EditSetting()
		{
			string serviceHostManager = WizardSetup.GetInstalledServiceHostManagerPath();
			if(serviceHostManager == null) return;

			if( Directory.Exists(serviceHostManager) )
			{
				Log.Current.LogDebug(string.Format("Application seems to be already installed at '{0}'", serviceHostManager));
			}
			else
			{
				Log.Current.LogError("SHM service is installed on a location that doesn't exists");
				serviceHostManager = Path.Combine( defaultInstallPath, "Decisions Services Manager" );
			}

			var settingsFilePath = Path.Combine(serviceHostManager, DEFAULT_SETTINGS_FILENAME);
			if( File.Exists(settingsFilePath) )
			{
				try
				{
					Settings settings = SettingsHelper.ReadSettingFile(settingsFilePath);
					if ( settings != null )
					{
						// Each field is decrypted in its own try block, so a value that fails to
						// decrypt keeps its stored form while the other fields are still
						// decrypted.
						try {
							settings.DatabaseConnectString = SettingsHelper.DencryptedString( settings.DatabaseConnectString );
						}
						catch {
							settings.DatabaseConnectString = settings.DatabaseConnectString;
						}
						
						try {
							settings.SecondaryDatabaseConnectString = SettingsHelper.DencryptedString( settings.SecondaryDatabaseConnectString );
						}
						catch {
							settings.SecondaryDatabaseConnectString = settings.SecondaryDatabaseConnectString;
						}
						
						try {
							settings.InstanceDatabaseConnectionStringTemplate = SettingsHelper.DencryptedString( settings.InstanceDatabaseConnectionStringTemplate );
						}
						catch {
							settings.InstanceDatabaseConnectionStringTemplate = settings.InstanceDatabaseConnectionStringTemplate;
						   }

						try {
							settings.InstanceSecondaryDatabaseConnectionStringTemplate = SettingsHelper.DencryptedString( settings.InstanceSecondaryDatabaseConnectionStringTemplate );
						}
						catch {
							settings.InstanceSecondaryDatabaseConnectionStringTemplate = settings.InstanceSecondaryDatabaseConnectionStringTemplate;
						}
						  
						// The SMTP password is decrypted only when Mail, SmtpServer and a
						// non-empty Password are all present.
						if (settings.Mail != null && settings.Mail.SmtpServer != null && !string.IsNullOrEmpty(settings.Mail.SmtpServer.Password))
						{
							try {
								settings.Mail.SmtpServer.Password = SettingsHelper.DencryptedString( settings.Mail.SmtpServer.Password );
							}
							catch {
								settings.Mail.SmtpServer.Password = settings.Mail.SmtpServer.Password;
							}
						}
						// ShowDialog blocks until the window closes. The dialog is owned by the
						// main window and centered on it.
						var settingsForm = new SettingsWindow { propertyGrid = { SelectedObject = settings }, Owner = Application.Current.MainWindow, WindowStartupLocation = WindowStartupLocation.CenterOwner };
						settingsForm.ShowDialog();
					}
					else
					{
						MessageBox.Show("Settings file could not be read.");
					}
				}
				catch (Exception ex)
				{
					// Read or decrypt failures are only logged. The user sees no message for them.
					Log.Current.LogError(ex, "Error loading during Settings.xml file");
				}
			}
		}

		private void btnEditSetting_Click( object sender, RoutedEventArgs e )
		{
			EditSetting();
		}
	}
}
