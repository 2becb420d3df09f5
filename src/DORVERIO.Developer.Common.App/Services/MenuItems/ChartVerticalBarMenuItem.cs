/*
 * Menu entry named ChartVerticalBar that runs a ShowChartCommandHandler for the VerticalBar chart
 * type.
 */
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    public class ChartVerticalBarMenuItem : MenuBase
    {
        public ChartVerticalBarMenuItem()
        {
            CommandHandler = new ShowChartCommandHandler(EChartType.VerticalBar);
            Name = "ChartVerticalBar";
        }
    }
}
