/*
 * Builds a single DownloadDocumentLogsTask for the object whose id is the request's ObjectId,
 * passed as a string SyncItem. No timestamp is read or saved: GetTimeStamp gives 0 and
 * SaveTimestamp does nothing, so every run asks without a last-sync point.
 */
using System.Collections.Generic;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using IoC = LORDAVIO.Client.Core.Ioc;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadDocumentLogsRequest : SyncRequestSplitter
{
    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        var syncItemsForRequest = new SyncItem
        {
            ObjectId = ObjectId.ToString()
        };
        // Because of yield the task is created lazily, only when the caller enumerates the result.
        yield return new DownloadDocumentLogsTask() 
        {
            SyncItems = new[] { syncItemsForRequest }
        };
    }

    public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Up;

    public override SaveTimestampType SaveTimestampType => SaveTimestampType.NoTimestamp;

    public override long GetTimeStamp()
    {
        return 0;
    }

    public override void SaveTimestamp(SyncResultItem syncResult)
    {
        //Cannot save timestamp, because we download the documents log by OBJECTID, heigh timestamp is not suitable.
    }
}
