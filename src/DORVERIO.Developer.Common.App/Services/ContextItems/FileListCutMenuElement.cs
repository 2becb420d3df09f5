/*
 * File-list context entry named Cut that runs a FileListCutCommandHandler, with its caption taken
 * from resources.
 */
using DORVERIO.Developer.Common.App.CommandHandlers.FileListEditorCommands;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class FileListCutMenuElement:ContextMenuElement
    {
        public FileListCutMenuElement()
            : base("Cut", null, new FileListCutCommandHandler())
        {
        }
    }
}
