/*
 * Builds the download tasks for one document setting (ObjectId) when syncing earlier documents,
 * and stores the sync position afterwards. GeneratePositiveTasks asks the API for document ids
 * with timestamps and compares them with the local copies. Only new or outdated documents are
 * handed to GetTasksInBatches as DownloadDocumentTask batches. GetTimeStamp reads EarlierTimestamp
 * from the PrjDocSettingSecurity row for the request's user and setting. SaveTimestamp writes the
 * result's LowTimestamp back to that row inside a transaction.
 */
using System;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Concurrent;
using LORDAVIO.Client.Connector;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadEarlierDocumentsRequest : SyncRequestSplitter
    {
        IDocumentSettingService _documentSettingService = Ioc.Resolve<IDocumentSettingService>();
        IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var docHelper = new DocumentSyncHelper(this.GetRequestItem());
            // The API limit never drops below 50: a filterTotal of 20 gives 50, and 120 gives 120.
            int limit = Math.Max(this.SyncRequest.filterTotal, 50);

            // The second argument is false here. The last one is true only when the request's
            // folderOffset equals 1.
            ItemSync[] docIdList = docHelper.GetSyncDocumentIdsFromApi((int)ObjectId, false, limit, this.SyncRequest.folderOffset == 1);
            // ItemCount counts every id the API returned, including documents that are skipped
            // below as already current.
            ItemCount = docIdList.Count();

            List<long> docIds = docIdList.Select(x => x.Id).ToList();
            // A single lookup loads all local copies, so the loop below matches them in memory
            // instead of querying once per id.
            IList<CxDocument> existingDocs = _documentService.GetDocuments(docIds); // need to fill the doc info first so we know how many new ones there are, total timestamp etc

            IList<ItemSync> docsToDownload = new List<ItemSync>();
            foreach (ItemSync item in docIdList)
            {
                CxDocument existingDoc = existingDocs.FirstOrDefault(x => x.Id == item.Id);
                // A document is queued when the server gives timestamp 0, when there is no local
                // copy, or when the local copy is older. With a local 100 and a server 150 it is
                // queued; with equal values it is skipped.
                if (item.Timestamp == 0 || existingDoc == null || existingDoc.Timestamp < item.Timestamp)
                {
                    // A document with no local copy carries the server timestamp minus one, so a
                    // server 150 becomes 149. A document already stored carries its local
                    // timestamp.
                    docsToDownload.Add(new ItemSync { Id = item.Id, Timestamp = existingDoc == null ? item.Timestamp - 1 : existingDoc.Timestamp });
                }
            }
            LoggerUtility.Log(SyncManager.Current.Logger, $"loggercheck GetSyncDocumentIdsFromApi filterTotal {limit} ids:{(string.Join(',', docIds.OrderBy(x => x)))}  /r/n existingDocs:{(string.Join(',', existingDocs.OrderBy(x => x.Id).Select(x => x.Id)))}");
            return this.GetTasksInBatches(docsToDownload, (a, ids) => new DownloadDocumentTask
            {
                ItemSyncs = ids,
                RequestSplitter = a
            });
        }
        public int ItemCount { get; set; }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.DecreasingFrom; }
        }

        public override SaveTimestampType SaveTimestampType => SaveTimestampType.HighestTimestamp;

        public override long GetTimeStamp()
        {
            // Returns 0 when no security row exists yet for this user and setting.
            PrjDocSettingSecurity security = _documentSettingService.GetPrjDocSettingSecurity(this.SyncRequest.PrjUserId, (int)ObjectId);
            if (security != null)
            {
                return security.EarlierTimestamp;
            }
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // save prjDocSettingSecurity
                var prjDocSettingSecurity = _documentSettingService.GetPrjDocSettingSecurity(this.SyncRequest.PrjUserId, (int)ObjectId);
                // The result's low timestamp becomes the stored EarlierTimestamp, which the next
                // GetTimeStamp call reads back.
                prjDocSettingSecurity.EarlierTimestamp = syncResult.LowTimestamp;
                LoggerUtility.Log(SyncManager.Current.Logger, string.Format("DownloadEarlierDocumentsRequest save timestamp for prjDocSettingSecurity, LastSyncTimestamp={0}", prjDocSettingSecurity.LatestTimestamp));
                _documentSettingService.SavePrjDocSettingSecurity(prjDocSettingSecurity);

                transaction.Commit();
            };
        }
    }
}
