/*
 * Menu entry named "Command Reference", spaces included, bound to F1, which runs a
 * CommandReferenceCommandHandler.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class CommandReferenceMenuItem : MenuBase
    {
        public CommandReferenceMenuItem()
        {
            CommandHandler = new CommandReferenceCommandHandler();
            Name = "Command Reference";
            Shortcut = Keys.F1;
        }
    }
}
