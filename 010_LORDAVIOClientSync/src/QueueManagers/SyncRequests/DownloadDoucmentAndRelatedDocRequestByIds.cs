/*
 * Turns the explicit object id and timestamp pairs on the SyncRequest into
 * DownloadDocumentAndRelatedDocTask instances, with 3 as the batch size argument. A null or empty
 * id list gives no tasks. Before batching, it calls the server's CheckIsFirstViewDoc for the first
 * id. Timestamps are neither read nor saved, since the work is driven by the listed ids.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadDoucmentAndRelatedDocRequestByIds : SyncRequestSplitter
{
    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        // This guard keeps FirstOrDefault below from returning null, which would make .Id throw.
        if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
        {
            return new SyncTaskExecuter[0];
        }
        // The query is lazy, so each enumeration (FirstOrDefault, then the batching) builds new
        // ItemSync objects.
        var syncItems = from id in SyncRequest.SyncTaskObjectIds
            select new ItemSync()
            {
                Id = id.ObjectId,
                Timestamp = id.ObjectTimestamp
            };
        
        var firstSyncItem = syncItems.FirstOrDefault().Id;
        bool refreshFromServer = CXApplication.ServiceManager.CheckIsFirstViewDoc(QueueManagerHelper.GetRequestItem(this), firstSyncItem);
        
        return QueueManagerHelper.GetTasksInBatches(this, syncItems, (requestSplitter,ids) =>
        {
            return new DownloadDocumentAndRelatedDocTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
        }, 3);
    }

    public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Up;

    public override SaveTimestampType SaveTimestampType => SaveTimestampType.NoTimestamp;

    public override long GetTimeStamp()
    {
        return 0;
    }

    public override void SaveTimestamp(SyncResultItem syncResult)
    {

    }
}
