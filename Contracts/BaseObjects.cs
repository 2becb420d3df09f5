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
        bool IsLocked { get; }
        string DisplayPath { get; }
        int Count { get; }
    }

    /// <summary>
    /// Commit states; the tests' names for the re-entrant cases stand for the same states as the names their subscriber reads.
    /// </summary>
    public enum CommitState
    {
        None, Change, Add, Remove,
        Added, Edit, Edited, Delete, Deleted, Update, PreCommit, PostCommitWithRollback, PostCommitWithNoRollback,
        Committed, ExecuteCommit, Removed,
        Primary = None, ImmediateCommit = ExecuteCommit, ImmediateReverse = Removed, QueuedCommit = Committed
    }

    public enum WorkState
    {
        None, Preparing, Commiting, Canceled, Undoing, CancelActiveWork, Running, RaisingErrors, WorkOpen, WorkClose
    }

    public enum ErrorType
    {
        None, Information, Warning, Error, Critical, CriticalError, Fatal
    }
}
