/*
 * Makes one PDF download task per revision id listed in the request's SyncTaskObjectIds. If the
 * in-memory request has no ids, it is reloaded from the sync service by Id and checked once more.
 * If it is still empty, no tasks are produced. Each DownloadRevisionDocAsPdfTask gets this request
 * as its splitter and a single ItemSync holding that revision id. Timestamp settings are inherited
 * from DownloadDocumentAsPdfRequest.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionPdfRequest : DownloadDocumentAsPdfRequest
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var requestItem = this.GetRequestItem();

            if (this.SyncRequest.SyncTaskObjectIds == null || !this.SyncRequest.SyncTaskObjectIds.Any())
            {
                // The reload replaces this.SyncRequest, so later code and the tasks see the stored
                // copy.
                this.SyncRequest = SyncManager.Current.SyncService.GetRequest(SyncRequest.Id);

                if (this.SyncRequest.SyncTaskObjectIds == null || !this.SyncRequest.SyncTaskObjectIds.Any())
                {
                    return new SyncTaskExecuter[0];
                }
            }

            var revisionIds = this.SyncRequest
                .SyncTaskObjectIds
                .Select(x => x.ObjectId)
                .ToList();
             
            var SyncTasks = new List<SyncTaskExecuter>();

            foreach (var revisionId in revisionIds)
            {
                SyncTasks.Add(new DownloadRevisionDocAsPdfTask
                {
                    RequestSplitter = this,
                    ItemSyncs = new[] {new ItemSync
                    {
                        // Only Id is set, so the ItemSync's timestamp and accessibility keep their
                        // defaults.
                        Id = revisionId, 
                    }},
                });
            }

            return SyncTasks;
        }
    }
}
