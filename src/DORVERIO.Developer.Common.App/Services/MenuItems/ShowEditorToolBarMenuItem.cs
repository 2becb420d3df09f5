/*
 * Check entry named "Editor" whose toolbar handler is built for EToolBar.Editor; the Output and
 * Standard toolbar entries differ only in that value.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ShowEditorToolBarMenuItem : CheckMenuBase
    {
        public ShowEditorToolBarMenuItem()
        {
            CommandHandler = new ShowToolBarMenuCommandHandler(EToolBar.Editor);
            Name = "Editor";
        }
    }
}
