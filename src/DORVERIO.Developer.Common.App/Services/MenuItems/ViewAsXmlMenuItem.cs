/*
 * Plain menu entry named "ViewAsXML" with no shortcut that runs the view-as-XML handler when
 * clicked.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ViewAsXmlMenuItem : MenuBase
    {
        public ViewAsXmlMenuItem()
        {
            CommandHandler = new ViewAsXmlCommandHandler();
            Name = "ViewAsXML";
        }
    }
}
