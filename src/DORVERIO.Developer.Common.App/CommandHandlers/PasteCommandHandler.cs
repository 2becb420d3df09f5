/*
 * Handles paste in two ways. When a document tab has focus, it passes the request to the text
 * paste. Otherwise it copies or moves the explorer clipboard object (ObjectToCopy) into a target
 * folder. The Cut flag on the explorer state chooses between move and copy, and documents that a
 * move would affect are closed first. After pasting, the clipboard is cleared and the pasted
 * object is selected. Validate and GetIsEnabled both rely on CanCopyTo between the clipboard
 * object and the target.
 */
using System;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Command handler for paste
	/// </summary>
	public class PasteCommandHandler : CommandHandlerBase
	{
		#region Fields

		/// <summary>
		/// Receives every call made while a document tab view contains focus.
		/// </summary>
		private PasteTextCommandHandler _textCommand = new PasteTextCommandHandler();
        #endregion

        #region Methods

        private bool ExecuteInActiveDocument(params object[] args)
        {
            // Returns true only when a document tab view exists and contains focus. The text
            // paste's result is then copied into Result.
            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                Result = _textCommand.Execute(args);
                return true;
            }

            return false;
        }

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
        {
            if (ExecuteInActiveDocument(args))
                return;
            
            // Null args are checked only after the text path has been ruled out.
            if (args == null) throw new ArgumentNullException("args");

			SelectObjectCommandHandler selectCommandHandler = new SelectObjectCommandHandler();
			CloseCommandHandler closeCommandHandler = new CloseCommandHandler();
			string suggestedName = string.Empty;
			DiskObject target = null;
			
			if (args.Length > 0)
			{
				// Uses a direct cast, so an args[0] that is not a DiskObject throws. A null
				// args[0] falls back to the explorer selection. args[1] is an optional new name.
				target = (DiskObject)args[0];
			}

			if (args.Length > 1)
			{
				suggestedName = (string)args[1];
			}

			if (target == null)
			{
				target = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;
			}

			DiskObject pasted = null;
            // A document on the clipboard is handled first, and a folder only when no document is
            // there.
            Document sourceDocument = StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy as Document;

			if (sourceDocument != null)
			{
				// An open document is closed only for a cut; a copy leaves it open.
				if (sourceDocument.IsOpen && StateManager.Instance.ApplicationStateManager.ExplorerState.Cut)
				{
					closeCommandHandler.Execute(sourceDocument);
				}

				Folder folder = target as Folder;
				
				// The naming overload is used only when a non-empty suggested name was passed.
				if (!string.IsNullOrEmpty(suggestedName))
				{
                    pasted = sourceDocument.CopyTo(folder, StateManager.Instance.ApplicationStateManager.ExplorerState.Cut, suggestedName);
				}
				else
				{
                    pasted = sourceDocument.CopyTo(folder, StateManager.Instance.ApplicationStateManager.ExplorerState.Cut);
				}             
			}
			else
			{
                Folder sourceFolder = StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy as Folder;

                if (sourceFolder != null)
                {
                    // Closes every open document under the folder only when it is being moved.
                    if (StateManager.Instance.ApplicationStateManager.ExplorerState.Cut)
                    {
                        // Close open documents of this folder and all the subfolders when moving a folder.
                        CloseOpenDocumentsFromFolder(sourceFolder);
                    }

                    // The direct cast means a target that is not a Folder throws instead of being
                    // passed as null.
                    pasted = sourceFolder.CopyTo(((Folder)target), StateManager.Instance.ApplicationStateManager.ExplorerState.Cut);
                }
			}

            // The clipboard is cleared after every explorer paste, whether it was a copy or a cut
            // and whether or not anything was pasted. Each copy can therefore be pasted only once.
            StateManager.Instance.ApplicationStateManager.ExplorerState.SetObjectToCopy(null);

			if (pasted != null)
			{
                selectCommandHandler.Execute(pasted);
			}
        }


        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public override bool Validate(params object[] args)
        {
            // Starts as true, so an empty clipboard passes. It fails only when CanCopyTo rejects
            // the target.
            bool result = true;

            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                result = _textCommand.Validate(args);
            }
            else
            {
                if (args == null)
                    throw new ArgumentNullException("args");

                DiskObject target = null;

                if (args.Length > 0)
                {
                    // As in DoCommand, an args[0] that is not a DiskObject throws here.
                    target = (DiskObject)args[0];
                }

                if (target == null)
                {
                    target = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;
                }

                DiskObject sourceDiskObject = StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy as DiskObject;

                if (sourceDiskObject != null && !sourceDiskObject.CanCopyTo(target))
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
            // False while the log view has focus. Outside a document tab, it needs both a selected
            // DiskObject and a DiskObject on the clipboard that CanCopyTo accepts.
            bool result = false;

            if (StateManager.Instance.ApplicationStateManager.LogStateManager == null ||
                !StateManager.Instance.ApplicationStateManager.LogStateManager.HasFocus)
            {
                if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
                {
                    result = _textCommand.GetIsEnabled(source);
                }
                else
                {
                    DiskObject target = StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedObject as DiskObject;

                    if (target != null)
                    {
                        DiskObject sourceDiskObject = StateManager.Instance.ApplicationStateManager.ExplorerState.ObjectToCopy as DiskObject;

                        if (sourceDiskObject != null)
                        {
                            result = sourceDiskObject.CanCopyTo(target);
                        }
                    }
                }
            }

            return result;
        }

		#region Methods

		/// <summary>
		/// Closes the open documents from folder, used for cut and paste unlimited level of folders.
		/// </summary>
		/// <param name="folder">The folder.</param>
		protected void CloseOpenDocumentsFromFolder(Folder folder)
		{
			// Recurses depth-first through the loaded subfolders before closing the folder's own
			// open documents. Only folders and documents already loaded are visited.
			if (folder == null)
				throw new ArgumentNullException("folder");

			foreach (Folder subFolder in folder.LoadedFolders)
			{
				CloseOpenDocumentsFromFolder(subFolder);
			}

			foreach (Document document in folder.LoadedDocuments)
			{
				if (document.IsOpen)
				{
					CloseCommandHandler closeCommandHandler = new CloseCommandHandler();
					closeCommandHandler.Execute(document);
				}
			}
		}

		#endregion



        #endregion
    }
}
