using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    /// <summary>
    /// The menu item to Export Log view to PDF.
    /// </summary>
    public class ExportToPdfMenuItem : MenuBase
    {
        public ExportToPdfMenuItem()
        {
            Name = "ExportToPDF";
            // In a root menu, a separator is drawn before this item.
            StartNewGroup = true;
            CommandHandler = new BeginExportCommandHandler(EExportType.Pdf);
        }
    }
}
