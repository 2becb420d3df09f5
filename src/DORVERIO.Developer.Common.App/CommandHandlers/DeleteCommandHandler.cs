/*
 * Routes a delete request to one of two places. When a document tab holds focus, the request goes
 * to the text-editing delete. Otherwise it deletes an explorer item: a folder or document on disk,
 * a diamond result, or a diamond job. DoCommand tries these kinds in that order and stops at the
 * first that takes the arguments. Validate shows the yes/no confirmation and refuses locked or
 * temporary documents. GetIsEnabled decides whether the delete button or menu entry is active.
 * After a delete, the handlers update selection, the Nvision export list, stored settings and
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Data.Exports;
using DORVERIO.Developer.Common.App.Services.ContextItems;


namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Command handler for delete
	/// </summary>
    public class DeleteCommandHandler : CommandHandlerBase
	{
		#region Fields

		/// <summary>
		/// Takes over Execute, GetIsEnabled and Validate whenever the active document tab view
		/// contains focus.
		/// </summary>
		private DeleteTextCommandHandler _textCommand = new DeleteTextCommandHandler();

		#endregion

		#region Properties

		/// <summary>
		/// Gets the warning dialog caption.
		/// </summary>
		/// <value>The warning caption.</value>
		private static string WarningCaption
		{
			get
			{
				// Caption shared by both message boxes, read from the common resources each time
				// it is requested.
				return ResourceService.Manager.GetString(EResourceType.Common, "Warning");
			}
		}

		/// <summary>
		/// Gets the explorer state.
		/// </summary>
		/// <value>The explorer state.</value>
		private static IExplorerState ExplorerState
		{
			get
			{
				// Shortcut to the application-wide explorer state, whose SelectedObject is the
				// fallback target when args[0] does not supply one.
				return StateManager.Instance.ApplicationStateManager.ExplorerState;				
			}
		}

		#endregion

		#region Methods

        private bool ExecuteInActiveDocument(params object[] args)
        {
            // Returns true only when a document tab view exists and contains focus. In that case
            // the args go to the text delete and its result is copied into Result, so DoCommand
            // stops here.
            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                Result = _textCommand.Execute(args);
                return true;
            }
            return false;
        }

		/// <summary>
		/// Executes delete for a folder.
		/// </summary>
		/// <param name="selectedObject">The selected object.</param>
		/// <returns></returns>
		private static bool ExecuteFolder(DiskObject selectedObject)
		{

			// A non-folder gives null here and false is returned, so the caller moves on to the
			// document path.
			Folder folder = selectedObject as Folder;

			if (folder == null)
				return false;

			folder.Delete();

            
			return true;
		}

        /// <summary>
        /// Ignores anything that is not a Document. An open document needs a second confirmation on
        /// top of the one Validate shows, and it is closed before being deleted. If the user
        /// declines, nothing is deleted.
        /// </summary>
        private static void ExecuteDocument(DiskObject selectedObject)
        {
            Document document = selectedObject as Document;

            if (document == null)
                return;

            if (document.IsOpen)
            {
                DialogResult result = ShowYesNoBox(GetResourceString("FileIsOpenAreYouSureYouWantToDelete", document.Name));

                if (result != DialogResult.Yes)
                    return;

                CloseCommandHandler closeCommand = new CloseCommandHandler();

                closeCommand.Execute(document, false);
            }

            document.Delete();
        }

		/// <summary>
		/// Executes the delete for a disk object (folder or document).
		/// </summary>
		/// <param name="args">The args.</param>
		/// <returns></returns>
		private static bool ExecuteDiskObject(params object[] args)
		{
			// Looks only at args[0] and does not fall back to the explorer selection, unlike
			// Validate. It returns false when args[0] is not a DiskObject, so DoCommand goes on to
			// the diamond result.
			DiskObject selectedObject = null;

			if (args.Length > 0)
			{
				selectedObject = args[0] as DiskObject;
			}
			
			if (selectedObject == null)
			{
				return false;
			}

            // Tries the folder first. The document path then quietly ignores objects that are
            // neither a folder nor a document.
            if (!ExecuteFolder(selectedObject))
                ExecuteDocument(selectedObject);

			// Settings are stored and true is returned for any DiskObject, even when an open
			// document's deletion was declined. This keeps the diamond branches from running.
			StateManager.Instance.ApplicationStateManager.StoreSettings();

			return true;
		}

		/// <summary>
		/// Executes the diamond result.
		/// </summary>
		/// <param name="rootJob">The root job.</param>
		private static void ExecuteDiamondRootResult(IDiamondJob rootJob)
		{
			// Non-null only when the root job has no results left and its manager then has no
			// children. Only in that case are the selection and the extra controls reset.
			IExplorerManager explorerManager = null;

			if (rootJob.ResultManager.Count == 0)
			{
				// The manager is read before the job is deleted, so the emptiness check below
				// still sees the job's former parent.
				IExplorer parent = rootJob.Manager;
				rootJob.Delete();

				if (parent.Children.Count == 0)
					explorerManager = StateManager.Instance.ApplicationStateManager.ExplorerManager;
			}

			if (explorerManager != null)
			{
				StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(null, explorerManager, true);

				// If no jobs where performed we must remove the controls.
				if (explorerManager.ExtraControls != null)
				{
					// The extra controls are detached only when the application explorer manager
					// has no children left.
					if (explorerManager.Children.Count < 1)
					{
						foreach (Control control in explorerManager.ExtraControls)
						{
							// Removes each extra control from its parent's collection when it is
							// still there.
							if (control.Parent.Controls.Contains(control))
							{
								control.Parent.Controls.Remove(control);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Executes the diamond result.
		/// </summary>
		/// <param name="args">The args.</param>
		/// <returns></returns>
		private static bool ExecuteDiamondResult(params object[] args)
		{
			// Takes the result from args[0], or else from the explorer selection. It returns false
			// when neither is a result, so DoCommand falls through to the job branch.
			IDiamondResult result = null;

			if (args.Length > 0)
			{
				result = args[0] as IDiamondResult;
			}

			if (result == null)
			{
				result = ExplorerState.SelectedObject as IDiamondResult;

				if (result == null) return false;
			}

			// The root node is read before the result is closed and deleted. When the root is not
			// a job, the cleanup below is skipped.
			IDiamondJob rootJob = result.RootNode as IDiamondJob;

			CloseCommandHandler closeCommand = new CloseCommandHandler();
			// The result is closed, deleted and then dropped from the Nvision export list, in that
			// order, before the root job is tidied.
			closeCommand.Execute(result, false);

			result.Delete();

			ExportService.Instance.ExportToNvision.RemoveResult(result);

			if (rootJob != null)
				ExecuteDiamondRootResult(rootJob);

			StateManager.Instance.NavigationService.Refresh();

			return true;
		}

		/// <summary>
		/// Executes delete for a diamond job.
		/// </summary>
		/// <param name="args">The args.</param>
		private static void ExecuteDiamondJob(params object[] args)
		{
			// This is the last branch of DoCommand. It returns quietly when neither args[0] nor
			// the selection is a job.
			IDiamondJob job = null;

			if (args.Length > 0)
			{
				job = args[0] as IDiamondJob;
			}

			if (job == null)
			{
				job = ExplorerState.SelectedObject as IDiamondJob;

				if (job == null) return;
			}

			// The results of the job's children are removed from the Nvision export before the job
			// itself is deleted.
			ExportService.Instance.ExportToNvision.RemoveResults(job.Children);

			// The parent is captured before Delete so it can pick the next selection afterwards.
			IExplorer parent = job.Manager;

			job.Delete();

			// Chooses the next selection. If the parent still has children, it takes the first
			// grandchild, or else the first child. For example, remaining job J with results R1
			// and R2 selects R1. An empty or null parent falls back to the application explorer
			// manager when one exists.
			if (parent != null && parent.Children.Count > 0)
			{
				if (parent.Children[0].Children.Count > 0)
				{
					parent = parent.Children[0].Children[0];
				}
				else
				{
					parent = parent.Children[0];
				}
			}
			else
			{
				IExplorerManager explorerManager = StateManager.Instance.ApplicationStateManager.ExplorerManager;

				if (explorerManager != null)
				{
					parent = explorerManager;
				}
			}

			// A manager is selected through the explorer state with a null object. Any other node
			// goes through the select-object command.
			if (parent is IExplorerManager)
			{
				StateManager.Instance.ApplicationStateManager.ExplorerState.SetSelectedObject(null, parent, true);
			}
			else
			{
				SelectObjectCommandHandler selectCommand = new SelectObjectCommandHandler();
				selectCommand.Execute(parent);								
			}

			StateManager.Instance.NavigationService.Refresh();
			
		}

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
            // Text deletion in a focused document tab takes priority over every explorer branch.
            if (ExecuteInActiveDocument(args))
                return;

			// Short-circuiting means each later branch runs only when the earlier ones returned
			// false.
			if (!ExecuteDiskObject(args) && !ExecuteDiamondResult(args))
				ExecuteDiamondJob(args);
		}

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
            // Stays false whenever the log view has focus. In a focused document tab it defers to
            // the text delete. Otherwise it is true only when the selection is a diamond job or
            // result and the source is a delete button or menu element. Any other selection,
            // including none, gives false.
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
                    IExplorer selectedObject = ExplorerState.SelectedObject;

                    if (selectedObject is IDiamondJob || selectedObject is IDiamondResult)
                    {
                        result = GetBarButtonEnabled(source);
                    }
                }
            }

            return result;
        }

        private static bool GetBarButtonEnabled(object source)
        {
            // A bar button qualifies when its name starts with "Delete", compared ordinally. For
            // example, "DeleteItem" passes but "RemoveItem" does not. A DeleteMenuElement must be
            // named exactly "Delete", and any other source gives false.
            BarButtonItem button = source as BarButtonItem;

            if (button != null)
                return button.Name.StartsWith("Delete", StringComparison.Ordinal);

            DeleteMenuElement element = source as DeleteMenuElement;

            if (element != null)
                return element.Name == "Delete";

            return false;
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public override bool Validate(params object[] args)
        {
            // Starts as false, so it returns true only after the user answers Yes, or when the
            // text validate approves.
            bool result = false;

            if (FormMain.Instance.ActiveDocTabView != null && FormMain.Instance.ActiveDocTabView.ContainsFocus)
            {
                result = _textCommand.Validate(args);
            }
            else
            {
                // A null args array throws only on the explorer path, not in a focused document
                // tab.
                if (args == null)
                    throw new ArgumentNullException("args");

                DiskObject selectedObject = null;
                IDiamondResult diamondResult = null;
                IDiamondJob job = null;

                // Looks for a target in this order: a disk object, then a diamond result, then a
                // job. Each is taken from args[0] first and then from the selection, and only the
                // first one found is confirmed.
                if (args.Length > 0)
                {
                    selectedObject = args[0] as DiskObject;
                }

                if (selectedObject == null)
                {
                    selectedObject = ExplorerState.SelectedObject as DiskObject;
                }

                if (selectedObject != null)
                {
                    // When CanDelete is false, the result stays false and no dialog is shown.
                    if (selectedObject.CanDelete)
                    {
                        Document doc = selectedObject as Document;

                        // A locked document that is not open only gets an OK box, and the result
                        // stays false.
                        if (selectedObject.IsDocument && doc.IsLocked && !doc.IsOpen)
                        {
                            ShowOKBox(GetResourceString("FileLockedByAnotherUser", doc.Name));
                        }
                        else if(selectedObject is TemporaryDocument)
                        {
                            // Temporary documents are refused without any prompt.
                            result = false;
                        }
                        else
                        {
                            DialogResult dialog = ShowYesNoBox(GetResourceString("AreYouSureYouWantToDelete", selectedObject.Name));

                            result = dialog == DialogResult.Yes;
                        }
                    }
                }
                else
                {
                    if (args.Length > 0)
                    {
                        diamondResult = args[0] as IDiamondResult;
                    }

                    if (diamondResult == null)
                    {
                        diamondResult = ExplorerState.SelectedObject as IDiamondResult;
                    }

                    if (diamondResult != null)
                    {
                        result = (ShowYesNoBox(GetResourceString("AreYouSureYouWantToDelete", diamondResult.Name)) == DialogResult.Yes);
                    }
                    else
                    {
                        if (args.Length > 0)
                        {
                            job = args[0] as IDiamondJob;
                        }

                        if (job == null)
                        {
                            job = ExplorerState.SelectedObject as IDiamondJob;
                        }

                        if (job != null)
                        {
                            result = (ShowYesNoBox(GetResourceString("AreYouSureYouWantToDelete", job.Name)) == DialogResult.Yes);
                        }
                    }
                } 
            }

            return result;
        }

		/// <summary>
		/// Gets the text define in the resource file.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="args">The args.</param>
		/// <returns></returns>
		private static string GetResourceString(string name, params object[] args)
		{
			// Formats the named common resource with args. For example, the document name is
			// filled into "AreYouSureYouWantToDelete".
			return ResourceService.Manager.GetString(EResourceType.Common, name, args);
		}
               
        /// <summary>
        /// Shows the yes/no message box.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private static DialogResult ShowYesNoBox(string message)
        {
            // The caller compares the answer with DialogResult.Yes, so closing the box counts as
            // No.
            return XtraMessageBox.Show(message, WarningCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows the Ok message box.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        private static DialogResult ShowOKBox(string message)
        {
            // Callers ignore the returned value; the box only informs.
            return XtraMessageBox.Show(message, WarningCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

		#endregion
	}
}
