/*
 * Downloads the documents of one project document setting, whose PrjDocSettingId is taken from
 * ObjectId. GetTimeStamp returns the LatestTimestamp of the current user's security row for that
 * setting, or 0 for CPI settings. GeneratePositiveTasks keeps only server items that are newer
 * than the local copy and groups them ten per DownloadDocumentTask. SaveTimestamp writes the
 * result's HighTimestamp back to the same security row inside a transaction.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDocumentsByDocTypeRequest : SyncRequestSplitter
    {
        private IDocumentSettingService _documentSettingService = Ioc.Resolve<IDocumentSettingService>();

        /// <summary>
        /// This property is virtual and derived from ObjectId; DownloadTenderPackageDocsRequest
        /// reuses it along with the timestamp methods.
        /// </summary>
        public virtual int PrjDocSettingId { get { return (int)ObjectId; } }

        protected IDocumentSettingService DocumentSettingService
        {
            get { return _documentSettingService; }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            LoggerUtility.Log(SyncManager.Current.Logger, $"Getting document Ids:PrjDocSettingId={PrjDocSettingId}, RequestItem.LastSyncTimestamp={requestItem.LastSyncTimestamp}");
            var itemSyncs = CXApplication.ServiceManager.GetDocumentIds(requestItem, PrjDocSettingId);
            LoggerUtility.Log(SyncManager.Current.Logger, $"Getting document Ids:PrjDocSettingId={PrjDocSettingId}, SyncIds {string.Join(",", itemSyncs.Select(x => x.Id))}");

            // Local documents for all server ids are loaded in one call, so the loop below
            // compares timestamps without a query per item.
            var syncIds = itemSyncs.Select(x => x.Id).ToList();
            IDocumentService docService = Ioc.Resolve<IDocumentService>();
            IList<CxDocument> docs = docService.GetDocuments(syncIds);


            IList<ItemSync> pendingSyncItems = new List<ItemSync>();
            foreach (var itemSync in itemSyncs)
            {
                var doc = docs.FirstOrDefault(x => x.Id == itemSync.Id);
                // An item is pending when the server gives no timestamp, no local copy exists, or
                // the local copy is older. For example, server Timestamp 500 with local 400 is
                // queued, local 500 is skipped, and no local copy is queued.
                if (itemSync.Timestamp == 0 || doc == null || doc.Timestamp < itemSync.Timestamp)
                {
                    // The queued ItemSync carries the local timestamp, or 0 when there is no local
                    // copy, not the server's timestamp.
                    pendingSyncItems.Add(new ItemSync { Id = itemSync.Id, Timestamp = doc == null ? 0 : doc.Timestamp });
                }
            }


           
            return QueueManagerHelper.GetTasksInBatches(this, pendingSyncItems,
                 (requestSplitter, ids) => new DownloadDocumentTask(){ItemSyncs = ids, RequestSplitter = requestSplitter}, 10);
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

        public override long GetTimeStamp()
        {
            PrjDocSetting doc = _documentSettingService.GetPrjDocSetting(PrjDocSettingId);
            // For CPI doc, we will not sync it, and always need to download
            if (doc != null && doc.DocumentSetting != null && doc.DocumentSetting.DocumentType != null && doc.DocumentSetting.DocumentType.Code == "CPI")
            {
                return 0;
            }

            // Without a security row for this user and setting, the method falls back to 0.
            PrjDocSettingSecurity security = _documentSettingService.GetPrjDocSettingSecurity(SyncRequest.PrjUserId, PrjDocSettingId);
            if (security != null)
            {
                return security.LatestTimestamp;
            }
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {

            using (ITransactionWrapper scope = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                PrjDocSettingSecurity security = _documentSettingService.GetPrjDocSettingSecurity(SyncRequest.PrjUserId, PrjDocSettingId);
                // A missing row is created as viewable for this user so that the timestamp has a
                // row to be stored in.
                if (security == null)
                {
                    security = new PrjDocSettingSecurity { PrjDocSettingId = PrjDocSettingId, PrjUserId = SyncRequest.PrjUserId, IsViewable = true };
                }
                security.LatestTimestamp = syncResult.HighTimestamp;
                // EarlierTimestamp is reset to 0 every time LatestTimestamp is advanced.
                security.EarlierTimestamp =  0;
                
                LoggerUtility.Log(SyncManager.Current.Logger, $"DownloadDocumentsByDocTypeRequest save timestamp for prjDocSettingSecurity, LastSyncTimestamp={security.LatestTimestamp}");

                _documentSettingService.SavePrjDocSettingSecurity(security);
                // Commit is the last step in the scope, so it is reached only if
                // SavePrjDocSettingSecurity returns without throwing.
                scope.Commit();
            }

        }
    }
}
