/*
 * Works out which folders the client must fetch from the server and which it must mark as
 * inaccessible. GetItemSyncListFromApi sets the request item's LastSyncTimestamp, asks the server
 * for folder ids with timestamps, and filters that list against local folders. The inherited
 * accessible and non-accessible lists then become download tasks and a single not-accessible task.
 * The folderOffset value picks between a per-folder path and a whole-project path.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadFoldersRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "CorFolder"; }
        }

        /// <summary>
        /// When folderOffset is positive, the result is the server's folder list for ObjectId minus
        /// folders already stored locally with an equal or newer timestamp. Otherwise, it is every
        /// server folder missing locally plus every folder changed since the last sync.
        /// </summary>
        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            var service = LORDAVIO.Client.Core.Ioc.Resolve<IFolderService>();

            if (folderOffset > 0)
            {
                var requestItem = QueueManagerHelper.GetRequestItem(this);

                var folderSecurity = service.GetFolderSecurity((int)ObjectId, requestItem.Session.PrjUserId);

                var groupFolder = service.GetFolder(requestItem.Session.ProjectId, requestItem.Session.PrjUserId, (int)ObjectId);

                var syncTimmestamp = requestItem.LastSyncTimestamp;

                // The timestamp sent to the server comes from the folder security record's
                // LastSyncTimestamp first, then the group folder's own timestamp, then the request
                // item's existing value.
                if (folderSecurity != null)
                {
                    syncTimmestamp = folderSecurity.LastSyncTimestamp;
                }
                else if (groupFolder != null)
                {
                    syncTimmestamp = groupFolder.Timestamp;
                }

                // Set before GetAllFolderIds so the server call receives it through requestItem.
                // Unlike the other branch, this value is not restored afterwards.
                requestItem.LastSyncTimestamp = syncTimmestamp;

                var downloadAllFolderIds = CXApplication.ServiceManager.GetAllFolderIds(requestItem, (int)ObjectId);
                var allFolderList = service.GetSubFolders(requestItem.Session.ProjectId, requestItem.Session.PrjUserId, 0, true);
                Folder findedFolder = null;

                var removeList = new List<int>();

                foreach (var item in downloadAllFolderIds)
                {
                    // A folder counts as up to date when a local folder has the same id and a
                    // timestamp at least as high. For example, server id 7 at 100 against local 7
                    // at 100 is dropped, while local 7 at 90 keeps it.
                    findedFolder = allFolderList.FirstOrDefault(x => x.Id == item.Id && x.Timestamp >= item.Timestamp);

                    if (findedFolder != null)
                    {
                        removeList.Add((int)findedFolder.Id);
                    }

                }

                if (folderSecurity != null)
                {
                    ItemSync findedFolderSyncObject = null;

                    if (downloadAllFolderIds != null && downloadAllFolderIds.Any())
                        findedFolderSyncObject = downloadAllFolderIds.FirstOrDefault(x => x.Id == ObjectId);

                    // The security record's timestamp moves to the server's entry for ObjectId
                    // when one came back, otherwise to the group folder's timestamp. With neither,
                    // nothing is saved.
                    if (findedFolderSyncObject != null || groupFolder != null)
                    {
                        folderSecurity.LastSyncTimestamp = findedFolderSyncObject != null
                            ? findedFolderSyncObject.Timestamp
                            : groupFolder.Timestamp;

                        // The save runs inside a database transaction that is committed right
                        // after it, so an exception in SaveFolderSecurity leaves the transaction
                        // uncommitted.
                        using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            service.SaveFolderSecurity(folderSecurity);
                            transaction.Commit();
                        }
                    }

                }

                return downloadAllFolderIds.Where(x => !removeList.Contains((int)x.Id));
                
            }
            else
            {
                var requestItem = QueueManagerHelper.GetRequestItem(this);

                var lastSyncTimestamp = requestItem.LastSyncTimestamp;


                var folderMaxTimestamp = service.GetMaxTimestamp(requestItem.Session.ProjectId);


                // The local maximum folder timestamp is lent to the request item only for the
                // server call and is restored two statements later.
                requestItem.LastSyncTimestamp = folderMaxTimestamp;

                var downloadAllFolderIds =
                    CXApplication.ServiceManager.GetAllFolderIds(requestItem, (int)ObjectId);

                var clientList = service.GetAllFolderIds(requestItem.Session.ProjectId);

                requestItem.LastSyncTimestamp = lastSyncTimestamp;

                // Example: with last sync 50, the server returns id 1 at 40 (not local), id 2 at
                // 60 and id 3 at 30 (both local). The result is ids 1 and 2.
                return downloadAllFolderIds.Where(x => !clientList.Contains((int)x.Id)).Union(
                        downloadAllFolderIds.Where(x => x.Timestamp > lastSyncTimestamp));
            }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Splits the accessible folder list, computed by the base class, into groups of 100,
            // one DownloadFoldersTask per group.
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(), (requestSplitter, ids) =>
                new DownloadFoldersTask()
                {
                    ItemSyncs = ids,
                    RequestSplitter = requestSplitter
                }, 100);
        }

        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {

            var folderIdsForUnaccesible = GetNonAccessbileItemSyncList();

            // Always returns a one-element array whose element is null when no folders are
            // inaccessible, so consumers must skip null entries.
            return new[] {folderIdsForUnaccesible.Any() ? new SetNotAccessibleFoldersTask()
            {
                RequestSplitter = this,
                ItemSyncs = folderIdsForUnaccesible

            } : null };
        }


        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Downward;
            }

        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.Subject;
            }
        }

    }
}
