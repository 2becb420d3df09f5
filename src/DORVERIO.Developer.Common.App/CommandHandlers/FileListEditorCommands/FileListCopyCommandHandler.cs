using FileExplorers = DORVERIO.File.UI.FileExplorers;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands
{
    /// <summary>
    /// Marks the selected item of the active file list for copying. The paste itself happens
    /// elsewhere.
    /// </summary>
    public class FileListCopyCommandHandler : CommandHandlerBase
    {
        /// <summary>
        /// The command execution method.
        /// </summary>
        /// <param name="args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            var activeExplorer = FormMain.Instance.ActiveVallenoExplorer;
            if (activeExplorer != null)
            {
                var fileListEditor = activeExplorer.ActiveUserControl as FileExplorers.FileList;
                if (fileListEditor != null)
                {
                    if (fileListEditor.SelectedNode != null)
                    {
                        // Only the node name and the copy style are recorded here. Nothing on disk
                        // changes until a paste.
                        fileListEditor.SetObjectToPaste(fileListEditor.SelectedNode.Name, FileExplorers.EPasteStyle.Copy);
                    }
                }
            }
        }

        /// <summary>
        /// Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name="source">The object requesting the enable state</param>
        /// <returns>
        /// True if the handler should be enabled within the source object; otherwise false.
        /// </returns>
        public override bool GetIsEnabled(object source)
        {
            // Uses the same three checks as DoCommand: an active explorer, a file list as its
            // active control, and a selected node.
            bool retValue = false;
            var activeExplorer = FormMain.Instance.ActiveVallenoExplorer;
            if (activeExplorer != null)
            {
                var fileListEditor = activeExplorer.ActiveUserControl as FileExplorers.FileList;
                if (fileListEditor != null)
                {
                    if (fileListEditor.SelectedNode != null)
                    {
                        retValue = true;
                    }
                }
            }
            return retValue;
        }
    }
}
