/*
 * Stops every sync request of a given type on a thread-pool thread, so the caller returns at once.
 * All the stops run inside one database transaction, which is committed only after the loop has
 * finished.
 */
using System.Threading;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Mobile.Common.Helper
{
    public static class QueueManagerHelper
    {
        public static void StopRequest(string syncRequestType)
        {
            ThreadPool.QueueUserWorkItem(state =>
            {
                var syncService = Ioc.Resolve<ISyncService>();

                var syncRequests = syncService.GetRequestByType(syncRequestType);

                using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    syncRequests.ForEach(x =>
                    {
                        syncService.StopRequest(x, true, 0);
                    });
                    transaction.Commit();
                }
            });
        }
    }
}
