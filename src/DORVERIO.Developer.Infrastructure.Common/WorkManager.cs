using System.Collections.Generic;
using System.Windows.Forms;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Common
{
    /// <summary>
    /// Singletune managing process of commiting Changes.
    /// This class is used for simple distribution progress information,commit changes or undo changes.
    /// </summary>
    /// <remarks>
    /// <para>In another words, WorkManager using for update user inteface (for eg. PerformStep on progress  bar) and for simple managing changes and undoing changes.</para>
    /// <para>This is typicaly scenario to use WorkManager.</para>
    /// <para>
    /// 	<code>
    /// WorkManager.Instance.Prepare(jobName, true);
    ///		if (!WorkManager.Instance.Commit())
    ///		{
    ///			// Error!!!
    ///		}
    /// </code>
    /// </para>
    /// </remarks>
    public sealed class WorkManager
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static WorkManager Instance { get { return _instance; } }

        /// <summary>
        /// Gets the nesting level.
        /// </summary>
        /// <value>The nesting level.</value>
        public int NestingLevel { get { return _nestingLevel; } }

        /// <summary>
        /// Gets the publication of the WorkManager.
        /// </summary>
        /// <value>The publications.</value>
        public IWorkPublicationCollection Publications { get { return _publications; } }

        /// <summary>
        /// Gets the state of the work.
        /// </summary>
        /// <value>The state of the work.</value>
        public WorkState WorkState { get { return _workState; } }

        /// <summary>
        /// The primary instance runs top-level batches. The secondary takes Prepare/Commit calls
        /// made while the primary is committing or while the secondary already has a batch open, so
        /// those changes form a separate batch.
        /// </summary>
        static WorkManager _instance = new WorkManager(false);
        static WorkManager _secondaryInstance = new WorkManager(true);
        /// <summary>
        /// Every primary Prepare acquires this mutex and the matching Commit releases it, even when
        /// the call is forwarded to the secondary. Each Prepare therefore needs exactly one Commit,
        /// made on the same thread.
        /// </summary>
        static System.Threading.Mutex _accessControl = new System.Threading.Mutex();

        private WorkManager(bool secondary)
        {
            _secondary = secondary;
        }
        string _jobName = string.Empty;
        /// <summary>
        /// The commit state of the WorkManager.
        /// </summary>
        private WorkState _workState = WorkState.None;
        private List<IBaseObject> _changingObjects = new List<IBaseObject>();
        private IWorkPublicationCollection _publications = new Notification.WorkPublicationCollection();
        /// <summary>
        /// Cancels this instance.
        /// </summary>
        /// <returns></returns>
        public bool Cancel()
        {
            var result = false;
            // Cancel only has an effect during the commit loop, which checks the state before each
            // object.
            if (_workState == WorkState.Commiting)
            {
                _workState = WorkState.Canceled;
                result = true;
                _secondaryInstance.Cancel();
            }
            return result;
        }
        internal void ObjectChanging(IBaseObject obj)
        {
            // Objects are recorded only while preparing, and each is recorded once. During a
            // commit, changes go to the secondary batch. In any other state they are ignored.
            if (_workState == WorkState.Preparing && !_changingObjects.Contains(obj))
            {
                _changingObjects.Add(obj);
            }
            else if (_workState == WorkState.Commiting)
            {
                _secondaryInstance.ObjectChanging(obj);
            }
        }

        internal void ObjectAdding(IBaseObject obj)
        {
            ObjectChanging(obj);
        }
        internal void ObjectRemoving(IBaseObject obj)
        {
            ObjectChanging(obj);
        }

        private bool _secondary;
        private bool _showProgress;

        // _nestingLevel = 0 for not running commit.
        /// <summary>
        /// The nesting level of the WorkManager.
        /// </summary>
        private int _nestingLevel;
        /// <summary>
        /// Inidicates preparing for commiting Changes
        /// </summary>
        /// <param name="jobName">Name of the commit job.</param>
        /// <param name="showProgress">if set to <c>true</c> the commit will show progress for long operation.</param>
        public void Prepare(string jobName, bool showProgress = false)
        {
            if (!_secondary)
            {
                // Waits in 200 ms slices and pumps Windows messages between them, so the UI thread
                // stays responsive while another thread holds a batch.
                while (!_accessControl.WaitOne(200,false))
                {
                    Application.DoEvents();
                }
            }
            if (!_secondary && (_secondaryInstance.NestingLevel > 0 || _workState == WorkState.Commiting))
            {
                _secondaryInstance.Prepare(jobName, showProgress);
                return;
            }
            // Only the outermost Prepare sets the job name and the progress flag and starts event
            // queuing. Inner calls only raise the nesting level.
            _nestingLevel++;
            {
                if (_workState == WorkState.None)
                {
                    _workState = WorkState.Preparing;
                    _jobName = jobName;
                    _showProgress = showProgress;
                    if (_nestingLevel == 1 && _showProgress)
                    {
                        _publications.ProgressPublication.Raise(this, 0, 0, 0, "progress.prepare", _jobName);
                    }
                    // Events raised during preparation are held back, so Commit can look for
                    // errors before anything is delivered.
                    Notification.Publication.BeginQueueEvents();
                }
                else if (_nestingLevel == 1 && _workState == WorkState.Preparing && _showProgress)
                {
                    _publications.ProgressPublication.Raise(this, 0, 0, 0, "progress.prepare", jobName);
                }
            }
        }
        /// <summary>
        /// Commit changes initiated by IBaseObject
        /// </summary>
        /// <returns>If fails return false else true</returns>
        public bool Commit()
        {
            var result = false;
            if (!_secondary && _secondaryInstance.NestingLevel > 0)
                return _secondaryInstance.Commit();
            _nestingLevel--;
            if (_workState == WorkState.Canceled && _nestingLevel == 0 && !_secondary)
            {
                Undo();
                _accessControl.ReleaseMutex();
                return result;
            }
            // An inner Commit returns true without committing; only the outermost Commit runs the
            // batch.
            if (_nestingLevel > 0)
            {
                result = true;
                _accessControl.ReleaseMutex();
                return result;
            }

            var hasError = false;
            // try find error messages published during prepare..()
            var errors = Publications.ProgressPublication.EventsByPublication(_publications.ErrorPublication);
            foreach (Notification.ErrorPublicationEvent eventArgs in errors)
            {
                if (eventArgs.ErrorType == ErrorType.Error || eventArgs.ErrorType == ErrorType.Fatal)
                {
                    hasError = true;
                    break;
                }
            }
            // Flushing the prepare events lets any subscriber veto the commit by returning true. A
            // veto or an error undoes every recorded object.
            if (Notification.Publication.EndQueueEvents() || hasError)
            {
                Undo();
                _accessControl.ReleaseMutex();
                return result;
            }
            
            // Events raised while committing are queued again and delivered only after the loop.
            Notification.Publication.BeginQueueEvents();
            _workState = WorkState.Commiting;
            var maximumStep = 0;
            maximumStep += _changingObjects.Count;
            var step = 0;
            try
            {
            if(_showProgress) _publications.ProgressPublication.Raise(this, step, 0, maximumStep, "progress.start", _jobName);
            result = true;
            foreach (IBaseObject obj in _changingObjects)
            {
                if (_workState == WorkState.Canceled)
                {
                    break;
                }
                if (obj.CurrentCommitState == CommitState.None)
                {
                    continue;
                }
                // After the first failed commit, the remaining objects are undone instead of
                // committed and result stays false. Objects committed before that keep their
                // changes.
                if (result)
                {
                    result = obj.CommitChanges();
                    if (result && _showProgress)
                    {
                        // step is reported before it is incremented. Example: with 3 objects all
                        // committing, the updates report 0, 1 and 2 and "progress.complete"
                        // reports 3 of 3.
                        _publications.ProgressPublication.Raise(this, step++, 0, maximumStep, "progress.updating", _jobName);
                    }                    
                }
                else
                {
                    obj.UndoChanges();
                }
                obj.CurrentCommitState = CommitState.None;
            }            
            }
            catch
            {
                // On an exception the batch is dropped without undo. The queue and the mutex are
                // released, and the exception is rethrown.
                _changingObjects.Clear();
                _workState = WorkState.None;
                try
                {
                    Notification.Publication.EndQueueEvents();
                }
                finally
                {
                    _accessControl.ReleaseMutex();
                }
                throw;
            }

            if (_workState == WorkState.Canceled)
            {
                Notification.Publication.EndQueueEvents();
                // The state is still Canceled here, so Undo runs and undoes every recorded object,
                // including those already committed.
                Undo();
                result = false;
                _accessControl.ReleaseMutex();
                return result;
            }
            
            if(_showProgress) _publications.ProgressPublication.Raise(this, step++, 0, maximumStep, "progress.complete", _jobName);
            _changingObjects.Clear();
            try
            {
                Notification.Publication.EndQueueEvents();
            }
            finally
            {
                _workState = WorkState.None;
                _accessControl.ReleaseMutex();
            }
            return result;
            
        }

        /// <summary>
        /// Undoes this instance.
        /// </summary>
        public void Undo()
        {
            // Runs only from Preparing or Canceled; in any other state it does nothing. Progress
            // counts down, for example 3, 2, 1 for three objects.
            if (_workState != WorkState.Preparing && _workState != WorkState.Canceled)
                return;
            _workState = WorkState.Undoing;
            var maximumStep = 0;
            maximumStep += _changingObjects.Count;

            var step = maximumStep;
            foreach (IBaseObject obj in _changingObjects)
            {
                obj.UndoChanges();
                if(_showProgress) _publications.ProgressPublication.Raise(this, step--, 0, maximumStep, "progress.undoing", _jobName);
                obj.CurrentCommitState = CommitState.None;
            }
            _changingObjects.Clear();
            if(_showProgress) _publications.ProgressPublication.Raise(this, 0, 0, maximumStep, "undo.complete", _jobName);
            _workState = WorkState.None;

        }
        /// <summary>
        /// Refreshes the UI
        /// </summary>
        public void RefreshUI(string progress, string elementName)
        {
            // Passes -1 for the value and both bounds, unlike the other progress calls. The args
            // are the job name followed by the element name.
            if(_showProgress) _publications.ProgressPublication.Raise(this, -1, -1, -1, progress, _jobName, elementName);
        }

        /// <summary>
        /// Raises the error.
        /// </summary>
        public void RaiseError(ErrorType errorType, object source, string messageKey, System.Exception innerException = null, params object[] args)
        {
            _publications.ErrorPublication.Raise(source, errorType, messageKey, innerException, args);
        }

        /// <summary>
        /// Raises the prepare progress. 
        /// </summary>
        /// <param name="name">The name. </param>
        public void RaisePrepareProgress(string name)
        {
            // These helpers raise the event regardless of the showProgress flag given to Prepare.
            _publications.ProgressPublication.Raise(this, 0, 0, 0, "progress.prepare", name);
        }

        /// <summary>
        /// Raises the progress event.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="current">The current.</param>
        /// <param name="total">The total.</param>
        public void RaiseProgressEvent(string name, int current, int total)
        {
            _publications.ProgressPublication.Raise(this, current, 0, total, "progress.updating", name);
        }

        /// <summary>
        /// Raises the progress end.
        /// </summary>
        /// <param name="name">Name.</param>
        public void RaiseProgressEnd(string name)
        {
            _publications.ProgressPublication.Raise(this, 0, 0, 0, "progress.complete", name);
        }


    }
}
