using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Explorer;

namespace DORVERIO.Developer.Common.App.CommandHandlers
{
    /// <summary>
    ///   A <see cref="CommandHandlerBase" /> that saves the current log view to the provided location.
    /// </summary>
    public class SaveLogViewCommandHandler : CommandHandlerBase
    {
        #region Properties
        /// <summary>
        ///   Gets a value indicating whether the log has focus.
        /// </summary>
        protected static bool LogHasFocus
        {
            // Returns false when there is no log state manager, so callers need no null check.
            get { return LogManager != null && LogManager.HasFocus; }
        }

        /// <summary>
        ///   Gets the log manager.
        /// </summary>
        protected static ILogState LogManager
        {
            get { return StateManager.Instance.ApplicationStateManager.LogStateManager; }
        }
        #endregion
        #region Methods
        /// <summary>
        ///   The command execution method.
        /// </summary>
        /// <param name = "args">Optional arguments that can be passed in for this particular command.</param>
        protected override void DoCommand(params object[] args)
        {
            // Expects the target FileInfo in args[0] and the Encoding in args[1]. With missing or
            // mistyped values the command returns without saving.
            if (args == null) throw new ArgumentNullException("args");
            if (args.Length > 1)
            {
                var file = args[0] as FileInfo;
                var encoding = args[1] as Encoding;

                if (file == null || encoding == null)
                {
                    return;
                }

                var fileDirectory = file.DirectoryName;
                // The folder is rooted at the target file's directory and is created with the name
                // "log".
                var rootFolder = new RootFolder(StateManager.Instance, fileDirectory, "log");
                try
                {
                    using (var manager = new DocumentManager(rootFolder))
                    {
                        // The document manager now owns the folder. Clearing the local stops the
                        // finally block from disposing it a second time. If the manager
                        // constructor throws, the finally block still disposes the folder.
                        rootFolder = null;

                        var document = manager.CreateDocument(file.Name, encoding);
                        document.Open();
                        // Saves the log display's text as it is at the moment of saving.
                        document.Save(StateManager.Instance.ApplicationStateManager.LogStateManager.LogDisplay.Text);
                        document.Close();
                    }
                }
                finally
                {
                    if (rootFolder != null) rootFolder.Dispose();
                }
            }
        }

        /// <summary>
        ///   Determines if this command handler should be enabled or disabled.
        /// </summary>
        /// <param name = "source">The object requesting the enable state</param>
        /// <returns>True if the handler should be enabled within the source object; otherwise false.</returns>
        public override bool GetIsEnabled(object source)
        {
            // Always enabled, even when the log is empty.
            return true;
        }
        #endregion
    }
}
