/*
 * Downloads one CpiXml file through CpiXmlSyncHelper, using only the first queued item's id, and
 * returns the helper's result.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadCpiXmlFileTask : AccessibleTask
    {
        public override string TaskName => "Download CpiXml file";
        public override int TaskPriority => 16;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new CpiXmlSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
			{
				// ItemSyncs must hold at least one entry and later entries are ignored, so ids [7,
				// 8] download only file 7.
				return syncHelper.DownloadCpiXmlFile(ItemSyncs.Select(t => (int)t.Id).ToList()[0]);
			}
        }
    }
}
