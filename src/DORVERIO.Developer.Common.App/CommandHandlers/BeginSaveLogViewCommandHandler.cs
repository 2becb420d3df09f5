using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   Obtains the log file type manager and passes it to the <see cref="BeginSaveAsCommandHandler"/>.
    /// </summary>
    public class BeginSaveLogViewCommandHandler : CommandHandlerBase
    {
        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // No save dialog appears when no log file type manager is available.
            var fileTypeManager = StateManager.Instance.Application.GetFileTypeManager(EFileTypeManager.Logs);
            if (fileTypeManager != null)
            {
                // The save-as handler receives the file type manager as its only argument and is
                // disposed as soon as it returns.
                using ( var command = new BeginSaveAsCommandHandler())
                {
                    command.Execute(fileTypeManager);
                }
            }
        }

        #endregion
    }
}
