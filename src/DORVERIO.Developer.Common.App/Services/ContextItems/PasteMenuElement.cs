/*
 * Context-menu entry named Paste, captioned from resources by that name, that runs a
 * PasteCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class PasteMenuElement : ContextMenuElement
    {
        public PasteMenuElement()
            : base("Paste", null, new PasteCommandHandler())
        {
        }
    }
}
