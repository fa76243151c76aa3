/*
 * Fetches Object3D data for the queued items. Every ItemSyncs id is narrowed to int and passed as
 * one sequence to CpiXmlSyncHelper, whose result is returned.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadCpiObject3DTask  : AccessibleTask
    {
        public override string TaskName => "Download CpiXml Object3D data";
        public override int TaskPriority => 16;

        public override SyncResultItem DoSync()
        {
            // The using block disposes the helper once GetObject3Ds returns or throws.
            using (var syncHelper = new CpiXmlSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
			{
				// The (int) cast narrows each Id, so ids 5 and 9 reach the helper as the sequence
				// [5, 9].
				return syncHelper.GetObject3Ds(ItemSyncs.Select(t => (int)t.Id));
			}
        }
    }
}
