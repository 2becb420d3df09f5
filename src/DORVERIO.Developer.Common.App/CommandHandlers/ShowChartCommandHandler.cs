using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Switches the open result to chart display, using the chart type fixed at construction.
    /// </summary>
    public class ShowChartCommandHandler : CommandHandlerBase
    {
        #region Fields
        private EChartType _chartType;
        #endregion
        public ShowChartCommandHandler(EChartType chartType)
        {
            _chartType = chartType;
        }
        protected override void DoCommand(params object[] args)
        {
            var diamondResult = StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView as IDiamondResult;

            if (diamondResult != null)
            {
                // Clears XML mode, then sets the chart type, and only then makes chart the default
                // display.
                diamondResult.ShowXml = false;

                diamondResult.Template.SetChartType(_chartType);
                diamondResult.Template.SetDefaultDisplayType(ExportDisplayType.Chart);

                GlobalStateManager.Logger.Info("Changing result '{0}' to be viewed as Chart: {1}", diamondResult.Name, _chartType);

                // refresh the view
                var document = FormMain.Instance.ActiveDocTabView;
                if (document != null)
                {
                    // Only the active tab view is refreshed. The template changes even when there
                    // is no tab view.
                    document.RefreshView(diamondResult, StateManager.Instance.NavigationService.ContextService.ContextMenu);
                }
            }
        }

        /// <summary>
        ///   Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name = "source">The object requesting the enable state</param>
        /// <returns>True if the handler should be enabled within the source object; otherwise false.</returns>
        public override bool GetIsEnabled(object source)
        {
            // Enabled only while the open view is a result, the same test DoCommand uses.
            return (StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentOpenView is IDiamondResult);
        }
    }
}
