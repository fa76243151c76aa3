/*
 * Downloads the first queued document as a PDF. When the requested folder exists locally, the path
 * of the folder registered for that document is passed along; otherwise the path is null.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadRevisionDocAsPdfTask : DownloadDocumentAsPdfTask
	{
		private IFolderService service = LORDAVIO.Client.Core.Ioc.Resolve<LORDAVIO.Client.Core.Folders.IFolderService>();

		public override int TaskPriority => 13;

		public override SyncResultItem DoSync()
		{
			if (ItemSyncs.Any())
			{
				// The sync request's ObjectId is read as a folder id and cast to int.
				var requestedFolderId = RequestSplitter.SyncRequest.ObjectId;
				var folder = service.GetFolder((int)requestedFolderId);
				var helper = new DocumentAsPdfSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
				if (folder != null)
				{
					var documentId = ItemSyncs.Select(t => t.Id).ToArray()[0];
					// Reassigned to the folder registered for this document; if none is found,
					// folderPath stays null.
					folder = service.GetFolderByRegisterDocId((int)documentId);
					var folderPath = folder == null ? null : folder.FullPath;
					helper = new DocumentAsPdfSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
					return helper.GetDocumentAsPdf(documentId, folderPath);
				}
				else
				{
					return helper.GetDocumentAsPdf(ItemSyncs.Select(t => t.Id).ToArray()[0], null);
				}
			}
			// An empty queue still reports success, with HighTimestamp set to the current local
			// time in ticks.
			return new SyncResultItem()
			{
				IsFailed = false,
				HighTimestamp = System.DateTime.Now.Ticks
			};
		}
	}
}
