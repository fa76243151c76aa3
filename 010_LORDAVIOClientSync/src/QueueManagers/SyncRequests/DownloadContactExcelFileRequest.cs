/*
 * Queues a single contact Excel download task; as a NotUseTimestampSyncRequestBase it neither
 * reads nor saves a sync timestamp.
 */
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadContactExcelFileRequest : NotUseTimestampSyncRequestBase
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            yield return new DownloadContactExcelFileTask { RequestSplitter = this };
        }
    }
}
