/*
 * File-list context entry named Paste that runs a FileListPasteCommandHandler, with its caption
 * taken from resources.
 */
using DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class FileListPasteMenuElement : ContextMenuElement
    {
        public FileListPasteMenuElement()
            : base("Paste", null, new FileListPasteCommandHandler())
        {
        }
    }
}
