/*
 * File-list context entry named Copy that runs a FileListCopyCommandHandler, with its caption
 * taken from resources.
 */
using DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class FileListCopyMenuElement : ContextMenuElement
    {
        public FileListCopyMenuElement()
            : base("Copy", null, new FileListCopyCommandHandler())
        {
        }
    }
}
