/*
 * Downloads saved searches for the ids in ItemSyncs through one SavedSearchHelper.
 */
using System.Linq;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
    public class DownloadSavedSearchesTask : AccessibleTask
    {
        public override string TaskName { get { return "Download Saved Searches"; } }

        public override int TaskPriority { get { return 14; } }

        public override SyncResultItem DoSync()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            using (var syncHelper = new SavedSearchHelper(reqItem))
            {
                // Unlike the other tasks, the ids are passed without an int cast.
                return syncHelper.DownloadSavedSearches(this.ItemSyncs.Select(t=>t.Id));
            }
        }
    }
}
