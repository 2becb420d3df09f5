/*
 * Moves the explorer selection between the results of the jobs held by the selected
 * DiamondJobManager. Manager, Job and Result read the current selection from StateManager on every
 * access, so each move sees the latest state. Each move picks a target result and hands it to
 * SetSelected, which runs the select command. Previous and next cross job boundaries: stepping
 * past a job's first or last result continues into the neighboring job, and stepping past the ends
 * wraps to the manager's last or first result.
 */
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Processor.UI.Controls;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;
using DORVERIO.Developer.Common.App.CommandHandlers;

namespace DORVERIO.Developer.Processor.App.UIHandlers
{
    public class JobNavigatorHandler : IJobNavigatorHandler
    {
        #region Data members

        readonly SelectObjectCommandHandler _selectCommand = new SelectObjectCommandHandler();

        #endregion
        #region Private properties

        private static DiamondJobManager Manager {
            get { return StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedManager as DiamondJobManager; }
        }
        private static IDiamondJob Job {
            get { return StateManager.Instance.ApplicationStateManager.ExplorerState.SelectedNode as IDiamondJob; }
        }
        private static IDiamondResult Result {
            get { return StateManager.Instance.ApplicationStateManager.ExplorerState.CurrentSelectedView as IDiamondResult; }
        }

        #endregion
        #region Private methods
        private static IDiamondResult GetFirstInJob() {
            IDiamondJob job = Job;
            // With no job node selected, this falls back to the first result of the whole manager.
            return job == null ? Manager.FirstResult : job.FirstResult;
        }
        private static IDiamondResult GetLastInJob() {
            IDiamondJob job = Job;
            return job == null ? Manager.LastResult : job.LastResult;
        }
        private void SetSelected(IDiamondResult result) {
            IDiamondResult oldResult = Result;
            _selectCommand.Execute(result);
            // If the same view is still selected after the command (for example, when the already
            // selected result was chosen), that view is explicitly given focus.
            if (oldResult != null && oldResult == Result) StateManager.Instance.ApplicationStateManager.ExplorerState.FocusCurrentSelectedView();
        }
        #endregion
        #region IJobNavigatorHandler implementation

        public void MoveFirstJob() {
            SetSelected(Manager.FirstResult);
        }

        public void MoveFirstResult() {
            SetSelected(GetFirstInJob());
        }

        public void MovePrevious() {
            IDiamondResult result = Result;
            // With nothing selected, navigation starts at the first result of the current job, or
            // of the manager, instead of stepping back.
            if (result == null)
                result = GetFirstInJob();
            else
                result = result.PreviousResult;
            // Past the start of a job: with no job selected this goes to the manager's first
            // result, with no earlier job it wraps to the manager's last result, and otherwise it
            // continues at the previous job's last result.
            if (result == null) {
                IDiamondJob job = Job;
                if (job == null)
                    result = Manager.FirstResult;
                else if (job.PreviousJob == null)
                    result = Manager.LastResult;
                else
                    result = job.PreviousJob.LastResult;
            }
            SetSelected(result);
        }

        public void MoveNext() {
            IDiamondResult result = Result;
            if (result == null)
                result = GetFirstInJob();
            else
                result = result.NextResult;
            // Past the end of a job, this continues at the next job's first result; with no next
            // job, or no job selected, it wraps to the manager's first result.
            if (result == null) {
                IDiamondJob job = Job;
                if (job == null || job.NextJob == null)
                    result = Manager.FirstResult;
                else
                    result = job.NextJob.FirstResult;
            }
            SetSelected(result);
        }

        public void MoveLastResult() {
            SetSelected(GetLastInJob());
        }

        public void MoveLastJob() {
            SetSelected(Manager.LastResult);
        }

        #endregion
    }
}
