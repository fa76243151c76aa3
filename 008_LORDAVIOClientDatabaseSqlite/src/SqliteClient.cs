/*
 * Runs SQL against the database through ConnectionPool. Writes use the pool's current write
 * connection and must happen inside a transaction from BeginTransaction, while reads borrow the
 * read-only connection for the length of a using block. Connect must be called first so that
 * ConnectionPool.Current exists; Upgrade then runs the schema upgrade once, inside its own
 * transaction. Reads map rows either through a CXDataReader or through ColumnDef entries that
 * ReadDataValue converts by DbType. When a transaction completes, OnTransactionCompleted disposes
 * the pool's write connection wrapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using Microsoft.Data.Sqlite;
using System.Data.Common;

namespace LORDAVIO.Client.Database.Sqlite
{
    public class SqliteClient : ITransactionScope, IDisposable
    {
        /// <summary>
        /// Guards lazy creation of _instance in Current.
        /// </summary>
        private static readonly object _lockObject = new object();

        private static SqliteClient _instance;
        /// <summary>
        /// Set only after the upgrade transaction commits without throwing, so a failed upgrade
        /// runs again on the next call.
        /// </summary>
        private bool _hasUpgraded;

        private AutoResetEvent _transactionWaitHandle = new AutoResetEvent(true);
        /// <summary>
        /// Serializes Upgrade so two threads cannot run the upgrade at the same time.
        /// </summary>
        private object _connectObject = new object();

        private SqliteClient()
        {
        }

        /// <summary>
        /// Lazily creates the single instance; the second null check inside the lock stops two
        /// racing threads from each creating one.
        /// </summary>
        public static SqliteClient Current
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObject)
                    {
                        if (_instance == null)
                        {
                            _instance = new SqliteClient();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Passes a pool size of 50 to SetUp. A second call has no effect, because SetUp keeps the
        /// first pool and DBManager.
        /// </summary>
        public void Connect(DBManager dbManager)
        {
            ConnectionPool.SetUp(dbManager, 50);
        }

        /// <summary>
        /// ClearDatabase (when deleteOldDB is true) and Upgrade share one transaction; if either
        /// throws, Commit is skipped and the wrapper is disposed by the using block. The check
        /// outside the lock skips locking once an upgrade has finished.
        /// </summary>
        public void Upgrade(VersionManager versionManager, bool deleteOldDB = false)
        {
            if (_hasUpgraded)
                return;

            lock (_connectObject)
            {
                if (!_hasUpgraded)
                {
                    using (var transactionWrapper = BeginTransaction())
                    {
                        if (deleteOldDB)
                        {
                            versionManager.ClearDatabase();
                        }
                        versionManager.Upgrade();
                        transactionWrapper.Commit();
                    }
                    _hasUpgraded = true;
                }
            }
        }

        #region Additional Public Methods

        /// <summary>
        /// Builds a command on the pool's current write connection and enlists it in that
        /// connection's transaction. WriteConnection is set only by GetWriteConnection, which
        /// BeginTransaction calls, so this throws if no write connection has ever been obtained.
        /// </summary>
        private DbCommand CreateWriteCommand()
        {
            var connWrapper = ConnectionPool.Current.WriteConnection;
            if (connWrapper == null)
            {
                throw new Exception("Must Run in a Transation!");
            }

            DbCommand command = connWrapper.Connection.CreateCommand();
            command.Transaction = connWrapper.TransactionWrap.Transaction;
            return command;
        }

        /// <summary>
        /// Runs the text with no parameters inside the current transaction and returns the affected
        /// row count.
        /// </summary>
        public int ExecuteNonQuery(string queryString)
        {
            using (var command = CreateWriteCommand())
            {
                command.CommandText = queryString;
                PrintQuery(command.CommandText);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Parameters are de-duplicated by name, and Distinct keeps the first occurrence, so a
        /// later parameter with the same name is dropped. Null values are replaced with
        /// DBNull.Value on the helper's own parameter objects so they bind as SQL NULL.
        /// </summary>
        public int ExecuteNonQuery(DbOperationHelper helper)
        {
            using (var command = CreateWriteCommand())
            {
                command.CommandText = helper.GetQuery();
                PrintQuery(command.CommandText);
                command.Parameters.Clear();
                var param = helper.GetSqliteParameters().Distinct(new SqliteParameterEqualityComparer());
                foreach (var item in param)
                {
                    if (item.Value == null)
                    {
                        item.Value = DBNull.Value;
                    }
                    command.Parameters.Add(item);
                }
                command.Prepare();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs on the read-only connection, so a modifying statement fails under query_only. The
        /// exception is when the calling thread already holds the write connection, because
        /// GetReadOnlyConnection then returns that entry.
        /// </summary>
        public object ExecuteScalar(string queryString)
        {
            using (var connWrapper = ConnectionPool.Current.GetReadOnlyConnection())
            using (var command = connWrapper.Connection.CreateCommand())
            {
                command.CommandText = queryString;
                PrintQuery(command.CommandText);
                command.Parameters.Clear();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Collects the first column of each row as a string. An empty result gives an empty list,
        /// and a NULL cell becomes an empty string through DBNull.ToString.
        /// </summary>
        public IList<string> ExecuteReader(string queryString)
        {
            IList<string> list = new List<string>();
            using (var connWrapper = ConnectionPool.Current.GetReadOnlyConnection())
            using (var command = connWrapper.Connection.CreateCommand())
            {
                command.CommandText = queryString;
                PrintQuery(command.CommandText);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        list.Add(reader[0].ToString());
                    }
            }
            return list;
        }

        /// <summary>
        /// Same as ExecuteReader(string), but reads the column by name instead of by position.
        /// </summary>
        public IList<string> ExecuteGetColumn(string queryString, string name)
        {
            IList<string> list = new List<string>();
            using (var connWrapper = ConnectionPool.Current.GetReadOnlyConnection())
            using (var command = connWrapper.Connection.CreateCommand())
            {
                command.CommandText = queryString;
                PrintQuery(command.CommandText);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        list.Add(reader[name].ToString());
                    }
            }
            return list;
        }

        /// <summary>
        /// Each row is converted by cxDataReader.Read and cast to T, so Read must return a T or the
        /// cast throws. DisposeDBReader runs only after every row has been read without error.
        /// </summary>
        public IList<T> ExecuteReader<T>(SelectHelper helper, CXDataReader cxDataReader) where T : new()
        {
            using (var connWrapper = ConnectionPool.Current.GetReadOnlyConnection())
            using (var command = connWrapper.Connection.CreateCommand())
            {
                var list = new List<T>();
                command.CommandText = helper.GetQuery();
                PrintQuery(command.CommandText);
                command.Parameters.Clear();
                foreach (var param in helper.GetSqliteParameters())
                {
                    command.Parameters.Add(param);
                }
                try
                {
                    using (var reader = command.ExecuteReader())
                        while (reader.Read())
                            list.Add((T)(cxDataReader.Read(reader)));
                    cxDataReader.DisposeDBReader();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                return list;
            }
        }

        /// <summary>
        /// Creates a new T per row and converts each ColumnDef's column by its ColumnType. The
        /// setter is skipped when ReadDataValue returns null (an unsupported DbType, or a NULL or
        /// non-text string column), so that member keeps its default.
        /// </summary>
        public IList<T> ExecuteReader<T>(SelectHelper helper, ColumnDef<T>[] columnReaders) where T : new()
        {
            using (var connWrapper = ConnectionPool.Current.GetReadOnlyConnection())
            using (var command = connWrapper.Connection.CreateCommand())
            {
                var list = new List<T>();
                command.CommandText = helper.GetQuery();
                PrintQuery(command.CommandText);
                command.Parameters.Clear();
                foreach (var param in helper.GetSqliteParameters())
                {
                    command.Parameters.Add(param);
                }
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        T data = new T();
                        foreach (var item in columnReaders)
                        {
                            var val = ReadDataValue(reader, item.ColumnIndex, item.ColumnType);
                            if (val != null)
                                item.Setter(data, val);
                        }
                        list.Add(data);
                    }
                return list;
            }
        }

        /// <summary>
        /// Unlike the SelectHelper overload, this calls the setter even when the value is null, so
        /// setters receive null for unsupported types and for NULL text columns.
        /// </summary>
        public IList<T> ExecuteReader<T>(string queryString, ColumnDef<T>[] columnReaders) where T : new()
        {
            using (var connWrapper = ConnectionPool.Current.GetReadOnlyConnection())
            using (var command = connWrapper.Connection.CreateCommand())
            {
                var list = new List<T>();
                command.CommandText = queryString;
                PrintQuery(command.CommandText);
                command.Parameters.Clear();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                    {
                        T data = new T();
                        foreach (var item in columnReaders)
                        {
                            var val = ReadDataValue(reader, item.ColumnIndex, item.ColumnType);
                            item.Setter(data, val);
                        }
                        list.Add(data);
                    }
                return list;
            }
        }

        /// <summary>
        /// Treats parameters with the same ParameterName as equal, comparing names
        /// case-sensitively.
        /// </summary>
        class SqliteParameterEqualityComparer : EqualityComparer<SqliteParameter>
        {
            public override bool Equals(SqliteParameter x, SqliteParameter y)
            {
                return x.ParameterName == y.ParameterName;
            }
            public override int GetHashCode(SqliteParameter obj)
            {
                return obj.ParameterName.GetHashCode();
            }
        }

        #endregion

        /// <summary>
        /// Converts one column according to its declared DbType and substitutes zero or a default
        /// for NULL in numeric and date types. Example: SQLite returns an INTEGER cell holding 5 as
        /// a boxed long, so the Int32 branch unboxes it as long and narrows it to int 5. Boolean is
        /// read the same way and gives int 0 or 1, not bool.
        /// </summary>
        private static object ReadDataValue(IDataRecord reader, int columnIndex, DbType columnType)
        {
            switch (columnType)
            {
                case DbType.String:
                case DbType.AnsiString:
                case DbType.AnsiStringFixedLength:
                case DbType.StringFixedLength:
                    // Gives null for NULL or for any non-text value, because the as cast yields
                    // null.
                    return reader.GetValue(columnIndex) as string;
                case DbType.DateTime:
                case DbType.Date:
                case DbType.Time:
                    {
                        var value = reader.GetValue(columnIndex);
                        // NULL or non-text values give default(DateTime); text is passed to
                        // Utilities.UTCDateStringToLocalDate.
                        if (value == null || !(value is string) ||
                            value is DBNull)
                            return default(DateTime);

                        return Utilities.UTCDateStringToLocalDate(value as string);
                    }
                case DbType.Int16:
                {
                    // NULL gives (short)0.
                    return reader.IsDBNull(columnIndex) ? (short)0 : reader.GetInt16(columnIndex);
                }
                case DbType.Int32:
                case DbType.Boolean:
                {
                    var value = reader.GetValue(columnIndex);
                    if (value is int)
                    {
                        return (int)value;
                    }
                    return (value == null || value is DBNull) ?
                        0 : (int)(long)value;
                    }
                case DbType.Int64:
                {
                    // NULL gives 0L.
                    return reader.IsDBNull(columnIndex) ? 0L : reader.GetInt64(columnIndex);
                }
                case DbType.Double:
                {
                    var value = reader.GetValue(columnIndex);
                    // Converts through the value's string form, so integer, real and numeric-text
                    // cells all become a double; NULL gives 0.0.
                    return (value == null || value is DBNull) ?
                         0.0 : Convert.ToDouble(value.ToString());
                    }
            }

            // Unsupported type
            return null;
        }

        private void PrintQuery(string query)
        {

        }

        #region ITransactionScope

        /// <summary>
        /// Gets the write connection, blocking until the pool's write handle is signaled, then
        /// starts its transaction and subscribes OnTransactionCompleted so the write wrapper is
        /// disposed when the transaction finishes. CreateWriteCommand enlists commands in the same
        /// TransactionWrap.
        /// </summary>
        public ITransactionWrapper BeginTransaction()
        {
            var connWrapper = ConnectionPool.Current.GetWriteConnection();
            connWrapper.TransactionWrap.BeginTransaction();
            connWrapper.TransactionWrap.TransactionCompleted += OnTransactionCompleted;
            return connWrapper.TransactionWrap;
        }

        /// <summary>
        /// Disposes the pool's current write wrapper. An ObjectDisposedException is swallowed, and
        /// breaks into the debugger only when one is attached.
        /// </summary>
        private void OnTransactionCompleted(object sender, EventArgs e)
        {
            try
            {
                ConnectionPool.Current.WriteConnection.Dispose();
            }
            catch (ObjectDisposedException)
            {
                if(System.Diagnostics.Debugger.IsAttached)
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }

        #endregion ITransactionScope

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing the client also disposes the shared pool and the connections it still tracks.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ConnectionPool.Current.Dispose();
            }
        }

        #endregion IDisposable Support
    }
}
