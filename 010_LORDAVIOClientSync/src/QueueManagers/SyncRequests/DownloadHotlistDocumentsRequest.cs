/*
 * Decides which hotlist documents must be downloaded. It fetches hotlist ids and timestamps from
 * the API, loads local copies through GetDocumentsForComment and queues only new or changed ones
 * as DownloadHotlistDocumentTask batches. No sync position is kept, because GetTimeStamp returns 0
 * and SaveTimestamp does nothing.
 */
using System;
using System.Collections.Concurrent;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadHotlistDocumentsRequest : SyncRequestSplitter
    {
        IDocumentService _documentService = Core.Ioc.Resolve<IDocumentService>();
        public IList<long> DownloadIds;
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var docHelper = new DocumentSyncHelper(this.GetRequestItem());
            ItemSync[] hotlistIdsFromApi = docHelper.GetHoListCxDocumentIDs();
            var hotlistIds = hotlistIdsFromApi.Select(x => x.Id).ToList();
            IList<CxDocument> existingHotlists = _documentService.GetDocumentsForComment(hotlistIds);
            
            IList<ItemSync> hotlistsToDownload = new List<ItemSync>();
            foreach (ItemSync item in hotlistIdsFromApi)
            {
                CxDocument existingHl = existingHotlists.FirstOrDefault(x => x.Id == item.Id);
                if (item.Timestamp == 0 || existingHl == null || existingHl.Timestamp < item.Timestamp)
                {
                    // Timestamp carries the highest local comment id rather than a document
                    // timestamp. A local copy whose comments reach id 812 gets 812, and a document
                    // with no local copy gets 0.
                    hotlistsToDownload.Add(new ItemSync { Id = item.Id, Timestamp = existingHl == null ? 0 : existingHl.GetMaxCommentId() });
                }
            }
            // Unlike the document requests, ItemCount here counts only the hotlists queued for
            // download.
            ItemCount = hotlistsToDownload.Count();
            // DownloadIds keeps every hotlist id from the API, including those skipped as current.
            DownloadIds = hotlistIds;

            return this.GetTasksInBatches(hotlistsToDownload, (a, ids) => new DownloadHotlistDocumentTask 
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
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }
    }
}
