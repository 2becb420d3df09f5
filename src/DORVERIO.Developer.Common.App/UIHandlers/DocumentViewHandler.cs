using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;
using DevExpress.XtraEditors;

// ReSharper disable CheckNamespace
namespace DORVERIO.Developer.Common.App.UIHandlers
// ReSharper restore CheckNamespace
{
	/// <summary>
	/// Interacts with the front-end for all <see cref="DocumentView"/>(s).
	/// </summary>
	public abstract class DocumentViewHandler : IDocumentViewHandler
	// ------------------------------------------------------------------------------
	{
		#region Attributes
		// ----------------------------------------------
		private RefreshMenusCommandHandler _refreshMenusCommand = new RefreshMenusCommandHandler();
		#endregion Attributes


		#region Methods
		/// <summary>
		/// Creates a <see cref="UserControl"/> to be used as an editor for 
		/// the <see cref="IExplorerView"/>.
		/// </summary>
		/// <param name="document">The owning <see cref="IExplorerView"/>;
		/// though this should always be *this*.</param>
		/// <returns>Returns <see cref="UserControl"/>.</returns>
		public abstract UserControl CreateEditor(IExplorerView document);

		/// <summary>
		/// Get a <see cref="Label"/> control.
		/// </summary>
		/// <returns>Returns <see cref="UserControl"/>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
		protected static Control GetLabel()
		{
			var result = new LabelControl();
			// The flag records whether every setter finished. If any setter throws, the finally
			// block disposes the label before the exception propagates, so a half-built control is
			// never left undisposed.
			bool success = false;
			try
			{
				result.Name = "labelControl";
				result.Padding = new Padding(20);
				result.Dock = DockStyle.Fill;
				result.Text = "Loading view...";
				success = true;
			}
			finally
			{
				// This runs only on the failure path. On success the caller receives the label and
				// owns its disposal.
				if (success == false) result.Dispose();
			}
			return result;
		}

		/// <summary>
		/// Gets the maximum undo actions.  This is a global state value, but is here for
		/// easy access to interface with <see cref="TextEditor"/> does to set
		/// maximum undo actions.
		/// </summary>
		public int MaxUndoActions
		// ------------------------------------------------------------------------------
		{
			// The global value is read on each access and not cached, so a changed setting shows
			// up on the next read.
			get { return GlobalStateManager.MaximumUndoActions; }
		}

		/// <summary>
		/// Attempts to refresh the menus.
		/// </summary>
		/// <param name="documentView">The active document document view.</param>
		public void RefreshMenus(DocumentView documentView)
		// ------------------------------------------------------------------------------
		{
			// One command instance per handler is reused for every refresh.
			this._refreshMenusCommand.Execute();
		}
		#endregion Methods
	}
}
