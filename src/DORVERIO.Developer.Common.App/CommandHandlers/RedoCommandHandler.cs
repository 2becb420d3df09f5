using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Redo Command Handler
	/// </summary>
	public class RedoCommandHandler : CommandHandlerBase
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
				if (TextEditor.DocView.TextEditor != null)
				{
					// Redo acts only when the doc view has a live editor.
					TextEditor.Redo();

					// If we have redoed an action it means that the file is
					// dirty once more so we must ensure this by our own.
					// that is because we populate the file manually.
					if (!TextEditor.DocView.Document.IsDirty)
					{
						TextEditor.DocView.Document.MakeDirty();
					}

					// The menus are refreshed with the doc view so undo and redo states follow the
					// new history.
					_refreshCommand.Execute(TextEditor.DocView);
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
            return TextEditor.DocView != null && 
					TextEditor.DocView.TextEditor != null &&
					TextEditor.DocView.TextEditor.EnableRedo;
        }

        #endregion
	}
}
