/*
 * Downloads a document as a PDF attachment through AttachmentSyncHelper, using only the first
 * queued item's id.
 */
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadDocAttachmentTask : AccessibleTask
	{
        public override string TaskName => "Download Attachment";
        public override int TaskPriority => 9;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new AttachmentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // ItemSyncs must hold at least one entry; ToArray()[0] takes the first id, casts
                // it to int and ignores the rest.
                return syncHelper.DownloadDocAsPdfAttachment(ItemSyncs.Select(t=>(int)t.Id).ToArray()[0]);
            }
        }
    }
}
