/*
 * Menu entry named ExportToHtml that starts an export through BeginExportCommandHandler with the
 * Html type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ExportToHtmlMenuItem : MenuBase
    {
        public ExportToHtmlMenuItem()
        {
            CommandHandler = new BeginExportCommandHandler(EExportType.Html);
            Name="ExportToHtml";
        }
    }
}
