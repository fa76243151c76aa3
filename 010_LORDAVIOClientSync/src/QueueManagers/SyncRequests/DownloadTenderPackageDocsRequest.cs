/*
 * Downloads tender package documents for PrjDocSettingId in batches, with 10 passed as the batch
 * size. It reuses the timestamp reading and saving of DownloadDocumentsByDocTypeRequest. Unlike
 * that base, it queues every id the server returns and makes no comparison with local document
 * timestamps.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadTenderPackageDocsRequest : DownloadDocumentsByDocTypeRequest
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            // ResultLimit is changed on the same request item that is then passed to
            // GetDocumentIds.
            requestItem.ResultLimit = 0; // ignore result limit for TPKG to get all TPKG revision
            LoggerUtility.Log(SyncManager.Current.Logger, "Getting TPKG Ids: RequestItem.LastSyncTimestamp=" + requestItem.LastSyncTimestamp);
            IEnumerable<ItemSync> itemSyncs = CXApplication.ServiceManager.GetDocumentIds(requestItem, PrjDocSettingId);

            return QueueManagerHelper.GetTasksInBatches(this, itemSyncs,
                 (requestSplitter, ids) => new DownloadTenderPackageDocsTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 10);
        }
    }
}
