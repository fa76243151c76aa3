/*
 * Queues one DownloadWTXReportAsPdfTask per request and takes all timestamp behaviour from
 * NotUseTimestampSyncRequestBase, which keeps no timestamp.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadWTXReportAsPdfRequest : NotUseTimestampSyncRequestBase
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            yield return new DownloadWTXReportAsPdfTask { RequestSplitter = this };
        }
    }
}
