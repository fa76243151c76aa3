/*
 * Fetches the revision ids a folder's user can access, but only for a folder that is a register
 * folder or whose full path equals PublicationRoot. It loads the folder named by the request's
 * ObjectId and hands the folder's HighTimestamp to the server call as the last-sync point. It then
 * moves HighTimestamp to the newest revision timestamp returned and saves the folder in a
 * transaction. Positive task generation is inherited unchanged from the base revisions request.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests;

public class DownloadAccessibleRevisionsRequest : DownloadRevisionsRequest
{
    private const string PublicationRoot = "/PUBDIR/";

    public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
    {
        return base.GeneratePositiveTasks();
    }


    protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
    {
        var objectId = (int)ObjectId;
        var folderService = Ioc.Resolve<IFolderService>();
        var folder = folderService.GetFolder(objectId);
        var requestItem = QueueManagerHelper.GetRequestItem(this);
        if (folder != null && 
            (folder.IsRegisterFolder ||
            folder.FullPath == PublicationRoot))
        {
            // The request's LastSyncTimestamp is set from the folder row before the server call,
            // so the query starts from the folder's own recorded point and not from a user
            // timestamp.
            requestItem.LastSyncTimestamp = folder?.HighTimestamp ?? 0;
            var revisionSyncs = CXApplication.ServiceManager.GetAccessibleRevisionIdsByFolderId(requestItem, (int)ObjectId);
            // With no revisions returned, HighTimestamp is rewritten with the folder's Timestamp.
            // Example: revisions at 105 and 120 set it to 120.
            var timestamp = folder.Timestamp;
            if (revisionSyncs != null && revisionSyncs.Any())
            {
                IsUpdated = true;
                timestamp = revisionSyncs.Max(x => x.Timestamp);
            }

            folder.HighTimestamp = timestamp;
            using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                folderService.SaveFolder(folder);
                trans.Commit();
            }
            return revisionSyncs;
        }
        // A missing folder, or any other kind of folder, yields null and saves nothing.
        return null;
    }
    public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
    {
        return new SyncTaskExecuter[0];
    }

    /// <summary>
    /// No user timestamp is stored, since progress is kept in the folder's HighTimestamp.
    /// </summary>
    public override SaveTimestampType SaveTimestampType => SaveTimestampType.NoTimestamp;
}
