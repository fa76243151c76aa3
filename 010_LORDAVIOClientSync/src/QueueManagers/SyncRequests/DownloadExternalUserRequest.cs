/*
 * Downloads external users. GetItemSyncListFromApi asks the server for the external user ids of
 * the request. GeneratePositiveTasks batches the items returned by GetAccessibleItemSyncList into
 * DownloadExternalUserTask groups, passing 100 as the batch size. The timestamp type is PrjUser
 * and the property name is ColExternalUser.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadExternalUserRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get
            {
                return "ColExternalUser";
            }
        }

        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            return CXApplication.ServiceManager.GetExternalUserIds(requestItem);
        }


        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(),
                 (requestSplitter, ids) => new DownloadExternalUserTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 100);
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
