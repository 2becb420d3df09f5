using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Explorer;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace DORVERIO.Developer.Tests
{
    /// <summary>DatabaseManager through SqlConnector against the SQL Server stand-in (stubs/SqlServer) serving tests/Resources/Database.</summary>
    [TestClass]
    public class DatabaseTableTests
    {
        private const string User = "tester", Password = "Secret1";
        private static Process _server;
        private static string _serverName;
        private DatabaseManager _databases;

        /// <summary>
        /// Minimal connection description: `TableName` and `TableOwner` are null because the table
        /// is chosen later through `AddTable`.
        /// </summary>
        private class Connectable : IDatabaseConnectable
        {
            public string ServerName { get; set; }
            public string DatabaseName { get; set; }
            public string TableName { get { return null; } }
            public string TableOwner { get { return null; } }
            public string UserName { get; set; }
            public string Password { get; set; }
            public bool IsIntegratedAuthentication { get; set; }
        }

        [ClassInitialize]
        public static void StartServer(TestContext context)
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServerStandIn.exe");
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Database");
            string arguments = string.Format("{0} \"{1}\" {2} {3}", port, data, User, Password);
            // Under Mono the exe is launched by the `mono` program, with the quoted exe path put
            // before the normal arguments.
            bool mono = Type.GetType("Mono.Runtime") != null;
            _server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
            });
            // Waits at most 30 s for the first output line; a null line means the output closed
            // before anything was written, and the exception then carries the error output.
            var started = _server.StandardOutput.ReadLineAsync();
            if (!started.Wait(TimeSpan.FromSeconds(30)) || started.Result == null || !started.Result.StartsWith("listening on"))
                throw new InvalidOperationException("The SQL Server stand-in did not start: " + _server.StandardError.ReadToEnd());
            // `host,port` is the SQL Server form for a server on a given port.
            _serverName = "127.0.0.1," + port;
        }

        [ClassCleanup]
        public static void StopServer()
        {
            // `_server` is null if the start failed before a process was assigned.
            if (_server == null) return;
            // `Kill` is only called on a running process, since calling it on an exited one
            // throws.
            if (!_server.HasExited) _server.Kill();
            _server.WaitForExit(5000);
            _server.Dispose();
            _server = null;
        }

        /// <summary>
        /// A new manager per test, so `Count` and the indexer start empty for the wrong-password
        /// asserts.
        /// </summary>
        [TestInitialize]
        public void Init() { _databases = new DatabaseManager(null); }

        [TestCleanup]
        public void Cleanup() { _databases.Dispose(); }

        /// <summary>
        /// Registers the database with the manager; a refused login returns null, as tested below.
        /// </summary>
        private DatabaseObject Open(string database, string password = Password)
        {
            return _databases.AddDatabase(new Connectable { ServerName = _serverName, DatabaseName = database, UserName = User, Password = password });
        }

        [TestMethod]
        public void ListsTheDatabasesAndTheTablesOfTheChosenOne()
        {
            var databases = _databases.GetDatabases(_serverName, User, Password, false);
            CollectionAssert.IsSubsetOf(new[] { "Sales", "Survey" }, databases.ToList());

            var tables = _databases.GetTables(_serverName, "Survey", User, Password, false).Select(t => t.Owner + "." + t.Name).ToList();
            // `AreEqual` compares order too, so the tables must come back in this order.
            CollectionAssert.AreEqual(new[] { "dbo.Respondents", "research.Answers" }, tables);
            tables = _databases.GetTables(_serverName, "Sales", User, Password, false).Select(t => t.Owner + "." + t.Name).ToList();
            CollectionAssert.AreEqual(new[] { "dbo.Customers", "dbo.Orders" }, tables);
        }

        [TestMethod]
        public void OpensTheFirstRowsOfATableUpToTheRowLimit()
        {
            DatabaseObject sales = Open("Sales");
            Assert.IsNotNull(sales);
            Assert.AreSame(sales, _databases["Sales"]);

            // Row limit 3 of the table's five rows gives the first three; limit 0, further down,
            // reads all five.
            DatabaseTable customers = sales.DatabaseTableManager.AddTable("Customers", "dbo", 3);
            Assert.IsNotNull(customers);
            DataTable table = customers.DataTable;
            Assert.IsNotNull(table, "the table is read when it is added");
            CollectionAssert.AreEqual(new[] { "CustomerId", "Name", "City" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            Assert.AreEqual(typeof(int), table.Columns["CustomerId"].DataType);
            // Each row's values joined by spaces, e.g. CustomerId 1, Name "Ann Baker", City
            // "Leeds" gives "1 Ann Baker Leeds".
            CollectionAssert.AreEqual(new[] { "1 Ann Baker Leeds", "2 Bob Carter York", "3 Cleo Dunn Bath" },
                table.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray());

            DatabaseTable all = sales.DatabaseTableManager.AddTable("Customers", "dbo", 0);
            Assert.AreEqual(5, all.DataTable.Rows.Count, "no limit reads every row");
        }

        [TestMethod]
        public void OpensATableOfAnotherOwner()
        {
            DatabaseTable answers = Open("Survey").DatabaseTableManager.AddTable("Answers", "research", 2);
            Assert.IsNotNull(answers);
            CollectionAssert.AreEqual(new[] { "1 Q1 Yes", "1 Q2 No" }, answers.DataTable.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray());
            // The same table name under `dbo` must return null rather than the `research` table.
            Assert.IsNull(Open("Survey").DatabaseTableManager.AddTable("Answers", "dbo", 2), "a table is found under its own owner only");
        }

        [TestMethod]
        public void AWrongPasswordIsRefusedAndOpensNothing()
        {
            // A refused login gives null, not an empty list.
            Assert.IsNull(_databases.GetDatabases(_serverName, User, "wrong", false), "the dialog reads null as 'cannot access database server'");
            Assert.IsNull(_databases.GetTables(_serverName, "Sales", User, "wrong", false));
            Assert.IsNull(Open("Sales", "wrong"));
            // The refused `Open` must not leave an entry in the manager.
            Assert.AreEqual(0, _databases.Count);
            Assert.IsNull(_databases["Sales"]);
        }
    }
}
