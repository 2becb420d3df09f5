using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   Clears the contents of the log manager.
    /// </summary>
    public class BeginClearLogTextHandler : CommandHandlerBase
    {
        #region Fields

        /// <summary>
        ///   The log view to clear.
        /// </summary>
        private ILogView _logDisplay;

        #endregion

        #region Construction and Destruction

        /// <summary>
        ///   Initializes a new instance of the <see cref = "BeginClearLogTextHandler" /> class.
        /// </summary>
        /// <param name = "handler">The log view to clear.</param>
        public BeginClearLogTextHandler(ILogView handler)
        {
            // The view is stored unchecked; a null view only fails when DoCommand runs.
            _logDisplay = handler;
        }

        #endregion

        #region Methods

        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
                // Clearing is left entirely to the view, and any arguments passed to the command
                // are ignored.
                _logDisplay.ClearLogText();
        }

        #endregion
    }
}
