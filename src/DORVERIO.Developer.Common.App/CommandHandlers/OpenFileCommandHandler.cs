using System;
using System.Diagnostics;
using System.IO;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Command to open a file. Only one item at a time may be opened. 
    /// </summary>
    public class OpenFileCommandHandler : CommandHandlerBase
    {
        static string LaunchAppCaption
        {
            get
            {
                return Services.ResourceService.GetLabelText(
                    ETextResource.FailedToLaunchApplication);
            }
        }

        // data members

        static IApplicationStateManager ApplicationStateManager
        {
            get
            {
                return Services.StateManager.Instance.ApplicationStateManager;
            }
        }

        /// <summary>
        /// Event handler to process the notification that the specified document should be opened.
        /// </summary>
        /// <param name="selectedDocument"></param>
        static void OpenDocument(IExplorerView selectedDocument)
        {
            // A link is resolved to its target, and everything below acts on the target.
            var openItem = selectedDocument as OpenItem;
            if (openItem != null)
            {
                // A document link has been selected. Set the selected document to the one that the link points to.
                selectedDocument = openItem.Item;
            }

            // The explorer bar is reselected only when the view belongs to a different manager. A
            // null manager skips the reselection, but the view is still set as current.
            if (ApplicationStateManager.ExplorerState.SelectedManager != selectedDocument.Manager)
            {
                IExplorerManager manager = selectedDocument.Manager;

                if (manager != null)
                    ApplicationStateManager.ExplorerState.SetSelectedObject(
                        UI.Forms.FormMain.Instance.GetBarForExplorer(manager), manager, false);
            }

            ApplicationStateManager.ExplorerState.CurrentOpenView = selectedDocument;
        }

        protected override void DoCommand(params object[] args)
        {
            // With no argument, or a first argument that is not a view, the open view is cleared
            // and that state is stored.
            if (args == null || args.Length == 0)
            {
                ApplicationStateManager.ExplorerState.CurrentOpenView = null;
                ApplicationStateManager.ExplorerState.StoreSettings();
                return;
            }

            var selectedDocument = args[0] as IExplorerView;

            if (selectedDocument == null)
            {
                ApplicationStateManager.ExplorerState.CurrentOpenView = null;
                ApplicationStateManager.ExplorerState.StoreSettings();
                return;
            }

            // If the document "does not exist" on disk, it still
            // might be a legitimate record
            if (selectedDocument.DoesExist)
            {
                var document = selectedDocument as Document;

                if (document != null)
                {
                    FileType type = FileTypeManager.GetFileTypeFromFileName(selectedDocument.Name);

                    // An executable document is started as a process and is never opened in a tab.
                    // A launch failure shows a warning and throws nothing.
                    if (type == FileType.Exe)
                    {
                        using (var cancelOpenFile = new Process())
                        {
                            // The document's local path is resolved to an absolute path before it
                            // is handed to the process.
                            cancelOpenFile.StartInfo.FileName = 
                                Path.GetFullPath(document.LocalPath);

                            try
                            {
                                cancelOpenFile.Start();
                            }
                            catch (Exception)
                            {
                                UI.Services.PopupService.Instance.PopupWarningOk(
                                    Services.ResourceService.GetMessageText(
                                        ETextResource.FailedToLaunchApplication,
                                        selectedDocument.Name),
                                    LaunchAppCaption);
                            }
                        }
                    }
                    else
                    {
                        OpenDocument(selectedDocument);
                    }
                }
                else
                {
                    OpenDocument(selectedDocument);
                }
            }
            else // is not a real disk object
            {
                OpenDocument(selectedDocument);
            }

            // The user may have double-clicked a currently closed document. If so, immediately 
            // close the document.
            if (!selectedDocument.IsOpen)
            {
                // Runs on every branch above, including the launched executable. A view that is
                // not open at this point is closed.
                new CloseCommandHandler().Execute(selectedDocument);
            }

            // Settings are stored on every exit path, including the early returns above.
            ApplicationStateManager.ExplorerState.StoreSettings();
        }

        public override bool GetIsChecked(object source)
        {
            return false;
        }

        /// <summary>
        /// Validation method for the command.
        /// </summary>
        /// <param name="args">The control that criteria/eligibility applies to; must be an IExplorerView object.</param>
        /// <returns>True to allow the command to execute; false otherwise.</returns>
        public override bool Validate(params object[] args)
        {
            bool retval = true;
            if (args != null && args.Length != 0)
            {
                var view = args[0] as IExplorerView;
                var document = args[0] as Document;

                if (view != null)
                {
                    // A temporary document is never refused here, even when it has no file on
                    // disk.
                    if (document == null || !document.IsTemporary)
                    {
                        if (!view.DoesExist)
                        {
                            // A non-temporary view missing from disk is refreshed, and the command
                            // is refused.
                            view.Refresh();
                            retval = false;    
                        }
                    }
                }
            }

            // Null or empty args leave this true.
            return retval;
        }

    }
}
