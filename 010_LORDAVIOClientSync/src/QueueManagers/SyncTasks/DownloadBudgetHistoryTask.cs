/*
 * Downloads a budget history as PDF for the first item in ItemSyncs and returns the helper's
 * result.
 */
using System;
using System.Linq;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadBudgetHistoryTask : AccessibleTask
    {
        public override string TaskName { get { return "Download Budget History As Pdf"; } }

        public override int TaskPriority { get { return 14; } }

        public override SyncResultItem DoSync()
        {
            // With no items, the task reports success with HighTimestamp set to the current local
            // time in ticks.
            if (ItemSyncs.Any())
            {
                var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);

                var syncHelper = new DocumentAsPdfSyncHelper(reqItem);
                // Only element [0] is sent, so with three ids only the first is downloaded. The
                // helper is not wrapped in using here.
                return syncHelper.GetBudgetHistoryAsPdf(ItemSyncs.Select(t => t.Id).ToArray()[0]);
            }
            else
                return new SyncResultItem { IsFailed = false, HighTimestamp = DateTime.Now.Ticks };
        }
    }
}
