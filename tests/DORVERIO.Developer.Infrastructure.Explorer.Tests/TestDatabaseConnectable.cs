/*
 * Provides a plain IDatabaseConnectable carrying connection settings for the tests. The
 * constructor sets server, database, user, password and the integrated-authentication flag.
 * TableName and TableOwner stay null until a caller sets them. Every property is a read/write
 * pass-through to its field, so tests can change any value after construction.
 */
namespace DORVERIO.Developer.Infrastructure.Explorer.Tests
{
    using DORVERIO.Developer.Common;

    public class TestDatabaseConnectable : IDatabaseConnectable
    {
        private string _serverName;
        private string _databaseName;
        /// <summary>
        /// Not set by the constructor; stays null unless assigned through TableName.
        /// </summary>
        private string _tableName;
        private string _tableOwner;
        private string _username;
        private string _password;
        /// <summary>
        /// False in every test here, meaning user name and password are the credentials supplied.
        /// </summary>
        private bool _isIntegratedAuthentication;

        public TestDatabaseConnectable(string serverName, string databaseName, string username, string password, bool isIntegratedAuthentication)
        {
            _serverName = serverName;
            _databaseName = databaseName;
            _username = username;
            _password = password;
            _isIntegratedAuthentication = isIntegratedAuthentication;
        }

        public string ServerName
        {
            get { return _serverName;}
            set { _serverName = value;}
        }

        public string DatabaseName 
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        public string TableName 
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        public string TableOwner 
        {
            get { return _tableOwner; }
            set { _tableOwner = value; }
        }

        public string UserName 
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password 
        {
            get { return _password; }
            set { _password = value; }
        }

        public bool IsIntegratedAuthentication 
        {
            get { return _isIntegratedAuthentication; }
            set { _isIntegratedAuthentication = value; }
        }
    }
}
