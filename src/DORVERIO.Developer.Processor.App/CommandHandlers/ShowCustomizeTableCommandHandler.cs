/*
 * Shows the table customization dialog for the ITableTemplateSettings given as the first argument.
 * On OK it keeps the dialog itself as TableTemplateSettings, with its ApplyStyle choice, for the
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
    public class ShowCustomizeTableCommandHandler : CommandHandlerBase
    {
        private ITableTemplateSettings _tableTemplateSettings;

        public ITableTemplateSettings TableTemplateSettings
        {
            get { return _tableTemplateSettings; }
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

            ITableTemplateSettings tableTemplateSettings = args[0] as ITableTemplateSettings;
            if (tableTemplateSettings != null)
            {
                CustomizeTableDialog dialog = new CustomizeTableDialog(tableTemplateSettings, new ColorHandler());
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The dialog is kept undisposed because the caller reads the table
                        // settings from it. Any other result disposes it.
                        _tableTemplateSettings = dialog;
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
}
