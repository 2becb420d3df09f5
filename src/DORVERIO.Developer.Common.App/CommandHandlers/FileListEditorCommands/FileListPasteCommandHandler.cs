/*
 * Pastes the object recorded in ObjectToPastePath into the folder selected in the active
 * explorer's FileList. The guard has three parts: the selected node must be a folder, the stored
 * path must still exist, and PasteStyle must not be None. GetIsEnabled repeats the same guard, so
 * the command is enabled only when DoCommand would paste.
 */
using DORVERIO.Developer.Common.UI.Controls;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.File.UI.FileExplorers;

namespace DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands
{
    public class FileListPasteCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            VallenoNavigationBar vallenoNavigationBar = FormMain.Instance.ActiveVallenoExplorer;

            if (vallenoNavigationBar != null)
            {
                FileList fileList = vallenoNavigationBar.ActiveUserControl as FileList;

                if (fileList != null)
                {
                    // The conditions short-circuit left to right, so the existence check runs only
                    // for a folder node. PasteDiskObject takes no arguments and works from the
                    // list's own paste state.
                    if (fileList.IsFolder(fileList.SelectedNode.Name) && fileList.DiskObjectExists(fileList.ObjectToPastePath) && fileList.PasteStyle != EPasteStyle.None)
                    {
                        fileList.PasteDiskObject();
                    }
                }
            }
        }        
        /// <summary>
        /// SelectedNode is null-checked before IsFolder reads its Name, so an empty selection
        /// yields false.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            bool enabled = false;
            VallenoNavigationBar vallenoNavigationBar = FormMain.Instance.ActiveVallenoExplorer;

            if (vallenoNavigationBar != null && vallenoNavigationBar.ActiveUserControl is FileList)
            {
                FileList fileList = (FileList)vallenoNavigationBar.ActiveUserControl;
                if (fileList != null)
                {
                    if (fileList.SelectedNode != null)
                    {
                        if (fileList.IsFolder(fileList.SelectedNode.Name) && fileList.DiskObjectExists(fileList.ObjectToPastePath) && fileList.PasteStyle != EPasteStyle.None)
                        {
                            enabled = true;
                        }
                    }
                }
            }
            
            return enabled;
        }
    }
}
