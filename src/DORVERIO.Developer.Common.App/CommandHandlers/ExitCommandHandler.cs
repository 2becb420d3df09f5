using System.Windows.Forms;
using DORVERIO.Developer.Common.UI.Forms;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    /// Command Handler for Exit
    /// </summary>
    public class ExitCommandHandler : CommandHandlerBase
	{
		#region Methods

		/// <summary>
		/// Performs the command.
		/// </summary>
		/// <param name="args">The args.</param>
		protected override void DoCommand(params object[] args)
		{
			// Exit only closes the main form, so whatever the form does on closing runs here too.
			FormMain.Instance.Close();
		}

		#endregion
	}
}
