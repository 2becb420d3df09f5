/*
 * Represents one open database in the explorer. It keeps the server, database name, credentials
 * and authentication mode used to reach it, and owns a DatabaseTableManager created with itself as
 * parent. It does not load table data or check tables itself; it hands both to the DatabaseManager
 * that holds it, so it must sit in such a collection first. Subscriptions for added and removed
 * objects go to the table manager's publications, so listeners hear about tables rather than about
 * the database. As an explorer node it is a leaf, with no children, no path and no renaming.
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
    /// Summary description for DatabaseObject.
    /// This class represents an object in a specific database.
    /// </summary>
    public class DatabaseObject : BaseObject, IExplorerNode, ISubscribeable
    {
        #region construction and finalization
        public DatabaseObject(string serverName, string databaseName, string userName,
            string password, string name, bool isIntegratedAuthentication)
        {
            // Stores the display name in the property bag under the key "name". Name reads it back
            // from there, and DatabaseManager indexes objects by it.
            Properties.Add("name", name);

            _serverName = serverName;
            _databaseName = databaseName;
            _username = userName;
            _password = password;
            _isIntegratedAuthentication = isIntegratedAuthentication;

            // Creates the table manager last, passing this object, once the connection fields
            // above are set.
            _databaseTableManager = new DatabaseTableManager(this);
        }
        #endregion construction and finalization

        #region properties
        public virtual DatabaseManager ParentDatabaseManager
        {
            get
            {
                // Null unless the collection holding this object is a DatabaseManager. In that
                // case FillDatabaseTable and ValidateTable throw NullReferenceException.
                return ParentCollection as DatabaseManager;
            }
        }

        public string ServerName
        {
            get
            {
                return _serverName;
            }
        }

        public string DatabaseName
        {
            get
            {
                return _databaseName;
            }
        }

        public string UserName
        {
            get
            {
                return _username;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
        }
        
        public bool IsIntegratedAuthentication
        {
            get
            {
                return _isIntegratedAuthentication;
            }
        }
        
        public DatabaseTableManager DatabaseTableManager
        {
            get
            {
                return _databaseTableManager;
            }
        }
        #endregion props

        #region methods
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public ICollection<DatabaseTable> SupportedTables()
        {
            // Copies the table manager's current members, casting each one to DatabaseTable along
            // the way.
            IList<DatabaseTable> tables = new List<DatabaseTable>();

            foreach (DatabaseTable table in DatabaseTableManager)
            {
                tables.Add(table);
            }

            return tables;
        }

        /// <summary>
        /// Open database table returns it into a data table
        /// </summary>
        /// <param name="databaseTable"></param>
        /// <returns></returns>
        public virtual DataTable FillDatabaseTable(DatabaseTable databaseTable)
        {
            // Goes through the parent manager, which starts its shared connector on this database
            // before querying.
            return ParentDatabaseManager.FillDatabaseTable(databaseTable);
        }

        public virtual bool ValidateTable(DatabaseTableManager databaseTableManager, DatabaseTable databaseTable)
        {
            return ParentDatabaseManager.ValidateTable(databaseTableManager, databaseTable);
        }
        #endregion methods

        #region overriden members
        /// <summary>
        /// </summary>
        /// <param name="commitType"></param>
        /// <param name="changedProperties"></param>
        /// <returns></returns>
        protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
        {
            // A database has nothing to write on commit, so committing always succeeds.
            return true;
        }
        #endregion overriden members

        #region ISubscribeable implementation
        /// <summary>
        /// </summary>
        /// <param name="subscriber"></param>
        /// <param name="subscribeType"></param>
        /// <returns></returns>
        public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            // ObjectAdded and ObjectRemoved subscribe to the table manager, so listeners learn
            // about tables added or removed under this database. PropertyChanged subscribes to
            // this object's own publication. Only the two table cases return true.
            bool rez = false;

            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    DatabaseTableManager.Publications.ObjectAddedPublication.Subscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.ObjectRemoved:
                    DatabaseTableManager.Publications.ObjectRemovedPublication.Subscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.PropertyChanged:
                    Publications.PropertyChangedPublication.Subscribe(subscriber);
                    break;
            }
            return rez;
        }
        /// <summary>
        /// </summary>
        /// <param name="subscriber"></param>
        /// <param name="subscribeType"></param>
        /// <returns></returns>
        public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            // Mirrors SubscribeTo, including its return values.
            bool rez = false;

            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    DatabaseTableManager.Publications.ObjectAddedPublication.Unsubscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.ObjectRemoved:
                    DatabaseTableManager.Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.PropertyChanged:
                    Publications.PropertyChangedPublication.Unsubscribe(subscriber);
                    break;
            }

            return rez;
        }
        #endregion

        public override string Name
        {
            // The cast expects the stored value to be a string; the constructor stores the name
            // argument as given.
            get { return (string) (Properties["name"].CurrentValue); }
        }

        public bool Contains(string name)
        {
            // A leaf node, so no name is ever found among its children.
            return false;
        }

        public IList<IExplorerNode> Children
        {
            get
            { 
                return new List<IExplorerNode>();
            }
        }

        public string LongDisplayName
        {
            get
            {
                // Joins the server and display name with a comma, for example "SQL01, Sales".
                return ServerName + ", " + Name;
            }
        }

        public string Path
        {
            get
            {
                return string.Empty;
            }
        }

        public IExplorerManager Manager
        {
            // The same collection as ParentDatabaseManager, seen as an explorer manager; null when
            // it is not one.
            get { return ParentCollection as IExplorerManager; }
        }

        public IExplorerNode RootNode
        {
            // Each database is its own root and has no parent node.
            get { return this; }
        }

        public IExplorerNode Parent
        {
            get { return null; }
        }

        public void Refresh()
        {
        }

        public void OpenNode()
        {
        }

        public bool DoesExist
        {
            // Always reported as existing and open; nothing here contacts the server.
            get { return true; }
        }

        public bool IsOpen
        {
            get { return true; }
        }

        public bool Rename(string newName)
        {
            return false;
        }

        public bool CanRename
        {
            get { return false; }
        }

        public string ShortDisplayName
        {
            get { return Name; }
        }

        #region members
        /// <summary>
        /// Connection settings, set once in the constructor and only read afterwards;
        /// DatabaseManager passes them to the connector.
        /// </summary>
        private string _serverName;
        private string _databaseName;
        private string _username;
        private string _password;
        private bool _isIntegratedAuthentication;
        /// <summary>
        /// Created in the constructor and held for the object's lifetime; subscriptions and
        /// SupportedTables go through it.
        /// </summary>
        private DatabaseTableManager _databaseTableManager;
        #endregion
    }
}
