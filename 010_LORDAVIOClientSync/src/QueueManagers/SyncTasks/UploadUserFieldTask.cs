/*
 * Uploads one user field value. It reads the value locally for the first id in ItemSyncs and sends
 * it with the request's search string and a flag derived from revOffset.
 */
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
    public class UploadUserFieldTask : AccessibleTask
    {
        private IRevisionService _revisionService = Ioc.Resolve<IRevisionService>();
        public override string TaskName { get { return "Upload UserField"; } }

        public override int TaskPriority { get { return 6; } }

        public override SyncResultItem DoSync()
        {
            IDocumentService docService = Ioc.Resolve<IDocumentService>();
            using (var syncHelper = new UploadUserFieldSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Only the first id is read, and it is cast to int after selection.
                UserfieldValue userFieldValue = docService.GetUserField((int)ItemSyncs.Select(t => t.Id).ToArray()[0]);
                return syncHelper.UploadUserField(
                    userFieldValue,
                    SyncTask.SyncRequest.searchString,
                    SyncTask.SyncRequest.revOffset > 1);
            }
        }
    }
}
