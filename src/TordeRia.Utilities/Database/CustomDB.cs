namespace TordeRia.Utilities.Database
{
    using System.Data;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Logging;
    using System.Text;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data.Odbc;
    using System.Data.OleDb;
    using System.Globalization;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// Base Class for Database Access
    /// </summary>
    public class CustomDB : DisposableObject
    {
        private const string DefaultProviderName = "SqlClient";
        private const string DefaultTypeNameField = "DATA_TYPE";
        private const string OdbcClient = "Odbc";
        private const string OdbcTypeNameField = "TYPE_NAME";
        private const string MySQLClient = "MySql.Data.MySqlClient";
        private const string MySQLClientAssembly = "MySql.Data.dll";
        /// <summary>
        /// Timeout Control
        /// </summary>
        private int timeout_ = 30; // Default Value 30 seconds
        /// <summary>
        /// Timeout Control
        /// </summary>
        /// <value>Timeout in seconds.</value>
        public int Timeout { get { return timeout_; } }
        /// <summary>
        /// Connection String for the Database
        /// </summary>
        private string connectionString_;
        /// <summary>
        /// Name of the schema column that holds the provider specific type name
        /// </summary>
        private string providerSpecificTypeNameField_;

        /// <summary>
        /// Name of the schema column that holds the provider specific type name
        /// </summary>
        /// <value>The provider specific type name field.</value>
        internal string ProviderSpecificTypeNameField { get { return providerSpecificTypeNameField_; } }

        /// <summary>
        /// Holds a cache of all the tables that are already in the database
        /// </summary>
        private Dictionary<string, TableData> tables_ = new Dictionary<string, TableData>();
        /// <summary>
        /// Stores the time the table schema cache was cleared last
        /// </summary>
        private DateTime timeTablesCleared_ = DateTime.Now;

        /// <summary>
        /// Holds the DataProviderFactory for the current provider
        /// </summary>
        private DbProviderFactory factory_;
        /// <summary>
        /// Holds the Command Builder for the current provider
        /// </summary>
        private DbCommandBuilder commandBuilder_;
        /// <summary>
        /// Holds the name of the data provider.
        /// </summary>
        string provider_;
        /// <summary>
        /// Holds the format of simulated parameter names.
        /// </summary>
        string parameterFormat_;
        /// <summary>
        /// Holds the name of the table collection returned by GetSchema()
        /// </summary>
        string tablesCollectionName_;
        /// <summary>
        /// Holds the name of the columns collection returned by GetSchema()
        /// </summary>
        string columnsCollectionName_;
        /// <summary>
        /// Holds a reference to the method that will return the CommonDataType for the current ProviderSpecificType
        /// </summary>
        private SupportedTypeForProviderSpecificTypeCallback supportedTypeForProviderSpecificTypeMethod_;
        /// <summary>
        /// Holds the current provider specific DataTypes.
        /// </summary>
        private IDictionary<string, DataTypeSchema> providerSpecificDataTypes_ = new Dictionary<string, DataTypeSchema>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Holds the current supported datatypes
        /// </summary>
        private IDictionary<SupportedDataType, DataTypeSchema> supportedDataTypes = new Dictionary<SupportedDataType, DataTypeSchema>();
        /// <summary>
        /// Holds a restrictions array for the tables collection
        /// </summary>
        private string[] tablesCollectionRestrictions_;
        /// <summary>
        /// Holds a restrictions array for the columns collection
        /// </summary>
        private string[] columnsCollectionRestrictions_;
        /// <summary>
        /// Holds the separator for qualified names
        /// </summary>
        private string schemaSeparator_;
        /// <summary>
        /// Logging object
        /// </summary>
        private IActionsLog log_;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomDB"/> class.
        /// </summary>
        /// <param name="log">The log.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="dbName">Name of the db.</param>
        /// <param name="userName">Name of the user.</param>
        /// <param name="password">The password.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="extendedProperties">The extended properties.</param>
        public CustomDB(IActionsLog log, string provider, string serverName, string dbName, string userName, string password, string timeout, string extendedProperties)
        {
            log_ = log.GetLogger("DB");
            provider_ = provider;

            // An empty provider falls back to SqlClient. Names without a dot get "System.Data."
            // prepended below, so "OleDb" becomes "System.Data.OleDb", while
            // "MySql.Data.MySqlClient" is used as is.
            if (string.IsNullOrEmpty(provider_))
                provider_ = DefaultProviderName;

            // Compares the raw argument ignoring case, then stores the exact constant so the
            // switches below, which compare ordinally, match it.
            if (MySQLClient.Equals(provider, StringComparison.OrdinalIgnoreCase))
            {
                provider_ = MySQLClient;
                try
                {
                    factory_ = DbProviderFactories.GetFactory(provider_);
                }
                catch
                {
                    // May not be installed, try to install it
                    InstallAndMySQLAssembly(log_);
                    // If the installation did not help, this second lookup throws out of the
                    // constructor.
                    factory_ = DbProviderFactories.GetFactory(provider_);
                }
            }
            else
                factory_ = provider_.IndexOf('.') >= 0 ? DbProviderFactories.GetFactory(provider_) : DbProviderFactories.GetFactory("System.Data." + provider_);

            DbConnectionStringBuilder csb = factory_.CreateConnectionStringBuilder();

            // Parsed first so the explicit keys added below overwrite any key of the same name
            // given here.
            if (!string.IsNullOrEmpty(extendedProperties))
                csb.ConnectionString = extendedProperties;

            // Must run before the switch, which writes timeout_ into the connection string. A
            // non-numeric value throws FormatException, and null or empty keeps 30 seconds.
            if (!string.IsNullOrEmpty(timeout))
                timeout_ = int.Parse(timeout, CultureInfo.InvariantCulture);

            // The string switch is exact. Only a provider_ of exactly "Odbc" takes the ODBC
            // branch, and every value other than the MySQL constant builds SqlClient-style keys.
            switch (provider_)
            {
                case OdbcClient:
                    // For ODBC the database name is used as the DSN, and serverName is not
                    // applied.
                    if (!string.IsNullOrEmpty(dbName)) csb.Add("DSN", dbName);
                    if (!string.IsNullOrEmpty(userName))	 csb.Add("UID", userName);
                    if (!string.IsNullOrEmpty(password)) csb.Add("PWD", password);

                    // This format has no {0}, so every ODBC parameter is named "?" and bound by
                    // position. Parameter arrays must follow the order of the markers in the SQL.
                    parameterFormat_ = "?";
                    tablesCollectionName_ = OdbcMetaDataCollectionNames.Tables;
                    // Three restriction slots, and FindTable writes the table name into slot 2.
                    tablesCollectionRestrictions_ = new string[] { null, null, null };
                    columnsCollectionName_ = OdbcMetaDataCollectionNames.Columns;
                    columnsCollectionRestrictions_ = new string[] { null, null, null };
                    supportedTypeForProviderSpecificTypeMethod_ = OdbcDbTypeToDbType;
                    providerSpecificTypeNameField_ = OdbcTypeNameField;
                    break;
                case MySQLClient:
                    csb.Add("Connect Timeout", timeout_);
                    if (!string.IsNullOrEmpty(dbName)) csb.Add("Initial Catalog", dbName);
                    if (!string.IsNullOrEmpty(serverName)) csb.Add("Server", serverName);
                    if (!string.IsNullOrEmpty(userName)) csb.Add("User ID", userName);
                    if (!string.IsNullOrEmpty(password)) csb.Add("Password", password);
                    // Parameters are named by index, so index 3 gives "@Par3".
                    parameterFormat_ = "@Par{0}";
                    tablesCollectionName_ = SqlClientMetaDataCollectionNames.Tables;
                    // The fourth restriction limits the tables collection to base tables, so views
                    // are not found.
                    tablesCollectionRestrictions_ = new string[] { null, null, null, "BASE TABLE" };
                    columnsCollectionName_ = SqlClientMetaDataCollectionNames.Columns;
                    columnsCollectionRestrictions_ = new string[] { null, null, null };
                    supportedTypeForProviderSpecificTypeMethod_ = MySqlDbTypeToDbType;
                    providerSpecificTypeNameField_ = DefaultTypeNameField;
                    break;
                default:
                    csb.Add("Persist Security Info", false);
                    csb.Add("Connect Timeout", timeout_);
                    if (!string.IsNullOrEmpty(dbName)) csb.Add("Initial Catalog", dbName);
                    if (!string.IsNullOrEmpty(serverName)) csb.Add("Server", serverName);
                    if (!string.IsNullOrEmpty(userName))	 csb.Add("User ID", userName);
                    if (!string.IsNullOrEmpty(password)) csb.Add("Password", password);
                    parameterFormat_ = "@Par{0}";
                    tablesCollectionName_ = SqlClientMetaDataCollectionNames.Tables;
                    tablesCollectionRestrictions_ = new string[] { null, null, null, "BASE TABLE" };
                    columnsCollectionName_ = SqlClientMetaDataCollectionNames.Columns;
                    columnsCollectionRestrictions_ = new string[] { null, null, null };
                    supportedTypeForProviderSpecificTypeMethod_ = SqlDbTypeToDbType;
                    providerSpecificTypeNameField_ = DefaultTypeNameField;
                    break;
            }

            // The connection string is fixed here, and every connection created later uses this
            // value.
            connectionString_ = csb.ConnectionString;

            commandBuilder_ = factory_.CreateCommandBuilder();
            switch (provider_)
            {
                case OdbcClient:
                    DbConnection db = null;
                    // db is passed by ref so a failed attempt's connection reaches ClearPool.
                    Retry(ref db, delegate
                    {
                        db = CreateConnection();
                        try
                        {
                            db.Open();
                            // The driver wraps the probe name in its quote marks, so "[y]" yields
                            // prefix "[" and suffix "]". Only the first and last characters are
                            // kept.
                            string quotemarks = ((OdbcCommandBuilder)commandBuilder_).QuoteIdentifier("y", (OdbcConnection)db);	// Get Quote marks from ODBC Driver
                            commandBuilder_.QuotePrefix = quotemarks.Substring(0, 1);
                            commandBuilder_.QuoteSuffix = quotemarks.Substring(quotemarks.Length - 1);
                        }
                        finally
                        {
                            if (db != null)
                                db.Dispose();
                        }
                    });
                    break;
            }

            // must do this now because GetSchema() may create a new connection
            schemaSeparator_ = commandBuilder_.SchemaSeparator;

            // Load the provider data types
            FillSchemaTypes();
        }

        /// <summary>
        /// Returns a copy of the columns collection restrictions.
        /// </summary>
        /// <returns>The restrictions list.</returns>
        internal string[] GetColumnsCollectionRestrictions()
        {
            // Returns a copy, so a caller writing restriction slots cannot change the array every
            // lookup shares.
            return this.columnsCollectionRestrictions_.Clone() as string[];
        }

        /// <summary>
        /// Gets the log.
        /// </summary>
        /// <value>The log.</value>
        public IActionsLog Log
        {
            get { return log_; }
        }

        /// <summary>
        /// Gets the connection string.
        /// </summary>
        /// <value>The connection string.</value>
        protected string ConnectionString
        {
            get { return connectionString_; }
        }

        /// <summary>
        /// Gets the data provider factory.
        /// </summary>
        /// <value>The factory.</value>
        protected DbProviderFactory Factory
        {
            get { return factory_; }
        }

        /// <summary>
        /// Returns the name of the columns collection.
        /// </summary>
        /// <value>The name of the columns collection.</value>
        public string ColumnsCollectionName
        {
            get { return columnsCollectionName_; }
        }

        /// <summary>
        /// Gets the separator for qualified names.
        /// </summary>
        /// <value>The schema separator.</value>
        public string SchemaSeparator
        {
            get { return schemaSeparator_; }
        }

        /// <summary>
        /// Installs the MySQL assembly.
        /// </summary>
        /// <param name="log">The log.</param>
        private static void InstallAndMySQLAssembly(IActionsLog log)
        {
            // Failures are logged, never thrown. The caller's second GetFactory call decides
            // whether the constructor fails.
            log.Write(LogLevel.Warning, "Could not get Provider for {0}, will try to install {1}", MySQLClient, MySQLClientAssembly);
            try
            {
                string installUtilFile = Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "installutil.exe");
                // installutil comes from the running runtime's directory, and MySql.Data.dll is
                // taken from the folder of this assembly.
                string installUtilParms = string.Format(CultureInfo.InvariantCulture, "{0} /i", Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), MySQLClientAssembly));

                using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                {
                    p.StartInfo = new System.Diagnostics.ProcessStartInfo()
                    {
                        FileName = installUtilFile,
                        Arguments = installUtilParms,
                        UseShellExecute = false // Need to set this to false or we can't log the return code.
                    };

                    p.EnableRaisingEvents = true;
                    if (!p.Start())
                        return; // This means an existing process was used rather than a new one

                    // Blocks until installutil exits. Its exit code is not checked.
                    p.WaitForExit();
                }
            }
            catch (Exception e)
            {
                // Log the exception
                log.Write(LogLevel.Error, e, "Unable to load MySQL Assembly");
            }
        }

        /// <summary>
        /// Retrieves all data types supported by the provider from the database.
        /// </summary>
        private void FillSchemaTypes()
        {
            DbConnection db = null;
            Retry(ref db, delegate
            {
                db = CreateConnection();
                try
                {
                    db.Open();
                    using (DataTable dataTypes = db.GetSchema(DbMetaDataCollectionNames.DataTypes))
                    {
                        DataRowCollection rows = dataTypes.Rows;
                        DataColumnCollection columns = dataTypes.Columns;
                        foreach (DataRow row in rows)
                        {
                            DataTypeSchema dataType = new DataTypeSchema(columns, row, supportedTypeForProviderSpecificTypeMethod_);
                            // Only the first row for each provider type name is kept, compared
                            // ignoring case. Entries added by a failed earlier attempt stay in the
                            // dictionaries and are skipped on retry.
                            if (!providerSpecificDataTypes_.ContainsKey(dataType.ProviderTypeName))
                            {
                                providerSpecificDataTypes_.Add(dataType.ProviderTypeName, dataType);
                                // The Add below throws if two provider type names map to the same
                                // supported type, so each supported type must come from one name
                                // only.
                                if (SupportedDataType.NotSupported != dataType.SupportedType)
                                    supportedDataTypes.Add(dataType.SupportedType, dataType);
                            }
                        }
                    }
                }
                finally
                {
                    if (db != null)
                        db.Dispose();
                }
            });
        }

        /// <summary>
        /// Clears a connection pool.
        /// </summary>
        public void ClearPool(DbConnection db)
        {
            // Only SqlClient and OleDb connections release pooled connections here. A null or
            // other connection type falls through untouched.
            switch (provider_)
            {
                case OdbcClient:
                    // ODBC Handles its own pooling
                    break;
                default:
                    // SQL or OLE Provider.
                    SqlConnection sqlConnection = db as SqlConnection;
                    if (sqlConnection != null)
                    {
                        // Clears only the pool for this connection's connection string.
                        SqlConnection.ClearPool(sqlConnection);
                        break;
                    }
                    OleDbConnection oleConnection = db as OleDbConnection;
                    if (oleConnection != null)
                    {
                        OleDbConnection.ReleaseObjectPool();
                        break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Gets an identifier quoted so it will work in an sql query
        /// </summary>
        /// <param name="identifier">A string with a column name or a table name</param>
        /// <returns>The mode case sensitive – safe version of the presented text</returns>
        protected string QuotedIdentifier(string identifier)
        {
            return commandBuilder_.QuoteIdentifier(identifier);
        }

        /// <summary>
        /// Gets a table name quoted so it will work in an sql query.
        /// </summary>
        /// <param name="tableName">A string with the name of a table</param>
        /// <returns>The mode case sensitive – safe version of the presented text.</returns>
        protected string QuotedTable(string tableName)
        {
            // Can query the database on a cache miss. A table that is found gives its
            // schema-qualified name.
            TableData tableData = FindTable(tableName, false);
            if (tableData != null)
                return tableData.FullName;
            return QuotedIdentifier(tableName);
        }

        /// <summary>
        /// Gets a set of identifier quoted so it will work in an sql query
        /// </summary>
        /// <param name="identifier">An IEnumerable that holds column names or table names</param>
        /// <returns>The mode case sensitive – safe version of the presented set of text</returns>
        protected string QuotedIdentifiers(IEnumerable<string> identifier)
        {
            // Joins with ", ", and empty input gives an empty string. With bracket quoting, "a"
            // and "b" give "[a], [b]".
            StringBuilder sb = new StringBuilder();
            IEnumerator<string> ie = identifier.GetEnumerator();
            if (ie.MoveNext())
            {
                sb.Append(QuotedIdentifier(ie.Current));
                while (ie.MoveNext()) sb.Append(", ").Append(QuotedIdentifier(ie.Current));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the table fields.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>A enumeration of table fields.</returns>
        public IEnumerable<TableField> GetTableFields(string tableName)
        {
            // Runs lazily: the schema lookup happens on the first MoveNext, not when this method
            // is called. An unknown table yields nothing.
            TableData tableData = FindTable(tableName, true);
            if (tableData != null)
                foreach (TableField field in tableData.Fields)
                    yield return field;
        }

        /// <summary>
        /// Gets the table fields.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>A enumeration of strings (field names).</returns>
        public IEnumerable<string> GetTableFieldNames(string tableName)
        {
            foreach (TableField field in GetTableFields(tableName))
                yield return field.Name;
        }

        /// <summary>
        /// Rethrows an exception if the maximum number of retries has been reached.
        /// </summary>
        /// <param name="retryCount">The number of retries executed so far.</param>
        /// <param name="retryTime">The time of the first retry.</param>
        /// <param name="ex">The exception that was thrown.</param>
        /// <exception cref="TordeRiaDBException">Thrown it the maximum number of times has been reached.</exception>
        private int RetryCount(int retryCount, ref long retryTime, Exception ex)
        {
            // Propagate Database Exception if max number of attempts has been reached.
            if (retryCount >= 4)
                throw new TordeRiaDBException(ex);

            // Together with the check above, an action runs at most five times. Failures one to
            // four are retried, and the fifth is wrapped in TordeRiaDBException.
            retryCount++;
            log_.Write(LogLevel.Warning, ex, "DB exception " + retryCount);
            // Waits until Timeout seconds have passed since the previous retry. With Timeout 30
            // and a failed attempt that took 5 seconds, the sleep is 25 seconds. On the first
            // retry retryTime is still 0, so the span is negative and there is no sleep.
            TimeSpan ts = new TimeSpan((long)Timeout * 10000000 - (DateTime.Now.Ticks - retryTime));
            // Sleep blocks the calling thread. Across the four retries this adds up to three full
            // Timeout periods, about 90 seconds with the default 30.
            if (ts > TimeSpan.Zero)
                Thread.Sleep(ts);
            // Taken after the sleep, so the next wait counts from the start of this retry.
            retryTime = DateTime.Now.Ticks;
            return retryCount;
        }

        /// <summary>
        /// Protected method to provide execution resilience.
        /// </summary>
        /// <param name="cmd">Command to retry.</param>
        /// <param name="action">Action being performed.</param>
        protected void Retry(ref DbCommand cmd, RetryAction action)
        {
            int retryCount = 0;
            long retryTime = 0;

            for (; ; )
                try
                {
                    // Any exception from the action counts as a database failure, including ones
                    // from the caller's own code inside it, such as an unknown column name.
                    action();
                    break;
                }
                catch (Exception ex)
                {
                    if (cmd != null)
                    {
                        ClearPool(cmd.Connection);
                        // A DbParameter can belong to only one command's collection. Detaching
                        // them lets the next attempt add the same parameter objects to its new
                        // command.
                        cmd.Parameters.Clear();
                        // A null cmd tells the action to build a fresh command. GetBinaryBlock
                        // relies on this to reopen its reader.
                        cmd = null;
                    }
                    retryCount = RetryCount(retryCount, ref retryTime, ex);
                    continue;
                }
        }

        /// <summary>
        /// Protected method to provide execution resilience.
        /// </summary>
        public void Retry(ref DbConnection db, RetryAction action)
        {
            int retryCount = 0;
            long retryTime = 0;

            for (; ; )
                try
                {
                    action();
                    break;
                }
                catch (Exception ex)
                {
                    // db is passed by ref so this sees the connection the failed attempt created.
                    // It is still null if the action failed before creating one, and ClearPool
                    // then does nothing.
                    ClearPool(db);
                    retryCount = RetryCount(retryCount, ref retryTime, ex);
                    continue;
                }
        }

        /// <summary>
        /// Creates a database command including a database connection.
        /// Client must call ExecuteReader and Close both the DbCommand and DbConnection on the same thread.
        /// </summary>
        /// <param name="noLock">Include NoLock policy.</param>
        /// <returns>Prepared command.</returns>
        private DbCommand DoCreateDbCommand(string sql, bool noLock, params DbParameter[] parameters)
        {
            DbConnection db = CreateConnection();
            DbCommand cmd = CreateCommand(sql, db);

            // The caller owns this open connection through cmd.Connection and must close it.
            db.Open();

            // An explicit null array is accepted and adds no parameters.
            if (parameters != null)
                cmd.Parameters.AddRange(parameters);

            // The isolation level applies to later commands on this same connection. If the
            // statement fails, cmd runs at the connection's default level.
            if (noLock)
                try
                {
                    // Ignore exceptions, in case we can't do it right away, as if there are other connections
                    // using this transaction i.e. a DataReader running and trying to use the Database
                    CreateCommand("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED", db).ExecuteNonQuery();
                }
                catch (Exception)
                {
                }

            return cmd;
        }

        /// <summary>
        /// Creates the D B command.
        /// </summary>
        /// <param name="sql">Statement to execute.</param>
        /// <param name="parameters">Array of parameters to use in the command.</param>
        /// <returns>Database command created.</returns>
        protected DbCommand CreateDBCommand(string sql, params DbParameter[] parameters)
        {
            return DoCreateDbCommand(sql, false, parameters);
        }

        /// <summary>
        /// Creates the D B command with a No-Lock policy.
        /// </summary>
        /// <param name="sql">Register to return.</param>
        /// <param name="parameters">Array of parameters to use in the command.</param>
        /// <returns>Database command created.</returns>
        protected DbCommand CreateDBCommandWithNoLock(string sql, params DbParameter[] parameters)
        {
            return DoCreateDbCommand(sql, true, parameters);
        }

        /// <summary>
        /// Creates the command.
        /// </summary>
        /// <param name="sql">Statement to execute.</param>
        /// <param name="db">Database connection.</param>
        /// <returns>Database command created.</returns>
        protected DbCommand CreateCommand(string sql, DbConnection db)
        {
            DbCommand cmd = Factory.CreateCommand();
            cmd.Connection = db;

            // A null or empty sql leaves CommandText unset for the caller to fill.
            if (!string.IsNullOrEmpty(sql))
                cmd.CommandText = sql;

            return cmd;
        }

        /// <summary>
        /// Creates a database connection.
        /// </summary>
        /// <returns>Database connection created.</returns>
        public DbConnection CreateConnection()
        {
            DbConnection db = Factory.CreateConnection();
            db.ConnectionString = ConnectionString;

            switch (provider_)
            {
                // ODBC gets its timeout on the connection, since its connection string carries no
                // timeout key.
                case OdbcClient:
                    ((OdbcConnection)db).ConnectionTimeout = timeout_;
                    break;
            }

            return db;
        }

        /// <summary>
        /// Creates a new parameter and sets the value.
        /// </summary>
        /// <param name="parameterIndex">Index of the parameter.</param>
        /// <param name="value">Index value.</param>
        /// <returns>A valid IDbDataParameter object dependint on the underlying provider</returns>
        protected DbParameter CreateParameter<T>(int parameterIndex, T value)
        {
            DbParameter par = Factory.CreateParameter();
            // With "@Par{0}", index 2 gives "@Par2". The ODBC format "?" ignores the index.
            par.ParameterName = string.Format(CultureInfo.InvariantCulture, parameterFormat_, parameterIndex);
            if (value == null)
            {
                par.Value = DBNull.Value;
                // DBNull carries no type, so the type comes from T. Nullable types such as int?
                // match no name in DbTypeForSystemType and get String.
                par.DbType = DbTypeForSystemType(typeof(T));
            }
            else
                par.Value = value;

            return par;
        }

        /// <summary>
        /// Creates the data adapter.
        /// </summary>
        /// <param name="sql">Statement to execute.</param>
        /// <param name="db">Database conexion.</param>
        /// <returns>A valid data adapter.</returns>
        public DbDataAdapter CreateDataAdapter(string sql, DbConnection db)
        {
            DbDataAdapter da = Factory.CreateDataAdapter();
            da.SelectCommand = CreateCommand(sql, db);
            return da;
        }

        /// <summary>
        /// Looks for the table description in the TableData cache. Will retrieve schema if not loaded.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="loadFields">if set to <c>true</c> load the fields.</param>
        /// <returns>A valid TableData object or null</returns>
        protected TableData FindTable(string tableName, bool loadFields)
        {
            return FindTable(tableName, loadFields, false);
        }

        /// <summary>
        /// Looks for the table description in the TableData cache. Will retrieve schema if not loaded.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="loadFields">if set to <c>true</c> loads the fields.</param>
        /// <param name="loadConstraints">if set to <c>true</c> load the constraints.</param>
        /// <returns>A valid TableData object or null</returns>
        protected TableData FindTable(string tableName, bool loadFields, bool loadConstraints)
        {
            TableData tableData;
            // The cache entry is created under the lock before it is populated, so concurrent
            // lookups of one name share a TableData. Keys compare case-sensitively, so "Orders"
            // and "orders" are separate entries.
            lock (tables_)
            {
                // Clear cache every hour
                if ((DateTime.Now - timeTablesCleared_).TotalMinutes > 60)
                {
                    // The hour is checked only on a lookup, and all cached tables are dropped
                    // together, not per entry.
                    tables_.Clear();
                    timeTablesCleared_ = DateTime.Now;
                }
                if (!tables_.TryGetValue(tableName, out tableData))
                {
                    tableData = new TableData(Log, tableName);
                    tables_.Add(tableName, tableData);
                }
            }
            if (!tableData.Populated)
            {
                DbConnection db = null;
                Retry(ref db, delegate
                {
                    db = CreateConnection();
                    try
                    {
                        db.Open();
                        // Restrictions Array, the table name goes in the third position.
                        string[] restrictions = tablesCollectionRestrictions_.Clone() as string[];
                        // The template is cloned because it is shared, and this write would
                        // otherwise change it for every lookup.
                        restrictions[2] = tableName;
                        DataTable dt = db.GetSchema(tablesCollectionName_, restrictions);
                        // A missing table is dropped from the cache, so a later lookup asks the
                        // database again instead of reusing the negative answer.
                        if (dt.Rows.Count == 0)
                        {
                            lock (tables_)
                                tables_.Remove(tableName);
                            tableData.FullName = null;
                        }
                        else
                        {
                            tableData.Found = true;
                            // Column 1 of the tables collection holds the schema. With schema
                            // "dbo", separator "." and table Orders, FullName becomes
                            // "dbo.[Orders]" under bracket quoting; the schema part is not quoted.
                            string tableSchema = dt.Rows[0][dt.Columns[1]].ToString();		// Table schema
                            tableData.FullName = !string.IsNullOrEmpty(tableSchema) ? tableSchema + schemaSeparator_ + QuotedIdentifier(tableName) : QuotedIdentifier(tableName);
                            if (loadFields) tableData.LoadFields(this, db);
                            if (loadConstraints) tableData.LoadConstraints(this, db);
                        }
                    }
                    finally
                    {
                        if (db != null)
                            db.Dispose();
                    }
                    // Set only when the attempt gets this far without throwing. A failed attempt
                    // leaves the table unpopulated for the retry.
                    tableData.Populated = true;
                });
            }
            tableData.Wait();
            // Null for tables the schema lookup did not find.
            if (!tableData.Found) return null;
            if (loadFields) tableData.LoadFields(this);
            if (loadConstraints) tableData.LoadConstraints(this);
            return tableData;
        }

        /// <summary>
        /// Forces the next lookup of this name to read the schema again.
        /// </summary>
        public void RemoveTable(string tableName)
        {
            lock (tables_)
                tables_.Remove(tableName);
        }

        /// <summary>
        /// Checks for truncation when setting the value of a parameter
        /// </summary>
        /// <param name="tableName">Name of the table to execute query</param>
        /// <param name="fieldName">Name of the column to look for</param>
        /// <param name="value">Value received to store in field</param>
        protected void CheckTruncate(string tableName, string fieldName, DbParameter value)
        {
            TableData tableData = FindTable(tableName, true);
            // For an unknown table, no truncation check takes place.
            if (tableData == null)
                return;

            tableData.CheckTruncate(fieldName, value);
        }

        /// <summary>
        /// Confirms if a table exists or not
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>True if the table exists. False in any other case.</returns>
        public bool TableExists(string tableName)
        {
            return FindTable(tableName, false) != null;
        }

        /// <summary>
        /// Confirms if a column exists or not
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fieldName">Name of the column.</param>
        /// <returns>True if the table and field exist. False in any other case.</returns>
        public bool FieldExists(string tableName, string fieldName)
        {
            TableData tableData = FindTable(tableName, true);
            if (tableData == null)
                return false;

            return tableData.GetField(fieldName) != null;
        }

        /// <summary>
        /// Confirms if a row with a given value exists or not
        /// </summary>
        /// <param name="fieldName">Name of the column with the value to confirm.</param>
        /// <param name="sql">SQL command to issue to confirm the data</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>True if the value exists, false in any other case.</returns>
        public bool FieldValueExists(string fieldName, string sql, params DbParameter[] parameters)
        {
            bool ret = false;
            DbCommand cmd = null;
            Retry(ref cmd, delegate
            {
                cmd = CreateDBCommand(sql, parameters);
                try
                {
                    using (DbDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.CloseConnection))
                    {
                        // True only when a row exists and its column is not NULL. A fieldName
                        // missing from the result throws inside the action and is retried like a
                        // database failure.
                        ret = dr.Read() && !dr.IsDBNull(dr.GetOrdinal(fieldName));
                    }
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }
            });
            return ret;
        }

        /// <summary>
        /// Gets the value of a column of type T.
        /// </summary>
        /// <typeparam name="T">Type to convert column value</typeparam>
        /// <param name="dr">Data reader.</param>
        /// <param name="fieldName">Name of the column.</param>
        /// <returns>Value of the column.</returns>
        public static T GetFieldValueAs<T>(DbDataReader dr, string fieldName)
        {
            int ord = dr.GetOrdinal(fieldName);
            // Convert.ChangeType cannot target Nullable<T>, so the underlying type is used. For T
            // int? and a column holding the long 5, the result is 5 as int?. A value outside the
            // target range throws OverflowException, and DBNull gives default(T), which is 0 for
            // int.
            if (!dr.IsDBNull(ord))
                return (T)Convert.ChangeType(
                    dr.GetValue(ord),
                    Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T),
                    CultureInfo.InvariantCulture);
            else
                return default(T);
        }

        /// <summary>
        /// Gets the value of a column of type T.
        /// </summary>
        /// <typeparam name="T">Type to convert column value.</typeparam>
        /// <param name="fieldName">Name of the column</param>
        /// <param name="sql">SQL command to issue to confirm the data.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Value of the column as defined in type T</returns>
        public T GetFieldValueAs<T>(string fieldName, string sql, params DbParameter[] parameters)
        {
            T ret = default(T);
            DbCommand cmd = null;
            Retry(ref cmd, delegate
                {
                    cmd = CreateDBCommand(sql, parameters);
                    try
                    {
                        using (DbDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.CloseConnection))
                        {
                            // When no row comes back, the result stays default(T).
                            if (!dr.Read()) return;
                            ret = GetFieldValueAs<T>(dr, fieldName);
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                        {
                            cmd.Connection.Close();
                            cmd.Dispose();
                        }
                    }
                });
            return ret;
        }

        /// <summary>
        /// Gets a string conversion of any datatype 
        /// </summary>
        /// <param name="rdr">Data reader.</param>
        /// <param name="fieldNames">Name of the fields.</param>
        /// <returns>Value of (any) object to store in a string</returns>
        private static string[] ConvertDateTimeValues(DbDataReader rdr, string[] fieldNames)
        {
            // One slot per requested name, in the same order. Names absent from the result and
            // NULL values leave their slot null.
            string[] retid = new string[fieldNames.Length];
            for (int ind = 0; ind < fieldNames.Length; ind++)
            {
                try
                {
                    int ord = rdr.GetOrdinal(fieldNames[ind]);
                    if (!rdr.IsDBNull(ord))
                    {
                        if (rdr.GetFieldType(ord) == typeof(DateTime))
                        {
                            DateTime dt = rdr.GetDateTime(ord);
                            // A DateTime becomes 14 digits: four for the year and two each for
                            // month, day, hour, minute and second. Fractions of a second are
                            // dropped.
                            retid[ind] = string.Format(CultureInfo.InvariantCulture, "{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
                        }
                        else
                            retid[ind] = rdr.GetValue(ord).ToString();
                    }
                }
                catch (IndexOutOfRangeException)
                {
                }
            }
            return retid;
        }

        /// <summary>
        /// Get a list of values for all the fields.
        /// </summary>
        /// <remarks>Values are converted to string always and DateTime to an special format</remarks>
        /// <param name="fieldNames">Name of the fields.</param>
        /// <param name="sql">Statement to execute that retrieves the columns requested.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>Value of all the columns.</returns>
        public string[] GetFieldValues(string[] fieldNames, string sql, params DbParameter[] parameters)
        {
            string[] ret = null;
            DbCommand cmd = null;
            // Unlike the other readers, exhausted retries do not throw here. The method returns
            // null, as it does when no row matches.
            try
            {
                Retry(ref cmd, delegate
                {
                    cmd = CreateDBCommand(sql, parameters);
                    try
                    {
                        using (DbDataReader dr = cmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.CloseConnection))
                        {
                            if (!dr.Read()) return;
                            ret = ConvertDateTimeValues(dr, fieldNames);
                        }
                    }
                    finally
                    {
                        if (cmd != null)
                        {
                            cmd.Connection.Close();
                            cmd.Dispose();
                        }
                    }
                });
            }
            catch (TordeRiaDBException)
            {
            }
            return ret;
        }

        /// <summary>
        /// Get all the rows of a query.
        /// </summary>
        /// <remarks>Values are converted to string always and DateTime to an special format</remarks>
        /// <param name="fieldNames">Name of the fields.</param>
        /// <param name="sql">Statement to execute that retrieves the columns requested.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>An enumerable of string arrays representing each result row</returns>
        public IEnumerable<string[]> GetRows(string[] fieldNames, string sql, params DbParameter[] parameters)
        {
            Collection<string[]> rows = new Collection<string[]>();
            DbCommand cmd = null;
            Retry(ref cmd, delegate
            {
                // Cleared at the start of each attempt so rows from a failed attempt are not kept
                // alongside the retried read.
                rows.Clear();
                cmd = CreateDBCommand(sql, parameters);
                try
                {
                    using (DbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dr.Read())
                            rows.Add(ConvertDateTimeValues(dr, fieldNames));
                    }
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }
            });
            // All rows are read before returning, so the result is not lazy, and it is empty when
            // nothing matches.
            return rows;
        }

        /// <summary>
        /// Gets the binary block of a field in a table in specific sizes
        /// </summary>
        /// <param name="size">Size of the block to read.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="fieldName">Name of the column.</param>
        /// <param name="sqlWhere">The SQL where statement to filter the row requested.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The requested binary data</returns>
        public IEnumerable<byte[]> GetBinaryBlock(long size, string tableName, string fieldName, string sqlWhere, params DbParameter[] parameters)
        {
            // Starts equal to size so the loop runs at least once.
            long bytes = size;
            long index = 0;
            // The prefix test needs "Where " with a space, and a null sqlWhere throws. "Id =
            // @Par1" becomes "Where Id = @Par1".
            if(!sqlWhere.StartsWith("Where ", StringComparison.InvariantCultureIgnoreCase)) sqlWhere = "Where " + sqlWhere;
            string sql = string.Format("Select {0} From {1} {2}", QuotedIdentifier(fieldName), QuotedTable(tableName), sqlWhere);

            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
            // Loops while each read fills the whole buffer. With size 4096 and a 10000 byte value,
            // the chunks are 4096, 4096 and 1808 bytes, read at offsets 0, 4096 and 8192. For a
            // value of exactly 8192 bytes, the third read returns 0 and nothing more is yielded.
            while (bytes == size)
            {
                byte[] data = new byte[0];
                Retry(ref cmd, delegate
                {
                    // cmd is null on the first pass and after Retry discarded a failed command.
                    // The reader is then reopened and reading resumes at index, so chunks already
                    // yielded are not repeated.
                    if (cmd == null)
                    {
                        if (dr != null)
                            dr.Dispose();
                        cmd = CreateDBCommand(sql, parameters);
                        dr = cmd.ExecuteReader(ReadBlobCommandBehavior);
                        if (!dr.Read())
                        {
                            bytes = 0;
                            return;
                        }
                    }

                    // A NULL value, like a missing row, ends the sequence without yielding
                    // anything.
                    if (!dr.IsDBNull(0))
                    {
                        data = new byte[size];
                        // Under SequentialAccess byte offsets must only increase, which index
                        // does.
                        bytes = dr.GetBytes(0, index, data, 0, data.Length);
                    }
                    else
                        bytes = 0;
                });
                if (bytes > 0)
                {
                    // Only the short final chunk is trimmed. index is not advanced for it, since
                    // the loop ends afterwards.
                    if (bytes < size)
                        Array.Resize(ref data, (int)bytes);
                    else
                        index += bytes;
                    // The reader and its connection stay open between yields until the enumeration
                    // ends or the enumerator is disposed, which runs the finally block below.
                    yield return data;
                }
            }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
                if (cmd != null)
                    cmd.Dispose();
            }
        }

        /// <summary>
        /// Gets the System.Data.CommandBehavior necessary to perform an efficient read of blob data
        /// </summary>
        public CommandBehavior ReadBlobCommandBehavior
        {
            get
            {
                switch (provider_)
                {
                    case OdbcClient:
                        return CommandBehavior.SingleRow | CommandBehavior.CloseConnection;
                    default:
                        // SequentialAccess lets the provider stream the column instead of loading
                        // the whole row. Columns and byte offsets must then be read in increasing
                        // order.
                        return CommandBehavior.SingleRow | CommandBehavior.SequentialAccess | CommandBehavior.CloseConnection;
                }
            }
        }

        /// <summary>
        /// Gets the System.Data.CommandBehavior necessary to perform an efficient read of blob data
        /// </summary>
        public CommandBehavior ReadBlobCommandBehaviorMultipleRows
        {
            get
            {
                switch (provider_)
                {
                    case OdbcClient:
                        return CommandBehavior.CloseConnection;
                    default:
                        return CommandBehavior.SequentialAccess | CommandBehavior.CloseConnection;
                }
            }
        }

        /// <summary>
        /// Execute a SQL statement to count all the records that satisfy the result
        /// </summary>
        /// <param name="sql">The statement to execute.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The number of rows that satisfy the SQL command or –1 in case of error</returns>
        public int GetRecordCount(string sql, params DbParameter[] parameters)
        {
            int count = -1;
            DbCommand cmd = null;

            Retry(ref cmd, delegate
            {
                cmd = CreateDBCommand(sql, parameters);
                try
                {
                    using (DbDataReader dr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        if (dr.Read())
                        {
                            // No row and a NULL count both give -1. GetInt32 needs a value the
                            // provider can read as a 32-bit integer; otherwise it throws and Retry
                            // repeats the query.
                            if (!dr.IsDBNull(0))
                                count = dr.GetInt32(0);
                            else
                                count = -1;
                        }
                        else
                            count = -1;
                    }
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }
            });
            return count;
        }

        /// <summary>
        /// Execute a SQL statement
        /// </summary>
        /// <param name="sql">The statement to execute</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The return value of the ExecuteNonQuery() method or 0 in case of error</returns>
        public int DBExecute(string sql, params DbParameter[] parameters)
        {
            int n = 0;
            DbCommand cmd = null;

            Retry(ref cmd, delegate
            {
                cmd = CreateDBCommand(sql, parameters);
                try
                {
                    n = cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
                finally
                {
                    if (cmd != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }
            });
            // Exhausted retries throw TordeRiaDBException from Retry, so only the count from a
            // completed ExecuteNonQuery comes back here.
            return n;
        }

        /// <summary>
        /// Performs an insert-update-on-duplicate SQL statement
        /// </summary>
        /// <remarks>This is useful for statements that insert a logging record for joined records or a count of records</remarks>
        /// <param name="tableName">Name of the table to operate.</param>
        /// <param name="fieldNameSelect">Name of the column to use as a find key.</param>
        /// <param name="fieldName">Name of the column to update.</param>
        /// <param name="parameterSelect">Parameter with the value to find.</param>
        /// <param name="parameterNewValue">Parameter with the value to update.</param>
        /// <returns>The number of rows affected by the operation.</returns>
        public int DBInsertUpdate(string tableName, string fieldNameSelect, string fieldName, DbParameter parameterSelect, DbParameter parameterNewValue)
        {
            DbParameter[] parameters = new DbParameter[2];
            // The count query gets its own parameter object, since a parameter belongs to one
            // command only. It uses index 1 because it is the only marker in that query.
            DbParameter secondParameterSelect = CreateParameter(1, parameterSelect.Value);
            // The value comes first and the key second, matching the marker order in both
            // statements below, which ODBC needs because it binds "?" by position. With SqlClient
            // the update reads "Update T Set [V] = @Par1 Where [K] = @Par2".
            parameters[0] = CreateParameter(1, parameterNewValue.Value);
            parameters[1] = CreateParameter(2, parameterSelect.Value);

            CheckTruncate(tableName, fieldName, parameters[0]);

            string sql;
            // The count and the write run as separate commands, so the choice between update and
            // insert reflects the table at the moment of the count.
            if (GetRecordCount(string.Format(CultureInfo.InvariantCulture, "Select Count(*) as cnt From {0} Where {1} = {2}", QuotedTable(tableName), QuotedIdentifier(fieldNameSelect), secondParameterSelect.ParameterName), secondParameterSelect) > 0)
                sql = string.Format(CultureInfo.InvariantCulture, "Update {0} Set {1} = {2} Where {3} = {4}", QuotedTable(tableName), QuotedIdentifier(fieldName), parameters[0].ParameterName, QuotedIdentifier(fieldNameSelect), parameters[1].ParameterName);
            else
            {
                // The key is written only on insert, so only there is it checked for truncation.
                CheckTruncate(tableName, fieldNameSelect, parameters[1]);
                sql = string.Format(CultureInfo.InvariantCulture, "Insert Into {0} ({1}, {2}) Values ({3}, {4})", QuotedTable(tableName), QuotedIdentifier(fieldName), QuotedIdentifier(fieldNameSelect), parameters[0].ParameterName, parameters[1].ParameterName);
            }

            return DBExecute(sql, parameters);
        }

        /// <summary>
        /// Performs an INSERT SQL statement using the array of columns and array values supplied
        /// </summary>
        /// <typeparam name="T">The type of the values.</typeparam>
        /// <param name="tableName">Name of the table to operate.</param>
        /// <param name="fieldNames">Name of the columns in the table to receive values.</param>
        /// <param name="fieldValues">Values of columns to insert.</param>
        /// <returns>The number of rows affected by the operation.</returns>
        public int DBInsert<T>(string tableName, IList<string> fieldNames, IList<T> fieldValues)
        {
            StringBuilder sb = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "Insert into {0} (", QuotedTable(tableName)));
            sb.Append(QuotedIdentifiers(fieldNames));
            DbParameter[] parameters = new DbParameter[fieldNames.Count];
            sb.Append(") Values (");
            // fieldValues needs at least fieldNames.Count items, and extra values are ignored.
            // Three columns give "Insert into T ([a], [b], [c]) Values (@Par1, @Par2, @Par3)" with
            // bracket quoting.
            for (int ind = 0; ind < fieldNames.Count; ind++)
            {
                if (ind > 0) sb.Append(", ");
                parameters[ind] = CreateParameter(ind + 1, fieldValues[ind]);
                // Each check may query the schema the first time the table is used.
                CheckTruncate(tableName, fieldNames[ind], parameters[ind]);
                sb.Append(parameters[ind].ParameterName);
            }
            sb.Append(")");

            return DBExecute(sb.ToString(), parameters);
        }

        /// <summary>
        /// Performs an UPDATE SQL statement using the array of columns and array values supplied
        /// </summary>
        /// <typeparam name="T">The type of the values.</typeparam>
        /// <param name="tableName">Name of the table to operate.</param>
        /// <param name="keyName">Name of the key column.</param>
        /// <param name="keyValue">Value of the key column to modify.</param>
        /// <param name="fieldNames">Name of the columns in the table to receive values.</param>
        /// <param name="fieldValues">Values of columns to insert.</param>
        /// <returns>The number of rows affected by the operation.</returns>
        public int DBUpdate<T>(string tableName, string keyName, string keyValue, IList<string> fieldNames, IList<T> fieldValues)
        {
            StringBuilder sb = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "Update {0} set ", QuotedTable(tableName)));
            DbParameter[] parameters = new DbParameter[fieldNames.Count + 1];
            // Created first but numbered last and placed at the end of the array, to match the
            // WHERE marker that follows the SET markers. With two fields it is @Par3.
            parameters[fieldNames.Count] = CreateParameter(fieldNames.Count + 1, keyValue);

            for (int ind = 0; ind < fieldNames.Count; ind++)
            {
                if (ind > 0) sb.Append(", ");
                parameters[ind] = CreateParameter(ind + 1, fieldValues[ind]);
                CheckTruncate(tableName, fieldNames[ind], parameters[ind]);
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} = {1}", QuotedIdentifier(fieldNames[ind]), parameters[ind].ParameterName));
            }
            sb.Append(string.Format(CultureInfo.InvariantCulture, " where {0} = {1}", QuotedIdentifier(keyName), parameters[fieldNames.Count].ParameterName));
            return DBExecute(sb.ToString(), parameters);
        }

        /// <summary>
        /// Performs an UPDATE SQL statement using the array of columns and array values supplied
        /// </summary>
        /// <typeparam name="T">The type of the values.</typeparam>
        /// <param name="tableName">Name of the table to operate.</param>
        /// <param name="keyNames">Name of the key column.</param>
        /// <param name="keyValues">Value of the key column to modify.</param>
        /// <param name="fieldNames">Name of the columns in the table to receive values.</param>
        /// <param name="fieldValues">Values of columns to insert.</param>
        /// <returns>The number of rows affected by the operation.</returns>
        public int DBUpdate<T>(string tableName, IList<string> keyNames, IList<T> keyValues, IList<string> fieldNames, IList<T> fieldValues)
        {
            StringBuilder sb = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "Update {0} set ", QuotedTable(tableName)));
            DbParameter[] parameters = new DbParameter[fieldNames.Count + keyNames.Count];

            for (int ind = 0; ind < fieldNames.Count; ind++)
            {
                if (ind > 0) sb.Append(", ");
                parameters[ind] = CreateParameter(ind + 1, fieldValues[ind]);
                CheckTruncate(tableName, fieldNames[ind], parameters[ind]);
                sb.Append(string.Format(CultureInfo.InvariantCulture, "{0} = {1}", QuotedIdentifier(fieldNames[ind]), parameters[ind].ParameterName));
            }
            sb.Append(" where ");

            // Key parameters continue the numbering after the fields. Two fields and two keys give
            // @Par1 and @Par2 in SET, and @Par3 and @Par4 in WHERE, joined with And.
            int colInd = fieldNames.Count;
            for (int ind = 0; ind < keyNames.Count; ind++)
            {
                if (ind > 0) sb.Append(" And ");
                // keyValues shares T with fieldValues and needs at least keyNames.Count items.
                parameters[colInd] = CreateParameter(colInd + 1, keyValues[ind]);
                CheckTruncate(tableName, keyNames[ind], parameters[colInd]);
                sb.Append(string.Format(CultureInfo.InvariantCulture, " {0} = {1}", QuotedIdentifier(keyNames[ind]), parameters[colInd].ParameterName));
                colInd++;
            }

            return DBExecute(sb.ToString(), parameters);
        }

        /// <summary>
        /// Performs a DELETE SQL statement using the parameters passed
        /// </summary>
        /// <param name="tableName">Name of the table to operate.</param>
        /// <param name="keyName">Name of the key column to delete.</param>
        /// <param name="keyValue">Value of the key column to delete.</param>
        /// <returns>The number of rows affected by the operation.</returns>
        public int DBDelete(string tableName, string keyName, string keyValue)
        {
            // Index 0 yields "@Par0" with SqlClient. The key is not checked for truncation.
            DbParameter parKey = CreateParameter(0, keyValue);
            return DBExecute(string.Format(CultureInfo.InvariantCulture, "Delete from {0} where {1} = {2}", QuotedTable(tableName), QuotedIdentifier(keyName), parKey.ParameterName), parKey);
        }

        /// <summary>
        /// Removes an existing table from the database.
        /// </summary>
        /// <param name="tableName">Name of the table to operate.</param>
        public bool DropTable(string tableName)
        {
            // QuotedTable runs before the try, so a failing schema lookup throws out instead of
            // returning false.
            string sql = string.Format(CultureInfo.InvariantCulture, "DROP TABLE {0}", QuotedTable(tableName));
            try
            {
                Log.Write(LogLevel.Detail, "Executing SQL statement '{0}'", sql);
                DBExecute(sql);
                return true;
            }
            catch (TordeRiaDBException dbEx)
            {
                Log.Write(LogLevel.Error, dbEx, string.Format(CultureInfo.InvariantCulture, "Error deleting table {0}", tableName));
                return false;
            }
        }

        /// <summary>
        /// Creates a table with the columns and indexes indicated in the definition.
        /// </summary>
        /// <param name="table">Columns and properties of the table.</param>
        public bool CreateTable(TableDefinition table)
        {
            string sql = CreateCreateTableStatement(table);
            try
            {
                bool result = true;
                Log.Write(LogLevel.Detail, "Executing SQL statement '{0}'", sql);
                DBExecute(sql);

                // Create non PK Indexes for fields that require them
                foreach (FieldDefinition field in table.Fields)
                {
                    if (field.IsIndexed)
                    {
                        // Primary key columns are left to the PRIMARY KEY constraint.
                        if (!table.PrimaryKey.Contains(field.FieldName))
                        {
                            try
                            {
                                string indexSql = CreateIndexOnTableStatement(table.TableName, field);
                                Log.Write(LogLevel.Detail, "Executiong SQL statement '{0}'", indexSql);
                                DBExecute(indexSql);
                            }
                            catch (TordeRiaDBException dbEx)
                            {
                                Log.Write(LogLevel.Error, dbEx, string.Format(CultureInfo.InvariantCulture, "Error creating index on field {0} in table {1}", field.FieldName, table.TableName));
                                // A failed index is logged and the loop goes on. The table stays
                                // created, and the method returns false.
                                result = false;
                            }
                        }
                    }
                }
                return result;
            }
            catch (TordeRiaDBException dbEx)
            {
                Log.Write(LogLevel.Error, dbEx, string.Format(CultureInfo.InvariantCulture, "Error creating table {0}", table.TableName));
                // A failure of CREATE TABLE itself means no index is attempted.
                return false;
            }
        }

        /// <summary>
        /// Adds a new field to an existing Table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="definition">Definition of the column to add.</param>
        protected bool AddFieldToTable(string tableName, FieldDefinition definition)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "Alter Table {0} Add {1}", QuotedTable(tableName), CreateCreateStatementForField(definition));
            try
            {
                Log.Write(LogLevel.Detail, "Executing SQL statement '{0}'", sql);
                DBExecute(sql);
                // If succeeded, remove the table from the dictionary so we fetch the new version next time
                lock (tables_)
                    tables_.Remove(tableName);
                return true;
            }
            catch (TordeRiaDBException dbEx)
            {
                Log.Write(LogLevel.Error, dbEx, string.Format(CultureInfo.InvariantCulture, "Error altering table {0}", tableName));
                return false;
            }
        }

        /// <summary>
        /// Creates a SQL INDEX statement for the given table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="field">Field definition.</param>
        /// <returns>The SQL statement.</returns>
        private string CreateIndexOnTableStatement(string tableName, FieldDefinition field)
        {
            // A new Guid per call keeps names from repeating: "IX_" plus 36 characters, 39 in all.
            // Its hyphens need the quoting added below.
            return CreateNamedIndexOnTableStatement(tableName, field, string.Format(CultureInfo.InvariantCulture, "IX_{0}", Guid.NewGuid().ToString()));
        }

        /// <summary>
        /// Creates a SQL INDEX statemente for the given table.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="field">Field definition.</param>
        /// <param name="indexName">Name of the index.</param>
        /// <returns>The SQL statement.</returns>
        private string CreateNamedIndexOnTableStatement(string tableName, FieldDefinition field, string indexName)
        {
            // The table name is quoted here but not schema-qualified, unlike the result of
            // QuotedTable.
            return string.Format(CultureInfo.InvariantCulture, "CREATE INDEX {0} ON {1}({2})", commandBuilder_.QuoteIdentifier(indexName), commandBuilder_.QuoteIdentifier(tableName), commandBuilder_.QuoteIdentifier(field.FieldName));
        }

        /// <summary>
        /// Creates the SQL statement to create a new TABLE using the parameters described in the table.
        /// </summary>
        /// <param name="table">Column definitions</param>
        /// <returns>The SQL statement.</returns>
        private string CreateCreateTableStatement(TableDefinition table)
        {
            StringBuilder sql = new StringBuilder();
            sql.AppendFormat(CultureInfo.InvariantCulture, "CREATE TABLE {0} (", commandBuilder_.QuoteIdentifier(table.TableName));
            // Table Column and Primary Key
            bool comma = true;
            foreach (FieldDefinition field in table.Fields)
            {
                // comma is true only before the first field, so no separator precedes it.
                if (!comma) sql.Append(", ");
                sql.Append(CreateCreateStatementForField(field));
                comma = false;
            }

            // Table Orders with fields Id INT not null and Name NVARCHAR length 50 nullable, keyed
            // on Id, gives "CREATE TABLE [Orders] ([Id] INT NOT NULL, [Name] NVARCHAR(50) NULL,
            // CONSTRAINT [PK_Orders] PRIMARY KEY ([Id]))" with bracket quoting.
            if (table.PrimaryKey.Count > 0)
            {
                sql.AppendFormat(CultureInfo.InvariantCulture, ", CONSTRAINT {0} PRIMARY KEY (", commandBuilder_.QuoteIdentifier(string.Format(CultureInfo.InvariantCulture, "PK_{0}", table.TableName)));
                bool comma2 = true;
                foreach (string key in table.PrimaryKey)
                {
                    if (!comma2) sql.Append(", ");
                    sql.Append(commandBuilder_.QuoteIdentifier(key));
                    comma2 = false;
                }
                sql.Append(")");
            }
            sql.Append(")");

            return sql.ToString();
        }

        /// <summary>
        /// Creates the SQL statement for the field definition.
        /// </summary>
        /// <param name="field">Column definition.</param>
        /// <returns>The SQL statement.</returns>
        private string CreateCreateStatementForField(FieldDefinition field)
        {
            StringBuilder sql = new StringBuilder();
            // Throws KeyNotFoundException when the provider reported no type for this
            // SupportedDataType. The type name is upper-cased, so "nvarchar" becomes "NVARCHAR".
            sql.AppendFormat(CultureInfo.InvariantCulture, "{0} {1}", commandBuilder_.QuoteIdentifier(field.FieldName), supportedDataTypes[field.SupportedDataType].ProviderTypeName.ToUpperInvariant());
            // -1 means no length. Only when provider_ is exactly "SqlClient" do variable string
            // and binary types get "(max)". Values below -1 add no length, and 50 adds "(50)".
            if (field.MaxLength == -1)
            {
                if (DefaultProviderName == provider_)
                {
                    switch (field.SupportedDataType)
                    {
                        case SupportedDataType.AnsiString:
                        case SupportedDataType.UnicodeString:
                        case SupportedDataType.BinaryData:
                            sql.Append("(max)");	// If a field length is not specified, default is 1
                            break;
                        default:
                            break;
                    }
                }
            }
            else if (field.MaxLength > -1)
                sql.AppendFormat(CultureInfo.InvariantCulture, "({0})", field.MaxLength);

            // Appends " NULL" or " NOT NULL" after the type.
            sql.AppendFormat(CultureInfo.InvariantCulture, "{0} NULL", field.AllowDBNull ? string.Empty : " NOT");

            return sql.ToString();
        }

        #region Supported and ProviderSpecific Types Conversion Methods
        /// <summary>
        /// Gets the datatype of the field respecting the current provider specific types and the type defined in CommonDataType
        /// </summary>
        /// <param name="providerDbTypeName">Name of the type, as returned by GetSchema("DataTypes").</param>
        /// <returns>A valid CommonDataType enumeration value</returns>
        private SupportedDataType OdbcDbTypeToDbType(string providerDbTypeName)
        {
            // Parsing ignores case, so a driver name like "varchar" matches OdbcType.VarChar,
            // while names with spaces or extras fail. A null name throws ArgumentNullException,
            // which the catch also takes since it derives from ArgumentException.
            OdbcType odbcType;
            try
            {
                // This can (and often does) throw an ArgumentException
                odbcType = (OdbcType)Enum.Parse(typeof(OdbcType), providerDbTypeName, true);
            }
            catch (ArgumentException)
            {
                // Since we're using this method as a callback, parse exceptions must always be 
                // handled or we'll trash the program if we have a provider specific datatype that
                // does not exist in OdbcType needs to be added.
                return SupportedDataType.NotSupported;
            }

            switch (odbcType)
            {
                case OdbcType.BigInt:
                    return SupportedDataType.Int64;
                case OdbcType.Bit:
                    return SupportedDataType.Boolean;
                case OdbcType.Char:
                    return SupportedDataType.AnsiStringFixedLength;
                case OdbcType.DateTime:
                    return SupportedDataType.DateTime;
                case OdbcType.Decimal:
                    return SupportedDataType.Decimal;
                case OdbcType.Double:
                    return SupportedDataType.Double;
                // Image is the only ODBC type mapped to BinaryData.
                case OdbcType.Image:
                    return SupportedDataType.BinaryData;
                case OdbcType.Int:
                    return SupportedDataType.Int32;
                case OdbcType.NChar:
                    return SupportedDataType.UnicodeStringFixedLength;
                case OdbcType.NText:
                    return SupportedDataType.UnicodeText;
                case OdbcType.NVarChar:
                    return SupportedDataType.UnicodeString;
                case OdbcType.UniqueIdentifier:
                    return SupportedDataType.Guid;
                case OdbcType.SmallInt:
                    return SupportedDataType.Int16;
                case OdbcType.Text:
                    return SupportedDataType.AnsiText;
                case OdbcType.TinyInt:
                    return SupportedDataType.Byte;
                case OdbcType.VarChar:
                    return SupportedDataType.AnsiString;
            }
            return SupportedDataType.NotSupported;
        }

        private SupportedDataType MySqlDbTypeToDbType(string providerDbTypeName)
        {
            // Only exact upper-case names match, so "int" returns NotSupported. TEXT maps to
            // UnicodeString and LONGTEXT to UnicodeText.
            switch (providerDbTypeName)
            {
                case "BIT":
                    return SupportedDataType.Boolean;
                case "TINYINT":
                    return SupportedDataType.Byte;
                case "SMALLINT":
                    return SupportedDataType.Int16;
                case "INT":
                    return SupportedDataType.Int32;
                case "BIGINT":
                    return SupportedDataType.Int64;
                case "DOUBLE":
                    return SupportedDataType.Double;
                case "DECIMAL":
                    return SupportedDataType.Decimal;
                case "DATETIME":
                    return SupportedDataType.DateTime;
                case "TEXT":
                    return SupportedDataType.UnicodeString;
                case "LONGTEXT":
                    return SupportedDataType.UnicodeText;
                case "LONGBLOB":
                    return SupportedDataType.BinaryData;
            }
            return SupportedDataType.NotSupported;
        }

        /// <summary>
        /// Gets the datatype of the field respecting the current provider specific types and the type defined in CommonDataType
        /// </summary>
        /// <param name="providerDbTypeName">Name of the type, as returned by GetSchema("DataTypes").</param>
        /// <returns>A valid CommonDataType enumeration value</returns>
        private SupportedDataType SqlDbTypeToDbType(string providerDbTypeName)
        {
            // Parsing ignores case, so "nvarchar" matches NVarChar. "datetime2" parses but has no
            // case below and returns NotSupported.
            SqlDbType sqlType;
            try
            {
                // This can (and often does) throw an ArgumentException
                sqlType = (SqlDbType)Enum.Parse(typeof(SqlDbType), providerDbTypeName, true);
            }
            catch (ArgumentException)
            {
                // Since we're using this method as a callback, parse exceptions must always be 
                // handled or we'll trash the program if we have a provider specific datatype that
                // does not exist in SqlDbType needs to be added.
                return SupportedDataType.NotSupported;
            }

            switch (sqlType)
            {
                case SqlDbType.BigInt:
                    return SupportedDataType.Int64;
                case SqlDbType.Bit:
                    return SupportedDataType.Boolean;
                case SqlDbType.Char:
                    return SupportedDataType.AnsiStringFixedLength;
                case SqlDbType.DateTime:
                    return SupportedDataType.DateTime;
                case SqlDbType.Decimal:
                    return SupportedDataType.Decimal;
                // SQL Server's float is double precision, hence Double.
                case SqlDbType.Float:
                    return SupportedDataType.Double;
                case SqlDbType.Int:
                    return SupportedDataType.Int32;
                case SqlDbType.NChar:
                    return SupportedDataType.UnicodeStringFixedLength;
                case SqlDbType.NText:
                    return SupportedDataType.UnicodeText;
                case SqlDbType.NVarChar:
                    return SupportedDataType.UnicodeString;
                case SqlDbType.UniqueIdentifier:
                    return SupportedDataType.Guid;
                case SqlDbType.SmallInt:
                    return SupportedDataType.Int16;
                case SqlDbType.Text:
                    return SupportedDataType.AnsiText;
                case SqlDbType.TinyInt:
                    return SupportedDataType.Byte;
                // Only VarBinary maps to BinaryData, so binary fields are created with the
                // varbinary type.
                case SqlDbType.VarBinary:
                    return SupportedDataType.BinaryData;
                case SqlDbType.VarChar:
                    return SupportedDataType.AnsiString;
            }
            return SupportedDataType.NotSupported;
        }

        /// <summary>
        /// Gets the type of the database.
        /// </summary>
        /// <param name="type">The object .NET type to evaluate.</param>
        /// <returns>A value indicating the database type that corresponds to the .NET type.</returns>
        private static DbType DbTypeForSystemType(Type type)
        {
            // Used only for null parameter values. It matches the exact full name, so nullable and
            // unlisted types fall back to String.
            switch (type.FullName)
            {
                case "System.Byte[]":
                    return DbType.Binary;
                case "System.Byte":
                    return DbType.Byte;
                case "System.Boolean":
                    return DbType.Boolean;
                case "System.Double":
                    return DbType.Double;
                case "System.DateTime":
                    return DbType.DateTime;
                case "System.Decimal":
                    return DbType.Decimal;
                case "System.Guid":
                    return DbType.Guid;
                case "System.Int16":
                    return DbType.Int16;
                case "System.Int32":
                    return DbType.Int32;
                case "System.Int64":
                    return DbType.Int64;
            }
            return DbType.String;
        }

        /// <summary>
        /// Turns a provider specific DataType into an CommonDataType enumeration.
        /// </summary>
        /// <param name="providerSpecificType">Name of the provider-specific type.</param>
        /// <returns>The supported type, or NotSupported if the type is unknown.</returns>
        internal SupportedDataType GetSupportedTypeForProviderSpecificType(string providerSpecificType)
        {
            DataTypeSchema dataType;
            // The lookup ignores case through the dictionary's comparer.
            if (providerSpecificDataTypes_.TryGetValue(providerSpecificType, out dataType))
                return dataType.SupportedType;
            return SupportedDataType.NotSupported;
        }
        #endregion

        /// <summary>
        /// Dispose the object
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Dispose all the table objects
                foreach (DisposableObject table in tables_.Values)
                    table.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
