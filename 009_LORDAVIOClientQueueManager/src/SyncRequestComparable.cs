/*
 * Reports whether a request already exists by asking the sync service of the current SyncManager.
 */
namespace LORDAVIO.Client.QueueManager
{
    using LORDAVIO.Client.QueueManager.RunTime;

    public class SyncRequestComparable : ISyncRequestComparable
    {
        public bool IsExist(SyncRequest request)
        {
            return SyncManager.Current.SyncService.IsExist(request);
        }
    }
}
