/*
 * Context-menu entry named Rename that runs a BeginRenameCommandHandler, with its caption taken
 * from resources.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class RenameMenuElement : ContextMenuElement
    {
        public RenameMenuElement()
            : base("Rename", null, new BeginRenameCommandHandler())
        {
        }
    }
}
