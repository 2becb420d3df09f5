using System.Collections.Generic;

namespace DORVERIO.Developer.Common
{
    public interface IBaseObject
    {
        string Name { get; }
        IBaseCollection ParentCollection { get; set; }
        CommitState CurrentCommitState { get; set; }
        bool CommitChanges();
        void UndoChanges();
        bool IsLocked { get; }
        string DisplayPath { get; }
    }

    public interface IBaseCollection
    {
        IBaseObject Parent { get; }
        IPublicationManagerCollection Publications { get; }
        ICollection<IBaseObject> AddingObjects { get; }
        List<IBaseObject> RemovingObjects { get; }
        void InternalCommitObject(IBaseObject obj);
        void InternalUndoObject(IBaseObject obj);
    }

    /// <summary>
    /// Commit states. BaseObject sets Add, Change and Remove; the explorer objects read them under their own names
    /// (Added, Edit/Edited/Update, Delete/Deleted), and the tests' names for the re-entrant cases stand for the names their subscriber reads.
    /// </summary>
    public enum CommitState
    {
        None, Change, Add, Remove,
        PreCommit, PostCommitWithRollback, PostCommitWithNoRollback,
        Committed, ExecuteCommit, Removed,
        Added = Add, Edit = Change, Edited = Change, Update = Change, Delete = Remove, Deleted = Remove,
        Primary = None, ImmediateCommit = ExecuteCommit, ImmediateReverse = Removed, QueuedCommit = Committed
    }

    /// <summary>
    /// The work manager's states; the progress handler reads the preparing and committing states as WorkOpen and WorkClose,
    /// and a running Diamond job reads the cancelled state as CancelActiveWork.
    /// </summary>
    public enum WorkState
    {
        None, Preparing, Commiting, Canceled, Undoing, Running, RaisingErrors,
        WorkOpen = Preparing, WorkClose = Commiting, CancelActiveWork = Canceled
    }

    public enum ErrorType
    {
        None, Information, Warning, Error, Critical, CriticalError, Fatal
    }
}
