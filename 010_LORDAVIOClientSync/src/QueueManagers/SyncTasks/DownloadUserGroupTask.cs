/*
 * Downloads user group data with UserGroupSyncHelper, built from the request item, and disposes
 * the helper after GetUserGroup returns; queued item ids are not read.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadUserGroupTask : AccessibleTask
    {
        public override string TaskName => "Download UserGroup";
        public override int TaskPriority => 6;

        public override SyncResultItem DoSync()
        {
            using (var syncHelper = new UserGroupSyncHelper(QueueManagerHelper.GetRequestItem(RequestSplitter)))
            {
                return syncHelper.GetUserGroup();
            }
        }
    }
}
