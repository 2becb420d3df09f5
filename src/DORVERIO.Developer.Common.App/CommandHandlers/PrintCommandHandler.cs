using System.Drawing.Printing;
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// This command handles using specialized printing, but the primary printing is accomplished via the
	/// viewer. This command opens the PrintDialog and prints with the settings the user chose.
	/// </summary>
	public class PrintCommandHandler : CommandHandlerBase
	{
		protected override void DoCommand(params object[] args)
		{
			if (args == null)
				throw new System.ArgumentNullException("args");

			Document document = null;
			if (args.Length != 0)
			{
				// This is a direct cast, so a non-Document argument throws. A null element falls
				// back to the current open view.
				document = (Document) args[0];
			}

			if (document == null)
			{
				document = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView as Document;
			}

			if (document == null)
				return;

		    var officeViewer = FormMain.Instance.ActiveDocTabView;

		    // The resolved document only decides whether to print at all. What is printed is the
		    // active tab's selected view.
		    if (officeViewer != null
				&& officeViewer.GetSelectedOpenDocumentView != null)
			{
				// Let the user choose the printer settings before printing.
				using (PrintDialog printDialog = new PrintDialog())
				{
					// If the user still wants to print, do it!
					if (printDialog.ShowDialog() == DialogResult.OK)
					{
				        var docViewer = officeViewer.GetSelectedOpenDocumentView;
						docViewer.Print(printDialog.PrinterSettings);
					}
				}
			}
		}

		public override bool GetIsEnabled(object source)
		{
			// Enablement depends on TextEditor.DocView, not on the document DoCommand would
			// resolve.
			return TextEditor.DocView != null
                && TextEditor.DocView.TextEditor != null;
		}

	}
}
