/*
 * Uploads the document named by the first queued id through DocumentUploadSyncHelper; if the local
 * document is not found, the task ends without an upload.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using System.Linq;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class UploadDocumentsTask : AccessibleTask
	{
		private IDocumentService _documentService = LORDAVIO.Client.Core.Ioc.Resolve<IDocumentService>();
		public override string TaskName => "Upload Document";
        public override int TaskPriority => 5;

        public override SyncResultItem DoSync()
        {
            // ItemSyncs must hold at least one entry; its Id is held as a nullable long and read
            // back with Value.
            long? documentId = ItemSyncs.ToArray()[0].Id;

            var document = _documentService.GetDocument(documentId.Value, false);
			// A missing document returns a result that is not failed, with zero synced and
			// finished items.
			if (document == null)
				return new SyncResultItem()
				{
					IsFailed = false,
					ActuallySyncedItems = 0,
					FinshedItems = 0
				};
			var syncHelper = new DocumentUploadSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter));
            return syncHelper.UploadDocument(document);
        }
    }
}
