/*
 * Syncs saved search folders, using the server's folder ids as the item source. Items returned by
 * GetAccessibleItemSyncList are downloaded in DownloadSavedSearchFolderTask batches, with 50
 * passed as the batch size. Items returned by GetNonAccessbileItemSyncList go to a single
 * SetNotAccessibleFoldersTask. The timestamp type is PrjUser and the property name is
 * SavedSearchFolder.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadSavedSearchFolderRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get
            {
                return "SavedSearchFolder";
            }
        }

        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            return CXApplication.ServiceManager.GetSavedSearchFolderIds(QueueManagerHelper.GetRequestItem(this));
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(),
                 (requestSplitter, ids) => new DownloadSavedSearchFolderTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 50);
        }

        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            var itemSyncList = GetNonAccessbileItemSyncList();
            // The array always has exactly one element: a task holding every non-accessible item,
            // or null when that list is empty.
            return new SetNotAccessibleFoldersTask[]{
                itemSyncList.Any() ?new SetNotAccessibleFoldersTask { RequestSplitter = this, ItemSyncs = itemSyncList }:null 
            };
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
            get { return SaveTimestampType.PrjUser; }
        }
    }
}
