using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Interfaces;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Common;

// ReSharper disable CheckNamespace
namespace DORVERIO.Developer.Common.App.UIHandlers
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Interacts with the front-end for <see cref="OpenTableDialog"/>.
	/// </summary>
	public class OpenTableDialogHandler : IOpenTableDialogHandler, IDisposable
	// ------------------------------------------------------------------------------
	{
		#region Attributes
		// ----------------------------------------------
		private DatabaseManager _databaseManager;

		/// <summary>
		/// Guards Dispose(bool) so its body runs at most once, whether from Dispose() or the
		/// finalizer.
		/// </summary>
		private bool disposed_;
		#endregion Attributes


		#region Methods - Initialization
		// ----------------------------------------------
		/// <summary>
		/// Construct an object of this class.
		/// </summary>
		public OpenTableDialogHandler()
		// ----------------------------------------------
		{
			// The handler owns this manager and releases it in Dispose(true).
			this._databaseManager = new DatabaseManager(StateManager.Instance);
		}
		#endregion Methods - Initialization


		#region Methods - Override BaseObject
		// ----------------------------------------------
		/// <summary>
		/// Loads a list of databases for the <b>serverName</b>.
		/// </summary>
		/// <param name="view">The <see cref="OpenTableDialogView"/>.</param>
		/// <returns>True if successful, false otherwise</returns>
		public bool LoadDatabases(IOpenTableDialogView view)
		// ----------------------------------------------
		{
			if (view == null) throw new ArgumentNullException("view");

			// Short-circuit order: server name first, then login details. Only the first failing
			// check shows its warning, so the user never gets two boxes at once.
			if (ValidateServerName(view) && ValidateLoginDetails(view)) // Validate the server name field has a value.
			{
				// Obtain the database manager.
				ICollection<string> collection = this._databaseManager.GetDatabases(
					view.ServerName, view.UserName, view.Password, view.IsIntegratedAuthentication);
				// A null result means the server could not be reached. An empty collection means
				// the connection worked but returned nothing. Each case gets its own message, and
				// view.Databases is left unchanged in both.
				if (collection != null) // Ensure the connection succeeded.
				{
					if (collection.Count > 0)
					{
						view.Databases = collection;

						return true; // Successful.
					}
					else
					{
						XtraMessageBox.Show("No databases found.", "", MessageBoxButtons.OK,
												  MessageBoxIcon.Warning);
					}
				}
				else // Connection failed.
				{
					XtraMessageBox.Show("Cannot access database server. Ensure that your login details are valid and the database is accessible.", "", MessageBoxButtons.OK,
											 MessageBoxIcon.Error);
				}
			}
			return false;
		}

		/// <summary>
		/// Loads a list of tables for the <b>serverName</b> and <b>databaseName</b>.
		/// </summary>
		/// <param name="view">The <see cref="OpenTableDialogView"/>.</param>
		/// <returns>True if successful, false otherwise.</returns>
		public bool LoadTables(IOpenTableDialogView view)
		// ----------------------------------------------
		{
			if (view == null) throw new ArgumentNullException("view");

			// Checks run in the order server, database, login. The first missing value shows its
			// warning and stops the rest.
			if (ValidateServerName(view)
				&& ValidateDatabaseName(view)
				&& ValidateLoginDetails(view)) // Validate the server name and table name have values.
			{
				// Obtain the database manager.
				ICollection<IDatabaseTableEntry> collection = this._databaseManager.GetTables(
					view.ServerName, view.DatabaseName, view.UserName, view.Password, view.IsIntegratedAuthentication);
				// As with databases, null means the connection failed and empty means no tables.
				// view.Tables is only assigned when at least one table exists.
				if (collection != null) // Ensure the connection succeeded.
				{
					if (collection.Count > 0)
					{
						view.Tables = collection;

						return true; // Successful.
					}
					else
					{
						XtraMessageBox.Show("No tables found.", "", MessageBoxButtons.OK,
										 MessageBoxIcon.Warning);
					}
				}
				else // Connection failed.
				{
					XtraMessageBox.Show("Cannot access database tables. Ensure that your login details are valid and the database is accessible.", "", MessageBoxButtons.OK,
											 MessageBoxIcon.Error);
				}
			}
			return false;
		}

		/// <summary>
		/// Prompts the user to select a server from a list displayed
		/// by a dialog box.
		/// </summary>
		/// <param name="view">The <see cref="OpenTableDialogView"/>.</param>
		/// <returns>True if a server is selected, false otherwise.</returns>
		public bool BrowseForServer(IOpenTableDialogView view)
		// ----------------------------------------------
		{
			if (view == null) throw new ArgumentNullException("view");

			// The inner using is disposed first, so the dialog is released before the handler it
			// was built with.
			using (ServerBrowseDialogHandler handler = new ServerBrowseDialogHandler())
			using (ServerBrowseDialog browseDialog = new ServerBrowseDialog(handler))
			{
				if (browseDialog.ShowDialog() == DialogResult.OK)
				{
					// The view's server name only changes on OK. Cancelling leaves the current
					// value untouched.
					view.ServerName = browseDialog.ServerName;
					return true;
				}
			}
			return false;
		}

		#region ValidateFields
		
		// ----------------------------------------------
		private static bool ValidateServerName(IOpenTableDialogView view)
		// ----------------------------------------------
		{
			if (String.IsNullOrEmpty(view.ServerName))
			{
				XtraMessageBox.Show("Server not specified.", "",
										 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		// ----------------------------------------------
		private static bool ValidateDatabaseName(IOpenTableDialogView view)
		// ----------------------------------------------
		{
			if (String.IsNullOrEmpty(view.DatabaseName))
			{
				XtraMessageBox.Show("Database not specified.", "",
										 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		// ----------------------------------------------
		private static bool ValidateLoginDetails(IOpenTableDialogView view)
		// ----------------------------------------------
		{
			// User name and password are only required for non-integrated authentication. With
			// integrated authentication, both may be empty.
			if ((String.IsNullOrEmpty(view.UserName) || String.IsNullOrEmpty(view.Password))
				&& !view.IsIntegratedAuthentication)
			{

				XtraMessageBox.Show("LogOn details not specified.", "",
										 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}
		#endregion ValidateFields
		#endregion Methods - Override BaseObject


		#region DisposeMethods
		// ----------------------------------------------
		/// <summary>
		/// Cleanup.
		/// </summary>
		private void Dispose(bool disposing)
		// ----------------------------------------------
		{
			if (!this.disposed_)
			{
				// The flag is set before any cleanup, so a repeated or nested call does nothing.
				this.disposed_ = true;

				// The finalizer passes false, so the managed database manager is never touched
				// from the finalizer thread.
				if (disposing)
				{
					// Call Dispose() on other objects owned by this instance.
					// Do not reference objects owned by other objects 
					// that are managed by the garbage collector.

					if (this._databaseManager != null)
					{
						this._databaseManager.Dispose();
						// Cleared so the reference is not held after the manager has been
						// disposed.
						this._databaseManager = null;
					}
				}
			}
		}

		// ----------------------------------------------
		/// <summary>
		/// Cleanup.
		/// </summary>
		public void Dispose()
		// ----------------------------------------------
		{
			// Dispose of resources.
			this.Dispose(true);

			// Suppress finalization
			GC.SuppressFinalize(this);
		}

		// ----------------------------------------------
		/// <summary>
		/// Destructor.
		/// </summary>
		~OpenTableDialogHandler()
		// ----------------------------------------------
		{
			// Do not modify this method.  Modify the Dispose( bool disposing ) method.
			this.Dispose(false);
		}
		#endregion DisposeMethods
	}
}
