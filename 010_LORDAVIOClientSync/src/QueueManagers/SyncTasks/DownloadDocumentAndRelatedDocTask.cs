/*
 * Downloads documents one at a time. For each queued sync item it calls
 * DocumentSyncHelper.GetDocuments with a one-entry map from the parsed ObjectId to the request's
 * timestamp, then reports how many items were processed.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using Ioc = LORDAVIO.Client.Core.Ioc;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadDocumentAndRelatedDocTask : AccessibleTask
	{
        public override string TaskName => "Download Document";
        public override int TaskPriority => 6;

        public override SyncResultItem DoSync()
        {
            var syncHelper = new DocumentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));

            SyncResultItem syncResult = null;
            // Only the last call's result survives the loop, and SyncItems must hold at least one
            // item for syncResult to be non-null.
            foreach (var documentItem in SyncItems)
            {
                // ObjectId must parse as a long, and every entry uses RequestSplitter's
                // RequestTimestamp rather than a timestamp of its own.
                syncResult = syncHelper.GetDocuments(new Dictionary<long, long>() { { long.Parse(documentItem.ObjectId), RequestSplitter.SyncRequest.RequestTimestamp } }, true);
            }
            // FinshedItems is overwritten with the item count, so 3 queued items report 3 whatever
            // the helper returned.
            syncResult.FinshedItems = SyncItems.Count();
            return syncResult;
        }
    }
}
