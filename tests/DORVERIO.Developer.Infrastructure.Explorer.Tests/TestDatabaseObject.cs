/*
 * DatabaseObject subclass with no parent manager, used to test DatabaseTableManager in isolation.
 * Validation always passes. Filling a table returns a new ten-row in-memory table named after the
 * table's TableName.
 */
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    using DORVERIO.Developer.Common;
    using System.Data;

    internal class TestDatabaseObject : DatabaseObject
    {
        public TestDatabaseObject(string serverName, string databaseName, string username, string password, string name, bool isIntegratedAuthentication)
       : base(serverName, databaseName, username, password, name, isIntegratedAuthentication)
        {
        }

        /// <summary>
        /// Returns null regardless of construction, so code reading this object's parent manager
        /// gets no manager.
        /// </summary>
        public override DatabaseManager ParentDatabaseManager
        {
            get
            {
                return null;
            }
        }

        public override DataTable FillDatabaseTable(DatabaseTable databaseTable)
        {
            // Builds a new table on each call, so repeated fills never share rows.
            return TestDataTable.CreateTestTable(databaseTable.TableName);
        }

        public override bool ValidateTable(DatabaseTableManager databaseTableManager, DatabaseTable databaseTable)
        {
            return true;
        }
    }
}
