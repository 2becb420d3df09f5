/*
 * Menu entry named ExportToPowerPoint that starts an export through BeginExportCommandHandler with
 * the PowerPoint type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ExportToPowerPointMenuItem : MenuBase
    {
        public ExportToPowerPointMenuItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.PowerPoint);
            Name = "ExportToPowerPoint";
        }
    }
}
