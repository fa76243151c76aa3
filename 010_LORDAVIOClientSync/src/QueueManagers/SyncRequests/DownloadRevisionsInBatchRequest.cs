/*
 * Works out, for one folder, which revisions to download and which to mark inaccessible, and
 * advances the folder's stored high timestamp. GetItemSyncListFromApi compares the server's
 * revision ids for the folder against the revisions stored locally and returns three groups that
 * share no id: accessible ids not held locally, held revisions whose server timestamp is newer,
 * and local ids the server did not return. GeneratePositiveTasks downloads the accessible ones in
 * batches of 10, and GenerateNegtiveTasks hands the rest to one SetNotAccessibleRevisionsTask.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadRevisionsInBatchRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "Revision"; }
        }

        public bool IsUpdated { get; set; }

        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            int folderId = (int)ObjectId;
            IFolderService folderService = Ioc.Resolve<IFolderService>();
            Folder appFolder = folderService.GetFolder(folderId);
            requestItem.ResultLimit = 25;
            // The folder's HighTimestamp is the starting point, so only revisions changed since
            // the last run come back; an unknown folder starts at 0.
            requestItem.LastSyncTimestamp = appFolder != null ? appFolder.HighTimestamp : 0;

            var itemSyncIds = CXApplication.ServiceManager.GetLatestAccessibleRevisionIdsByFolderId(requestItem, (int)ObjectId);

            IsUpdated = true;

            // This is lazy, so the filter and Take run again each time result is enumerated below.
            var result = itemSyncIds.Where(x => x.IsAccessible).Take(folderOffset + revOffset);

            IList<Revision> revisions = Ioc.Resolve<IRevisionService>().GetSimpleRevisions((int)ObjectId, requestItem.Session.PrjUserId);

            // Local revisions whose ids the server did not return at all become inaccessible
            // entries with timestamp 0.
            var unAccessible = revisions.Select(x => (long)x.Id).Except(itemSyncIds.Select(x => x.Id)).Select(m => new ItemSync()
            {
                Id = m,
                Timestamp = 0,
                IsAccessible = false
            }).ToList();

            // Accessible server ids with no local revision are new to this client and are listed
            // with timestamp 0.
            var remainAccessible = result.Select(x => x.Id).Except(revisions.Select(x => (long)x.Id)).Select(m => new ItemSync()
            {
                Id = m,
                Timestamp = 0,
                IsAccessible = true
            }).ToList();

            if (appFolder != null && itemSyncIds != null && itemSyncIds.Any())
            {
                IsUpdated = true;
                // Server timestamps of 5, 9 and 7 give 9, which is saved in a transaction only if
                // it differs from the folder's current value.
                var timeStamp = itemSyncIds.Max(x => x.Timestamp);
                if (appFolder.HighTimestamp != timeStamp)
                {
                    appFolder.HighTimestamp = timeStamp;
                    using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        folderService.SaveFolder(appFolder);
                        tran.Commit();
                    }
                }
            }

            // update native revision information in case something changed on the server
            List<ItemSync> modifiedSyncList = new List<ItemSync>();
            foreach (var rev in result)
            {
                // A held revision counts as modified only when its server timestamp is newer: a
                // server value of 12 over a local 10 is included, and equal values are skipped.
                var revision = revisions.Where(x => x.Id == rev.Id && rev.Timestamp > x.RegisterDoc.Document.Timestamp).FirstOrDefault();
                if (revision != null)
                    modifiedSyncList.Add(rev);
            }
            return remainAccessible.Union(modifiedSyncList).Union(unAccessible);
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(),
                (requestSplitter, ids) => new DownloadRevisionsTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 10);
        }

        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            var nonAccesibleItemList = GetNonAccessbileItemSyncList();

            // When there are no inaccessible items, the array still has one element, and that
            // element is null.
            return new[] {
                nonAccesibleItemList.Any() ? new SetNotAccessibleRevisionsTask {
                    RequestSplitter = this,
                    ItemSyncs = nonAccesibleItemList,
                } : null! as SetNotAccessibleRevisionsTask
            };
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Incremental; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.Incremental; }
        }
    }
}
