/*
 * A single check action, which SyncTaskProcessor calls after all its workers have ended.
 */
namespace LORDAVIO.Client.QueueManager.RunTime
{
    public interface IUnsycedTaskChecker
    {
        void DoCheck();
    }
}
