using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Common.App.Services.MenuItems
{
    /// <summary>
    /// This is the menu item for a Pie Chart view
    /// </summary>
    public class ChartPieMenuItem : MenuBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ChartPieMenuItem()
        {
            // The shared show-chart handler is told which chart type this item stands for.
            CommandHandler = new ShowChartCommandHandler(EChartType.Pie);
            Name = "ChartPie";
        }
    }
}
