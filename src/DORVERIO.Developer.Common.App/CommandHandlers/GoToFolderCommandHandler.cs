using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.File.UI.FileExplorers;
using System.IO;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// GoTo Command Handler
	/// </summary>
    /// <remarks>
    /// <para>Navigates to the folder where the current document is located.</para>
    /// </remarks>
	public class GoToFolderCommandHandler : CommandHandlerBase
	{
        #region Methods

        /// <summary>
        /// Performs the command.
        /// </summary>
        /// <param name="args">The args.</param>
        protected override void DoCommand(params object[] args)
        {
            // Without a document view there is no path to navigate to.
            if (TextEditor.DocView == null)
                return;
            // An unsaved document has no folder on disk, so the user is warned instead. Otherwise
            // the directory part of DisplayPath is opened in the file list.
            if (TextEditor.DocView.Document.DoesExist)
                FileList.getInstance().NavigateToFolder(Path.GetDirectoryName(TextEditor.DocView.Document.DisplayPath));
            else
                PopupService.Instance.PopupWarningOk("Selected file is temporary (not yet saved).", "Non saved file");
        }

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
            // Always enabled. The no-view and unsaved cases are handled when the command runs.
            return true;
        }

        #endregion
	}
}
