using System;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// GoTo Command Handler
	/// </summary>
	public class GoToCommandHandler : CommandHandlerBase
	{
		#region Methods
		
		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			using (GoToPopup popup = new GoToPopup())
			{
				// The popup shows one-based line numbers, while the editor's line is zero-based.
				popup.LineNumber = TextEditor.Line + 1;
				popup.Position = TextEditor.Column;

				if (popup.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					if(TextEditor.DocView.TextEditor != null)
					{
						// Clamps to 1 through the line count; for example, 0 becomes 1, and 500 in
						// a 120-line file becomes 120. The JumpTo below subtracts one to get back
						// to zero-based.
						popup.LineNumber = Math.Min(TextEditor.DocView.TextEditor.Document.TotalNumberOfLines, Math.Max(1, popup.LineNumber));

						TextEditor.DocView.TextEditor.ActiveTextAreaControl.JumpTo(popup.LineNumber - 1);
						TextEditor.Column = popup.Position;
					}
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
            return TextEditor.DocView != null && TextEditor.DocView.GoToCommandEnabled;
        }

        #endregion
	}
}
