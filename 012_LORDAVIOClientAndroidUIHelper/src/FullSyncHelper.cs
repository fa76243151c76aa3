/*
 * Resets every failed sync request, then starts a full round of background downloads and uploads;
 * a second method does a lighter notification sync. FullSync first reads the failed requests from
 * SyncManager's sync service. For each one, inside its own transaction, it clears the retry state,
 * deletes the request's tasks and saves it. It then calls a fixed series of SyncFactory downloads
 * for folders, settings, lookups, recent documents and saved searches, then one download per
 * favourite, and ends with a revision upload. SyncNotifications covers only notifications, hotlist
 * documents and document uploads.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;

namespace LORDAVIO.Client.Android.UIHelper
{
    public class FullSyncHelper
    {
        public static void FullSync()
        {
            // ToList takes a snapshot of the failed requests before the loop changes and saves any
            // of them.
            List<SyncRequest> requests = SyncManager.Current.SyncService.GetFailedRequests().ToList();
            foreach (var request in requests)
            {
                // Each request gets its own transaction: its reset fields, task deletions and save
                // are committed together by the Commit at the end of this block, separately from
                // other requests.
                using (var scope = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    // Priority 10, status Unfinished and a zero failure count are set on the same
                    // object that SaveRequest later receives, so these are the values that get
                    // stored.
                    request.Priority = 10;
                    request.Status = SyncRequestStatusType.Unfinished;
                    request.FailedTimes = 0;

                    //clear all tasks
                    var tasks = SyncManager.Current.SyncService.GetTasks(request.Id);
                    if (tasks.Any())
                    {
                        // clear database table: tasks
                        foreach (var task in tasks)
                        {
                            SyncManager.Current.SyncService.DeleteTask(task);
                        }
                    }

                    // save request
                    SyncManager.Current.SyncService.SaveRequest(request);
                    scope.Commit();
                }
            }
            // Only these two calls, the favourite downloads and the hotlist download pass a
            // reloader type; every other download call here passes null.
            SyncFactory.DownloadFolders(null, 0, 1, SyncRequestSourceType.System, 3, typeof(FoldersReloader), new SyncRequestComparable(), 0);
            SyncFactory.DownloadPrjDocSettings(null, 0, SyncRequestSourceType.System, 3, typeof(FoldersReloader), new SyncRequestComparable(), 0);
            SyncFactory.DownloadUserGroup(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadDistribution(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadPrjRoles(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadRevisionStatus(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadRevisionType(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadRevisionDiscipline(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadRecentCreatedDocumentDocSettingIds(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadRecentCreatedDocuments(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadDefectSetting(null, 0L, SyncRequestSourceType.System, 3, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadFormLayouts(null, 0, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadSignature(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadSavedSearches(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);

            //Down load system pre-defined and user defined favorites and its documents
            IList<Favourite> favourites = Ioc.Resolve<IFavoriteService>().GetFavourites(CXApplication.Current.Session.PrjUserId)
                .Where(x => !(x.Type == FavouriteType.Recent || x.Type == FavouriteType.Download)).ToList();

            // Favourites of type Recent or Download were filtered out above; each remaining
            // favourite gets its own DownloadFavourite call by id, all for the current session's
            // project user.
            foreach (Favourite favourite in favourites)
            {
                SyncFactory.DownloadFavourite(null, favourite.Id, SyncRequestSourceType.System, 4, typeof(FavoritesPageReloader), new SyncRequestComparable(), 0);
            }

            // The revision upload is started last, after every download call above has been
            // issued.
            RevisionFileSyncHelper.UploadRevision(4);
        }

        /// <summary>
        /// Unlike FullSync, this leaves failed requests untouched and issues no folder, settings or
        /// favourite downloads.
        /// </summary>
        public static void SyncNotifications()
        {
            SyncFactory.SyncNotifications(null, SyncRequestSourceType.System, 4, null, new SyncRequestComparable(), 0);
            SyncFactory.DownloadHotlistDoucments(null, SyncRequestSourceType.System, 4, typeof(HotListDocumentReloader), new SyncRequestComparable(), 0);
            DocumentUploadSyncHelper.UploadDocuments(4);
        }
    }
}
