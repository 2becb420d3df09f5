/*
 * Switches the explorer's selected manager back and forth between the job manager and the root
 * folder. Both managers and the explorer state are read fresh from the application's state manager
 * each time they are used.
 */
using System.Windows.Forms;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Common.App;
using DORVERIO.Developer.Common.App.CommandHandlers;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI.Services;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Data;
using DORVERIO.Developer.Infrastructure.Explorer;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;

namespace DORVERIO.Developer.Processor.App.CommandHandlers
{
    public class ShowJobOrTableToolBarCommandHandler : CommandHandlerBase
    {
        private static IExplorerState ExplorerState
        {
            get { return DORVERIOProcessorApplication.App.ApplicationStateManager.ExplorerState; }
        }
        private static DiamondJobManager JobManager
        {
            get { return DORVERIOProcessorApplication.App.ApplicationStateManager.JobManager; }
        }

        protected override void DoCommand(params object[] args)
        {
            IExplorerManager mgr = null;
            // Only these two kinds of manager are toggled. Any other selection leaves mgr null, so
            // the command then does nothing.
            if(ExplorerState.SelectedManager is FastRootFolder)
                mgr = JobManager;
            else if (ExplorerState.SelectedManager is DiamondJobManager)
                mgr = DORVERIOProcessorApplication.App.ApplicationStateManager.FastRootFolder;
            if(mgr!=null)
                ExplorerState.SetSelectedObject(DORVERIO.Developer.Common.UI.Forms.FormMain.Instance.GetBarForExplorer(mgr), mgr, false);
        }

        /// <summary>
        /// The command is refused while the text editor's find panel is shown.
        /// </summary>
        public override bool Validate(params object[] args)
        {
            return !TextEditor.ShowFind;
        }

        /// <summary>
        /// The command is disabled when the job manager has no children, and also while find is
        /// shown, which matches the rule in Validate.
        /// </summary>
        public override bool GetIsEnabled(object source)
        {
            return JobManager.Children.Count != 0 && !TextEditor.ShowFind;
        }

    }

}
