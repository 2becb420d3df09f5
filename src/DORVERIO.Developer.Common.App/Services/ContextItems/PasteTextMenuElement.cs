/*
 * Shows the same resource caption as the Paste entry but keeps the distinct name PasteText, and
 * runs a PasteTextCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class PasteTextMenuElement : ContextMenuElement
    {
        public PasteTextMenuElement()
            : base("PasteText", ResourceService.Manager.GetString(EResourceType.MenuItem, "Paste"), new PasteTextCommandHandler())
        {
        }
    }
}
