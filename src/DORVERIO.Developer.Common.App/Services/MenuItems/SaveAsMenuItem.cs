/*
 * Menu entry named "SaveAs" that uses F12 alone as its shortcut and runs the handler that begins a
 * save-as when clicked.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.CommandHandlers;


namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class SaveAsMenuItem : MenuBase
    {
        public SaveAsMenuItem()
        {            
            CommandHandler = new BeginSaveAsCommandHandler();
            Name = "SaveAs";
            Shortcut = Keys.F12;
        }
    }
}
