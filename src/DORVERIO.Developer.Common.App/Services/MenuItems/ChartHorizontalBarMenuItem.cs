/*
 * Menu entry named ChartHorizontalBar that runs a ShowChartCommandHandler for the HorizontalBar
 * chart type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ChartHorizontalBarMenuItem : MenuBase
    {
        public ChartHorizontalBarMenuItem()
        {
            CommandHandler = new ShowChartCommandHandler(EChartType.HorizontalBar);
            Name = "ChartHorizontalBar";
        }
    }
}
