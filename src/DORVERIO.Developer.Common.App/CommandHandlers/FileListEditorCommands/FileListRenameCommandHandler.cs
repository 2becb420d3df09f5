/*
 * Starts in-place label editing on the node selected in the active explorer's FileList.
 * GetIsEnabled applies the same null checks, so the command is enabled only while a node is
 * selected.
 */
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.File.UI.FileExplorers;

namespace DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands
{
    public class FileListRenameCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            VallenoNavigationBar vallenoNavigationBar = FormMain.Instance.ActiveVallenoExplorer;

            if (vallenoNavigationBar != null)
            {
                FileList fileList = vallenoNavigationBar.ActiveUserControl as FileList;

                if (fileList != null && fileList.SelectedNode != null)
                {
                    // The handler returns as soon as the edit begins and does no rename work of
                    // its own.
                    fileList.SelectedNode.BeginEdit();
                }
            }
        }
        
        /// <summary>
        /// Returns false when there is no active explorer, when its active control is not a
        /// FileList, or when no node is selected.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            bool enabled = false;
            VallenoNavigationBar vallenoNavigationBar = FormMain.Instance.ActiveVallenoExplorer;

            if (vallenoNavigationBar != null && vallenoNavigationBar.ActiveUserControl is FileList)
            {
                FileList fileList = (FileList)vallenoNavigationBar.ActiveUserControl;
                if (fileList != null && fileList.SelectedNode != null)
                {
                    enabled = true;
                }
            }

            return enabled;
        }        
    }
}
