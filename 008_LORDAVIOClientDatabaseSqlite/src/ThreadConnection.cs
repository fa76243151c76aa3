/*
 * Ties a pooled SqliteConnection to a thread id and an operation type. For transactional work it
 * also creates a transaction wrapper on that connection. Dispose hands the connection back to
 * ConnectionPool.Current only once any transaction has finished.
 */
using Microsoft.Data.Sqlite;

namespace LORDAVIO.Client.Database.Sqlite
{
    public class ThreadConnection : System.IDisposable
    {
        public int ThreadId { get; set; }
        public SqliteConnection Connection { get; private set; }
        public SqliteTransactionWrapper TransactionWrap { get; private set; }
        public DbOperationType DbOperationType { get; private set; }

        public ThreadConnection(int threadId, SqliteConnection connection, DbOperationType dbOperationType)
        {
            ThreadId = threadId;
            Connection = connection;
            this.DbOperationType = dbOperationType;
            // Only transactional connections get a wrapper; for other operation types
            // TransactionWrap stays null.
            if(dbOperationType == DbOperationType.Transaction)
                this.TransactionWrap = new SqliteTransactionWrapper(this.Connection);

        }

        /// <summary>
        /// if Transaction is not completed, this will not dispose, otherwise it will. 
        /// </summary>
        public void Dispose()
        {
            // While a transaction is still open, Dispose does nothing, so the connection stays
            // with this object until Commit or Rollback and a later Dispose.
            if (this.TransactionWrap != null && !this.TransactionWrap.HasCompleted)
                return;
            ConnectionPool.Current.ReturnConnection(this);
            // The wrapper is disposed after the connection is returned. Because HasCompleted is
            // already true here, its Dispose does not roll back.
            if (this.TransactionWrap != null)
                this.TransactionWrap.Dispose();
            System.GC.SuppressFinalize(this);
        }
    }
}
