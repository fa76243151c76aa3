using System.Data.Common;

namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// To create transaction scope need to implement this class
    /// </summary>
    public interface ITransactionScope
    {
        /// <summary>
        /// Each call opens a wrapper; dispose it to end the scope.
        /// </summary>
        ITransactionWrapper BeginTransaction();
    }


    /// <summary>
    /// To create transaction wrapper need to implement this class
    /// </summary>
    public interface ITransactionWrapper: System.IDisposable
    {
        /// <summary>
        /// Returns the underlying ADO.NET transaction for commands to join.
        /// </summary>
        DbTransaction BeginTransaction();
        /// <summary>
        /// Commits this instance.
        /// </summary>
        void Commit();

        /// <summary>
        /// Rollbacks this instance.
        /// </summary>
        void Rollback();
    }
}
