/*
 * Queued sync task that downloads a batch of documents, keyed by numeric id with each one's
 * timestamp, and reports how many sync items it covered.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadDocumentTask : AccessibleTask
    {
        public override string TaskName => "Download Document";

        public override int TaskPriority => 6;

        public override SyncResultItem DoSync()
        {
            var helper = new DocumentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            SyncResultItem result = new SyncResultItem() { IsFailed = false };
            // Keyed by the parsed object id; on a repeated id the first timestamp wins, e.g. ids 5
            // and 5 with timestamps 10 and 20 keep 5 to 10. long.Parse throws on a non-numeric id.
            var items = new Dictionary<long, long>();
            foreach (var syncItem in SyncItems)
            {
                if (!items.ContainsKey(long.Parse(syncItem.ObjectId)))
                    items.Add(long.Parse(syncItem.ObjectId), syncItem.ObjectTimestamp);
            }
            if (SyncItems.Any())
                result = helper.GetDocuments(items, false);
            // Counts the raw sync items, duplicates included, so it can exceed the number of
            // documents sent.
            result.FinshedItems = SyncItems.Count();
            return result;
        }
    }
}
