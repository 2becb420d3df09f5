/*
 * Builds preview controls for the template editing dialog, and inherits the color handling of
 * ColorHandler. Each demo method creates a fresh Template from the given settings and wraps sample
 * data from a shared ResultSerializer in a DiamondResult. A DocumentTabViewHandler then turns that
 * result into a control. The serializer is built lazily from the SampleResults resource text on
 * first use and reused afterwards; creating it also clears the TemplateService cache. Only the
 * table preview registers its result with the export service and runs an export before building
 * the control.
 */
using DevExpress.XtraBars;
using DORVERIO.Developer.Processor.App.Services;
using DORVERIO.Developer.Processor.UI.Forms;
using DORVERIO.Developer.Processor.UI.Interfaces.Controls;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.App.UIHandlers;
using DORVERIO.Developer.Common.UI.Controls;
using System.Windows.Forms;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Infrastructure.Explorer.ResultSerialization;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;

namespace DORVERIO.Developer.Processor.App.UIHandlers
{
    public class EditTemplateHandler : ColorHandler, IEditTemplateHandler
    {
        #region Private fields

        EditTemplateDialog _editTemplateDialog;
        ResultSerializer _serializer;
        
        #endregion
        #region Private methods
        
        /// <summary>
        /// The serializer is created on the first demo request only, so the template cache is
        /// cleared at most once per handler instance.
        /// </summary>
        private ResultSerializer GetSerializer() {
            if (_serializer == null) {
                string results = ResourceService.GetMessageText(ETextResource.SampleResults);
                _serializer = new ResultSerializer(results);
                TemplateService.Instance.ClearCache();
            }
            return _serializer;
        }

        #endregion
        #region IEditTemplateHandler implementation

        public EditTemplateDialog View {
            get { return _editTemplateDialog; }
            set { _editTemplateDialog = value; }
        }

        public Control GetDemoTable(IGeneralTemplateSettings settings, ITableTemplateSettings tableSettings) {
            ResultSerializer serializer = GetSerializer();
            Template template = new Template();
            template.SetGeneralSettings(settings);
            template.SetTableSettings(tableSettings);
            template.SetDefaultDisplayType(ExportDisplayType.Table);
            // Sample set 0 feeds the table preview, while GetDemoChart uses set 1.
            IDiamondResult result = new DiamondResult(serializer.CreateChartDataSet(0), serializer.CreateGrids(0), template, serializer.FormattedXml, serializer.ExportSettings, string.Empty, 0);
            // The result is added to the export service and exported before the control is built
            // from it.
            ExportService.Instance.ExportToNvision.AddResult(StateManager.Instance, result);
            ExportService.Instance.ExportToNvision.Export(false);
            DocumentViewInit init = new DocumentViewInit(null, null, null, null, false, false, result);
            return new DocumentTabViewHandler().CreateUserControl(init);
        }

        public Control GetDemoChart(IGeneralTemplateSettings settings, IChartTemplateSettings chartSettings) {
            ResultSerializer serializer = GetSerializer();
            Template template = new Template();
            template.SetGeneralSettings(settings);
            template.SetChartSettings(chartSettings);
            template.SetDefaultDisplayType(ExportDisplayType.Chart);
            // Unlike GetDemoTable, the chart result goes straight into the view init and is never
            // passed to the export service.
            DocumentViewInit init = new DocumentViewInit(null, null, null, null, false, false, 
                new DiamondResult(serializer.CreateChartDataSet(1), serializer.CreateGrids(1), template,
                    serializer.FormattedXml, serializer.ExportSettings, string.Empty, 0));
            return new DocumentTabViewHandler().CreateUserControl(init);
        }
        #endregion
    }
}
