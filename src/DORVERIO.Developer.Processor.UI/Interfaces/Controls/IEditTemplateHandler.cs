/*
 * Handler for EditTemplateDialog that inherits colour handling, holds the dialog as its View, and
 * builds preview table and chart controls from general template settings plus table or chart
 * settings.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Processor.UI.Forms;
using System.Windows.Forms;

namespace DORVERIO.Developer.Processor.UI.Interfaces.Controls
{
    /// <summary>
    /// Provides access to the <see cref="EditTemplateDialog"/>.
    /// </summary>
    public interface IEditTemplateHandler : IColorHandler
    {
        EditTemplateDialog View { get; set; }

        Control GetDemoTable(IGeneralTemplateSettings settings, ITableTemplateSettings tableSettings);

        Control GetDemoChart(IGeneralTemplateSettings settings, IChartTemplateSettings chartSettings);
    }
}
