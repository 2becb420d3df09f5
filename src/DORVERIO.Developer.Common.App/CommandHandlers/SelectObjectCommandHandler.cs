using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// When a document or another object in the explorer, such as a Document
    /// Explorer object, is selected, this handler command is invoked. This object
    /// can handle the selection of an explorer item when that item is a Document, or
    /// when it is a document link (OpenItem object).
    /// All selections refer to a document, even though if the user clicks
    /// on a document link, we select the document that the link points to.
    /// </summary>
    public class SelectObjectCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            // By default the update is forced and the object is selected. args[1] and args[2] must
            // be bool when present, or the casts throw.
            bool forceUpdate = true;
            bool blnSelectObject = true;

            // affects both tab view, and selected explorer
            if (args != null)
            {
                if (args.Length > 1)
                {
                    forceUpdate = (bool)args[1];

                    if (args.Length > 2)
                        blnSelectObject = (bool)args[2];
                }
            }

            // A null or empty argument list clears the selection.
            if (args == null || args.Length < 1)
            {
                StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(null, null, false);
            }
            else if (StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject != args[0] || forceUpdate)
            {
                // The cursor is saved so it can be restored after the selection work.
                var currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                IExplorerNode selectedObject = null;
                var openItem = args[0] as OpenItem;

                // A link resolves to its target. A link with a null target falls back to treating
                // args[0] itself as the node.
                if (openItem != null)
                {
                    selectedObject = openItem.Item;
                }

                if (selectedObject == null)
                {
                    selectedObject = args[0] as IExplorerNode;
                }

                if (selectedObject != null)
                {
                    // If the selected view is open, determine if we should leave the current document open or close it. If
                    // opening a link, set the open document to the one that the link points to.
                    var currentDocument = selectedObject as IExplorerView;

                    // An open view always becomes the current open view, even when blnSelectObject
                    // is false.
                    if (currentDocument != null && currentDocument.IsOpen)
                    {
                        // This helps to make sure we have a current open view...
                        StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView = currentDocument;

                        // The explorer selection is set only if it differs, so selecting the same
                        // document again does not raise another selection.
                        if (blnSelectObject && StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject != currentDocument)
                            StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(
                                null, selectedObject, true);
                    }
                    else
                    {
                        if (blnSelectObject)
                            StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(
                                null, selectedObject, true);
                    }
                }

                Cursor.Current = currentCursor;
            }
        }
    }
}
