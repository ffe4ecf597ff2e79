// Stand-in for the SQL Anywhere ADO.NET client (iAnywhere.Data.AsaClient), which can't be had here.
// It hands every call on to MariaDB on this machine through MySqlConnector.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace iAnywhere.Data.AsaClient
{
    /// <summary>
    /// A connection written as SQL Anywhere takes it, e.g. "Data Source = Galtedor32; POOLING = FALSE":
    /// Data Source names the MariaDB database, UID and PWD the user (dba / sql when not given).
    /// </summary>
    public class AsaConnection : DbConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();
        private string _connectionString;

        public AsaConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get => _connectionString;
            set
            {
                _connectionString = value;
                var given = new DbConnectionStringBuilder { ConnectionString = value };
                string Get(string key, string byDefault) => given.TryGetValue(key, out var v) ? v.ToString() : byDefault;
                Inner.ConnectionString = new MySqlConnectionStringBuilder
                {
                    Server = "localhost",
                    Database = Get("Data Source", ""),
                    UserID = Get("UID", "dba"),
                    Password = Get("PWD", "sql"),
                    Pooling = bool.Parse(Get("Pooling", "true")),
                }.ConnectionString;
            }
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;

        public override void Open()
        {
            try
            {
                Inner.Open();
            }
            catch (MySqlException e)
            {
                throw new AsaException(e);
            }
        }

        public override void Close() => Inner.Close();
        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => Inner.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => new AsaCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
