/*
 * Shows the chart customization dialog for the IChartTemplateSettings given as the first argument.
 * On OK it keeps the dialog itself as ChartTemplateSettings, with its ApplyStyle choice, for the
 * caller to read after Execute. A null argument array throws. An empty array, or a first argument
 * of another type, shows nothing and leaves both properties as they were.
 */
using System;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Processor.App.UIHandlers;
using DORVERIO.Developer.Processor.UI.Forms;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
    public class ShowCustomizeChartCommandHandler : CommandHandlerBase
    {
        private IChartTemplateSettings _chartTemplateSettings;

        public IChartTemplateSettings ChartTemplateSettings
        {
            get { return _chartTemplateSettings; }
        }

        private EApplyStyle _applyStyle = EApplyStyle.None;

        public EApplyStyle ApplyStyle
        {
            get { return _applyStyle; }
        }

        protected override void DoCommand(params object[] args)
        {
            if (args == null) throw new ArgumentNullException("args");

            // If no arguments, dialog won't show
            if (args.Length <= 0) return;

            IChartTemplateSettings chartTemplateSettings = args[0] as IChartTemplateSettings;
            if (chartTemplateSettings != null)
            {
                CustomizeChartDialog dialog = new CustomizeChartDialog(chartTemplateSettings, new ColorHandler());
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The dialog stays undisposed because it is the settings object the caller
                    // reads. On any other result it is disposed at once.
                    _chartTemplateSettings = dialog;
                    _applyStyle = dialog.ApplyStyle;
                }
                else
                {
                    dialog.Dispose();
                }
            }
        }
    }
}
