/*
 * Converts the request's listed object ids and timestamps into ItemSync entries and hands them to
 * DownloadFoldersExtensionTask instances, with 100 as the batch size argument. No timestamp is
 * read or saved: GetTimeStamp returns 0 and SaveTimestamp is empty.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadFoldersExtensionRequest : SyncRequestSplitter
{
    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        // SyncTaskObjectIds must be non-null here, since Select is called on it directly. ToList
        // builds the ItemSync objects once.
        var itemSyncs = SyncRequest.SyncTaskObjectIds.Select(x => new Connector.CXApi.ItemSync()
        {
            Id = x.ObjectId,
            Timestamp = x.ObjectTimestamp
        }).ToList();
        return QueueManagerHelper.GetTasksInBatches(this, itemSyncs, (requestSplitter, ids) =>
        {
            return new DownloadFoldersExtensionTask() { ItemSyncs = ids, RequestSplitter = requestSplitter };
        }, 100);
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
