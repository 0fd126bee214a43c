/*
 * Runs DbHelper.TestConnection on a background worker when the dialog loads, then shows the result
 * or closes itself on success when asked to. GetTaskStatus lets the opener read the outcome after
 * the dialog closes.
 */
using System.ComponentModel;
using System.Windows;
using TorvoTro.Utilities;

namespace TorvoTro.WizUI
{
	/// <summary>
	/// Runs the database connection test through InstallerHelper and shows its result.
	/// </summary>
	public partial class TestConnectionDialog : Window
	{
		private readonly MainWindow _window;
		private readonly bool _autoCloseOnOk;
		/// <summary>
		/// Stays None if the dialog never loaded, and Running until the test finishes.
		/// </summary>
		private TaskStatus _taskStatus = TaskStatus.None;

		/// <param name="autoCloseOnOk">If true, the dialog closes by itself when the test succeeds.</param>
		public TestConnectionDialog( MainWindow wnd, bool autoCloseOnOk )
		{
			InitializeComponent();
			_window = wnd;
			_autoCloseOnOk = autoCloseOnOk;
		}

		public TaskStatus GetTaskStatus()
		{
			return _taskStatus;
		}

		private void Window_Loaded( object sender, RoutedEventArgs e )
		{
			_taskStatus = TaskStatus.Running;
			string message = null;
			var worker = new BackgroundWorker();
			// Runs on a worker thread. The out parameter fills the captured message, which the
			// completion handler reads afterwards.
			worker.DoWork += ( s, args ) => args.Result = DbHelper.TestConnection( _window.Setup, out message );
			worker.RunWorkerCompleted += ( s, args ) =>
			{
				// The completion handler runs on the UI thread, where the worker was started, so
				// it can touch the controls.
				_taskStatus = (TaskStatus)args.Result;
				if ( _taskStatus == TaskStatus.Success && _autoCloseOnOk )
				{
					Close();
					return;
				}
				// Success gives "succeeded", Warning means the test was not run, and any other
				// status is a failure.
				txtStatus.Text = _taskStatus == TaskStatus.Success ? "Connection succeeded." : _taskStatus == TaskStatus.Warning ? "Connection not tested." : "Connection failed.";
				// On success the message holds the server version; otherwise it explains the
				// result.
				txtMessage.Text = _taskStatus == TaskStatus.Success ? "Server version: " + message : message;
				// OK becomes enabled once a result is shown.
				btnOK.IsEnabled = true;
			};
			worker.RunWorkerAsync();
		}

		private void btnOK_Click( object sender, RoutedEventArgs e )
		{
			Close();
		}
	}
}
