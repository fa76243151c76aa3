/*
 * Refreshes every saved search of the project, using the saved search folder ids held by the local
 * folder service rather than ids from the server. Each folder id becomes an ItemSync with
 * Timestamp 0. A batch size of 1 is passed when the DownloadSavedSearchTask batches are built. No
 * timestamp is read or saved.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadSavedSearchRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            var ssFolderIds = Ioc.Resolve<IFolderService>().GetAllSavedSearchFolderIds(requestItem.Session.ProjectId);

            // Every item gets Timestamp 0, so no item carries a local version to compare against.
            return QueueManagerHelper.GetTasksInBatches(this, ssFolderIds.Select(x => new ItemSync { Id = x, Timestamp = 0 }),
                 (requestSplitter, ids) => new DownloadSavedSearchTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 1);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.PushTimestamp;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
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
