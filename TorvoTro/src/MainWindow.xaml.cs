/*
 * Hosts the setup wizard, builds its steps and shows them. The constructor creates the
 * WizardSetup, which becomes the window's DataContext, and a WizardNavigator that asks the setup's
 * IsValid before moving. It then registers the steps in navigation order, sets which ones are
 * visible, and opens the first. Assigning CurrentStep prepares a step's control and puts it in
 * stepHost, or closes the window when no step is left. Database checks running on other threads
 * report two flags through the Toggle methods, and together those flags decide whether the
 * full-text search step appears.
 */
using System;
using System.Windows;
using System.Windows.Input;
using TorvoTro.WizUI;
using Wizard;

namespace TorvoTro
{
	/// <summary>
	/// Interaction logic for MainWindow.xaml: holds the setup and shows the wizard's steps.
	/// </summary>
	public partial class MainWindow : Window
	{
		private WizardSetup _setup;
		/// <summary>
		/// Only steps whose visibility or content changes later are kept in fields; the other steps
		/// live only in Wizard.Steps.
		/// </summary>
		private readonly WizardStep stepInstallRemoveStart;
		private readonly WizardStep stepSHMControlProblem;
		private readonly WizardStep stepLicense;
		private readonly WizardStep stepSettings;
		private readonly WizardStep stepAdvancedSettings;
		private readonly WizardStep stepFullTextSearch;
		public readonly WizardStep stepServerType;
		// Written by the database checks off the UI thread; shown when the full-text search step is.
		private volatile bool _encryptionKeysNeeded;
		/// <summary>
		/// Combined with _encryptionKeysNeeded: the full-text search step is shown while either
		/// flag is true.
		/// </summary>
		private volatile bool _fullTextSearchDisabled;

		public MainWindow()
		{
			InitializeComponent();
			Setup = new WizardSetup();
			// The lambda reads Setup on every call, so after Setup is replaced the navigator
			// checks the new object's IsValid.
			Wizard = new WizardNavigator( () => Setup.IsValid );

			// Wizard must exist before the first AddStep, which appends to Wizard.Steps. The call
			// order here is the order of the steps, so Steps[0] is stepInstallRemoveStart.
			stepInstallRemoveStart = AddStep( new StepInstallRemoveStart( this ) );
			stepSHMControlProblem = AddStep( new StepSHMControlProblem( this ) );
			stepLicense = AddStep( new StepLicense( this ) );
			AddStep( new StepComponents( this ) );
			stepServerType = AddStep( new StepServerType( this ) );
			stepSettings = AddStep( new StepSettings( this ) );
			stepAdvancedSettings = AddStep( new StepAdvancedSettings( this ) );
			AddStep( new StepDatabaseConfiguration( this ) );
			stepFullTextSearch = AddStep( new StepFullTextSearch( this ) );
			AddStep( new StepInstallInternalModules( this ) );
			AddStep( new StepSaveSettingsFile( this ) );

			// Visibility is set before the first navigation so hidden steps are already skipped.
			CheckAndSetVisibleSteps( this );
			// On a machine with the service already registered, the wizard opens at the
			// install/remove step. Otherwise it skips straight to the license step.
			CurrentStep = Wizard.NavigateTo( Setup.IsInstalledOnLocalMachine ? Wizard.Steps[0] : stepLicense, false );
		}

		/// <summary>
		/// Replacing the setup makes it the DataContext of every step.
		/// </summary>
		public WizardSetup Setup
		{
			get { return _setup; }
			set { _setup = value; DataContext = value; }
		}

		public WizardNavigator Wizard { get; private set; }

		public bool InstallStepsSet { get; set; }

