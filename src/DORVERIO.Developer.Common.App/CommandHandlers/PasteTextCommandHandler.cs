using DORVERIO.Developer.Common.App.Services;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
	/// <summary>
	/// Command Handler for pasting text
	/// </summary>
	public class PasteTextCommandHandler : CommandHandlerBase
	{
		#region Methods

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			// The text editor takes precedence over the resource editor, and with neither open
			// nothing happens.
			if( TextEditor.DocView != null )
			{
			    TextEditor.DocView.PasteSelection();
				
			}
			else if ( ResEditor.DocView != null)
			{
				ResEditor.DocView.PasteSelection();
			}
		}

        /// <summary>
        /// Determines whether this instance can execute for the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        public override bool GetIsEnabled(object source)
        {
           bool result = false;

			// Checked in the same order as DoCommand, so the enabled state matches the editor that
			// would receive the paste.
			if( TextEditor.DocView != null )
			{
				result = TextEditor.DocView.EditCommandsEnabled;
			}
			else if ( ResEditor.DocView != null)
			{
				result = ResEditor.DocView.EditCommandsEnabled;
			}

			return result;
		}

		#endregion

	}
}
