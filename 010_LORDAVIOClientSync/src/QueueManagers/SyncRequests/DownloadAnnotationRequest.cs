/*
 * Turns the object ids carried by the sync request into annotation download tasks, grouped by the
 * batch helper with 15 as its batch argument. Each id is paired with its timestamp as an ItemSync.
 * The request keeps no timestamp of its own: GetTimeStamp returns 0 and SaveTimestamp does
 * nothing.
 */
using System.Collections.Generic;
using System.Linq;

using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadAnnotationRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // A null or empty id list returns an empty task array, so the batch helper is never
            // called.
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
            {
                return new SyncTaskExecuter[0];
            }
            var itemsync = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync { Id = x.ObjectId, Timestamp = x.ObjectTimestamp });
            // The factory lambda gets this splitter and one group of ItemSyncs and wraps them in a
            // DownloadAnnotationTask.
            return QueueManagerHelper.GetTasksInBatches(this, itemsync, (requestSplitter, ids) => new DownloadAnnotationTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 15);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.DocumentGlobal; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {

        }
    }


}
