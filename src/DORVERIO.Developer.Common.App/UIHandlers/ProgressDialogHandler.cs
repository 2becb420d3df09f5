/*
 * Routes the progress dialog's pause, resume and cancel actions to the current job of a job
 * manager held in a static field. SetJobManager must be called before any of them, and that field
 * is shared by every instance.
 */
using DORVERIO.Developer.Common.UI.Forms;
using DORVERIO.Developer.Infrastructure.Explorer.Diamond;

namespace DORVERIO.Developer.Common.App.UIHandlers
{
    public class ProgressDialogHandler : IProgressDialogHandler
    {
        private static DiamondJobManager _jobManager;

        public static void SetJobManager(DiamondJobManager jobManager)
        {
            _jobManager = jobManager;
        }

        public void ExecutePause()
        {
            _jobManager.CurrentJob.PauseJob();
        }

        public void ExecuteResume()
        {
            _jobManager.CurrentJob.ResumeJob();
        }

        public void ExecuteCancel()
        {
            _jobManager.CurrentJob.CancelJob();
        }
    }
}
