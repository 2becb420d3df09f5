/*
 * Gives the database explorer access to SQL Server in two ways: short-lived connections for
 * listing, and one long-lived connection kept in a field for data adapters. GetDatabases and
 * GetTables each build a connection string, open their own connection through Open, read the rows
 * and dispose everything; a refused login gives null rather than an exception. StartDatabase
 * replaces the kept connection, after which GetDataAdapter binds commands to it, and
 * CloseConnection or Dispose release it. Server listing returns either the user's domain or what
 * the network enumerator reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using DORVERIO.Developer.Common;
using DORVERIO.Developer.Infrastructure.Common.Logging;

namespace DORVERIO.Developer.Infrastructure.Data.DatabaseAccess
{
	/// <summary>
	/// SQL Server access of the database explorer over System.Data.SqlClient.
	/// </summary>
	public class SqlConnector : ISqlConnector, IDisposable
	{
		/// <summary>
		/// The single connection opened by StartDatabase and shared by every adapter from
		/// GetDataAdapter; null when none is held.
		/// </summary>
		private SqlConnection _connection;

		public bool IsDatabaseStarted
		{
			// True only while a connection exists and is open; a connection that was created but
			// never opened, or has since closed, reports false.
			get { return _connection != null && _connection.State == ConnectionState.Open; }
		}

		/// <summary>
		/// All: the domains to browse (the one this user belongs to); None: the SQL Servers the network announces.
		/// </summary>
		public ICollection<IServerInfo> GetSqlServers(EServerType serverType)
		{
			return GetSqlServers(serverType, null);
		}

		public ICollection<IServerInfo> GetSqlServers(EServerType serverType, string domain)
		{
			var servers = new List<IServerInfo>();
			// With All no network query runs: the list holds exactly one entry, the current user's
			// domain name.
			if (serverType == EServerType.All)
			{
				servers.Add(new ServerInfo(Environment.UserDomainName));
				return servers;
			}
			try
			{
				// Enumeration can throw; the failure is logged and whatever servers were added
				// before it (possibly none) are returned.
				foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().Rows)
				{
					string name = row["ServerName"].ToString();
					string instance = row["InstanceName"] as string;
					// A default instance has an empty or DBNull instance name ("as string" turns
					// DBNull into null) and is listed by server name alone; a named one becomes
					// "server\instance", e.g. "DB01" and "SQLEXPRESS" give "DB01\SQLEXPRESS".
					servers.Add(new ServerInfo(string.IsNullOrEmpty(instance) ? name : name + "\\" + instance));
				}
			}
			catch (Exception e)
			{
				Logger.Instance.Warn("Listing SQL Servers failed: {0}", e.Message);
			}
			return servers;
		}

		public ICollection<string> GetDatabases(string server, string user, string password, bool integratedAuthentication)
		{
			var databases = new List<string>();
			// Connects to master so the catalogue of databases can be read without knowing any
			// database on the server.
			using (var connection = new SqlConnection(ConnectionString(server, "master", user, password, integratedAuthentication)))
			using (var command = new SqlCommand("SELECT name FROM sys.databases ORDER BY name", connection))
			{
				// Null, not an empty list, marks a failed login. Open catches only SqlException,
				// so other errors from the query still propagate.
				if (!Open(connection)) return null;
				using (var reader = command.ExecuteReader())
					while (reader.Read()) databases.Add(reader.GetString(0));
			}
			return databases;
		}

		public ICollection<IDatabaseTableEntry> GetTables(string server, string database, string user, string password, bool integratedAuthentication)
		{
			var tables = new List<IDatabaseTableEntry>();
			// Base tables only, so views are left out; ordered by schema, then by name.
			const string sql = "SELECT TABLE_NAME, TABLE_SCHEMA FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE = 'BASE TABLE' ORDER BY TABLE_SCHEMA, TABLE_NAME";
			using (var connection = new SqlConnection(ConnectionString(server, database, user, password, integratedAuthentication)))
			using (var command = new SqlCommand(sql, connection))
			{
				if (!Open(connection)) return null;
				using (var reader = command.ExecuteReader())
					while (reader.Read()) tables.Add(new TableEntry(reader.GetString(0), reader.GetString(1)));
			}
			return tables;
		}

		public bool StartDatabase(string server, string database, string user, string password, bool integratedAuthentication)
		{
			// Any previous connection is disposed first, so at most one is held. Unlike the
			// listing methods, a failed Open throws here; the unopened connection then stays in
			// the field and IsDatabaseStarted is false.
			CloseConnection();
			_connection = new SqlConnection(ConnectionString(server, database, user, password, integratedAuthentication));
			_connection.Open();
			return IsDatabaseStarted;
		}

		public SqlDataAdapter GetDataAdapter(string selectSql, CommandType commandType)
		{
			// StartDatabase must have succeeded before any adapter can be made.
			if (!IsDatabaseStarted) throw new InvalidOperationException("No database connection has been started.");
			return new SqlDataAdapter(new SqlCommand(selectSql, _connection) { CommandType = commandType });
		}

		public void CloseConnection()
		{
			if (_connection != null)
			{
				// Disposing also closes the connection; clearing the field makes repeated calls
				// harmless.
				_connection.Dispose();
				_connection = null;
			}
		}

		public void Dispose()
		{
			CloseConnection();
			GC.SuppressFinalize(this);
		}

		/// <summary>Opens the connection; a refused login or an unreachable server is logged and gives false (the listing callers read null as "cannot access").</summary>
		private static bool Open(SqlConnection connection)
		{
			try { connection.Open(); return true; }
			catch (SqlException e) { Logger.Instance.Warn("Connecting to {0} failed: {1}", connection.DataSource, e.Message); return false; }
		}

		private static string ConnectionString(string server, string database, string user, string password, bool integratedAuthentication)
		{
			// A null database becomes an empty catalog, which leaves the choice to the login's
			// default database on the server.
			var builder = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = database ?? string.Empty, IntegratedSecurity = integratedAuthentication };
			// With integrated security the user and password are not put into the string at all.
			if (!integratedAuthentication)
			{
				builder.UserID = user ?? string.Empty;
				builder.Password = password ?? string.Empty;
			}
			return builder.ConnectionString;
		}

		private class ServerInfo : IServerInfo
		{
			public ServerInfo(string name) { Name = name; }
			public string Name { get; private set; }
		}

		private class TableEntry : IDatabaseTableEntry
		{
			public TableEntry(string name, string owner) { Name = name; Owner = owner; }
			public string Name { get; private set; }
			public string Owner { get; private set; }
			/// <summary>
			/// Shown as "schema.table", e.g. "dbo.Orders".
			/// </summary>
			public override string ToString() { return Owner + "." + Name; }
		}
	}
}
