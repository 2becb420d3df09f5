/*
 * Builds the chart view for a result document by running a chart export strategy, between the
 * export service's start and end calls, and returning its output as a user control.
 */
using System.Windows.Forms;

using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.App.Services;

using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data.Exports;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    /// <summary>
    /// <see cref="T:ChartDocumentViewHandler"/> handles the chart view for <see cref="T:DocumentViewHandler"/>.
    /// </summary>
    public class ChartDocumentViewHandler : DORVERIO.Developer.Common.App.UIHandlers.DocumentViewHandler
    {
        /// <summary>
        /// <see cref="M:CreateEditor(DocumentBase)"/>
        /// </summary>
        /// <param name="document"><see cref="T:DocumentBase"/></param>
        public override UserControl CreateEditor(Common.IExplorerView document)
        {
            // If the document is not an IDiamondResult, null is passed on to the strategy.
            IDiamondResult result = document as IDiamondResult;
            UserControl _control = null;

            ExportService.Instance.StartExporting();

            // The strategy is disposed when the using block ends, before EndExport is called; only
            // the returned control lives on.
            using (IChartExportStrategy strategy = ExportStrategyBuilder.ChartExport())
            {
                // If the export output is not a UserControl, the method returns null.
                _control = strategy.Export(StateManager.Instance, result) as UserControl;
            }

            ExportService.Instance.EndExport();

            return _control;
        }
    }
}
