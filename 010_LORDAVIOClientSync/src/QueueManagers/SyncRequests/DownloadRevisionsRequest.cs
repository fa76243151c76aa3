using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    /// <summary>
    /// Create the set of revisions to be synchronized.
    /// </summary>
	public class DownloadRevisionsRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName => "Revision";

        public bool IsUpdated { get; set; }


        /// <summary>
        /// Gets a list of item sync from api.
        /// </summary>
        /// <returns>A list of <see cref="T:LORDAVIO.Client.Connector.CXApi.ItemSync"/>.</returns>
        protected override IEnumerable<Connector.CXApi.ItemSync> GetItemSyncListFromApi()
        {
            // ObjectId carries the folder id here.
            int folderId = (int)ObjectId;

            var folderService = Ioc.Resolve<IFolderService>();
            var folder = folderService.GetFolder(folderId);

            var requestItem = QueueManagerHelper.GetRequestItem(this);
            // The folder's own high timestamp replaces the user timestamp, so each folder syncs on
            // its own; a folder not found locally starts from 0 and fetches everything.
            requestItem.LastSyncTimestamp = folder?.HighTimestamp ?? 0;
            var ids = CXApplication.ServiceManager.GetAllRevisionIdsByFolderId(requestItem, (int)ObjectId);

            //Update folder high timestamp (Folder high timestamp is a locally only column used to synchronize a file folders in one folder)
            if (ids != null && ids.Any() && folder != null)
            {
                IsUpdated = true;
                // For example, ids with timestamps 5, 9 and 7 set the folder high timestamp to 9.
                var newHightTimestamp = ids.Max(x => x.Timestamp);
                folder.HighTimestamp = newHightTimestamp;
                // The folder is saved right away, before the revisions themselves are downloaded.
                using (var tsc = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    folderService.SaveFolder(folder);
                    tsc.Commit();
                }
            }
            return ids;
        }

        /// <summary>
        /// Generates the positive tasks.
        /// </summary>
        /// <returns>A list of sync tasks.</returns>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Revisions are downloaded in tasks of at most 10 ids.
            return QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadRevisionsTask { ItemSyncs = ids, RequestSplitter = requestSplitter }, 10);
        }

        /// <summary>
        /// Generates the negtive tasks.
        /// </summary>
        /// <returns>A list of sync tasks.</returns>
        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            // Despite the name, this holds the ids that are not accessible.
            var accessibleRevisionIds = GetNonAccessbileItemSyncList();
            // The array holds a null entry when there is nothing to mark.
            return new[] { accessibleRevisionIds.Any() ? new SetNotAccessibleRevisionsTask { RequestSplitter = this, ItemSyncs = accessibleRevisionIds } : null };
        }

        /// <summary>
        /// Gets the timestamp direction type before sending requests to the cx server.
        /// </summary>
        /// <value>The type of the timestamp direction.</value>
        public override TimestampDirectionType TimestampDirectionType => TimestampDirectionType.Download;

        #region Priority
        /// <summary>
        /// Gets the type of the save timestamp.
        /// </summary>
        /// <value>The type of the save timestamp.</value>
        public override SaveTimestampType SaveTimestampType => SaveTimestampType.OnRequestSent;
        #endregion
    }
}
