/*
 * Queued sync task that fetches a PDF rendering of one document, or reports success without any
 * download when the task has no items.
 */
using System;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Sync.SyncModel;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadDocumentAsPdfTask : AccessibleTask
    {
        public override string TaskName => "Download Document as Pdf";

        public override int TaskPriority => (int) SyncTaskPriority.DownloadPdf;

        public override SyncResultItem DoSync()
        {
            if (ItemSyncs.Any())
            {
                var asPdfSyncHelper = new DocumentAsPdfSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
                // Only the first item id is sent; any further items are ignored.
                return asPdfSyncHelper.GetDocumentAsPdf(ItemSyncs.Select(t => t.Id).ToArray()[0]);
            }

            // An empty task still succeeds, with the current local time in ticks as its high
            // timestamp.
            return new SyncResultItem()
            {
                IsFailed = false,
                HighTimestamp = DateTime.Now.Ticks
            };
        }
    }
}
