/*
 * Downloads documents by id. Each object id and timestamp from the sync request becomes an
 * ItemSync entry, and the batching helper wraps groups of them in DownloadDocumentTask objects. An
 * absent or empty id list yields an empty task array.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDoucmentRequestByIds : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
                return new SyncTaskExecuter[0];

            // Not materialised, so the helper drives the projection, and each id carries its
            // timestamp into the task.
            var itemSyncList = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync
            {
                Id = x.ObjectId,
                Timestamp = x.ObjectTimestamp
            });
            // 10 is the group size passed to the helper, smaller than the 25 used for comments.
            return QueueManagerHelper.GetTasksInBatches(this, itemSyncList, (requestSplitter, ids) => new DownloadDocumentTask()
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            }, 10);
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
