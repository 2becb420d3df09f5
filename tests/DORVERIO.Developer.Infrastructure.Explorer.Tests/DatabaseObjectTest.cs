/*
 * Checks the DatabaseObject returned by AddDatabase on a TestDatabaseManager, whose validation and
 * connector setup always report success. Before each test a new manager adds one object built from
 * fixed connection values. The tests confirm that the object points back to that exact manager
 * instance and copies server, database, user and password from the connectable. They also confirm
 * that it creates its own DatabaseTableManager.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common;
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    [TestClass]
    public class DatabaseObjectTest
    {
        private TestDatabaseConnectable _testDatabaseConnectable = new TestDatabaseConnectable("ServerName", "DatabaseName", "UserName", "Password", false);
        private TestDatabaseManager _testDatabaseManager;
        private DatabaseObject _databaseObject;

        [TestInitialize]
        public void InitializeTests()
        {
            _testDatabaseManager = new TestDatabaseManager();
            _databaseObject = _testDatabaseManager.AddDatabase(_testDatabaseConnectable);
        }

        [TestMethod]
        public void ParentPropertyAccessibleAndCorrect()
        {
            // AreSame compares references, so a copy or wrapper of the manager would fail even
            // with equal contents.
            Assert.AreSame(_databaseObject.ParentDatabaseManager, _testDatabaseManager, "Failed: ParentDatabaseManager is correctly referenced");
        }

        [TestMethod]
        public void PropertyMapping()
        {
            Assert.AreEqual(_databaseObject.ServerName, _testDatabaseConnectable.ServerName, "Failed: ServerName property mapped correctly");
            Assert.AreEqual(_databaseObject.DatabaseName, _testDatabaseConnectable.DatabaseName, "Failed: DatabaseName property mapped correctly");
            Assert.AreEqual(_databaseObject.UserName, _testDatabaseConnectable.UserName, "Failed: UserName property mapped correctly");
            Assert.AreEqual(_databaseObject.Password, _testDatabaseConnectable.Password, "Failed: Password property mapped correctly");
            // Only presence is checked here; ParentPropertyAccessibleAndCorrect in
            // DatabaseTableManagerTest covers the link back to the owning object.
            Assert.IsNotNull(_databaseObject.DatabaseTableManager, "Failed: DatabaseTablemanager created");
        }
    }
}
