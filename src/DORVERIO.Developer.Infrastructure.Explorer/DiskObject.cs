/*
 * Base for nodes of a disk-style explorer tree. Each object stores its name in a "name" property
 * and finds its place through ParentCollection, the owning DiskCollection, and that collection's
 * Parent. Paths, the manager, the root node and ownership are worked out by walking this chain
 * upward, unless an absolute path is set to cut it short. Rename and Delete are forwarded to the
 * parent collection, which runs them as WorkManager jobs. After a committed name change, OnCommit
 * asks the collection to re-key its index. Capability flags such as CanRename and CanDelete
 * default to true, and type flags to false, for subclasses to override.
 */
using System;
using System.Collections.Generic;
using DORVERIO.Developer.Infrastructure.Common;
using System.IO;
using DORVERIO.Developer.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    public abstract class DiskObject : BaseObject
    {
        #region Constructors
        internal DiskObject(string name)
        {
            // The name is kept in the property bag so a rename is staged and committed like any
            // other property change.
            Properties.Add("name", name);
        }
        #endregion

        #region Properties
        #region Name

        public override string Name
        {
            get
            {
                // Returns null if the stored value is not a string.
                return Properties["name"].CurrentValue as string;
            }
        }

        public void EnterName(string newName)
        {
            Properties["name"].Value = newName;
        }

        #endregion

        #region ParentCollection
        public virtual DiskCollection ParentCollection
        {
            get { return base.ParentCollection as DiskCollection; }
        }
        #endregion

        #region Path
        private bool _useAbsolutePath;
        private string _absolutePath;
        public virtual string LocalPath
        {
            get
            {
                string result;
                // With UseAbsolutePath set, AbsolutePath is returned as is and the parent chain is
                // ignored.
                if (_useAbsolutePath)
                {
                    result = _absolutePath;
                }
                else
                {
                    // A root, or an object outside any collection, uses its bare name as its path.
                    if (IsRoot || ParentCollection == null)
                    {
                        result = Name;
                    }
                    else
                    {
                        // Recursive: the collection's LocalPath is its parent object's LocalPath,
                        // so a root at D:\work holding folder src holding a.sql gives
                        // D:\work\src\a.sql.
                        result = System.IO.Path.Combine(ParentCollection.LocalPath, Name);
                    }
                }
                return result;
            }
            set
            {
            }
        }

        public string AbsolutePath
        {
            get
            {
                return _absolutePath;
            }
            set
            {
                _absolutePath = value;
            }
        }

        public bool UseAbsolutePath
        {
            get
            {
                return _useAbsolutePath;
            }
            set
            {
                _useAbsolutePath = value;
            }
        }

        public override string DisplayPath
        {
            get
            {
                string result;
                if (_useAbsolutePath)
                {
                    result = _absolutePath;
                }
                else
                {
                    string prefix = string.Empty;
                    // The prefix is the collection's DisplayPath, which is its parent's
                    // DisplayPath; with no collection the result still starts with a backslash,
                    // e.g. \a.sql.
                    if (ParentCollection != null && ParentCollection.DisplayPath != null)
                    {
                        prefix = ParentCollection.DisplayPath;
                    }
                    // Under a FastRootFolder whose LocalPath is D:\work, a child named a.sql gets
                    // D:\work\a.sql.
                    result = prefix + @"\" + Name;
                }
                return result;
            }
        }

        public string Path
        {
            // Path is DisplayPath; DiskCollection uses it as the index key when keying by path.
            get { return DisplayPath; }
        }
        #endregion

        #region Local Backup Path
        public virtual string LocalBackupPath
        {
            get
            {
                // Needs a parent collection whose parent exists; each level appends its own name
                // to its parent's backup path.
                return ParentCollection.Parent.LocalBackupPath + @"\" + Name;
            }
        }
        #endregion

        #region DoesExist
        /// <summary>
        /// Whether the path denoting this folder exists on the user's machine
        /// </summary>
        public virtual bool DoesExist
        {
            // The base Exists returns false, so DoesExist is false unless a subclass overrides
            // Exists.
            get { return Exists(LocalPath); }
        }
        #endregion

        #region IsRoot
        public virtual bool IsRoot
        {
            get { return false; }
        }
        #endregion

        public virtual bool IsVisible
        {
            get { return true; }
        }

        public virtual bool CanAutoLoseFocus
        {
            get { return true; }
        }

        #region CanRename
        public virtual bool CanRename
        {
            get { return true; }
        }
        #endregion

        #region CanDelete
        public virtual bool CanDelete
        {
            get { return true; }
        }
        #endregion

        #region CanCut

        public virtual bool CanCut
        {
            get { return true; }
        }
        #endregion

        #region CanCopy

        public virtual bool CanCopy
        {
            get { return true; }
        }
        #endregion

        public virtual bool IsDocument
        {
            get { return false; }
        }

        public virtual bool IsFolder
        {
            get { return false; }
        }

        #region LockList

        public virtual ICollection<string> LockedList
        {
            // A new empty list on every call.
            get { return new List<string>(); }
        }
        #endregion

        public virtual bool HasDocuments
        {
            get { return false; }
        }

        #region Manager
        public virtual IExplorerManager Manager
        {
            get
            {
                IExplorerManager result = null;
                // The root answers for itself, which gives null if it does not implement
                // IExplorerManager; other objects recurse through DiskParent, and an object with
                // no parent gets null.
                if (IsRoot)
                {
                    result = this as IExplorerManager;
                }
                else if (DiskParent != null)
                {
                    result = DiskParent.Manager;
                }
                return result;
            }
        }
        #endregion

        #region RootNode
        public virtual IExplorerNode RootNode
        {
            get
            {
                DiskObject check = Parent as DiskObject;
                // Stops one level below the root: the object whose parent is the root, or which
                // has no DiskObject parent, is returned. For root > folder > doc, doc.RootNode is
                // folder.
                if (check == null || check.IsRoot)
                {
                    return this as IExplorerNode;
                }
                else
                {
                    return Parent.RootNode;
                }
            }
        }
        #endregion

        #region Parent
        public IExplorerNode Parent
        {
            get
            {
                IExplorerNode result = null;
                if (ParentCollection != null)
                {
                    // The collection's owner seen as an IExplorerNode, or null if it does not
                    // implement that interface.
                    result = ParentCollection.Parent as IExplorerNode;
                }
                return result;
            }
        }
        #endregion

        #region DiskParent
        protected DiskObject DiskParent
        {
            get
            {
                DiskObject result = null;
                if (ParentCollection != null)
                {
                    // Same owner as Parent but typed as DiskObject; Manager walks up through this.
                    result = ParentCollection.Parent;
                }
                return result;
            }
        }
        #endregion

        #region DirtyDocuments

        public virtual ICollection<IExplorerView> DirtyDocuments
        {
            get { return new List<IExplorerView>(); }
        }

        #endregion
        #endregion

        #region Methods

        #region Refresh

        /// <summary>
        /// Throws NullReferenceException when the object has no parent collection.
        /// </summary>
        public virtual void Refresh()
        {
            // default behaviour is to force a refresh in the containing manager
            ParentCollection.Refresh();
        }

        #endregion

        #region IsOwnedBy

        public virtual bool IsOwnedBy(IExplorerNode owner)
        {
            // Compares references: true when owner is this object or any DiskObject ancestor
            // reached through Parent; the walk returns false at the first parent that is missing
            // or not a DiskObject.
            if (this == owner)
            {
                return true;
            }
            else if (Parent == null)
            {
                return false;
            }
            else
            {
                DiskObject check = Parent as DiskObject;
                if (check != null)
                {
                    return check.IsOwnedBy(owner);
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        #region Rename
        public virtual bool Rename(string newName)
        {
            // Goes through the collection, so the rename is wrapped in a job and the index is
            // updated on commit.
            return ParentCollection.Rename(this, newName);
        }
        #endregion

        #region Delete

        public virtual bool Delete()
        {
            return Delete(false);
        }

        /// <summary>
        /// Delete implementation
        /// </summary>
        /// <param name="force">Whether to check CanDelete</param>
        /// <returns>Whether the delete operation was successful</returns>
        public virtual bool Delete(bool force)
        {
            bool result = false;
            // Without a collection there is nothing to remove from, so the failure is only logged
            // and false is returned.
            if (ParentCollection == null)
            {
                Common.Logging.Logger.Instance.LogError("The disk object with name <" + Name + "> has no parent - can't delete.");
            }
            else
            {
                result = ParentCollection.Delete(this, force);
            }
            return result;
        }
        #endregion

        #region Exists

        public virtual bool Exists(string path)
        {
            return false;
        }
        #endregion

        #region CopyTo

        /// <summary>
        /// By default copying is unsupported: CanCopyTo returns false and CopyTo returns null.
        /// </summary>
        public virtual bool CanCopyTo(IBaseObject obj)
        {
            return false;
        }

        public virtual DiskObject CopyTo(DiskObject obj, bool cut)
        {
            return null;
        }
        #endregion

        #region OnCommit
        protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
        {
            bool handled = true;
            // Returns true for every state; only PostCommitWithRollback does any work.
            switch (commitType)
            {
                case CommitState.PreCommit:
                    break;
                case CommitState.PostCommitWithRollback:
                    if (changedProperties == null) throw new ArgumentNullException("changedProperties");
                    foreach (PropertyItem propertyItem in changedProperties)
                    {
                        // Each changed property named "name" re-keys this object in its parent
                        // collection's index.
                        if (propertyItem.Name == "name")
                        {
                            ParentCollection.UpdateParentIndexOnRename(this);
                        }
                    }
                    break;
                case CommitState.PostCommitWithNoRollback:
                    break;
            }
            return handled;
        }
        #endregion

        #region SubscribeTo

        public virtual bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool result = false;

            // Only PropertyChanged is handled here; any other type returns false, and overrides
            // add more types before falling back to this.
            switch (subscribeType)
            {
                case EPublicationType.PropertyChanged:
                    Publications.PropertyChangedPublication.Subscribe(subscriber);
                    result = true;
                    break;
            }

            return result;
        }

        #endregion

        #region UnsubscribeFrom

        public virtual bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool result = false;

            switch (subscribeType)
            {
                case EPublicationType.PropertyChanged:
                    Publications.PropertyChangedPublication.Unsubscribe(subscriber);
                    result = true;
                    break;
            }

            return result;
        }

        #endregion

        #region LongDisplayName

        public string LongDisplayName
        {
            get { return Path; }
        }

        #endregion

        /// <summary>
        /// Each subclass supplies its underlying disk item.
        /// </summary>
        public abstract IDiskObject Item
        {
            get;
        }

        #endregion
    }
}
