/*
 * Marks revisions as not accessible by passing the whole ItemSyncs collection to
 * RevisionSyncHelper and returning its result.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class SetNotAccessibleRevisionsTask : NotAccessibleTask
    {
        public override string TaskName => "Set Non-accessible Revision";
        public override int TaskPriority => 9;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new RevisionSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                // Items go to the helper unchanged, not narrowed to ids, and the helper is
                // disposed after the call.
                return syncHelper.SetNotAccessibleRevisions(ItemSyncs);
            }
        }
    }
}
