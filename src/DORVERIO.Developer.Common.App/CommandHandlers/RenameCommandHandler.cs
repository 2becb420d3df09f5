using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Command used to rename the specified object.
    /// </summary>
    public class RenameCommandHandler : CommandHandlerBase
    {
        #region Run Methods
        protected override void DoCommand(params object[] args)
        {
            if (args == null)
                throw new System.ArgumentNullException("args");

			// Args[0] is the new name
            var fileName = (string)args[0];
            
            // Args[1] is the object being renamed (may not exist)
            IExplorerNode node = null;
            // args[1] is optional. When it is missing or not a node, the explorer's selected
            // object is renamed instead.
            if (args.Length > 1)
            {
                node = args[1] as IExplorerNode;
            }

            if (node == null)
            {
                node = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as IExplorerNode;
            }

            if (node != null)
            {
				// We want to make sure the user didn't input leading or trailing whitespace 
				// characters.
				fileName = fileName.Trim();

                // rename returns true if the operation is completed successfully. If this
                // happens, refresh the Explorer tree.
                Result = node.Rename(fileName);
                
                // The tree is refreshed only after a successful rename, and only when a navigation
                // service is present.
                if (Result)
                {
                    if (StateManager.Instance.NavigationService != null)
                    {
                        StateManager.Instance.NavigationService.Refresh();
                    }
                }
            }
        }
        #endregion Run Methods

        #region Validation Methods
        /// <summary>
        /// Validation method for the command.
        /// </summary>
        /// <param name="args">Args[0] is the new name; Args[1] is the object being renamed (optional).</param>
        /// <returns>True to allow the command to execute; false otherwise.</returns>
        public override bool Validate(params object[] args)
        {
            // With no new name argument, the command is always disabled.
            if (args == null || args.Length == 0)
            {
                return false;
            }

            // Args[0] is the new name
			var fileName = (string)args[0];

			// Args[1] is the object being renamed (may not exist)
			IExplorerNode node = null;
			if (args.Length > 1)
			{
				node = args[1] as IExplorerNode;
			}

			if (node == null)
			{
				node = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as IExplorerNode;
			}

			if (node == null || !node.CanRename)
			{
				return false;
			}
			// Enable the rename control without any text being loaded into it.
			if (fileName == null)
			{
				// A null name is allowed for any renamable node, so the rename box can open empty.
				return true;
			}

			fileName = fileName.Trim();

			// Names are compared after trimming. A whitespace-only name is refused, and "  a.txt "
			// is refused for a node already named "a.txt".
			if (fileName.Length < 1)
			{
				return false;
			}
			else if (node.Name == fileName)
			{
				return false;
			}

            // Notify user if file name already exists
            var nameAlreadyExists = false;
            var warningCaption = string.Empty;
            var warningText = string.Empty;
            // A name taken in the parent manager is a collision. This is checked for folders and
            // documents, and for no other node type.
            var folder = node as Folder;
            if (folder != null)
            {
                if (folder.ParentFolderManager[fileName] != null)
                {
                    nameAlreadyExists = true;
                    warningCaption = ResourceService.Manager.GetString(
                        EResourceType.Message, "FolderNameAlreadyExistsCaption");
                    warningText = ResourceService.Manager.GetString(
                        EResourceType.Message, "FolderNameAlreadyExistsInfo", fileName);
                }
            }
            else
            {
                var doc = node as Document;
                if (doc != null)
                {
                    // checkout or open required prior to renaming
                    if (doc.IsLocked
                        && !doc.IsOpen)
                    {
                        // Validate has side effects. A document locked and not open is refused
                        // with a message before the duplicate check runs.
                        XtraMessageBox.Show(
                            ResourceService.Manager.GetString(
                                EResourceType.Message, "FileLockedByAnotherUser", doc.Name),
                            ResourceService.Manager.GetString(EResourceType.Message, "FileLocked"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);

                        return false;
                    }

                    if (doc.ParentDocumentManager[fileName] != null)
                    {
                        nameAlreadyExists = true;
                        warningCaption = ResourceService.Manager.GetString(
                            EResourceType.Message, "FileNameAlreadyExistsCaption");
                        warningText = ResourceService.Manager.GetString(
                            EResourceType.Message, "FileNameAlreadyExistsInfo", fileName);
                    }
                }
            }

            // if the name already exists, notify the user
            if (nameAlreadyExists)
            {
                // warning message dialog:
                XtraMessageBox.Show(warningText, warningCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }

            // allow execution
            return true;
        }
        #endregion Validation Methods - 

        /// <summary>
        /// Depends only on the selected explorer object, never on the source argument.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            var diskObject = 
                StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;

            return diskObject != null && diskObject.CanRename;
        }
    }
}
