/*
 * Compares the server's subfolder ids under the folder ObjectId with the locally stored folders to
 * decide which folders to download. GetItemSyncListFromApi returns the server folders that are
 * missing locally, plus folders that are stale or new. When the updated folder is ObjectId itself,
 * it also returns that folder's whole ancestor chain. When fewer folder slots are filled than
 * limit plus folderOffset, it asks SyncFactory to download revisions for the remaining count.
 * GeneratePositiveTasks batches the accessible items into DownloadFoldersTask groups of 25.
 * GenerateNegtiveTasks marks the inaccessible ones with SetNotAccessibleFoldersTask.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadFoldersInBatchRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get
            {
                return "CorFolder";
            }
        }

        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            var requestItem = this.GetRequestItem();
            const int limit = 25;
            // The server page starts at the inherited folderOffset and holds at most 25 ids.
            var resultItemList = CXApplication.ServiceManager.GetSubFolderIds(requestItem, (int)this.ObjectId, limit, this.folderOffset);

            // These are the ids of every folder stored locally for the project, used below to pick
            // out folders that have never been downloaded.
            var clientList = Ioc.Resolve<IFolderService>().GetAllFolderIds(requestItem.Session.ProjectId);

            var apiFolderList = Ioc.Resolve<IFolderService>().GetSubFolders(requestItem.Session.ProjectId, requestItem.Session.PrjUserId, (int)ObjectId, true);
            var updateFolderList = new List<ItemSync>();

            //Add parent folders for updated folders
            Folder parentFolder = Ioc.Resolve<IFolderService>().GetFolder((int) this.ObjectId);
            if (parentFolder != null)
            {
                // The request's own folder is queued only when the server reports a newer
                // timestamp for it than the local copy.
                var getFolderItem = resultItemList.Where(x => x.Id == parentFolder.Id && x.Timestamp > parentFolder.Timestamp).FirstOrDefault();
                if (getFolderItem != null)
                {
                    updateFolderList.Add(getFolderItem);
                    // The loop walks up ParentId until it reaches a value of 0 or less. Each
                    // ancestor is added with Timestamp 0 and IsAccessible true, so it is
                    // downloaded along with the folder.
                    while (parentFolder.ParentId > 0)
                    {
                        
                        parentFolder = Ioc.Resolve<IFolderService>().GetFolder(parentFolder.ParentId);
                        updateFolderList.Add(new ItemSync(){Id=parentFolder.Id,Timestamp=0,IsAccessible=true});
                    }
                }
            }

            foreach (var item in resultItemList)
            {
                var folder =
                    apiFolderList.Where(x => x.Id == item.Id && x.Timestamp >= item.Timestamp).FirstOrDefault();

                // A server item is queued when no local subfolder has the same id with an equal or
                // newer timestamp. The request's own folder is skipped here because it is handled
                // above.
                if (folder == null && item.Id != (int)this.ObjectId)
                {
                    updateFolderList.Add(item);
                }
            }

            // Only viewable local subfolders count toward the filled slots in the sum below.
            apiFolderList = apiFolderList.Where(x => x.IsViewable).ToList();
            var itemSyncs = resultItemList.Where(x => !clientList.Contains((int)x.Id));
            // At the root (ObjectId 0) new folders are not counted, so revLimit is 0.
            var revLimit = this.ObjectId == 0 ? 0 : itemSyncs.Where(x => x.IsAccessible).Count();
            // Example: with limit 25, folderOffset 0, 10 viewable local subfolders and 5 new
            // accessible ones, 15 is less than 25. In that case 10 revisions are requested from
            // revOffset.
            if ((revLimit + apiFolderList.Count()) < limit + folderOffset)
            {
                SyncFactory.DownloadRevisionsInBatch(null, (int)ObjectId, limit + folderOffset - apiFolderList.Count() - revLimit, revOffset, SyncRequestSourceType.Background, 12, null, new SyncRequestComparable(), 0);

            }

            // Union drops duplicates by ItemSync equality. A new folder that is also in
            // updateFolderList is therefore returned only once if ItemSync compares by value.
            return resultItemList
                .Where(x => !clientList.Contains((int) x.Id))
                .Union(updateFolderList);
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return this.GetTasksInBatches(this.GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadFoldersTask
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            }, 25);
        }

        public override IEnumerable<LORDAVIO.Client.QueueManager.SyncTaskExecuter> GenerateNegtiveTasks()
        {
            var noItemSyncs = this.GetNonAccessbileItemSyncList();

            // The array always has one element. When every item is accessible that element is null
            // instead of a task.
            return new[]
            {
                noItemSyncs.Any()
                ? new SetNotAccessibleFoldersTask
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
                // SaveMinimumItemSyncTimestamp keeps the smallest timestamp among the item syncs.
                return SaveTimestampType.SaveMinimumItemSyncTimestamp;
            }
        }
    }
}
