/*
 * Produces one DownloadRevisionFileThumbTask per revision id that the server reports as latest
 * accessible. The ids come from SyncRequest.SyncTaskObjectIds, split into two lists by
 * ObjectTimestamp. GetItemSyncListFromApi sends both lists to the server, then compares the answer
 * with revisions already stored for the session's project and project user. Entries whose local
 * revision is at least as new get Timestamp 0 and move to the front of the returned list.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Register;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Download the Revision.thumbnail from Server.
    /// </summary>
    public class DownloadRevisionFileThumbRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName { get { return "RevisionFileThumbnail"; } }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.FromRemote; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // With nothing queued there is no server call at all. Otherwise tasks are produced
            // lazily by Select, each holding one ItemSync.
            if (SyncRequest.SyncTaskObjectIds == null || !SyncRequest.SyncTaskObjectIds.Any())
            {
                return Enumerable.Empty<SyncTaskExecuter>();
            }
            else
                return GetItemSyncListFromApi().Select(x => new DownloadRevisionFileThumbTask
                {
                    ItemSyncs = new List<ItemSync> { new ItemSync { Id = x.Id, Timestamp = x.Timestamp, } },
                    RequestSplitter = this,
                });
        }

        /// <summary>
        ///  查询最新的可访问的Revision.id.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            var reqItem = QueueManagerHelper.GetRequestItem(this);

            // ObjectTimestamp works as a selector here: 0 puts the id in revIds, 1 puts it in
            // diffRevIds, and any other value leaves it out of both.
            var revIds = SyncRequest.SyncTaskObjectIds.Where(x => x.ObjectTimestamp == 0L).Select(x => (int)x.ObjectId).ToList();
            var diffRevIds = SyncRequest.SyncTaskObjectIds.Where(x => x.ObjectTimestamp == 1L).Select(x => (int)x.ObjectId).ToList();

            IList<ItemSync> items = CXApplication.ServiceManager.GetLatestAccessibleRevisionIds(reqItem, revIds, diffRevIds);

            List<int> _ids = items.Select(x => (int)x.Id).ToList();
            IRevisionService serv = Ioc.Resolve<IRevisionService>();
            // The local lookup is limited to the current session's project and project user.
            IList<Revision> existRevs = serv.GetSimpleRevisions(_ids, reqItem.Session.ProjectId, reqItem.Session.PrjUser.Id);
            if (existRevs.Any())
            {
                List<ItemSync> ret = new List<ItemSync>();
                // 先找出所有已经存在 FileThumb 文件的
                var existThumbsRevs = items.Where(x=>existRevs.Any(y=>y.Id == x.Id && y.Timestamp >= x.Timestamp));
                foreach (var exitThumb in existThumbsRevs)
                {
                    // mark 为 0.
                    exitThumb.Timestamp = 0;
                }
                ret.AddRange(existThumbsRevs);
                // Except leaves out the entries just added, so the unmatched items follow the
                // matched ones in server order.
                ret.AddRange(items.Except(existThumbsRevs));
                
                return ret;
            }
            else
            {
                // With no local copies the server list is returned as is, with no timestamps
                // zeroed.
                return items;
            }

        }
    }
}
