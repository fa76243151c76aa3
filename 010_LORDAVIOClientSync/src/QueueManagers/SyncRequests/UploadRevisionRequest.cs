/*
 * Queues a single UploadRevisionTask for the revision whose id is the request's ObjectId, with no
 * timestamp attached. It neither reads nor saves any sync timestamp: GetTimeStamp returns 0 and
 * SaveTimestamp does nothing.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class UploadRevisionRequest : SyncRequestSplitter
{
    private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();
    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        IList<SyncTaskExecuter> tasks = new List<SyncTaskExecuter>();
        tasks.Add(new UploadRevisionTask() 
        {
            RequestSplitter = this,
            ItemSyncs = new[]{new ItemSync(){Id = ObjectId}}
        });
        return tasks;
    }

    public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Up;

    /// <summary>
    /// NoTimestamp matches the empty SaveTimestamp, so finishing the upload records no sync
    /// progress.
    /// </summary>
    public override SaveTimestampType SaveTimestampType => SaveTimestampType.NoTimestamp;

    public override long GetTimeStamp()
    {
        return 0;
    }

    public override void SaveTimestamp(SyncResultItem syncResult)
    {
    }
}
