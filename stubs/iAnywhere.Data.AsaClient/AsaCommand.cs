// Stand-in for the SQL Anywhere ADO.NET client: a command that runs on MariaDB through MySqlConnector.
// The given SQL stays; only the SQL Anywhere forms that MariaDB lacks are rewritten before it runs.
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace iAnywhere.Data.AsaClient
{
    public class AsaCommand : DbCommand
    {
        private static readonly Regex FirstRow = new Regex(@"^(\s*select\s+)first\s+", RegexOptions.IgnoreCase);
        private static readonly Regex IsNull = new Regex(@"\bisnull\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex CurrentTime = new Regex(@"\bcurrent\s+time\b", RegexOptions.IgnoreCase);
        private static readonly Regex Placeholder = new Regex(@"'[^']*'|\?");
        private MySqlCommand _running;

        public AsaCommand()
        {
        }

        public AsaCommand(string commandText)
        {
            CommandText = commandText;
        }

        public override string CommandText { get; set; } = "";
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        public new AsaParameterCollection Parameters { get; } = new AsaParameterCollection();
        protected override DbParameterCollection DbParameterCollection => Parameters;

        public override void Cancel() => _running?.Cancel();

        /// <summary>MariaDB needs no preparing for these commands.</summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new AsaParameter();
        public override int ExecuteNonQuery() => Run(c => c.ExecuteNonQuery());
        public override object ExecuteScalar() => Run(c => c.ExecuteScalar());
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => Run(c => c.ExecuteReader(behavior));

        /// <summary>
        /// `select first X ...` becomes `select X ... limit 1`, IsNull( becomes IfNull(, `current time`
        /// becomes current_time, and each "?" outside quoted text becomes @p0, @p1, ... in order.
        /// </summary>
        internal static string ToMariaDb(string sql)
        {
            if (FirstRow.IsMatch(sql)) sql = FirstRow.Replace(sql, "$1", 1).TrimEnd() + " limit 1";
            sql = CurrentTime.Replace(IsNull.Replace(sql, "IfNull("), "current_time");
            var position = 0;
            return Placeholder.Replace(sql, m => m.Value == "?" ? "@p" + position++ : m.Value);
        }

        private T Run<T>(Func<MySqlCommand, T> execute)
        {
            var positional = CommandType == CommandType.Text;
            _running = new MySqlCommand(positional ? ToMariaDb(CommandText) : CommandText, ((AsaConnection)Connection).Inner, (MySqlTransaction)Transaction)
            {
                CommandType = CommandType,
                CommandTimeout = CommandTimeout
            };
            for (var i = 0; i < Parameters.Count; i++)
            {
                var p = Parameters[i];
                _running.Parameters.Add(new MySqlParameter(positional ? "@p" + i : p.ParameterName, p.Value ?? DBNull.Value) { DbType = p.DbType, Direction = p.Direction });
            }

            try
            {
                return execute(_running);
            }
            catch (MySqlException e)
            {
                // Errors arrive as AsaException with MariaDB's message and error number, not with
                // the SQL Anywhere error the real client reports.
                throw new AsaException(e);
            }
        }
    }
}