		/// <summary>
		/// Shows the step's control; no step (past the last) closes the window.
		/// </summary>
		public WizardStep CurrentStep
		{
			// The getter reads the navigator's position, but the setter never moves it. Callers
			// assign the step the navigator returned, as the constructor does with NavigateTo.
			get { return Wizard.Current; }
			set
			{
				if ( value == null )
				{
					// A null step means navigation went past the last step. Closing returns before
					// anything is shown.
					Close();
					return;
				}
				( value.Control as IBeforeShowUI )?.BeforeShow();
				// The notices are rebuilt each time the step is shown, so they match the flags as
				// they stand at that moment.
				if ( value == stepFullTextSearch )
					ShowFullTextSearchNotices( (StepFullTextSearch)value.Control );
				stepHost.Content = value.Control;
			}
		}

		public void ShowSpinner()
		{
			spinner.Visibility = Visibility.Visible;
			// OverrideCursor applies to the whole application until HideSpinner clears it, so each
			// call needs a matching HideSpinner.
			Mouse.OverrideCursor = Cursors.Wait;
		}

		public void HideSpinner()
		{
			spinner.Visibility = Visibility.Collapsed;
			Mouse.OverrideCursor = null;
		}

		public void ToggleEncryptionPages( bool show )
		{
			_encryptionKeysNeeded = show;
			// Both flags are recomputed so that one toggle cannot hide the step while the other
			// still needs it. For example, with keys needed, ToggleFTSWarning(false) leaves the
			// step visible.
			stepFullTextSearch.Visible = _encryptionKeysNeeded || _fullTextSearchDisabled;
		}

		public void ToggleFTSWarning( bool show )
		{
			_fullTextSearchDisabled = show;
			stepFullTextSearch.Visible = _encryptionKeysNeeded || _fullTextSearchDisabled;
		}

		/// <summary>
		/// Sets which steps navigation stops on, from the setup and this machine.
		/// </summary>
		public static void CheckAndSetVisibleSteps( MainWindow window )
		{
			// IsInstalledOnLocalMachine reads the registry on every access, so it is read once
			// here.
			bool installed = window.Setup.IsInstalledOnLocalMachine;
			window.stepInstallRemoveStart.Visible = installed;
			// The && short-circuits, so the service is queried only when installed. The problem
			// step then appears only if that query fails.
			window.stepSHMControlProblem.Visible = installed && !CanQueryService( window.Setup, WizardSetup.SHM_SERVICE_NAME );
			// The basic and advanced settings steps both follow the single CheckAdvancedSettings
			// choice.
			window.stepSettings.Visible = window.Setup.CheckAdvancedSettings;
			window.stepAdvancedSettings.Visible = window.Setup.CheckAdvancedSettings;
			// Uses the same rule as the two Toggle methods.
			window.stepFullTextSearch.Visible = window._encryptionKeysNeeded || window._fullTextSearchDisabled;
		}

		private static bool CanQueryService( WizardSetup setup, string serviceName )
		{
			try
			{
				using ( var service = setup.GetServiceContoler( serviceName ) )
				{
					// The discard forces the Status read, which is where a missing or unreachable
					// service throws.
					_ = service.Status;
					return true;
				}
			}
			catch ( Exception )
			{
				// Every exception counts as "cannot query", including a service that does not
				// exist.
				return false;
			}
		}

		private void ShowFullTextSearchNotices( StepFullTextSearch step )
		{
			// The first notice ends with a space so the two can be joined. When neither flag is
			// set the text is empty.
			step.tbKeysStatus.Text = ( _fullTextSearchDisabled ? "Full-text search is not enabled on this machine's SQL Server; searching will not work until it is installed. " : "" )
				+ ( _encryptionKeysNeeded ? "The database already holds data of an earlier installation." : "" );
			// The restore panel is shown only for earlier data, not for the full-text warning
			// alone.
			step.panelRestoreKey.Visibility = _encryptionKeysNeeded ? Visibility.Visible : Visibility.Collapsed;
			step.txtRestoreText.Text = "Restore the encryption keys of the earlier installation into the new installation before it starts, or the data they protect cannot be read.";
		}

		private WizardStep AddStep( object control )
		{
			// Each step is wrapped and appended to the end of Wizard.Steps, and the wrapper is
			// returned so callers can keep it.
			var step = new WizardStep( control );
			Wizard.Steps.Add( step );
			return step;
		}
	}
}
