/*
 * Tests that a DatabaseManager lists a database after AddDatabase and stops listing it after
 * RemoveDatabase. InitializeTests builds a fresh manager before each test and points its
 * SqlConnector at a stub, so no live SQL Server is needed. The test finds the added entry by
 * walking the manager's enumeration and comparing DatabaseName. It then removes that same instance
 * and walks the enumeration again.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DORVERIO.Developer.Common;
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    [TestClass]
    public class DatabaseManagerTest
    {
        private DatabaseManager _databaseManager;
        /// <summary>
        /// Fixed connection values with SQL login (integrated authentication off); only
        /// DatabaseName ("DatabaseName") is used to find the added entry.
        /// </summary>
        private TestDatabaseConnectable _testDatabaseConnectable = new TestDatabaseConnectable("ServerName", "DatabaseName", "UserName", "Password", false);
        private TestSqlConnector _testSqlConnector;

        [TestInitialize]
        public void InitializeTests()
        {
            // The manager is built with null and then gets the stub connector, so calls made
            // through SqlConnector reach TestSqlConnector and not a real server.
            _databaseManager = new DatabaseManager(null);
            _testSqlConnector = new TestSqlConnector();
            _databaseManager.SqlConnector = _testSqlConnector;
        }

        [TestMethod]
        public void AddAndRemoveDatabase()
        {
            string databaseName = _testDatabaseConnectable.DatabaseName;
            bool databaseFound = false;
            bool databaseRemoved = false;
            DatabaseObject databaseObject = null;
            _databaseManager.SqlConnector = _testSqlConnector;

            _databaseManager.AddDatabase(_testDatabaseConnectable);

            // The typed foreach casts each element to DatabaseObject, so any other element type
            // would throw InvalidCastException; if several entries share the name, the last one is
            // kept for removal.
            foreach (DatabaseObject obj in _databaseManager)
                if (obj.DatabaseName == databaseName)
                {
                    databaseFound = true;
                    databaseObject = obj;
                }
            Assert.IsTrue(databaseFound, "Failed: Added dataqbase was found in the collection");

            // Removal is only checked against the exact instance found above; the flag is set if
            // any remaining entry still carries the same database name.
            if (databaseObject != null)
            {
                _databaseManager.RemoveDatabase(databaseObject);
                foreach (object item in _databaseManager)
                    if (((DatabaseObject)item).DatabaseName == databaseName)
                        databaseRemoved = true;
            }
            Assert.IsFalse(databaseRemoved, "Failed: Database removed from collection");
        }

        /// <summary>
        /// Stub connector: every query returns a new empty collection, StartDatabase and
        /// IsDatabaseStarted report success, GetDataAdapter returns an adapter with no command, and
        /// CloseConnection and Dispose do nothing.
        /// </summary>
        private class TestSqlConnector : ISqlConnector
        {


            public bool IsDatabaseStarted
            {
                get { return true; }
            }

            public ICollection<IServerInfo> GetSqlServers(EServerType serverType, string domain)
            {
                return new List<IServerInfo>();
            }

            public ICollection<IServerInfo> GetSqlServers(EServerType serverType)
            {
                return new List<IServerInfo>();
            }

            public ICollection<string> GetDatabases(string serverName, string userName, string password, bool isIntegratedAuthentication)
            {
                return new List<string>();
            }

            public ICollection<IDatabaseTableEntry> GetTables(string serverName, string databaseName, string userName, string password, bool isIntegratedAuthentication)
            {
                return new List<IDatabaseTableEntry>();
            }

            public bool StartDatabase(string sqlServerName, string sqlDatabaseName, string sqlUserId, string sqlPassword, bool isIntegratedAuthentication)
            {
                return true;
            }

            public SqlDataAdapter GetDataAdapter(string selectSql, CommandType commandType)
            {
                return new SqlDataAdapter();
            }

            public void CloseConnection()
            {

            }

            public void Dispose()
            {

            }
        }
    }
}
