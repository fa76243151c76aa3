/*
 * Converts every object id and timestamp in the incoming sync request into ItemSync entries. It
 * hands them to the batching helper, which builds DownloadAttachmentThumbsTask instances through
 * the supplied factory. This request neither reads nor writes a timestamp of its own.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadAttachmentThumbsRequest : SyncRequestSplitter
    {

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // ToList materialises the projection, so the helper works on a fixed snapshot instead
            // of re-running the Select each time it enumerates.
            var itemSyncList = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync
            {
                Id = x.ObjectId,
                Timestamp = x.ObjectTimestamp
            }).ToList();

            // The factory receives the splitter and one group of ids and returns one task for
            // them. 20 is the group size passed to the helper.
            return QueueManagerHelper.GetTasksInBatches(this, itemSyncList, (requestSplitter, ids) => new DownloadAttachmentThumbsTask()
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            }, 20);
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
