/*
 * Represents one table of an open database, identified by table name and owner and optionally
 * capped by a row limit. Its rows are loaded once and cached. When a commit of type Added reaches
 * OnCommit, OpenTable asks the parent DatabaseTableManager to fill a DataTable and keeps the
 * result. Manager, Parent and LongDisplayName walk up from the table manager to the database and
 * its collection, so the table must sit in a DatabaseTableManager whose parent is a database
 * object. Most explorer-view members give fixed answers: no renaming, no restoring, never dirty
 * and no children.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Summary description for DatabaseTable.
    /// </summary>
    public class DatabaseTable : BaseObject, IExplorerView 
    {
        #region construction and finalization
        public DatabaseTable(string tableName, string tableOwner)
        {
            _tableName = tableName;
            _tableOwner = tableOwner;
        }

        /// <summary>
        /// DatabaseManager.FillDatabaseTable reads this limit; zero or a negative value means all
        /// rows.
        /// </summary>
        public DatabaseTable(string tableName, string tableOwner, int rowLimit)
            : this(tableName, tableOwner)
        {
            RowLimit = rowLimit;
        }

        #endregion construction and finalization

        #region properties
        /// <summary>
        /// 
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Set after the first fill has run, even if that fill produced no table.
                return _isOpen;
            }
        }
        /// <summary>
        /// </summary>
        public DatabaseTableManager ParentDatabaseTableManager
        {
            get
            {
                // A hard cast: null while the table is in no collection, and InvalidCastException
                // if the collection is another type.
                return (DatabaseTableManager)ParentCollection;
            }
        }
        /// <summary>
        /// </summary>
        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
        }
        /// <summary>
        /// </summary>
        public string TableName
        {
            get
            {
                return _tableName;
            }
        }
        public string TableOwner
        {
            get
            {
                return _tableOwner;
            }
        }
        /// <summary>
        /// </summary>
        public int RowLimit
        {
            // Read only when the table is filled. Changing it after a successful fill has no
            // effect, because OpenTable returns the cached table.
            get
            {
                return _rowLimit;
            }
            set
            {
                _rowLimit = value;
            }
        }
        #endregion properties

        #region internal 
        /// <summary>
        /// </summary>
        /// <returns></returns>
        private DataTable OpenTable()
        {
            // The first call fills and caches; later calls return the cached table without
            // querying again. If the fill yields null, _dataTable stays null and the next call
            // queries again, while IsOpen is already true.
            if (_dataTable == null)
            {
                //Get the new Table
                _dataTable = ParentDatabaseTableManager.FillDatabaseTable(this);
                _isOpen = true;

                return _dataTable;
            }
            else
            {
                return _dataTable;
            }
        }
        #endregion internal

        #region overriden BaseObject
        /// <summary>
        /// </summary>
        /// <param name="commitType"></param>
        /// <param name="changedProperties"></param>
        /// <returns></returns>
        protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
        {
            // Logs each commit with its commit type and table name.
            Infrastructure.Common.Logging.Logger.Instance.Debug("INFO Committing: " + commitType.ToString() + " / " + TableName);
            bool exitOK = true;

            switch (commitType)
            {
                case CommitState.Added:
                    // A failed fill is ignored so the commit still succeeds; the table then stays
                    // unloaded until OpenTable runs again.
                    try
                    {
                        // This will cause it to open the table since we just added it, usually.
                        OpenTable();
                    }
                    catch { }
                    break;
                case CommitState.Deleted:
                    break;
                case CommitState.Edited:
                    break;
                case CommitState.None:
                    // Nothing to do in this case.
                    break;
                default:
                    break;
            }

            // Always true, since no branch sets it to false.
            return exitOK;
        }
        #endregion overriden BaseObject

        // Overridden Interface Default Implementation
        #region IExplorerNode Implementation
        public bool IsOwnedBy(IExplorerNode node)
        {
            // Never reports being owned by another node.
            return false;
        }
        #endregion

        #region ITrackable implementation
        /// <summary>
        /// Change tracking does nothing here: the table is never dirty, and MakeDirty and MakeClean
        /// change nothing.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return false;
            }
        }

        public void MakeDirty()
        {
        }
        public void MakeClean()
        {
        }
        #endregion ITrackable nothing to do is default

        #region IExplorerView overrides

        public bool CanRestore
        {
            get { return false; }
        }

        public bool Close()
        {
            // Closing always succeeds and leaves the cached DataTable in place.
            return true;
        }

        public bool IsReadOnly
        {
            // Only stored here; nothing in this class reads it.
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        public bool CanCloseFromMenu
        {
            get { return true; }
        }

        public string Path
        {
            get { return ""; }
        }

        public IExplorerManager Manager
        {
            // Goes two levels up: the table manager's parent, then that parent's collection, cast
            // to an explorer manager. It throws if the table has no manager or the manager has no
            // parent.
            get { return ParentDatabaseTableManager.Parent.ParentCollection as IExplorerManager; }
        }

        public IExplorerNode RootNode
        {
            // Uses the database node above the table as the root, because tables sit one level
            // below it.
            get { return Parent; }
        }

        public IExplorerNode Parent
        {
            get
            {
                // Null if the table manager's parent is not an explorer node.
                return ParentDatabaseTableManager.Parent as IExplorerNode;
            }
        }

        public bool DoesExist
        {
            get { return true; }
        }

        public void Refresh()
        {
        }

        public void OpenNode()
        {
        }

        public bool CanRename
        {
            get { return false; }
        }

        public bool Rename(string newName)
        {
            return false;
        }

        public string LongDisplayName
        {
            get 
            {
                // Shows the database's server and name, not the table; every table in one database
                // shows, for example, "SQL01, Sales".
                return ParentDatabaseTableManager.ParentDatabaseObject.ServerName + ", " + ParentDatabaseTableManager.ParentDatabaseObject.Name;
            }
        }

        public string ShortDisplayName
        {
            get { return Name; }
        }

        public bool MustRefreshOnNextSelect
        {
            get 
            { 
                // Selecting the table again never forces a refresh, and the setter ignores its
                // value.
                return false; 
            }
            set 
            {
                // nothing
            }
        }
        #endregion

        #region ISubscribeable implementation

        public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            bool rez = false;

            // ObjectAdded and ObjectRemoved report success without registering anyone; only
            // PropertyChanged actually subscribes. Any other type returns false.
            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    rez = true;
                    break;
                case EPublicationType.ObjectRemoved:
                    rez = true;
                    break;
                case EPublicationType.PropertyChanged:
                    Publications.PropertyChangedPublication.Subscribe(subscriber);
                    rez = true;
                    break;
            }
            return rez;
        }

        public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            // Mirrors SubscribeTo: only PropertyChanged touches a publication.
            bool rez = false;

            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    rez = true;
                    break;
                case EPublicationType.ObjectRemoved:
                    rez = true;
                    break;
                case EPublicationType.PropertyChanged:
                    Publications.PropertyChangedPublication.Unsubscribe(subscriber);
                    rez = true;
                    break;
            }

            return rez;
        }
        #endregion

        public override string Name
        {
            // The explorer name is the bare table name, without the owner.
            get { return TableName; }
        }

        public bool Contains(string name)
        {
            return false;
        }

        public IList<IExplorerNode> Children
        {
            get
            {
                // this node has no children. return an empty list.
                return new List<IExplorerNode>();
            }
        }

        #region members
        /// <summary>
        /// OpenTable sets _isOpen and _dataTable together, and _dataTable holds the cached result.
        /// </summary>
        private bool _isOpen;
        private bool _isReadOnly;
        private DataTable _dataTable;
        /// <summary>
        /// Zero by default, which means no row limit.
        /// </summary>
        private int _rowLimit;
        /// <summary>
        /// Default to empty strings, but the constructor overwrites both with whatever it is given,
        /// null included.
        /// </summary>
        private readonly string _tableName = "";
        private readonly string _tableOwner = "";
        #endregion
    }
}
