/*
 * Yields two tasks in a fixed order, first the tender database download and then the tender
 * package report download; no timestamp is kept.
 */
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadTenderExtraFilesRequest : NotUseTimestampSyncRequestBase
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            yield return new DownloadTenderDatabaseTask { RequestSplitter = this };
            yield return new DownloadTenderPackageReportTask { RequestSplitter = this };
        }
    }
}
