/*
 * Asks the user for a template file and then for an apply style, and keeps both for the caller.
 * DoCommand runs the file dialog first, then the settings popup, and only then parses the file.
 * The caller reads the results through the Template and ApplyStyle properties afterwards. If
 * either dialog is cancelled, both fields keep their earlier values.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Processor.UI.Forms;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
    public class ShowSelectTemplateCommandHandler : CommandHandlerBase
    {
        private EApplyStyle _applyStyle = EApplyStyle.Normal;
        private ITemplate _template;

        protected override void DoCommand(params object[] args)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                FileTypeManager libMgr = DORVERIOProcessorApplication.App.GetFileTypeManager(EFileTypeManager.DeveloperTemplate);
                dialog.Filter = libMgr.GetFilterString();
                // The filter index is preselected from the default file type's name, lowercased
                // and given a leading dot, so a type named Abc becomes ".abc".
                string extension = "." + FileTypeManager.DefaultFileType.ToString().ToLowerInvariant();
                dialog.FilterIndex = FileTypeManager.GetFilterIndex(extension, dialog);
                dialog.Title = ResourceService.GetLabelText(ETextResource.PROCESSOR_LibImport_OpenFile);
                dialog.InitialDirectory = Directory.GetCurrentDirectory();
                // When the working directory is the executable's own folder, the dialog opens in
                // the configured default file location instead.
                if (dialog.InitialDirectory == Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName))
                {
                    dialog.InitialDirectory = StateManager.Instance.ApplicationStateManager.DefaultFileLocation;
                }
                // Don't allow open in read only mode.
                dialog.ShowReadOnly = false;
                // Show the dialog
                if (dialog.ShowDialog() != DialogResult.OK) return;

                // Show the display settings popup.
                using (ApplyResultSettingsPopup popup = new ApplyResultSettingsPopup())
                {
                    // Show the dialog
                    if (popup.ShowDialog() != DialogResult.OK) return;

                    // The style is stored before the file is parsed, so ApplyStyle is updated even
                    // when the template then fails to load.
                    _applyStyle = popup.ApplyStyle;
                    DORVERIO.Developer.Infrastructure.Data.Exports.Template template = null;
                    // If the file cannot be parsed, a warning is shown and _template keeps its
                    // earlier value, which is null if no template has loaded yet.
                    if (TemplateIO.GetTemplateFromPath(dialog.FileName, out template))
                    {
                        _template = template;
                    }
                    else
                    {
                        PopupService.Instance.PopupWarningOk("Template file is not valid and could not be opened.", "Warning");
                    }
                }
            }
        }

        /// <summary>
        /// This is null until a template has loaded successfully, and it is not cleared by a later
        /// cancelled or failed run.
        /// </summary>
        public ITemplate Template
        {
            get { return _template; }
        }
        public EApplyStyle ApplyStyle
        {
            get { return _applyStyle; }
        }

    }

}
