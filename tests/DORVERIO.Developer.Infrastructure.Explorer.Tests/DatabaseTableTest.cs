/*
 * Tests a DatabaseTable created through a TestDatabaseTableManager that has no owning
 * DatabaseObject. The manager overrides validation to pass and fills tables from TestDataTable
 * instead of a database. Each test adds table "Table_1" owned by "dbo". The tests check the parent
 * link and the stored name, and that the table is already open with a non-null DataTable right
 * after AddTable.
 */
using System.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    [TestClass]
    public class DatabaseTableTest
    {
        TestDatabaseTableManager _testDatabaseTableManager;
        DatabaseTable _databaseTable;
        /// <summary>
        /// Static, so every test instance shares the same name and owner values.
        /// </summary>
        private static string _tableName = "Table_1";
        private static string _tableOwner = "dbo";

        [TestInitialize]
        public void InitializeTests() {
            // Null is passed as the owning DatabaseObject; the connection strings go only into the
            // test manager's own fields.
            _testDatabaseTableManager = new TestDatabaseTableManager("ServerName", "DatabaseName", "UserName", "Password", null);
            _databaseTable = _testDatabaseTableManager.AddTable(DatabaseTableTest._tableName, DatabaseTableTest._tableOwner);
        }

        [TestMethod]
        public void ParentPropertyAccessibleAndCorrect() {
            Assert.AreSame(_databaseTable.ParentDatabaseTableManager, _testDatabaseTableManager, "Failed: ParentDatabaseTableManager is correctly referenced");
        }

        [TestMethod]
        public void TableNamePropertySetOnNewInstance() {
            Assert.AreEqual(_tableName, _databaseTable.TableName, "Failed: TableName property set in Constructor");
        }

        [TestMethod]
        public void TableFilledOnNewInstance() {
            // Expects the table to be open and filled as soon as AddTable returns, with no
            // separate open call in the test.
            Assert.IsTrue(_databaseTable.IsOpen, "Failed: Table is Open / filled according to IsOpen flag");
            Assert.IsNotNull(_databaseTable.DataTable, "Failed: Datatable was filled without error and is no longer null");
        }
    }
}
