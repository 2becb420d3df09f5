using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.File.UI.FileDialogs;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// This is the only place the Save As commands are hooked up to the actual DevSuite File Save As
    /// Dialog box. All other Save As calls route through the directory...
    /// </summary>
    public class BeginSaveAsCommandHandler : CommandHandlerBase, IDisposable
    {
        #region Nested Members

        /// <summary>
        /// Created once per handler and reused by every Save As run made through this instance.
        /// </summary>
        private readonly SaveAsCommandHandler _saveAsCommandHandler = new SaveAsCommandHandler();
        private readonly SaveLogViewCommandHandler _saveLogViewCommandHandler = new SaveLogViewCommandHandler();

        /// <summary>
        /// Holds a dialog only while DoCommand runs. It is also read by saveAsDialog_FileOk while
        /// the dialog is showing, and Dispose(bool) releases it if the handler is disposed during
        /// that time.
        /// </summary>
        private SaveCustomFileDialog _saveAsCustomDialog;
        
        #region Constructor and Destructor
        
				/// <summary>
				/// Lets Dispose(bool) release the dialog at most once, whether it is reached
				/// through Dispose() or through the finalizer.
				/// </summary>
				bool disposed_;

				#endregion Constructor and Destructor

				#endregion Nested Members

				#region Notification Properties

				protected static string WarningCaption
				{
							get
							{
										return ResourceService.Manager.GetString(EResourceType.Message, "Warning");
							}
				}

				#endregion Notification Properties

				#region Data Members

				protected static IExplorerState ExplorerManager
				{
							get
							{
										return StateManager.Instance.ApplicationStateManager.ExplorerState;
							}
				}

				#endregion Data Members

				#region Event Handlers

				/// <summary>
				/// Handler for the Ok button click. If the file does not exist on the
				/// disk (selected by the user in the SaveFileDialog) a new document object is
				/// created and placed in the explorer.
				/// </summary>
				protected override void DoCommand(params object[] args)
				{
							// check parameter and member data:
							if (args == null)
										throw new ArgumentNullException("args");

								// Captured before the dialog opens, so the temporary document
								// closed after a successful save is the one that was active when
								// the command started.
								var activeDocument = 
										ExplorerManager.CurrentOpenView as Document;

							_saveAsCustomDialog = new SaveCustomFileDialog();

							try
							{
										// Coming in as the sender of the event, the first
										// argument may be null, therefore we will not check
										// it for null here. Added the TextEditor option for
										// the Log view to save.
										FileTypeManager overidingFileTypeManager = null;

										// args[0] is optional. Anything that is not a
										// FileTypeManager, including an event sender, leaves this
										// null, and the data-file filter is then used.
										if (args.Length != 0)
										{
													overidingFileTypeManager = args[0] as FileTypeManager;
										}

										if (SetupSaveAsDialog(activeDocument, overidingFileTypeManager))
										{
                                                    if (_saveAsCustomDialog.ShowDialog(FormMain.Instance) == DialogResult.OK)
													{
																// By this point FileName already carries the
																// extension appended in saveAsDialog_FileOk.
																var info = new FileInfo(_saveAsCustomDialog.SaveFileDialog.FileName);

                                                                // CT Log View option:
																if (overidingFileTypeManager != null
																					&& overidingFileTypeManager.Identifier == EFileTypeManager.Log)
																{
																		// Log saves use their own handler and never close
																		// the active document.
																		Result = _saveLogViewCommandHandler.Execute(info, _saveAsCustomDialog.TextEncoding);
																}
																else
																{
																		Result = _saveAsCommandHandler.Execute(info.DirectoryName,
        																info.Name,
        																info.Extension,
																				_saveAsCustomDialog.TextEncoding);

																		// If the document we're performing the save as from is no longer
																		// needed, close it.

																		// This part below basically makes it so a temp file can't be saved
																		// out twice. It is illegal (and messes up the explorer display) for a
																		// file that has been saved to exist as a temporary file
																		// Temporary files are not allowed, for obvious reasons, to be saved.
																		if (activeDocument != null)
																		{
																					// Do not call IsOpen here - just check the tempfilepath
																					// because if its temp - its open because the explorer only
																					// allows it to exist in one document tab view editor at a time
																					if (Result && activeDocument.IsTemporary)
																					{
																								// To avoid multiple dialogs:
																								new CloseCommandHandler().Execute(activeDocument, false);
																					}
																		}
																}
													}
										}
							}
							finally
							{
										// use the disposable class (has it's own distructor)
										_saveAsCustomDialog.Dispose();
										// Cleared so that a later Dispose(bool) finds nothing left
										// from this run to release.
										_saveAsCustomDialog = null;
							}
				}

				/// <summary>
				/// Returns false, and the dialog is never shown, when the custom dialog exposes no
				/// SaveFileDialog.
				/// </summary>
				bool SetupSaveAsDialog(Document activeDocument, FileTypeManager overidingFileTypeManager)
				{
					// Setup the dialog box:
					string fileName = ResourceService.GetLabelText(
                        ETextResource.UntitledTextFileNoExtention);

							// Used only when there is no active document to supply its own
							// encoding.
							Encoding encoding = Encoding.Default;

							// Fix template file save / save as issue
							string filter = string.Empty;
							// Order matters here. The active document's name and encoding are
							// taken first, and the Log override then replaces the name. A null
							// override always gives the data-file filter.
							SetDialogParameters(ref fileName, ref encoding, ref filter, activeDocument, overidingFileTypeManager);

							_saveAsCustomDialog.FileDialogStartLocation = AddOnWindowLocation.Parent;
							_saveAsCustomDialog.TextEncoding = encoding;

							var psfd = _saveAsCustomDialog.SaveFileDialog;

							if (psfd != null)
							{
										// No extension is added automatically, because
										// saveAsDialog_FileOk appends it through
										// SetFileNameExtension.
										psfd.AddExtension = false;
										psfd.Filter = filter;
										psfd.RestoreDirectory = true;
										psfd.ValidateNames = true;
										// The overwrite question is asked in saveAsDialog_FileOk
										// after the extension is appended, so the existence check
										// sees the final file name.
										psfd.OverwritePrompt = false;	// Data Files (*.DataFile), await this command's validation - this command handles this state properly
										psfd.CheckFileExists = false;       // Will be false if save as is accessed from main menu

										// The handler is attached to a dialog created fresh on
										// each run, so subscriptions never accumulate on one
										// dialog.
										psfd.FileOk += saveAsDialog_FileOk;

										var fileInfo = new FileInfo(fileName);
										// Only the name part is proposed. The folder comes from
										// InitialDirectory below.
										psfd.FileName = fileInfo.Name;
										// Selects the filter entry that matches the extension of
										// the proposed name.
										FileTypeManager.SelectFilterFromFileName(fileInfo, _saveAsCustomDialog.SaveFileDialog);

										// If we are dealing with a null document in the context of a SaveAs
										// call, explicity instruct that it is the DevSuite Default File
										// Location, which for all practical purposes could be anything from
										// the startup project folder, to the local settings folder
										if (activeDocument == null 
                                            || activeDocument.IsTemporary)
                                         {
												// A temporary document never offers its own path. It
												// starts in the default file location, as a missing
												// document does.
												psfd.InitialDirectory = StateManager.Instance.ApplicationStateManager.DefaultFileLocation;
										}
										else
										{
												psfd.InitialDirectory = activeDocument.Path;
										}

							            return true;
							}

				    return false;
				}

				/// <summary>
		/// Gets the dialog box setup parameters requested.
		/// </summary>
		static void SetDialogParameters(ref string fileName, 
			ref Encoding encoding, 
			ref string filter, 
			Document activeDocument,
			FileTypeManager overidingFileTypeManager)
		{
			// optionally override the activeDocument parameters when saving as from the main navigator
			if (activeDocument != null)
			{
				// A document name replaces the "untitled" default, for example "Report.txt"
				// instead of the untitled label.
				fileName = activeDocument.Name;
				encoding = activeDocument.TextEncoding;
			}

			if (overidingFileTypeManager != null)
			{
				filter = overidingFileTypeManager.GetFilterString();

				if (overidingFileTypeManager.Identifier == EFileTypeManager.Log)
				{
					// A Log save always proposes the log label + "." + the LogP4 extension,
					// whatever the active document is called.
					fileName = ResourceService.GetLabelText(ETextResource.DevSuiteLog)
						+ "."
						+ FileTypeManager.GetExtension(FileType.LogP4);
				}
			}
			else
			{
				// With no overriding manager, the filter is always the DataFile filter.
				filter = StateManager.Instance.Application.GetFileTypeManager(EFileTypeManager.DataFile).GetFilterString();
			}
		}

				/// <summary>
				/// Handler for the OK button on the save file dialog. This validates that the
				/// file does not exist ask for confirmation before overwriting.
				/// </summary>
				/// <param name="sender"></param>
				/// <param name="e"></param>
				void saveAsDialog_FileOk(object sender, CancelEventArgs e)
				{
							// Check to see if the file exists. If so ask for
							// confirmation before overwriting it.
							if (!e.Cancel)
							{
										// Any exception while resolving or checking the name
										// cancels OK, so the dialog stays open and the user can
										// choose again.
										try
										{
													// Using the native FileDialog ... adding extensions here is better since its easier to check
													FileTypeManager.SetFileNameExtension(_saveAsCustomDialog.SaveFileDialog);

													var destFileInfo = new FileInfo(_saveAsCustomDialog.SaveFileDialog.FileName);
													if (destFileInfo.Exists)
													{
																string message = ResourceService.Manager.GetString(EResourceType.Message, "AreYouSureYouWantToOverwrite",
																			_saveAsCustomDialog.SaveFileDialog.FileName);

																// warning message dialog:
																var overwriteResult = XtraMessageBox.Show(message, WarningCaption, 
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

														// this prevents the dialog from closing (overwriting the disk file)
																if (overwriteResult == DialogResult.No)
																{
																			// Answering No keeps the dialog open so the user can
																			// pick another name. Answering Yes lets it close,
																			// and the file is overwritten.
																			e.Cancel = true;
																}
													}
										}
										catch (Exception ex)
										{
													XtraMessageBox.Show("Error: Could not write file. Please try again later. Error message: " + ex.Message, "Error Writing File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
													e.Cancel = true;
										}
							}
				}

				#endregion Event Handlers

				#region Validation Methods

				/// <summary>
				/// Enabled only while the current open view is a Document.
				/// </summary>
				public override bool GetIsEnabled(object source)
				{
							return (ExplorerManager.CurrentOpenView as Document) != null;
				}

				#endregion
				
				/// <summary>
				/// Cleans up everything...
				/// </summary>
				/// <param name="disposing"></param>
				void Dispose(bool disposing)
				{
							if (!this.disposed_)
							{
										this.disposed_ = true;

										if (disposing)
										{
													// Dispose managed resources here...
													if (_saveAsCustomDialog != null)
													{
																_saveAsCustomDialog.Dispose();
																_saveAsCustomDialog = null;
													}
										}
							}
				}

				public void Dispose()
				{
							Dispose(true);
							// Dispose(true) has already released the dialog, so the finalizer has
							// no work left.
							GC.SuppressFinalize(this);
				}

				~BeginSaveAsCommandHandler()
				{
							// Passes false so the finalizer never touches the managed dialog
							// object.
							Dispose(false);
				}
	}
}
