/*
 * Lets the user pick a template file, edit it in a dialog and save it, either over the original
 * file or under a new name. DoCommand loads the file and passes the Template to
 * LaunchEditTemplateDialog. That method shows the edit dialog again until the user cancels or
 * TemplateSaveAs reports a save. TemplateSaveAs prompts for a location when it has no name or a
 * write fails. It uses the dialog built by SetupSaveAsDialog, whose FileOk handler fixes the
 * extension and confirms overwrites.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Processor.App.Services;
using DORVERIO.Developer.Processor.App.UIHandlers;
using DORVERIO.Developer.Processor.UI.Forms;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
    public class EditTemplateCommandHandler : CommandHandlerBase
    {
        protected override void DoCommand(params object[] args)
        {
            using (OpenFileDialog openFile = new OpenFileDialog())
            {
                // The same manager supplies this filter list and is passed on, so the save-as
                // dialog offers the same filters.
                FileTypeManager templateFileTypeManager = DORVERIOProcessorApplication.App.GetFileTypeManager(EFileTypeManager.ToolboxTemplate);
                openFile.Filter = templateFileTypeManager.GetFilterString();

                // set the extension index to the default
                string defaultFileExtension = String.Concat(".", FileTypeManager.DefaultFileType.ToString().ToLowerInvariant());
                openFile.FilterIndex = FileTypeManager.GetFilterIndex(defaultFileExtension, openFile);
                openFile.Title = ResourceService.GetLabelText(ETextResource.BrowseForFilesDialogLabel);
                openFile.InitialDirectory = Directory.GetCurrentDirectory();

                // If the working directory is still the running executable's own folder, the
                // stored default file location is used instead.
                if (openFile.InitialDirectory == Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName))
                {
                    openFile.InitialDirectory = StateManager.Instance.ApplicationStateManager.DefaultFileLocation;
                }

                openFile.ShowReadOnly = false;

                // Open dialog and launch edit dialog
                DialogResult result = openFile.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Template template;
                    // GetTemplateFromPath reports failure through its return value, so an
                    // unreadable file ends the command with a warning and no edit dialog.
                    if (TemplateIO.GetTemplateFromPath(openFile.FileName, out template))
                    {
                        LaunchEditTemplateDialog(template, templateFileTypeManager, openFile.FileName);
                    }
                    else
                    {
                        PopupService.Instance.PopupWarningOk("Template file is not valid and could not be opened.", "Warning");
                    }
                }
            }
        }

        /// <summary>
        /// A fresh EditTemplateDialog is built on each pass over the same template and handler.
        /// Cancel ends the loop. OK copies the form's settings into the template and tries to save.
        /// Any other result shows the dialog again. Because the settings are applied before saving,
        /// a dismissed save-as keeps the edits, and the reopened dialog starts from them.
        /// </summary>
        private void LaunchEditTemplateDialog(Template template, FileTypeManager templateFileTypeManager, string originalFileName)
        {
            EditTemplateHandler editTemplateHandler = new EditTemplateHandler();

            while (true)
            {
                using (EditTemplateDialog editTemplateForm = new EditTemplateDialog(template, editTemplateHandler))
                {
                    DialogResult result = editTemplateForm.ShowDialog();
                    if (result == DialogResult.Cancel)
                    {
                        break;
                    }
                    else if (result == DialogResult.OK)
                    {
                        // set all the options
                        IGeneralTemplateSettings generalSettings = editTemplateForm;
                        ITableTemplateSettings tableSettings = editTemplateForm;
                        IChartTemplateSettings chartSettings = editTemplateForm;

                        template.SetGeneralSettings(generalSettings);
                        template.SetTableSettings(tableSettings);
                        template.SetChartSettings(chartSettings);

                        // An empty name makes TemplateSaveAs ask for a location. With SaveAsNew
                        // false the original path is reused, so editing C:\Templates\a.tpl writes
                        // straight back to that file with no prompt.
                        string fileName = string.Empty;
                        if (editTemplateForm.SaveAsNew == false)
                        {
                            fileName = originalFileName;
                        }

                        // The original file's folder is the save-as dialog's starting directory. A
                        // false result means the save-as prompt was dismissed, so the loop reopens
                        // the edit dialog.
                        if (TemplateSaveAs(fileName, templateFileTypeManager, template, Path.GetDirectoryName(originalFileName)))
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false only when the user dismisses the save-as dialog. The flag done is true
        /// whenever the next pass must prompt for a name. It starts true for an empty fileName, is
        /// cleared once a name is chosen, and is set again when a write fails and the user answers
        /// Yes. Trace: empty name, prompt, OK with b.tpl, save fails, Yes, prompt again, Cancel,
        /// returns false.
        /// </summary>
        private bool TemplateSaveAs(string fileName, FileTypeManager templateFileTypeManager,
                                    Template template, string initialDir)
        {
            bool fileSaved = true;
            bool done = string.IsNullOrEmpty(fileName);

            do
            {
                if (done)
                {
                    using (SaveFileDialog saveAsFileDialog = SetupSaveAsDialog(templateFileTypeManager, initialDir))
                    {
                        DialogResult saveAsResult = saveAsFileDialog.ShowDialog();
                        if (saveAsResult == DialogResult.OK)
                        {
                            done = false;
                            fileName = saveAsFileDialog.FileName;
                        }
                        else
                        {
                            fileSaved = false;
                            break;
                        }
                    }
                }

                if (!TemplateIO.SaveTemplateToFile(fileName, template))
                {
                    DialogResult res = PopupService.Instance.PopupYesNo("Unable to save template. The file or location might not be accessible. Choose a different location?", "Warning");

                    // Answering No leaves done false, so the loop ends with fileSaved still true.
                    if (DialogResult.Yes == res)
                    {
                        done = true;
                    }
                }
            } while (done);

            return fileSaved;
        }

        /// <summary>
        /// The caller owns the returned dialog and disposes it. Any exception during setup is
        /// swallowed, so a partly configured dialog may be returned.
        /// </summary>
        private SaveFileDialog SetupSaveAsDialog(FileTypeManager fileTypeManager, string initialDir)
        {
            SaveFileDialog ret = new SaveFileDialog();

            try
            {
                string dialogTitle = ResourceService.GetLabelText(ETextResource.SaveAsDialogLabel);
                string fileFilter = "";

                if (fileTypeManager != null)
                {
                    fileFilter = fileTypeManager.GetFilterString();
                }

                // Extension handling and the overwrite prompt are turned off here because
                // saveAsDialog_FileOk sets the extension first and then checks the final name
                // itself.
                ret.AddExtension = false;
                ret.Filter = fileFilter;
                ret.RestoreDirectory = true;
                ret.ValidateNames = true;
                ret.OverwritePrompt = false;
                ret.CheckFileExists = false;
                ret.FileOk += new System.ComponentModel.CancelEventHandler(saveAsDialog_FileOk);

                // The FileInfo wraps the localized dialog title text. Its Name, the part after any
                // path separator, plus the template extension becomes the suggested file name.
                FileInfo fi = new FileInfo(dialogTitle);

                if (fileTypeManager != null)
                {
                    ret.FileName = fi.Name + "." + FileTypeManager.GetExtension(FileType.TemplateFile);
                }

                // select the filter that passed in
                FileTypeManager.SelectFilterFromFileName(fi, ret);

                ret.InitialDirectory = initialDir;
            }
            catch (Exception)
            {
            }

            return ret;
        }

        /// <summary>
        /// Runs when the user confirms a name, and setting e.Cancel keeps the dialog open. The
        /// extension is adjusted before the existence check, so the overwrite question is asked
        /// about the name that will be written. Answering No, or any exception, cancels.
        /// </summary>
        private void saveAsDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FileDialog fileDialog = sender as FileDialog;
            if (!e.Cancel && fileDialog != null)
            {
                try
                {
                    FileTypeManager.SetFileNameExtension(fileDialog);
                    FileInfo fileInfo = new FileInfo(fileDialog.FileName);
                    if (fileInfo.Exists == true)
                    {
                        // prompt the user to confirm overwrite
                        string message = ResourceService.Manager.GetString(EResourceType.Message, "AreYouSureYouWantToOverwrite", fileDialog.FileName);
                        DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(message, "Warning",
                                                                   MessageBoxButtons.YesNo,
                                                                   MessageBoxIcon.Warning);
                        if (result == DialogResult.No)
                        {
                            e.Cancel = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Error: Could not write file. Please try again later. Error message: "
                                    + ex.Message, "Error Writing File",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Debug.WriteLine(ex.Message);
                    e.Cancel = true;
                }
            }
        }
    }
}
