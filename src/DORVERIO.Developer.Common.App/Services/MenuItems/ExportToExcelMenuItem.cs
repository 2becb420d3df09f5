/*
 * Menu entry named ExportToExcel, with StartNewGroup set, that starts an export with the Excel
 * type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ExportToExcelMenuItem : MenuBase
    {
        public ExportToExcelMenuItem()
        {
            Name = "ExportToExcel";
            StartNewGroup = true;
            CommandHandler = new BeginExportCommandHandler(EExportType.Excel);
        }
    }
}
