/*
 * Queue task that downloads budget documents, making one helper call per queued item through a
 * single ContractAdaministratorDocSyncHelper built from the request item for RequestSplitter.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.SyncHelpers;
using System;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadBudgetDocTask : AccessibleTask
    {
        public override string TaskName
        {
            get { return "Download Budget Document"; }
        }

        public override int TaskPriority
        {
            get
            {
                return 9;
            }
        }

        public override SyncResultItem DoSync()
        {
            var helper = new ContractAdaministratorDocSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            SyncResultItem result = null;
            // Each ObjectId must parse as a long. Only the last call's result is kept, so at least
            // one item is needed, and FinshedItems counts every item.
            foreach (SyncItem syncItem in SyncItems)
            {
                result = helper.GetBudgetDocuments(new long[] { long.Parse(syncItem.ObjectId) });
            }

            result.FinshedItems = SyncItems.Count();
            return result;
        }
    }
}
