using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data.Disk;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// SaveAs executable command handler. 
    /// </summary>
    /// <remarks>
    /// Actually saves the file to the specified
    /// path. Creates new document if requested.
    /// </remarks>
    public class SaveAsCommandHandler : CommandHandlerBase
    {
        #region Notification Properties

        /// <summary>
        /// Each message is looked up from resources on every access rather than cached.
        /// </summary>
        static string SelectLocationMessage
        {
            get
            {
                return ResourceService.Manager.GetString(EResourceType.Message, "PleaseSelectLocation");
            }
        }

        static string EnterFileNameMessage
        {
            get
            {
                return ResourceService.Manager.GetString(EResourceType.Message, "PleaseEnterAFileName");
            }
        }

        static string InvaildFileNameMessage
        {
            get
            {
                return ResourceService.Manager.GetString(EResourceType.Message, "InvaildFileName");
            }
        }

        static string WarningCaption
        {
            get
            {
                return ResourceService.Manager.GetString(EResourceType.Message, "Warning");
            }
        }

        #endregion Notification Properties

        #region Private Methods

        /// <summary>
        /// These instances are reused across saves to close and reopen documents after the view has
        /// saved.
        /// </summary>
        private CloseCommandHandler _closeCommand = new CloseCommandHandler();
        private OpenFileCommandHandler _openCommand = new OpenFileCommandHandler();

        /// <summary>
        /// args[0] is the target folder. An empty array, or a null, non-string or empty first
        /// argument, shows a warning and aborts.
        /// </summary>
        static bool CheckArg0(object[] args)
        {
            if (args.Length == 0
                || string.IsNullOrEmpty(args[0] as string))
            {
                XtraMessageBox.Show(SelectLocationMessage, WarningCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the file/document on disk, to see if it is locked (no handles, but live object)
        /// and notifies and defers to the user.
        /// </summary>
        /// <remarks>
        /// - WARNING: The file being saved as may or may not be currently open/live. Must actually check the disk directly.
        /// - Therefore, whether the document is open or not does not matter.
        /// - Because we are going to reload the document into the document explorer, just check the file on disk.
        /// - If the file is NOT talked to the disk, and the document in the explorer IS locked, 
        /// deferring to the disk means the user can save over the file (better) but the document in the explorer 
        /// is closed (and reloaded). If the document is NOT locked, no ill effect to bypassing the locked
        /// document check.
        /// </remarks>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        static bool IsLocked(string path, string name)
        {
            // The external-process check runs first, then the file instance's own lock. Either
            // case shows its own message and returns true, which ends the save.
            string lockedMsg;
            if (FileManager.IsLockedByExternalProcess(path))
            {
                lockedMsg = ResourceService.Manager.GetString(EResourceType.Message, "FileLockedByAnotherUser", name);
            }
            else if (FileManager.FileInstance(path).IsLocked)
            {
                lockedMsg = ResourceService.Manager.GetString(EResourceType.Message, "FileIsOpenAndCannotBeOverwritten", name);
            }
            else
                return false;

            XtraMessageBox.Show(lockedMsg, WarningCaption,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            return true;
        }

        /// <summary>
        /// This branch is only applicable to FILESYSTEM Navigator environments - it is a legacy flow of the code.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        static bool DocumentIsOpen(FastRootFolder folder, string path, string name)
        {
	        // A path already held by the FastRootFolder document manager counts as open. With a
	        // null folder (the explorer is not a FastRootFolder) this check is skipped.
	        if (folder != null
                && folder.DocumentManager[path] != null)
            {
                var localizedStr = ResourceService.Manager.GetString(
                    EResourceType.Message, "FileIsOpenAndCannotBeOverwritten", name);

                XtraMessageBox.Show(localizedStr, WarningCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }

            return false;
        }

        /// <summary>
        /// If no document exists already, all attempts to use the Docs collection will fail.
        /// At this point, the user has already been prompted to overwrite an existing file stored on the 
        /// local file system.
        /// IOTW, if the document currently exists as an IDocument in memory, return it, and also
        ///		get the parent folder to save the document to after the save is successful.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="folderPath"></param>
        /// <param name="folder"></param>
        /// <returns></returns>
        static IDocument GetExistingDocument(string path, string folderPath, ref Folder folder)
        {
            // Returns the explorer node at path when it is a document. Only when none is found is
            // folder set, to the node at folderPath if that is a Folder. Without a selected
            // manager, folder is left as passed.
            IDocument activeDocument = null;
            if (StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager != null)
            {
                activeDocument = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager.NodeFromPath(path)
                    as IDocument;

                //	If the document does not exist in the Explorer and the file does not exist, this was aborting
                //	saving in the execute step
                if (activeDocument == null)
                {
                    folder = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager.NodeFromPath(folderPath)
                        as Folder;
                }
            }

            return activeDocument;
        }

        /// <summary>
        /// Builds a RootFolder for folderPath. If it does not exist on disk, folder is reset to
        /// null and null is returned, which later stops the save. Otherwise returns the loaded
        /// document of that name, preferring the instance already open in a tab.
        /// </summary>
        static IDocument GetFileSystemDocument(string name, string folderPath, ref Folder folder)
        {
            IDocument doc = null;
            folder = new Infrastructure.Explorer.RootFolder(StateManager.Instance, folderPath, string.Empty);

            // If there's no folder, there's no group and no need to check
            if (!folder.DoesExist)
            {
                folder = null;

                var st = new System.Diagnostics.StackTrace();
                GlobalStateManager.Logger.Debug("Folder does not exist." + st);
            }
            else
            {
                if (folder.Contains(name))
                {
                    doc = folder.LoadedDocuments[name];

                    // Test whether the document is already open in a tab view;
                    // if so, use that instance instead of reloading the document.
                    var openView = StateManager.Instance.ApplicationStateManager.ExplorerState.IsDocumentOpen(doc);
                    if (openView != null)
                    {
                        doc = openView;
                    }
                }
            }

            return doc;
        }

        #endregion Private Methods

        /// <summary>
        /// Handler for the OK button click.
        /// </summary>
        protected override void DoCommand(params object[] args)
        {
            // begin validate

            // we want to make sure that the arguments passed are valid before we attempt
            // to use them
            if (args == null)
                throw new System.ArgumentNullException("args");

            // Result starts false so every early return reports failure. It is set true only after
            // the view has saved.
            Result = false;

            // Coming in as the sender of the event, the first argument must not be
            // null; we will not validate the file name, but we'll check the length
            // since it may parse out to be nothing after extensions and other
            // identification marks, settle with the system defaults
            if (!CheckArg0(args))
                return;

            #region A big block of Branch: Document exists ... "As" carries with it incompatible data lineage

            // The arguments are [0] folder, [1] file name, [2] extension and [3] Encoding. A
            // missing or non-string name or extension becomes null, and a missing encoding falls
            // back to Encoding.Default. A non-Encoding value in [3] throws.
            string location = (string)args[0];

            string fileName = null;

            if (args.Length > 1)
            {
                fileName = args[1] as string;
            }

            string extension = null;

            if (args.Length > 2)
            {
                extension = args[2] as string;
            }

            Encoding encoding = Encoding.Default;
            if (args.Length > 3)
            {
                encoding = (Encoding)args[3];
            }

            // validate file name (checking for natural semantics)
            fileName = ValidateFileName(fileName, extension);

            // ValidateFileName has already warned about an empty or invalid name and returned
            // string.Empty. The empty-name check below then ends the save.
            string filePath = System.IO.Path.Combine(location, fileName);

            // begin validation

            // this notifies the user (when applicable) because it checks the file path in two places
            if (IsLocked(filePath, fileName))
                return;

            if (string.IsNullOrEmpty(fileName))
                return;

            // The main concern with saving these two are that:
            //	1) Both of these options have literal paths on the file system
            DORVERIO.Developer.Infrastructure.Explorer.FastRootFolder folder
                = StateManager.Instance.ApplicationStateManager.ExplorerManager as DORVERIO.Developer.Infrastructure.Explorer.FastRootFolder;

            //	2) The document manager (used below) is shared by the three forms that overlap
            //	a) The document already exists with already consistent lineage
            //	b) The document already exists but has an incompatible lineage state

            // notifies the user if necessary
            if (DocumentIsOpen(folder, filePath, fileName))
                return;

            // In case the doc needs to be created for saving:
            Folder parentFolder = null;

            // Get the document:
            IDocument document;
            // The file-system lookup runs only when the explorer found neither the document nor
            // its parent folder. If a parent folder is known but no document, one is created below
            // instead.
            if (null == (document = GetExistingDocument(filePath, location, ref parentFolder))
                && parentFolder == null)
            {
                document = GetFileSystemDocument(fileName, location, ref parentFolder);
            }

            // If disk, or document does not exist, create it in the document manager
            if (parentFolder != null && document == null)
            {
                // In a FastRootFolder explorer the document is created through the shared document
                // manager by full path. Otherwise it is created in the parent folder's loaded
                // documents by name.
                if (folder != null)
                {
                    document = folder.DocumentManager.CreateDocument(filePath, fileName, encoding);
                }
                else
                {
                    document = parentFolder.LoadedDocuments.CreateDocument(fileName, encoding);
                }
            }

            // If the document cannot be created in the document manager, exit
            if (document == null)
                return;

            // If the document is locked to other users, exit
            if (document.IsLocked)
            {
                var localizedStr = ResourceService.Manager.GetString(
                    EResourceType.Message, "FileLockedByAnotherUser", fileName);

                XtraMessageBox.Show(localizedStr, WarningCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            #endregion Branch: Document exists - "As" carries with it incompatible data lineage

            var officeViewer = FormMain.Instance.ActiveDocTabView;
			
            // Don't continue if we can't get the viewer to save, otherwise we'll 
            // create a localized document that won't be saved and yield inconsistent lineage.
			if (officeViewer == null || officeViewer.GetSelectedOpenDocumentView == null)
				return;

            // Get the document the view is viewing before the save as:
			var viewingDocument = officeViewer.GetSelectedOpenDocumentView.Document;

            // The view's contents are written into the target document. viewingDocument was
            // captured first so that the original can be closed afterwards.
            officeViewer.GetSelectedOpenDocumentView.SaveAs(document, encoding);

            // If the document is not temporary and IS open, it has been saved and opened at this point:
            Result = true;

            // Specify if the document we're saving "as" is no longer needed
            if (document.IsOpen)
            {
                // To avoid multiple dialogs:
                _closeCommand.Execute(document, false);
            }

            // Open the document since its the one being viewed, essentially, just a 
            // data refresh
            _openCommand.Execute(document);

            if (folder != null)
            {
                // default/plugin approach
                folder.SelectableObject(document);
            }

            // The explorer caches a reference to the initial document name and type. Must close "Save As"
                // for the navigator to pick up changes and distribute new events for clean-up
            // (which will prompt to save the original "temporary" document, and finally, "throw away" the temporary document.
            if (viewingDocument != null && viewingDocument != document)
            {
                // This call can prompt for saving. 
                _closeCommand.Execute(viewingDocument, false);
            }
        }

        /// <summary>
        /// Returns the name with the extension appended when it does not already end with it,
        /// ignoring case, or string.Empty after a warning for an empty or invalid name. For
        /// example, "report" with ".txt" gives "report.txt", while "REPORT.TXT" with ".txt" stays
        /// unchanged.
        /// </summary>
        public static string ValidateFileName(string fileName, string extension)
        {
            // Check to see if the document has a name.  If not, ask for one!
			if (string.IsNullOrEmpty(fileName))
			{
				XtraMessageBox.Show(EnterFileNameMessage, WarningCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				fileName = string.Empty;
			}
            // Do not treat . and .. as valid file names, even though they probably are at the system level...
			else if ((fileName == "." || fileName == "..") || !UIHandlers.PortalHelper.IsValidFileName(fileName))
			{
		        XtraMessageBox.Show(InvaildFileNameMessage, WarningCaption,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				fileName = string.Empty;
			}
			else if (!string.IsNullOrEmpty(extension) && !fileName.EndsWith(extension, true, null))
			{
				fileName += extension;
			}

            return fileName;
        }
    }
}
