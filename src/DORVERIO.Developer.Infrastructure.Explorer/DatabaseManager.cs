/*
 * Keeps the collection of open databases for the explorer and runs the SQL work behind it.
 * AddDatabase builds a DatabaseObject, tests it through the shared SqlConnector and adds it inside
 * a WorkManager Prepare/Commit pair. OnInsert and OnRemove keep a case-insensitive name index in
 * step with the collection so the string indexer can find databases. One SqlConnector serves every
 * database, so SetupAndTestSqlConnector has to start it on the target database before
 * GetDataAdapter is used, as FillDatabaseTable does. FillDatabaseTable builds a SELECT from a
 * table's owner, name and row limit, loads schema and rows into a DataTable, and reports failures
 * through WorkManager instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;

using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;
using DORVERIO.Developer.Infrastructure.Data.DatabaseAccess;
using BaseCollection = DORVERIO.Developer.Infrastructure.Common.BaseCollection;

namespace DORVERIO.Developer.Infrastructure.Explorer
{
    /// <summary>
    /// Summary description for DatabaseManager.
    /// </summary>
    public class DatabaseManager : BaseCollection, IExplorerManager
    {
        /// <summary>
        /// Set by the constructor and used only by RefreshNavigation, which skips the call when it
        /// is null.
        /// </summary>
        INavigationService _navigationService;

        public DatabaseManager(INavigationService navigationService) {
            _navigationService = navigationService;
        }
        #region properties
        /// <summary>
        /// Every database in this collection shares this connector, and each
        /// SetupAndTestSqlConnector call points it at one database. Dispose releases whatever
        /// instance is held at that time.
        /// </summary>
        public virtual ISqlConnector SqlConnector
        {
            get
            {
                return _sqlConnector;
            }
            set
            {
                _sqlConnector = value;
            }
        }

        /// <summary>
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DatabaseObject this[string name]
        {
            get
            {
                // Looks the name up in the index filled by OnInsert. Keys compare without regard
                // to case, and an unknown name gives null instead of throwing.
                DatabaseObject retObj;
                _indexNameToObject.TryGetValue(name, out retObj);
                return retObj;
            }
        }
        #endregion properties

        #region methods
        /// <summary>
        /// </summary>
        /// <returns></returns>
        public ICollection<string> GetDomains()
        {
            // Asks the connector for servers of type EServerType.All and copies out only their
            // names.
            IList<string> names =  new List<string>();

            ICollection<IServerInfo> servers = SqlConnector.GetSqlServers(EServerType.All);

            foreach (IServerInfo si in servers)
            {
                names.Add(si.Name);
            }

            return names;
        }
        /// <summary>
        /// </summary>
        /// <param name="domainName"></param>
        /// <returns></returns>
        public ICollection<string> GetServers(string domainName)
        {
            IList<string> names = new List<string>();

            // Copies names the same way as GetDomains, but asks the connector with
            // EServerType.None and the given domain name.
            ICollection<IServerInfo> servers = SqlConnector.GetSqlServers(EServerType.None, domainName);

            foreach (IServerInfo si in servers)
            {
                names.Add(si.Name);
            }

            return names;
        }
        /// <summary>
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <param name="isIntegratedAuthentication"></param>
        /// <returns></returns>
        public ICollection<string> GetDatabases(string serverName, string userName, string password, bool isIntegratedAuthentication)
        {
            // No DatabaseObject is created here; the credentials are only handed on to the
            // connector.
            return SqlConnector.GetDatabases(serverName, userName, password, isIntegratedAuthentication);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="databaseName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public ICollection<IDatabaseTableEntry> GetTables(string serverName, string databaseName, string userName, string password, bool isIntegratedAuthentication) 
        {
            // Passes straight through to the connector, the same way as GetDatabases, without
            // touching this collection.
            return SqlConnector.GetTables(serverName, databaseName, userName, password, isIntegratedAuthentication);
        }
        /// <summary>
        /// </summary>
        /// <param name="databaseConnectable"></param>
        /// <returns></returns>
        public DatabaseObject AddDatabase(IDatabaseConnectable databaseConnectable)
        {
            // Records whether the new object was added; while it stays false, the finally block
            // disposes the object.
            bool exitOK = false;
            if (databaseConnectable == null) throw new ArgumentNullException("databaseConnectable");
            //Check for an existing databaseObject with the same database name 
            // NOTE: only one connection to a database at a time is allowed
            foreach (DatabaseObject database in SupportedDatabases())
            {
                // Compares only by DatabaseName, using case-sensitive ordinal equality, and
                // ignores the server. So the same database name on a second server returns the
                // object already held.
                if (database.DatabaseName == databaseConnectable.DatabaseName)
                {
                    // Returns the existing object before Prepare, so a repeat call opens no work
                    // unit.
                    return database;
                }
            }

            // Prepare for Commit.
            WorkManager.Instance.Prepare("job.OpenDatabaseAdd", true);

            // Create a new database with a SQL connector object
            DatabaseObject databaseObject = new DatabaseObject(databaseConnectable.ServerName,
                                                                   databaseConnectable.DatabaseName,
                                                                   databaseConnectable.UserName,
                                                                   databaseConnectable.Password,
                                                                   databaseConnectable.DatabaseName,
                                                                   databaseConnectable.IsIntegratedAuthentication);
            // The constructor's fifth argument is the display name, here the database name again.
            // Name and DatabaseName therefore match, and the name index is keyed by database name.
            try
            {
                // Starts the shared connector on the new database. False covers both a failed
                // start and any exception, which SetupAndTestSqlConnector swallows.
                if (SetupAndTestSqlConnector(databaseObject))
                {
                    // Passes false as the second argument, the same slot FastDocumentManager uses
                    // for its publish flag. OnInsert then records the object in the name index.
                    InternalAddObject(databaseObject, false);
                    exitOK = true;
                }
                else
                {
                    // A database that cannot be started is reported as a warning with the key
                    // DatabaseDoesNotExist and text such as "Sales on SQL01". The method then
                    // returns null.
                    WorkManager.Instance.RaiseError(ErrorType.Warning, databaseObject, "DatabaseDoesNotExist",
                                                    null, databaseObject.DatabaseName + " on " + databaseObject.ServerName);
                }
            }
            finally
            {
                // Commit adding database.
                WorkManager.Instance.Commit();

                // Commit runs on every path after Prepare, including when the add throws. The
                // object is disposed only when it was not added.
                if (!exitOK) databaseObject.Dispose();
            }

            return exitOK ? databaseObject : null;
        }

        /// <summary>
        /// Updates _indexNameToObject before the base insert runs. Dictionary.Add throws
        /// ArgumentException if the name is already indexed, ignoring case, and that stops the
        /// insert.
        /// </summary>
        protected override void OnInsert(int index, object value)
        {
            DatabaseObject dbobj = value as DatabaseObject;

            if (dbobj != null)
            {
                _indexNameToObject.Add(dbobj.Name, dbobj);
            }
            base.OnInsert(index, value);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="database"></param>
        public bool RemoveDatabase(DatabaseObject databaseObject)
        {
            bool rez = false;

            // Only objects found in Children are removed. Null or unknown objects return false
            // without opening a work unit.
            if (databaseObject != null && Children.Contains(databaseObject))
            {
                WorkManager.Instance.Prepare("job.OpenDatabaseRemove");

                // OnRemove drops the object's name from the index as part of this removal.
                InternalRemoveObject(databaseObject);

                rez = true;
                WorkManager.Instance.Commit();
            }
            return rez;
        }
        /// <summary>
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected override void OnRemove(int index, object value)
        {
            DatabaseObject dbobj = value as DatabaseObject;

            if (dbobj != null)
            {
                // Checks before removing, so an object that was never indexed does not cause an
                // error.
                if (_indexNameToObject.ContainsKey(dbobj.Name))
                {
                    _indexNameToObject.Remove(dbobj.Name);
                }
            }

            base.OnRemove(index, value);
        }

        public ICollection<DatabaseObject> SupportedDatabases()
        {
            // Returns a copy of the current members, so later adds or removes do not change the
            // returned list.
            IList<DatabaseObject> databases = new List<DatabaseObject>();

            // The foreach casts each member to DatabaseObject, so any other item type in the
            // collection throws InvalidCastException.
            foreach (DatabaseObject database in this)
            {
                databases.Add(database);
            }

            return databases;
        }

        public virtual bool ValidateTable(DatabaseTableManager databaseTableManager, DatabaseTable databaseTable)
        {
            if (databaseTableManager == null) throw new ArgumentNullException("databaseTableManager");
            if (databaseTable == null) throw new ArgumentNullException("databaseTable");

            // Starts the connector on the parent database before listing its tables. If the start
            // fails, the table counts as invalid.
            try
            {
                if (SetupAndTestSqlConnector(databaseTableManager.ParentDatabaseObject))
                {
                    DatabaseObject db = null;
                    db = databaseTableManager.ParentDatabaseObject;

                    foreach (IDatabaseTableEntry te in SqlConnector.GetTables(db.ServerName, db.DatabaseName, db.UserName, db.Password, db.IsIntegratedAuthentication))
                    {
                        // A table is valid only when both its name and its owner match a listed
                        // entry exactly, including case; dbo.Orders does not match DBO.Orders. Any
                        // exception in this block makes the result false.
                        if (databaseTable.TableName == te.Name && databaseTable.TableOwner == te.Owner)
                            return true;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // Reached when the connector started but no listed entry matched.
            return false;
        }
        public virtual bool SetupAndTestSqlConnector(DatabaseObject databaseObject)
        {
            // A null argument throws, but any failure inside the connector is turned into false.
            if (databaseObject == null) throw new ArgumentNullException("databaseObject");

            try
            {
                // Restarts the shared connector against this database. This sets which database
                // later GetDataAdapter calls query.
                SqlConnector.StartDatabase(databaseObject.ServerName, databaseObject.DatabaseName, databaseObject.UserName, databaseObject.Password, databaseObject.IsIntegratedAuthentication);

                // Success is read from IsDatabaseStarted after the call, not from the start call
                // itself.
                if (SqlConnector.IsDatabaseStarted)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        public DataTable FillDatabaseTable(DatabaseTable databaseTable)
        {
            if (databaseTable == null) throw new ArgumentNullException("databaseTable");
            SqlDataAdapter adapter = null;
            DataSet dataSet = new DataSet();
            // Uses the invariant culture, so string comparison and sorting in the loaded table do
            // not depend on the user's locale.
            dataSet.Locale = CultureInfo.InvariantCulture;
            string queryText;
            DataTable table = null;

            try
            {
                // Points the shared connector at the table's database so the adapter created below
                // queries it.
                SetupAndTestSqlConnector(databaseTable.ParentDatabaseTableManager.ParentDatabaseObject);

                string sourceTable = databaseTable.TableName;

                // A positive RowLimit adds TOP; zero or a negative limit reads every row. For
                // RowLimit 100, owner dbo and table Orders, the query is SELECT TOP 100 * FROM
                // [dbo].[Orders].
                if (databaseTable.RowLimit > 0)
                {
                    queryText = CompileQueryText(databaseTable.TableName, databaseTable.TableOwner, databaseTable.RowLimit);
                }
                else
                {
                    queryText = CompileQueryText(databaseTable.TableName, databaseTable.TableOwner);
                }

                // An empty query means validateTableNameForSqlAttacks rejected the table name.
                // Nothing is queried and null is returned without a warning.
                if (!string.IsNullOrEmpty(queryText))
                {
                    // Use schema table for column meta data
                    adapter = SqlConnector.GetDataAdapter(queryText, CommandType.Text);
                    // With AddWithKey, the loaded schema carries primary keys and column
                    // constraints as well as columns.
                    adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                    // FillSchema and Fill use the same table name, so the rows land in the table
                    // whose schema was just built, which is Tables[0].
                    adapter.FillSchema(dataSet, SchemaType.Source, databaseTable.TableName);

                    adapter.Fill(dataSet, sourceTable);

                    if (dataSet.Tables.Count > 0)
                    {
                        table = dataSet.Tables[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // The SQL DB or other non-network connection problems could
                // cause exceptions buried inside the SQL libraries
                if (SqlConnector != null)
                {
                    // On failure this closes the shared connection and forces a garbage collection
                    // before logging. An OutOfMemoryException gets its own warning naming the
                    // table; other errors are raised with their own message.
                    SqlConnector.CloseConnection();
                }
                GC.Collect();
                Logger.Instance.LogError(ex);
                // Warn user
                if (ex is OutOfMemoryException)
                {
                    WorkManager.Instance.RaiseError(ErrorType.Warning, this, "OutOfMemoryDatabaseRequest", ex, databaseTable.TableName);
                }
                else
                {
                    WorkManager.Instance.RaiseError(ErrorType.Warning, this, ex.Message, ex);
                }
            }
            finally
            {
                if (adapter != null)
                {
                    // Disposes the adapter whether or not the query ran.
                    adapter.Dispose();
                }

                dataSet.Dispose();
            }

            // Null when the name was rejected, when no table came back or when the query failed.
            return table;
        }

        private static string CompileQueryText(string tableName, string tableOwner)
        {
            // Only the table name is checked for quotes and semicolons, but both parts are
            // escaped. For owner dbo and table Orders the result is SELECT * FROM [dbo].[Orders].
            if (validateTableNameForSqlAttacks(tableName))
            {
                return string.Format(CultureInfo.InvariantCulture, "SELECT * FROM [{0}].[{1}]", EscapeIdentifier(tableOwner), EscapeIdentifier(tableName));
            }
            else
            {
                return "";
            }
        }
        private static string CompileQueryText(string tableName, string tableOwner, int rowLimit)
        {
            if (validateTableNameForSqlAttacks(tableName))
            {
                // FillDatabaseTable calls this only with a positive limit. The invariant culture
                // formats it as plain digits.
                return string.Format(CultureInfo.InvariantCulture, "SELECT TOP {0} * FROM [{1}].[{2}]", rowLimit, EscapeIdentifier(tableOwner), EscapeIdentifier(tableName));
            }
            else
            {
                return "";
            }
        }
        private static string EscapeIdentifier(string identifier)
        {
            // Doubles each closing bracket so the name stays inside its [ ] delimiters; a]b
            // becomes a]]b. Null stays null, and Format writes it as an empty name.
            return identifier == null ? null : identifier.Replace("]", "]]");
        }
        private static bool validateTableNameForSqlAttacks(string tableName)
        {
            // Returns false if the name contains a single quote, a double quote or a semicolon. A
            // null name throws NullReferenceException.
            if (tableName.Contains("'") ||
                    tableName.Contains("\"") ||
                    tableName.Contains(";"))
            {
                return false;
            }
            return true;
        }

        #endregion

        #region IExplorerNode nodeimplementation
        public string Name
        {
            get
            {
                // A fixed caption, also returned by GroupCaption.
                return "Open tables";
            }
        }

        public IList<IExplorerNode> Children
        {
            get
            {
                // Built again from InnerList on every access, so edits to the returned list do not
                // change the collection.
                IList<IExplorerNode> retList = new List<IExplorerNode>();

                foreach (DatabaseObject dbobject in InnerList)
                {
                    retList.Add(dbobject);
                }
                return retList;
            }
        }

        public bool Contains(string name)
        {
            // Matches by DatabaseName with case-sensitive equality, unlike the indexer, whose
            // lookup ignores case.
            foreach (DatabaseObject database in SupportedDatabases())
            {
                if (database.DatabaseName == name)
                {
                    return true;
                }
            }

            return false;
        }

        public IExplorerNode NodeFromPath(string path)
        {
            // Path lookup is not supported here and always yields null.
            return null;
        }
        #endregion

        #region IExplorerManager implementation

        public bool ShowTabsOverride
        {
            get
            {
                return false;
            }
        }

        public virtual bool CanAutoLoseFocus
        {
            get { return true; }
        }

        public bool CanShareWith(IExplorerManager manager)
        {
            // Never shares with another manager. The members below also fix the view: no extra
            // panel or controls, lines shown, and no alphabetic sort.
            return false;
        }

        public IExplorer SelectableObject(IExplorer objectToSelect)
        {
            return objectToSelect;
        }

        public bool SortAlphabetically
        {
            get
            {
                return false;
            }
        }

        public bool ShowExtraInfoPanel
        {
            get
            {
                return false;
            }
        }

        public bool ShowLines
        {
            get { return true; }
        }


        public System.Collections.Generic.ICollection<Control> ExtraControls
        {
            get { return null; }
        }

        #endregion

        #region ITemporaryManager implementation

        public IDocument CreateTemporaryDocument(bool canCloseFromMenu, string name, string suffix)
        {
            // Temporary documents are not supported by this manager, so callers get
            // NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion

        #region IDocumentManager implementation
        public void RefreshNavigation()
        {
            // Skipped when no navigation service was passed to the constructor.
            if (_navigationService != null)
            {
                _navigationService.Refresh();
            }
        }
        #endregion

        #region IControlManager Members

        public void SetFocus()
        {
        }

        #endregion

        #region IContextual implementation

        public IContextService ContextService
        {
            get { return null; }
        }

        #endregion

        #region ISubscribeable implementation

        public bool SubscribeTo(ISubscriber subscriber, EPublicationType subscribeType)
        {
            // Only ObjectAdded and ObjectRemoved are wired to this collection's publications, and
            // only they return true. PropertyChanged and any other type return false without
            // subscribing.
            bool rez = false;

            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    Publications.ObjectAddedPublication.Subscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.ObjectRemoved:
                    Publications.ObjectRemovedPublication.Subscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.PropertyChanged:
                    break;
            }
            return rez;
        }

        public bool UnsubscribeFrom(ISubscriber subscriber, EPublicationType subscribeType)
        {
            // Mirrors SubscribeTo; only the two collection publications can be left.
            bool rez = false;

            switch (subscribeType)
            {
                case EPublicationType.ObjectAdded:
                    Publications.ObjectAddedPublication.Unsubscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.ObjectRemoved:
                    Publications.ObjectRemovedPublication.Unsubscribe(subscriber);
                    rez = true;
                    break;
                case EPublicationType.PropertyChanged:
                    break;
            }
            return rez;
        }

        #endregion

        public EControlManagerType ControlManagerType
        {
            get { return EControlManagerType.Database; }
        }

        public string GroupCaption
        {
            get { return Name; }
        }

        #region members

        /// <summary>
        /// Name-to-object index kept by OnInsert and OnRemove. Keys compare ordinally without
        /// regard to case, so Sales and SALES are the same key.
        /// </summary>
        private Dictionary<string, DatabaseObject> _indexNameToObject = new Dictionary<string, DatabaseObject>(System.StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Created together with the manager and shared by every database in it; Dispose disposes
        /// it and clears it.
        /// </summary>
        private ISqlConnector _sqlConnector = new SqlConnector();
        /// <summary>
        /// Stops the connector from being disposed twice when Dispose is called more than once.
        /// </summary>
        private bool disposed_;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (!disposed_)
            {
                disposed_ = true;

                if (disposing)
                {
                    if (_sqlConnector != null)
                    {
                        // Disposed only on the explicit path, when disposing is true. The field is
                        // then cleared, so a later access sees null.
                        _sqlConnector.Dispose();
                        _sqlConnector = null;
                    }
                }
            }

            base.Dispose(disposing);
        }

        #region empty IBaseObject implementation
        /// <summary>
        /// The IBaseObject members below are fixed: no parent collection, commit state None, and a
        /// commit that always succeeds.
        /// </summary>
        public IBaseCollection ParentCollection
        {
            get
            {
                return null;
            }
            set
            {
                //nothing
            }
        }

        public CommitState CurrentCommitState
        {
            get
            {
                return CommitState.None;
            }
            set
            {
            }
        }

        public bool CommitChanges()
        {
            return true;
        }

        public void UndoChanges()
        {
        }
        #endregion
    }
}
