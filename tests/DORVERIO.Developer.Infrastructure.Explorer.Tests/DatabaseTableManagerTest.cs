/*
 * Tests the DatabaseTableManager that a DatabaseObject exposes. The object is a
 * TestDatabaseObject, whose ValidateTable always passes and whose FillDatabaseTable returns an
 * in-memory table. Each test gets a fresh object, then checks that the manager refers back to it.
 * It also checks that a table added by name and owner shows up in the manager's enumeration and is
 * gone after RemoveTable.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DORVERIO.Developer.Common;
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    [TestClass]
    public class DatabaseTableManagerTest
    {
        TestDatabaseObject _testDatabaseObject;
        DatabaseTableManager _databaseTableManager;
        
        [TestInitialize]
        public void InitializeTests() {
            // The fifth argument is the object's own name; here it matches the database name, and
            // integrated authentication is off.
            _testDatabaseObject = new TestDatabaseObject("ServerName", "DatabaseName", "UserName", "Password", "DatabaseName", false);
            _databaseTableManager = _testDatabaseObject.DatabaseTableManager;
        }
        
        [TestMethod]
        public void ParentPropertyAccessibleAndCorrect()
        {
            Assert.AreSame(_databaseTableManager.ParentDatabaseObject, _testDatabaseObject, "Failed: ParentDatabaseObject is correctly referenced");
        }

        [TestMethod]
        public void AddAndRemoveTable()
        {
            string tableName = "TableName";
            string tableOwner = "TableOwner";
            bool tableFound = false;
            bool tableRemoved = false;
            DatabaseTable databaseTable = null;

            _databaseTableManager.AddTable(tableName, tableOwner);


            // Tables are matched by TableName only; the owner passed to AddTable is not checked.
            foreach (DatabaseTable table in _databaseTableManager)
                if (table.TableName == tableName)
                {
                    tableFound = true;
                    databaseTable = table;
                }
            Assert.IsTrue(tableFound, "Failed: Added table was found in the collection");

            if (databaseTable != null)
            {
                // Removes the instance found by enumeration, then scans again; any entry still
                // named "TableName" counts as not removed.
                _databaseTableManager.RemoveTable(databaseTable);
                foreach (object item in _databaseTableManager)
                    if (((DatabaseTable)item).TableName == tableName)
                        tableRemoved = true;
            }
            Assert.IsFalse(tableRemoved, "Failed: Table removed from collection");
        }
        
    }
}
