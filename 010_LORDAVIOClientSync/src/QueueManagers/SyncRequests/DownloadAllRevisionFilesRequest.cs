/*
 * Builds one revision-file download task per accessible Source or Compare revision. It skips the
 * GetAccessibleItemSyncList path that the DownloadRevisionFilesRequest base uses.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadAllRevisionFilesRequest : DownloadRevisionFilesRequest
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(this);
            var itemSyncs = CXApplication.ServiceManager.GetAccessibleRevisionIds(requestItem);
            // GetRevisions is called only when at least one accessible id came back. Because this
            // is an iterator, neither service call runs until the caller enumerates the result.
            if (itemSyncs.Count() > 0)
            {
                var revisions = CXApplication.ServiceManager.GetRevisions(requestItem,
                    itemSyncs.Select(r => (int)r.Id).ToArray()).Where(r => r.Type == RevisionType.Source ||
                                                                        r.Type == RevisionType.Compare);

                foreach (var revision in revisions)
                {
                    // The ItemSync carries only the revision Id and no Timestamp, so every
                    // matching revision is queued.
                    yield return new DownloadRevisionFileTask
                    {
                        ItemSyncs = new[] { new ItemSync { Id = revision.Id } },
                        RequestSplitter = this
                    };
                }
            }
        }
    }
}
