/*
 * Maps the sync request's object ids and timestamps to ItemSync entries and lets the batching
 * helper create DownloadCommentTask objects. It returns nothing when the request lists no ids.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadCommentRequest : SyncRequestSplitter
    {

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Guards against both a null and an empty id list, so Select is never called on null.
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
                return new SyncTaskExecuter[0];

            // Left lazy, so the projection runs whenever the helper enumerates it and produces new
            // ItemSync objects each time.
            IEnumerable<ItemSync> itemSyncList = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync
            {
                Id = x.ObjectId,
                Timestamp = x.ObjectTimestamp
            });

            // 25 is the group size handed to the helper for each task's ids.
            return QueueManagerHelper.GetTasksInBatches(this, itemSyncList, (requestSplitter, ids) => new DownloadCommentTask()
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            }, 25);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Downward;
            }

        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.Parent;
            }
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
