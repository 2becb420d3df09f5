/*
 * File-list context entry named Rename that runs a FileListRenameCommandHandler, with its caption
 * taken from resources.
 */
using DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class FileListRenameMenuElement : ContextMenuElement
    {
        public FileListRenameMenuElement()
            : base("Rename", null, new FileListRenameCommandHandler())
        {
        }
    }
}
