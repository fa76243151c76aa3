/*
 * Wraps one SqliteConnection so that only one transaction is open on it at a time.
 * BeginTransaction blocks on an auto-reset event until the previous transaction has been committed
 * or rolled back. Commit and Rollback mark the wrapper completed, which clears Transaction and
 * raises TransactionCompleted. Dispose rolls back anything still open.
 */
using System;
using System.Data.Common;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace LORDAVIO.Client.Database.Sqlite
{
    public class SqliteTransactionWrapper : ITransactionWrapper, IDisposable
    {
        /// <summary>
        /// Created signaled, so the first BeginTransaction goes straight through. Each later call
        /// waits until Commit or Rollback calls Set.
        /// </summary>
        private AutoResetEvent _transactionWaitHandle = new AutoResetEvent(true);
        private SqliteConnection _connection;

        public SqliteTransactionWrapper(SqliteConnection connection)
        {
            this._connection = connection;
        }
        
        public DbTransaction Transaction { get; private set; }

        public DbTransaction BeginTransaction()
        {
            _transactionWaitHandle.WaitOne();
            this.Transaction = _connection.BeginTransaction();
            return this.Transaction;
        }

        public void Commit()
        {
            lock (_syncRoot)
            {
                // Without a current transaction this returns without touching the event or
                // HasCompleted.
                if (Transaction == null)
                    return;
                Transaction.Commit();
                _transactionWaitHandle.Set();
                this.HasCompleted = true;
            }
        }

        public void Rollback()
        {
            lock (_syncRoot)
            {
                if (Transaction == null)
                    return;
                Transaction.Rollback();
                _transactionWaitHandle.Set();
                this.HasCompleted = true;
            }
        }

        private bool _hasCompleted;

        public bool HasCompleted
        {
            get { return _hasCompleted; }
            private set
            {
                _hasCompleted = value;
                // Clearing Transaction here makes a repeated Commit or Rollback a no-op.
                Transaction = null;
                if (TransactionCompleted != null)
                    TransactionCompleted(this, EventArgs.Empty);
            }
        }

        public event EventHandler TransactionCompleted;

        public void Dispose()
        {
            // Rollback takes the same lock again on this thread; Monitor locks are re-entrant, so
            // this does not deadlock.
            lock (_syncRoot)
            {
                if (!_hasCompleted)
                    Rollback();
            }
        }

        /// <summary>
        /// Being static, this one lock serializes Commit, Rollback and Dispose across every wrapper
        /// instance.
        /// </summary>
        private static object _syncRoot = new object();
    }
}
