/*
 * Runs a server-side revision search under the ObjectId (cast to int), using searchString. It
 * returns the revisions to download or mark inaccessible. GetItemSyncListFromApi takes a window of
 * the accessible results and compares it with the locally stored revisions for the user. It also
 * records the accessible total in filterTotal and sets IsUpdated. Positive tasks download the
 * accessible items in batches of 10 through DownloadRevisionsTask. The negative task,
 * SetNotAccessibleRevisionsTask, receives all inaccessible results.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionsBySearchingRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get
            {
                return "Revision";
            }
        }

        public bool IsUpdated { get; set; }

        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            var requestItem = this.GetRequestItem();
            // LastSyncTimestamp is set to 0 before the search, so no earlier sync timestamp is
            // sent with it.
            requestItem.LastSyncTimestamp = 0;
            var resultItemList = CXApplication.ServiceManager.GetSearchRevisions(requestItem, (int)this.ObjectId, this.searchString);
            // IsUpdated is set to true whenever the list is fetched from the API.
            IsUpdated = true;
            // The window is the first folderOffset + revOffset accessible results. For example,
            // offsets 25 and 10 give at most 35 items. The query is lazy and is re-run each time
            // it is enumerated below.
            var resultItemToUpdate = resultItemList.Where(x => x.IsAccessible).Take(folderOffset + revOffset);

            // The local revisions are ordered by document reference. Only their Id and Timestamp
            // are used below.
            var checkUpdateList = Ioc.Resolve<IRevisionService>().GetSimpleRevisions((int)ObjectId, requestItem.Session.PrjUserId).OrderBy(x => x.RegisterDoc.Document.Reference).ToList();
            // filterTotal counts every accessible search result, not just the window.
            SyncRequest.filterTotal = resultItemList.Where(x => x.IsAccessible).ToList().Count;

            var updateDocList = new List<ItemSync>();
            foreach (var rev in checkUpdateList)
            {
                // A local revision is refreshed only when the window holds the same id with a
                // strictly newer server timestamp.
                var item = resultItemToUpdate.Where(x => x.Id == rev.Id && x.Timestamp > rev.Timestamp).FirstOrDefault();
                if (item != null)
                {
                    updateDocList.Add(item);
                }
            }

            // The result is the window items that are not stored locally, plus stale local ones,
            // plus every inaccessible result. The inaccessible results are not limited by the
            // window, so all of them reach GenerateNegtiveTasks.
            return resultItemToUpdate.Where(x => !checkUpdateList.Select(y => y.Id).Contains((int)x.Id))
                .Union(updateDocList)
                .Union(resultItemList.Where(x => !x.IsAccessible));

        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return this.GetTasksInBatches(this.GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadRevisionsTask
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            },10);
        }

        public override IEnumerable<LORDAVIO.Client.QueueManager.SyncTaskExecuter> GenerateNegtiveTasks()
        {
            var noItemSyncs = this.GetNonAccessbileItemSyncList();

            // When no inaccessible items exist, the single array element is null.
            return new[]
            {
                noItemSyncs.Any()
                ? new SetNotAccessibleRevisionsTask
                {
                    RequestSplitter = this,
                    ItemSyncs = noItemSyncs,
                }
                : null
            };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Upload;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.SaveMinimumItemSyncTimestamp;
            }
        }
    }
}
