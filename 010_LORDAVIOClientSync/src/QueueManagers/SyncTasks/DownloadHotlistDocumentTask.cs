/*
 * Downloads a batch of hotlist documents in one call. Each queued item becomes an entry mapping
 * its parsed ObjectId to its own ObjectTimestamp, and the combined map goes to
 * DocumentSyncHelper.GetDocuments.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using Ioc = LORDAVIO.Client.Core.Ioc;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadHotlistDocumentTask : AccessibleTask
    {
        public override string TaskName => "Download Hotlist Document";

        public override int TaskPriority => 4;

        public override SyncResultItem DoSync()
        {
            var syncHelper = new DocumentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));

            var syncResult = new SyncResultItem();

            // With no items, an empty default SyncResultItem is returned and the helper is never
            // called.
            if (!SyncItems.Any())
            {
                return syncResult;
            }

            var documentIds = new Dictionary<long, long>();

            foreach (var documentItem in SyncItems)
            {
                // Dictionary.Add throws on a repeated ObjectId, so a document may appear only once
                // per batch.
                documentIds.Add(long.Parse(documentItem.ObjectId), documentItem.ObjectTimestamp);
            }

            syncResult = syncHelper.GetDocuments(documentIds, false);
            // Both counts are set to the queue size, so 4 items report 4 and 4 whatever the helper
            // returned.
            syncResult.FinshedItems = SyncItems.Count();
            syncResult.ActuallySyncedItems = SyncItems.Count();
            return syncResult;
        }
    }
}
