/*
 * File-list context entry named Delete that runs a FileListDeleteCommandHandler, with its caption
 * taken from resources.
 */
using DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class FileListDeleteMenuElement : ContextMenuElement
    {
        public FileListDeleteMenuElement()
            : base("Delete", null, new FileListDeleteCommandHandler())
        {
        }
    }
}
