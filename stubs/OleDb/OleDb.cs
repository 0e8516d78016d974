// Stand-in for System.Data.OleDb, which under Mono only throws NotImplementedException, and for
// the host's SQL Server behind it: each class hands its work on to Npgsql, and TSql turns the
// plug-in's T-SQL into PostgreSQL's before it runs. Only the members that the plug-in calls.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Npgsql;

namespace System.Data.OleDb
{
    public enum OleDbType { Empty }

    public sealed class OleDbConnection : IDisposable
    {
        internal readonly NpgsqlConnection Npgsql;
        internal OleDbTransaction Transaction;

        /// <summary>
        /// Takes the OLE DB keys that the host hands over; the others (Provider, Connection Timeout,
        /// Current Language) have no PostgreSQL counterpart and are left aside.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder { ConnectionString = connectionString };
            NpgsqlConnectionStringBuilder postgreSql = new NpgsqlConnectionStringBuilder();
            string[,] keys = { { "Data Source", "Host" }, { "Initial Catalog", "Database" }, { "User ID", "Username" }, { "Password", "Password" } };
            for (int i = 0; i < keys.GetLength(0); i++)
            {
                object value;
                if (oleDb.TryGetValue(keys[i, 0], out value)) postgreSql[keys[i, 1]] = value;
            }
            Npgsql = new NpgsqlConnection(postgreSql.ConnectionString);
        }

        public ConnectionState State { get { return Npgsql.State; } }
        public void Open() { Npgsql.Open(); }
        public void Close() { Npgsql.Close(); }
        public void Dispose() { Npgsql.Dispose(); }
        public OleDbCommand CreateCommand() { return new OleDbCommand { Connection = this }; }

        public OleDbTransaction BeginTransaction()
        {
            return Transaction = new OleDbTransaction(this, Npgsql.BeginTransaction());
        }
    }

    public sealed class OleDbTransaction : IDisposable
    {
        private readonly OleDbConnection connection;
        internal readonly NpgsqlTransaction Npgsql;

        internal OleDbTransaction(OleDbConnection connection, NpgsqlTransaction transaction)
        {
            this.connection = connection;
            Npgsql = transaction;
        }

        public void Commit() { Npgsql.Commit(); Dispose(); }
        public void Rollback() { Npgsql.Rollback(); Dispose(); }

        public void Dispose()
        {
            Npgsql.Dispose();
            if (connection.Transaction == this) connection.Transaction = null;
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { CommandTimeout = 30; }

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        /// <summary>
        /// CommandType is stored but never read in this stub, so every command runs as plain text,
        /// whereas System.Data.OleDb runs a StoredProcedure command as a procedure call.
        /// </summary>
        public CommandType CommandType { get; set; }
        public int CommandTimeout { get; set; }
        /// <summary>
        /// Never read here: a statement joins whatever transaction the connection has open, whereas
        /// System.Data.OleDb throws when the connection has a pending transaction and the command's
        /// Transaction is not set to it.
        /// </summary>
        public OleDbTransaction Transaction { get; set; }
        public OleDbParameterCollection Parameters { get { return parameters; } }

        public OleDbParameter CreateParameter() { return new OleDbParameter(); }
        public object ExecuteScalar() { return Run(command => command.ExecuteScalar()); }
        public int ExecuteNonQuery() { return Run(command => command.ExecuteNonQuery()); }
        public OleDbDataReader ExecuteReader() { return new OleDbDataReader(ToNpgsql().ExecuteReader(), CommandText); }
        public void Dispose() { }

        private NpgsqlCommand ToNpgsql()
        {
            NpgsqlCommand command = new NpgsqlCommand(TSql.ToPostgreSql(CommandText), Connection.Npgsql);
            command.CommandTimeout = CommandTimeout;
            int position = 0;
            foreach (OleDbParameter parameter in parameters)
                command.Parameters.AddWithValue("p" + position++, parameter.Value ?? DBNull.Value);
            return command;
        }

        /// <summary>
        /// Inside a transaction each statement runs behind a savepoint, so that, as on SQL Server, a
        /// failed statement leaves the transaction usable.
        /// </summary>
        private T Run<T>(Func<NpgsqlCommand, T> execute)
        {
            NpgsqlCommand command = ToNpgsql();
            OleDbTransaction transaction = Connection.Transaction;
            if (transaction == null) return execute(command);
            transaction.Npgsql.Save("statement");
            try
            {
                T result = execute(command);
                transaction.Npgsql.Release("statement");
                return result;
            }
            catch
            {
                transaction.Npgsql.Rollback("statement");
                throw;
            }
        }
    }

    public sealed class OleDbParameter
    {
        public OleDbType OleDbType { get; set; }
        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection : IEnumerable
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            OleDbParameter parameter = new OleDbParameter { ParameterName = parameterName, Value = value };
            items.Add(parameter);
            return parameter;
        }

        public void AddRange(OleDbParameter[] values) { items.AddRange(values); }
        public void Clear() { items.Clear(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly NpgsqlDataReader reader;
        private readonly string sql;

        internal OleDbDataReader(NpgsqlDataReader reader, string sql)
        {
            this.reader = reader;
            this.sql = sql;
        }

        public int FieldCount { get { return reader.FieldCount; } }
        public bool Read() { return reader.Read(); }
        public string GetName(int ordinal) { return TSql.NameAsWritten(reader.GetName(ordinal), sql); }
        public Type GetFieldType(int ordinal) { return reader.GetFieldType(ordinal); }
        public object GetValue(int ordinal) { return reader.GetValue(ordinal); }
        public int GetValues(object[] values) { return reader.GetValues(values); }
        public void Close() { reader.Close(); }
        public void Dispose() { reader.Dispose(); }
    }
}
