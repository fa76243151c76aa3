/*
 * Lists the budget items of every budget document in the current project from the server and turns
 * them into download tasks. GetItemSyncListFromApi collects the document ids, asks the service
 * manager for budget item ids since the stored timestamp, and marks each returned item accessible.
 * GeneratePositiveTasks then wraps the accessible items into DownloadBudgetHistoryTask batches.
 * The timestamp is kept under the "BudgetHistory" key and advanced incrementally.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadBudgetHistoryRequest : ItemSyncRequestSplitter
    {
        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            IDocumentService documentService = Ioc.Resolve<IDocumentService>();
            IList<CxDocument> budgetDocuments = documentService.GetAllBudgetDocument(requestItem.Session.ProjectId);

            // A stored value of 0 is sent as 1, so a first sync asks from 1, while a value such as
            // 500 passes unchanged.
            requestItem.LastSyncTimestamp = (requestItem.LastSyncTimestamp == 0) ? 1 : requestItem.LastSyncTimestamp;
            var result = CXApplication.ServiceManager.GetBudgetItemIds(requestItem, budgetDocuments.Select(x => x.Id).ToArray());
            foreach (var item in result)
            {
                // Every id the service returns is marked accessible here, whatever the server
                // said.
                item.IsAccessible = true;
            }
            return result;
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // A batch size of 1 gives one task per budget item.
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(),
                (requestSplitter, ids) => new DownloadBudgetHistoryTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 1);
        }

        public override string TimeStampPropertyName
        {
            get { return "BudgetHistory"; }
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Incremental; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.Incremental; }
        }
    }
}
