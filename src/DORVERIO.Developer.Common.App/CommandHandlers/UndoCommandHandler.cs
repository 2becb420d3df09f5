using System.Windows.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Command handler for undo.
	/// </summary>
	public class UndoCommandHandler : CommandHandlerBase
	{
		#region Fields

		private RefreshMenusCommandHandler _refreshCommand = new RefreshMenusCommandHandler();
		
		#endregion

		#region Methods

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			if (TextEditor.DocView != null)
			{
				// This is called before the editor check, so it runs even when the doc view has no
				// editor.
				TextEditor.SetUndoState();

				if (TextEditor.DocView.TextEditor != null)
				{
					TextEditor.Undo();

					// This check is made because after an undo has been made for the last time the
					// a document changed event for the file is fired but changes for the file
					// are not loaded to the context menu. To solve this the if statment checks if
					// there are any undos left.
					if (!TextEditor.DocView.TextEditor.EnableUndo)
					{
						TextEditor.DocView.Document.MakeClean();
					}

					// Unlike redo, the refresh here is called without arguments.
					_refreshCommand.Execute();
				}
			}		
		}

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
            // Both the editor's undo flag and a positive ActionsRemaining count are required.
            return TextEditor.DocView != null && 
					TextEditor.DocView.TextEditor != null && 
					TextEditor.DocView.TextEditor.EnableUndo &&
					TextEditor.DocView.ActionsRemaining > 0;
        }

        #endregion
	}
}
