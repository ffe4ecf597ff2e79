// Stand-in for the SQL Anywhere ADO.NET client: the error a MariaDB call raised, as SQL Anywhere's
// callers catch it.
using System.Data.Common;
using MySqlConnector;

namespace iAnywhere.Data.AsaClient
{
    public class AsaException : DbException
    {
        internal AsaException(MySqlException inner) : base(inner.Message, inner)
        {
            NativeError = inner.Number;
        }

        /// <summary>The server's own error number.</summary>
        public int NativeError { get; }
    }
}
