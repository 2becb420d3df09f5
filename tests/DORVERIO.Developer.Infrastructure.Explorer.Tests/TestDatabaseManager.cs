/*
 * DatabaseManager subclass for tests: the base gets null, and both overrides return true. As a
 * result, adding a database passes connector setup, and tables pass validation without contacting
 * a server.
 */
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    using DORVERIO.Developer.Common;
    using DORVERIO.Developer.Infrastructure.Common;

    public class TestDatabaseManager : DatabaseManager
    {
        public TestDatabaseManager()
            : base(null)
        {
        }


        public override bool ValidateTable(DatabaseTableManager databaseTableManager, DatabaseTable databaseTable)
        {
            return true;
        }

        /// <summary>
        /// Reports success for any DatabaseObject, including null, without creating or testing a
        /// connector.
        /// </summary>
        public override bool SetupAndTestSqlConnector(DatabaseObject databaseObject)
        {
            return true;
        }
    }
}
