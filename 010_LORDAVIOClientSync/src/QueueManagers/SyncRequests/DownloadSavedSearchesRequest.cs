/*
 * Reconciles local saved-search favourites with the server list before queuing downloads. Ids come
 * from the server first. Any local search favourite whose MId is not among them is deleted in one
 * transaction. Tasks are then built with a batch argument of 5. No timestamp is read or saved.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using FavouriteType = LORDAVIO.Client.Connector.FavouriteType;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadSavedSearchesRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);

            var itemSyncs = CXApplication.ServiceManager.GetSavedSearchIds(requestItem);
            // Without a session id, favourites are read for user 0; otherwise for the session's
            // project user id. Example: server ids {3, 7} and local search favourites with MId 3
            // and 9 queue only the MId 9 favourite for deletion, by its own Id.
            var deleteIdList = Ioc.Resolve<IFavoriteService>().GetFavourites(CXApplication.Current.Session?.Id == null ? 0 : CXApplication.Current.Session.PrjUserId)
                .Where(x => x.Type == FavouriteType.Search && !itemSyncs.Select(m => m.Id).Contains(x.MId))
                .Select(x => x.Id).ToList();
            var favService = Ioc.Resolve<IFavoriteService>();
            // All deletes share one transaction. If a delete throws, Commit is never reached.
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                deleteIdList.ForEach(x => { favService.DeleteFavouriteById(x); });
                tran.Commit();
            }

            // The server list is used as fetched, whether or not any favourites were deleted.
            return QueueManagerHelper.GetTasksInBatches(this, itemSyncs, (requestSplitter, ids) => new DownloadSavedSearchesTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 5);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.DocumentGlobal; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {

        }
    }
}
