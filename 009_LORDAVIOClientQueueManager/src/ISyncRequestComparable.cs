/*
 * A single check for whether a sync request already exists.
 */
namespace LORDAVIO.Client.QueueManager
{
    public interface ISyncRequestComparable
    {
        bool IsExist(SyncRequest request);
    }
}
