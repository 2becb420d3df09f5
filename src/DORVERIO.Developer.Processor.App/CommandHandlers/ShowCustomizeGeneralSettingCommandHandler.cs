/*
 * Shows the general-settings customization dialog for the IGeneralTemplateSettings given as the
 * first argument. On OK it keeps the dialog itself as GeneralTemplateSettings, with its ApplyStyle
 * choice, for the caller to read after Execute. A null argument array throws. An empty array, or a
 * first argument of another type, shows nothing and leaves both properties as they were.
 */
using System;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Processor.App.UIHandlers;
using DORVERIO.Developer.Processor.UI.Forms;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
    public class ShowCustomizeGeneralSettingCommandHandler : CommandHandlerBase
    {
        private IGeneralTemplateSettings _generalTemplateSettings;

        public IGeneralTemplateSettings GeneralTemplateSettings
        {
            get { return _generalTemplateSettings; }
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

            IGeneralTemplateSettings generalTemplateSettings = args[0] as IGeneralTemplateSettings;
            if (generalTemplateSettings != null)
            {
                CustomizeGeneralSettingsDialog dialog =
                            new CustomizeGeneralSettingsDialog(generalTemplateSettings, new ColorHandler());
                try
                {
                    DialogResult result = dialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        _generalTemplateSettings = dialog;
                        _applyStyle = dialog.ApplyStyle;
                        // Clearing the local variable hands ownership of the dialog to the
                        // property. The finally block then disposes it only when the result was
                        // not OK or ShowDialog threw.
                        dialog = null;
                    }
                }
                finally
                {
                    if (dialog != null)
                    {
                        dialog.Dispose();
                    }
                }
            }
        }
    }
}
