/*
 * Hands out SQLite connections through a process-wide singleton: one shared write connection and
 * one shared read-only connection, each gated by an AutoResetEvent that callers must wait on.
 * SetUp must run before Current is used; it initializes the native SQLite provider and stores the
 * DBManager that supplies the connection string. GetWriteConnection and GetReadOnlyConnection wait
 * on their handle, lazily create the underlying SqliteConnection, and call OpenConnection, which
 * wraps it in a ThreadConnection tagged with the calling thread and records it in a shared list.
 * ReturnConnection removes the wrapper from that list and signals the matching handle so the next
 * waiter can proceed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace LORDAVIO.Client.Database.Sqlite
{
    public class ConnectionPool : IDisposable
    {
        /// <summary>
        /// Set once by SetUp and exposed through Current; stays null until SetUp runs.
        /// </summary>
        private static ConnectionPool _instance = null;
        private static readonly object _lockObject = new object();
        /// <summary>
        /// Guards _threadConnectionList, which GetReadOnlyConnection, OpenConnection and
        /// ReturnConnection touch from different threads.
        /// </summary>
        private readonly object _lockConnectionAmount = new object();
        private readonly object _lockWriteConnection = new object();
        private readonly object _lockReadConnection = new object();
        /// <summary>
        /// Static and taken by both the read and the write path, so the two shared connections are
        /// never opened at the same moment.
        /// </summary>
        private static readonly object _lockOpenConnection = new object();

        public ThreadConnection WriteConnection { get; private set; }
        public ThreadConnection ReadConnection { get; private set; }

        private DBManager _dbManager;
        /// <summary>
        /// Every ThreadConnection opened and not yet returned; GetReadOnlyConnection searches it by
        /// thread id to reuse an entry.
        /// </summary>
        private IList<ThreadConnection> _threadConnectionList;
        private SqliteConnection _writeSqliteConnection;
        private SqliteConnection _readSqliteConnection;

        /// <summary>
        /// Starts signaled so the first read request passes; each GetReadOnlyConnection that has to
        /// open a connection consumes the signal, and ReturnConnection of a read-only wrapper
        /// restores it.
        /// </summary>
        private AutoResetEvent _connectionWaitHandle = new AutoResetEvent(true);
        /// <summary>
        /// Same scheme as _connectionWaitHandle, for the write connection.
        /// </summary>
        private AutoResetEvent _writeConnectionWaitHandle = new AutoResetEvent(true);

        private ConnectionPool()
        {
            _threadConnectionList = new List<ThreadConnection>();
        }

        public ThreadConnection GetWriteConnection()
        {
            lock (_lockWriteConnection)
            {
                // Blocks until the previous write holder calls ReturnConnection; this happens
                // inside _lockWriteConnection, so other writers queue on the lock.
                _writeConnectionWaitHandle.WaitOne();

                lock (_lockOpenConnection)
                {
                    try
                    {
                        string connectionString = _dbManager.GetConnectionString();
                        // The SqliteConnection is created once and reused by every later write
                        // request; only the ThreadConnection wrapper is new each time.
                        if (_writeSqliteConnection == null)
                            _writeSqliteConnection = new SqliteConnection(connectionString);
                        WriteConnection = OpenConnection(connectionString, DbOperationType.Write);
                    }
                    catch
                    {
                        // Restores the signal on failure; otherwise the handle would stay reset
                        // and every later writer would block forever.
                        _writeConnectionWaitHandle.Set();
                        throw;
                    }
                }

                return WriteConnection;
            }
        }

        private ThreadConnection OpenConnection(string connectionString, DbOperationType dbOperationType)
        {
            var connection = new ThreadConnection(Thread.CurrentThread.ManagedThreadId, dbOperationType == DbOperationType.ReadOnly ? _readSqliteConnection : _writeSqliteConnection, dbOperationType);
            try
            {
                if (connection.Connection.State == System.Data.ConnectionState.Closed)
                {
                    connection.Connection.Open();
                    using (var command = connection.Connection.CreateCommand())
                    {
                        if (dbOperationType == DbOperationType.ReadOnly)
                        {
                            // Makes SQLite reject any statement that modifies the database on this
                            // connection.
                            command.CommandText = "PRAGMA query_only=YES";
                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            command.CommandText = "PRAGMA query_only=NO";
                            command.ExecuteNonQuery();
                        }

                        command.CommandText = "PRAGMA synchronous=OFF";
                        command.ExecuteNonQuery();

                        // WAL lets the read connection keep reading while the write connection has
                        // a transaction open.
                        command.CommandText = "PRAGMA journal_mode=WAL";
                        command.ExecuteNonQuery();

                        command.CommandText = "PRAGMA pooling=YES";
                        command.ExecuteNonQuery();

                        command.CommandText = "PRAGMA max_pool_size=100";
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DatabaseException("Unable to open database connection", ex);
            }

            lock (_lockConnectionAmount)
            {
                _threadConnectionList.Add(connection);
            }

            return connection;
        }

        /// <summary>
        /// Returns any entry the current thread already holds, write or read-only, without waiting.
        /// Otherwise it waits for the read handle and opens the shared read connection.
        /// </summary>
        public ThreadConnection GetReadOnlyConnection()
        {
            lock (_lockConnectionAmount)
            {
                var connection = _threadConnectionList.FirstOrDefault(x => x.ThreadId == Thread.CurrentThread.ManagedThreadId);
                if (connection != null)
                    return connection;
            }

            lock (_lockReadConnection)
            {
                _connectionWaitHandle.WaitOne();

                lock (_lockOpenConnection)
                {
                    try
                    {
                        string connectionString = _dbManager.GetConnectionString();
                        if (_readSqliteConnection == null)
                            _readSqliteConnection = new SqliteConnection(connectionString);
                        ReadConnection = OpenConnection(connectionString, DbOperationType.ReadOnly);
                    }
                    catch
                    {
                        _connectionWaitHandle.Set();
                        throw;
                    }
                }

                return ReadConnection;
            }
        }

        /// <summary>
        /// Removes the wrapper and signals the handle for its operation type; the handle is
        /// signaled whether or not the wrapper was found in the list.
        /// </summary>
        public void ReturnConnection(ThreadConnection connection)
        {
            lock (_lockConnectionAmount)
            {
                if (connection.DbOperationType == DbOperationType.ReadOnly)
                {
                    _threadConnectionList.Remove(connection);
                    _connectionWaitHandle.Set();
                }
                else
                {
                    _threadConnectionList.Remove(connection);
                    _writeConnectionWaitHandle.Set();
                }
            }
        }

        /// <summary>
        /// Only the first call creates the instance, so later calls keep the first DBManager.
        /// Batteries.Init registers the native SQLite library for SQLitePCL before any connection
        /// exists.
        /// </summary>
        public static void SetUp(DBManager dbManager, int poolSize)
        {
            // Fast path without locking; the check is repeated inside the lock, so two racing
            // callers create only one instance.
            if (_instance != null)
                return;
            lock (_lockObject)
            {
                Batteries.Init();
                if (_instance == null)
                {
                    _instance = new ConnectionPool();
                    _instance._dbManager = dbManager;
                }
            }
        }

        public static ConnectionPool Current => _instance;

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes every wrapper still in the list and the shared write SqliteConnection.
        /// </summary>
        private void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                foreach (var connection in _threadConnectionList)
                {
                    connection.Dispose();
                }
                _writeSqliteConnection?.Dispose();
            }
        }
        #endregion IDisposable Support
    }
}
