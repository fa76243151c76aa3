/*
 * Uploads one locally stored attachment, chosen by the first queued id, through
 * AttachmentSyncHelper; if the attachment is missing, the task ends without an upload.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class UploadAttachmentTask : AccessibleTask
	{
		/// <summary>
		/// Resolved once, when the task instance is created.
		/// </summary>
		private IAttachmentService _attachmentService = LORDAVIO.Client.Core.Ioc.Resolve<IAttachmentService>();
        public override string TaskName => "Upload Attachment";
        public override int TaskPriority => 6;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new AttachmentSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Only the first ItemSyncs id is used, cast to int, so the list must not be empty.
                var attachment = _attachmentService.GetAttachment((int)ItemSyncs.Select(t => t.Id).ToArray()[0]);
                // A missing attachment is reported as not failed with zero synced and finished
                // items, so the task does not fail.
                if(attachment == null)
                    return new SyncResultItem()
                    {
						IsFailed = false,
						ActuallySyncedItems = 0,
						FinshedItems = 0
					};
				// isIssuing is passed as true for every upload from this task.
				return syncHelper.UploadAttachment(attachment, isIssuing: true);
            }
        }
    }
}
