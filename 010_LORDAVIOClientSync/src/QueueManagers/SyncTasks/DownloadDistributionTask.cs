/*
 * Downloads distribution data through DistributionSyncHelper, which is built from the request
 * item; no queued item ids are read.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadDistributionTask : AccessibleTask
	{
        public override string TaskName => "Download Distribution";
        public override int TaskPriority => 4;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new DistributionSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
			{
				// The using block disposes the helper once GetDistribution has returned.
				return syncHelper.GetDistribution();
			}
        }
    }
}
