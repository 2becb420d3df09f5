/*
 * Menu entry named ChartArea that runs a ShowChartCommandHandler for the Area chart type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ChartAreaMenuItem : MenuBase
    {
        public ChartAreaMenuItem()
        {
            CommandHandler = new ShowChartCommandHandler(EChartType.Area);
            Name = "ChartArea";
        }
    }
}
