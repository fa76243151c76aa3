using System;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Concurrent;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Fetches up to 25 of a folder's newest documents and moves LatestTimestamp forward.
    /// </summary>
    public class DownloadLatestDocumentsRequest : SyncRequestSplitter
    {
        IDocumentSettingService _documentSettingService = Ioc.Resolve<IDocumentSettingService>();
        IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var docHelper = new DocumentSyncHelper(this.GetRequestItem());
            const int LIMIT_DOWNLOAD_LATEST_DOCUMENTS = 25;
            ItemSync[] docIdList = docHelper.GetSyncDocumentIdsFromApi((int)ObjectId, true, LIMIT_DOWNLOAD_LATEST_DOCUMENTS);
            // Counts every id returned, including ones that are already current and not
            // downloaded.
            ItemCount = docIdList.Count();

            List<long> docIds = docIdList.Select(x => x.Id).ToList();
            IList<CxDocument> existingDocs = _documentService.GetDocuments(docIds); // need to fill the doc info first so we know how many new ones there are, total timestamp etc

            IList<ItemSync> docsToDownload = new List<ItemSync>();
            foreach (ItemSync item in docIdList)
            {
                CxDocument existingDoc = existingDocs.FirstOrDefault(x => x.Id == item.Id);
                // Same rule as the earlier-documents request: a server timestamp of 0, a missing
                // local copy or an older local copy each trigger a download.
                if (item.Timestamp == 0 || existingDoc == null || existingDoc.Timestamp < item.Timestamp)
                {
                    // Unlike the earlier-documents request, a new document is sent with timestamp
                    // 0 rather than server minus one.
                    docsToDownload.Add(new ItemSync { Id = item.Id, Timestamp = existingDoc == null ? 0 : existingDoc.Timestamp }); // allow timestamp = 0 for 1st install, hence can download document
                }
            }

            return this.GetTasksInBatches(docsToDownload, (a, ids) => new DownloadDocumentTask
            {
                ItemSyncs = ids,
                RequestSplitter = a
            });
        }
        public int ItemCount { get; set; }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.IncreasingFrom; }
        }

        public override SaveTimestampType SaveTimestampType => SaveTimestampType.HighestTimestamp;

        /// <summary>
        /// 0 when no security row exists yet, as on first install.
        /// </summary>
        public override long GetTimeStamp()
        {
            PrjDocSettingSecurity security = _documentSettingService.GetPrjDocSettingSecurity(this.SyncRequest.PrjUserId, (int)ObjectId);
            if (security != null)
            {
                return security.LatestTimestamp;
            }
            return 0;
        }

        /// <summary>
        /// Reads, possibly creates and writes the row inside one transaction so both timestamps are
        /// stored together.
        /// </summary>
        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // save prjDocSettingSecurity
                var prjDocSettingSecurity = _documentSettingService.GetPrjDocSettingSecurity(this.SyncRequest.PrjUserId, (int)ObjectId);
                // A missing row is created here, so the first latest sync always leaves a row for
                // the earlier-documents request to update.
                if (prjDocSettingSecurity == null) // document is in a folder that creator of doc doens't have permission to download; brand new app install
                {
                    prjDocSettingSecurity = new PrjDocSettingSecurity
                    {
                        PrjDocSettingId = (int)ObjectId,
                        PrjUserId = SyncRequest.PrjUserId,
                        IsViewable = true // by default viewable security doesn't exist, treat it as viewable = true
                    };
                }
                prjDocSettingSecurity.LatestTimestamp = syncResult.HighTimestamp;
                // Resetting EarlierTimestamp to 0 makes the next backward pass start again from
                // the newest end.
                prjDocSettingSecurity.EarlierTimestamp = 0; // use this in case of (re)install the app to capture all documents (assuming default sync window from) which are older than local timestamp

                LoggerUtility.Log(SyncManager.Current.Logger,
                    $"DownloadLatestDocumentsRequest save prjDocSettingSecurity, LastSyncTimestamp={prjDocSettingSecurity.LatestTimestamp}");
                _documentSettingService.SavePrjDocSettingSecurity(prjDocSettingSecurity);

                transaction.Commit();
            };
        }
    }
    /// <summary>
    /// Same behaviour as DownloadLatestDocumentsRequest, with the same 25-item limit and the same
    /// timestamp handling; changes to one should be mirrored in the other.
    /// </summary>
    public class DownloadAllLatestDocumentsRequest : SyncRequestSplitter
    {
        IDocumentSettingService _documentSettingService = Ioc.Resolve<IDocumentSettingService>();
        IDocumentService _documentService = Ioc.Resolve<IDocumentService>();

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var docHelper = new DocumentSyncHelper(this.GetRequestItem());
            const int LIMIT_DOWNLOAD_LATEST_DOCUMENTS = 25;
            ItemSync[] docIdList = docHelper.GetSyncDocumentIdsFromApi((int)ObjectId, true, LIMIT_DOWNLOAD_LATEST_DOCUMENTS);
            ItemCount = docIdList.Count();

            List<long> docIds = docIdList.Select(x => x.Id).ToList();
            IList<CxDocument> existingDocs = _documentService.GetDocuments(docIds); // need to fill the doc info first so we know how many new ones there are, total timestamp etc

            IList<ItemSync> docsToDownload = new List<ItemSync>();
            foreach (ItemSync item in docIdList)
            {
                CxDocument existingDoc = existingDocs.FirstOrDefault(x => x.Id == item.Id);
                if (item.Timestamp == 0 || existingDoc == null || existingDoc.Timestamp < item.Timestamp)
                {
                    docsToDownload.Add(new ItemSync { Id = item.Id, Timestamp = existingDoc == null ? 0 : existingDoc.Timestamp }); // allow timestamp = 0 for 1st install, hence can download document
                }
            }

            return this.GetTasksInBatches(docsToDownload, (a, ids) => new DownloadDocumentTask
            {
                ItemSyncs = ids,
                RequestSplitter = a
            });
        }
        public int ItemCount { get; set; }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.IncreasingFrom; }
        }

        public override SaveTimestampType SaveTimestampType => SaveTimestampType.HighestTimestamp;

        public override long GetTimeStamp()
        {
            PrjDocSettingSecurity security = _documentSettingService.GetPrjDocSettingSecurity(this.SyncRequest.PrjUserId, (int)ObjectId);
            if (security != null)
            {
                return security.LatestTimestamp;
            }
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // save prjDocSettingSecurity
                var prjDocSettingSecurity = _documentSettingService.GetPrjDocSettingSecurity(this.SyncRequest.PrjUserId, (int)ObjectId);
                // A missing row is created with IsViewable set to true.
                if (prjDocSettingSecurity == null) // document is in a folder that creator of doc doens't have permission to download; brand new app install
                {
                    prjDocSettingSecurity = new PrjDocSettingSecurity
                    {
                        PrjDocSettingId = (int)ObjectId,
                        PrjUserId = SyncRequest.PrjUserId,
                        IsViewable = true // by default viewable security doesn't exist, treat it as viewable = true
                    };
                }
                prjDocSettingSecurity.LatestTimestamp = syncResult.HighTimestamp;
                // Resetting EarlierTimestamp here also restarts the backward pass.
                prjDocSettingSecurity.EarlierTimestamp = 0; // use this in case of (re)install the app to capture all documents (assuming default sync window from) which are older than local timestamp

                LoggerUtility.Log(SyncManager.Current.Logger,
                    $"DownloadLatestDocumentsRequest save prjDocSettingSecurity, LastSyncTimestamp={prjDocSettingSecurity.LatestTimestamp}");
                _documentSettingService.SavePrjDocSettingSecurity(prjDocSettingSecurity);

                transaction.Commit();
            };
        }
    }
}
