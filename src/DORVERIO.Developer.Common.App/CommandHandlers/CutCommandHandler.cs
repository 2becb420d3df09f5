/*
 * Cut command that routes by focus. With the document tab focused, it cuts text through a
 * delegated handler. Otherwise it records an explorer node as the object to copy, with an extra
 * true flag, and then runs a select command on the explorer's selected manager. On the explorer
 * path, Validate shows a warning box and refuses documents that are locked but not open.
 * GetIsEnabled refuses the log view, managers, temporary documents, objects that cannot be both
 * deleted and cut, and open documents.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.UI;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    public class CutCommandHandler : CommandHandlerBase
    {

        #region Fields
        private CutTextCommandHandler _textCommand = new CutTextCommandHandler();

        #endregion

        #region CommandHandlerBase Members

        protected override void DoCommand(params object[] args)
        {
            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                // The text path reports the inner handler's result.
                Result = _textCommand.Execute(args);
            }
            else
            {
                // A null array throws; an empty one falls back to the current explorer selection.
                if (args == null) throw new ArgumentNullException("args");

                SelectObjectCommandHandler selectHandler = new SelectObjectCommandHandler();
                IExplorerNode explorerNode = null;
                if (args.Length != 0)
                {
                    explorerNode = args[0] as IExplorerNode;
                }
                if (explorerNode == null)
                {
                    explorerNode = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as IExplorerNode;
                }
                // The same call the copy handler makes, but with a second argument of true.
                StateManager.Instance.ApplicationStateManager.ExplorerState.SetObjectToCopy(explorerNode, true);
                // After the node is recorded, a new select handler is run with the explorer's
                // selected manager as its argument.
                selectHandler.Execute(StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager);
            }
        }

        public override bool GetIsEnabled(object source)
        {
            bool enabled = true;
            if (StateManager.Instance.ApplicationStateManager.LogStateManager != null && StateManager.Instance.ApplicationStateManager.LogStateManager.HasFocus)
            {
                enabled = false;
            }
            else if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                enabled = _textCommand.GetIsEnabled(source);
            }
            else
            {                

                DiskObject selectedDiskObject =
                    StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;
                // Managers and temporary documents are rejected before CanDelete and CanCut are
                // read.
                if (selectedDiskObject == null || selectedDiskObject is IExplorerManager ||
                    selectedDiskObject is TemporaryDocument)
                {
                    enabled = false;
                }
                else if (!selectedDiskObject.CanDelete || !selectedDiskObject.CanCut)
                {
                    enabled = false;
                }
                else if (selectedDiskObject.IsDocument)
                {
                    //Checkout with lock prevents cut/delete
                    Document docDiskObject = (Document)selectedDiskObject;
                    // An open document is never enabled for cutting, whatever its other flags.
                    if (docDiskObject.IsOpen)
                    {
                        enabled = false;
                    }
                }
            }
          return enabled;
        }

        /// <summary>
        /// Execute calls this before DoCommand. Returning false makes Execute report false and skip
        /// DoCommand.
        /// </summary>
        public override bool Validate(params object[] args)
        {
            bool valid = true;
            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                valid = _textCommand.Validate(args);
            }
            else
            {
                if (args == null) throw new ArgumentNullException("args");

                DiskObject diskObject = null;
                if (args.Length != 0)
                {
                    // A direct cast, unlike DoCommand's as-cast, so a first argument that is not a
                    // DiskObject throws InvalidCastException here.
                    diskObject = (DiskObject)args[0];
                }
                if (diskObject == null)
                {
                    diskObject = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;
                }
                //Checkout with lock prevents cut/delete
                if (diskObject.IsDocument)
                {
                    Document docDiskObject = (Document)diskObject;
                    // Locked and closed shows the warning and returns false. Locked and open
                    // passes here, but GetIsEnabled already disables open documents.
                    if (docDiskObject.IsLocked && !docDiskObject.IsOpen)
                    {
                        XtraMessageBox.Show(ResourceService.Manager.GetString(EResourceType.Text, ETextResource.FileLockedDuringCheckOut, docDiskObject.Name), ResourceService.Manager.GetString(EResourceType.Text, ETextResource.FileLocked), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }
            return valid;
        }

        #endregion
    }
}
