/*
 * Uploads the markup of the latest revision of the first queued document through
 * RevisionFileSyncHelper; if no revision is found, the task ends without failing.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using Ioc = LORDAVIO.Client.Core.Ioc;
using System.Linq;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class UploadRevisionTask : AccessibleTask
    {
        /// <summary>
        /// Resolved once, when the task instance is constructed.
        /// </summary>
        private IRevisionService _revisionService = LORDAVIO.Client.Core.Ioc.Resolve<IRevisionService>();
        public override string TaskName => "Upload Revision";
        public override int TaskPriority => 6;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new RevisionFileSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // The document id is the first ItemSyncs id cast to int; with no current session,
                // PrjUserId 0 is passed to the lookup.
                var revision = _revisionService.GetLatestRevisionByDocId((int)ItemSyncs.Select(t => t.Id).ToArray()[0], 
                    Core.CXApplication.Current.Session == null ? 0 : Core.CXApplication.Current.Session.PrjUserId);
                // With no revision, a result that is not failed and has zero counts is returned
                // without an upload, and the using block still disposes the helper.
                if (revision == null)
                    return new SyncResultItem()
                    {
                        IsFailed = false,
                        ActuallySyncedItems = 0,
                        FinshedItems = 0
                    };
                return syncHelper.UploadRevisionMarkUp(revision);
            }
        }
    }
}
