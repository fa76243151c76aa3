/*
 * Holds three splitters. DownloadRelatedDocumentsRequest turns ids carried on the sync request
 * into DownloadDocumentTask batches without calling the API. ItemSyncRequestSplitter fetches an
 * item list once from a subclass and splits it into accessible and non-accessible items, each
 * sorted by ascending timestamp. SyncNotificationRequest queues one SyncNotificationTask and names
 * the user properties used for its high and low timestamps.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRelatedDocumentsRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // With a null or empty id list, no tasks are produced.
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
            {
                return new SyncTaskExecuter[0];
            }
            // Each id keeps the timestamp supplied on the request, and nothing is compared with
            // local copies, so every listed document is queued.
            IEnumerable<ItemSync> ids = SyncRequest.SyncTaskObjectIds.Select(x => new ItemSync
            {
                Id = x.ObjectId,
                Timestamp = x.ObjectTimestamp
            });
            return this.GetTasksInBatches(ids, (a, ids2) => new DownloadDocumentTask
            {
                ItemSyncs = ids2,
                RequestSplitter = a
            });
        }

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

    public abstract class ItemSyncRequestSplitter: UserTimestampSyncRequestSplitter {

        /// <summary>
        /// Stays null until the first GetAccessibleItemSyncList call fills it. After that it is
        /// reused for the life of the instance.
        /// </summary>
        private IEnumerable<ItemSync> _itemSyncList = null;

        protected abstract IEnumerable<ItemSync> GetItemSyncListFromApi();

        protected IEnumerable<ItemSync> GetAccessibleItemSyncList()
        {
            // The API is asked only once per instance.
            if (_itemSyncList == null)
            {
                _itemSyncList = GetItemSyncListFromApi();
            }

            // A null API result is replaced by an empty list, so later calls neither query again
            // nor fail on null.
            if (_itemSyncList == null) {
                _itemSyncList = new List<ItemSync>();
            }

            // Accessible items with timestamps 30, 10 and 20 come back as 10, 20, 30, copied into
            // a new list.
            return _itemSyncList.Where(x => x.IsAccessible).OrderBy(x => x.Timestamp).ToList();
        }

        protected IEnumerable<ItemSync> GetNonAccessbileItemSyncList()
        {
            // Reads the cache without filling it, so GetAccessibleItemSyncList must be called
            // first.
            return _itemSyncList.Where(x => !x.IsAccessible).OrderBy(x => x.Timestamp).ToList();
        }
    }

    public class SyncNotificationRequest : UserTimestampSyncRequestSplitter
    {
        public bool IsUpdated { get; set; }
        public int FinishedItemCount { get; set; }

        /// <summary>
        /// These two names select which user properties hold the high and low notification
        /// timestamps.
        /// </summary>
        public override string TimeStampPropertyName => "LatestNotification";
        public override string LowTimeStampPropertyName => "EarliestNotification";

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            IList<SyncTaskExecuter> downloadTasks = new List<SyncTaskExecuter>();
            // Exactly one task is returned, so notifications are never split into batches.
            downloadTasks.Add(new SyncNotificationTask()); // no need to consider workspaces, since always redownloads all notifications
            return downloadTasks;
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.IncreasingFrom; }
        }

        public override SaveTimestampType SaveTimestampType => SaveTimestampType.LowestTimestamp;

    }
   
}
