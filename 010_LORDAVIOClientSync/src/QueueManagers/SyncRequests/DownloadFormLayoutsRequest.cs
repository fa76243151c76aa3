/*
 * Downloads form layouts changed since the layout grid stored for this object and the current
 * project user. The stored grid's timestamp, when there is one, becomes the request's
 * LastSyncTimestamp. The server then returns ids, which the helper groups with a batch argument of
 * 5. The request's own timestamp hooks do nothing: GetTimeStamp returns 0 and SaveTimestamp is
 * empty.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadFormLayoutsRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            var service = Ioc.Resolve<IDocumentSettingService>();
            // ObjectId is cast to int for the grid lookup.
            var formLayout = service.GetFormLayoutGrid((int)ObjectId,CXApplication.Current.Session.PrjUserId);
            // With no stored grid, LastSyncTimestamp keeps whatever GetRequestItem set.
            if (formLayout != null)
            {
                requestItem.LastSyncTimestamp = formLayout.Timestamp;
            }
            var result = CXApplication.ServiceManager.GetFormLayoutIds(requestItem);

            return QueueManagerHelper.GetTasksInBatches(this, result, (requestSplitter, ids) => new DownloadFormLayoutsTask { ItemSyncs = ids, RequestSplitter = requestSplitter },5);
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
