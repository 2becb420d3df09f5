/*
 * Deletes the item selected in the active explorer's FileList after a Yes/No warning prompt.
 * DoCommand and GetIsEnabled walk the same chain: FormMain.Instance.ActiveVallenoExplorer, then
 * its active control cast to FileList, then the selected node. So the command is enabled only when
 * DoCommand can reach a node to delete.
 */
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.File.UI.FileExplorers;
using System.Windows.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands
{
    public class FileListDeleteCommandHandler : CommandHandlerBase
    {
        /// <summary>
        /// If any link in the chain is missing, the command returns without a message.
        /// </summary>
        protected override void DoCommand(params object[] args)
        {
            VallenoNavigationBar vallenoNavigationBar = FormMain.Instance.ActiveVallenoExplorer;

            if (vallenoNavigationBar != null)
            {
                FileList fileList = vallenoNavigationBar.ActiveUserControl as FileList;

                if (fileList != null)
                {
                    if (fileList.SelectedNode != null)
                    {
                        string warningCaption = ResourceService.Manager.GetString(EResourceType.String, "Warning", new object[0]);
                        // The selected node's text is the format argument, so the prompt names the
                        // item about to be deleted.
                        string message = ResourceService.Manager.GetString(EResourceType.String, "AreYouSureYouWantToDelete", new object[] { fileList.SelectedNode.Text });
                        DialogResult result = DialogResult.No;

                        // The No set above is overwritten here. Only an explicit Yes reaches
                        // DeleteDiskObject, so closing the box or answering No skips the delete.
                        result = DevExpress.XtraEditors.XtraMessageBox.Show(message, warningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                        if (result == DialogResult.Yes)
                        {
                            fileList.DeleteDiskObject(fileList.SelectedNode);
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// Returns true only when the active explorer shows a FileList with a selected node, and
        /// false in every other case.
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
