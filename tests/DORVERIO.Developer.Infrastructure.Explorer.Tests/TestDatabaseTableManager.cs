/*
 * DatabaseTableManager subclass used by DatabaseTableTest; the owning DatabaseObject passed to the
 * base may be null. It keeps its own copies of the connection values. Validation always passes.
 * Filling returns an in-memory table named after the table's Name property, and RemoveTable
 * returns true.
 */
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    using DORVERIO.Developer.Common;
    using System.Data;
    using DORVERIO.Developer.Infrastructure.Common;

    internal class TestDatabaseTableManager : DatabaseTableManager
    {
        private string _serverName;
        private string _databaseName;
        private string _username;
        private string _password;

        public TestDatabaseTableManager(string serverName, string databaseName, string username, string password, DatabaseObject databaseObject)
            : base(databaseObject )
        {
            _serverName = serverName;
            _databaseName = databaseName;
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Declared without override, it only returns true and leaves the table collection as it
        /// was.
        /// </summary>
        public bool RemoveTable(DatabaseTable databaseTable) 
        {
            return true; 
        }

        protected override bool ValidateTable(DatabaseTable databaseTable) 
        { 
            return true; 
        }

        public override DataTable FillDatabaseTable(DatabaseTable databaseTable)
        {
            // Names the result after databaseTable.Name, while TestDatabaseObject uses TableName.
            return TestDataTable.CreateTestTable(databaseTable.Name);
        }
    }
}
