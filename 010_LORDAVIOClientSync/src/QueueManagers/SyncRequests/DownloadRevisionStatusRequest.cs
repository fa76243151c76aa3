/*
 * Queues a single DownloadRevisionStatusTask per request and keeps its sync timestamp under the
 * "RevisionStatus" key in the user timestamp mode.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionStatusRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "RevisionStatus"; }
        }
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> tasks = new List<SyncTaskExecuter>();
            // The task is created without ItemSyncs or RequestSplitter, so it receives no item
            // list from this request.
            tasks.Add(new DownloadRevisionStatusTask());
            return tasks;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Incremental; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.UseUserTimestamp; }
        }
    }
}
