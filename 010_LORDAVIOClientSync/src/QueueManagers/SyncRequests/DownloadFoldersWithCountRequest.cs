/*
 * Downloads the folders whose ids arrive on the sync request, 25 per DownloadFoldersWithCountTask,
 * with no timestamp kept between runs.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadFoldersWithCountRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // A null or empty id list yields no tasks.
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
                return new SyncTaskExecuter[0];

            // Each id gets timestamp 0, so every folder is fetched in full; 60 ids make batches of
            // 25, 25 and 10.
            var syncList = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync()
            {
                Id = x.ObjectId,
                Timestamp = 0
            });

            return QueueManagerHelper.GetTasksInBatches(this, syncList, (requestSplitter, ids) => new DownloadFoldersWithCountTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 25);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Incremental; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.Incremental; }
        }

        /// <summary>
        /// This always returns 0, and SaveTimestamp stores nothing, so each run starts from the
        /// beginning.
        /// </summary>
        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }
    }
}
