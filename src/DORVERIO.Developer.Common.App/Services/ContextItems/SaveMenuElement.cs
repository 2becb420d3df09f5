/*
 * Context-menu entry named Save, captioned from resources by that name, that runs a
 * SaveCommandHandler.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.ContextItems
{
    public class SaveMenuElement : ContextMenuElement
    {
        public SaveMenuElement()
            : base("Save", null, new SaveCommandHandler())
        {
        }
    }
}
