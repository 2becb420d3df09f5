/*
 * Menu entry named ChartLine that runs a ShowChartCommandHandler for the Line chart type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ChartLineMenuItem : MenuBase
    {
        public ChartLineMenuItem()
        {
            CommandHandler = new ShowChartCommandHandler(EChartType.Line);
            Name = "ChartLine";
        }
    }
}
