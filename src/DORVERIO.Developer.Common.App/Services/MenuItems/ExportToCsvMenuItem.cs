/*
 * Menu entry named ExportToCSV that starts an export through BeginExportCommandHandler with the
 * CSV type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ExportToCsvMenuItem : MenuBase
    {
        public ExportToCsvMenuItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.CSV);
            Name = "ExportToCSV";
        }
    }
}
