/*
 * Queues a single tender setting download task; the NotUseTimestampSyncRequestBase parent supplies
 * the no-timestamp behaviour.
 */
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadTenderSettingRequest : NotUseTimestampSyncRequestBase
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            yield return new DownloadTenderSettingTask { RequestSplitter = this };
        }
    }
}
