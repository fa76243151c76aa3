/*
 * The runtime main-page repository, backed by Ioc-resolved services, the local database and the
 * sync queue. Reads run as work and completion delegates through Async<T>.RunAsync, and each
 * completion delegate raises the matching base-class event. Favourite writes run as ThreadPool
 * work items, except sequence updates, which are chained on one Task so that they apply in call
 * order. Each favourite write opens a transaction, saves and then commits, and none raises a
 * completion event. Folder and document type loads go through one ModuleManager held per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.IOS.Common;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class MainPageRunTimeBindRepository : MainPageBindRepository
    {

        private ModuleManager _moduleManager = new ModuleManager();
        
        public override void LoadFavouritesAsync()
        {
            Async<IList<Favourite>>.RunAsync(
             () =>
             {
                 IList<Favourite> items = Ioc.Resolve<IFavoriteService>().GetFavourites(CXApplication.Current.Session.PrjUserId);
                 // A null or empty result becomes a zero-length array, so LoadFavouritesCompleted
                 // handlers can iterate without a null check.
                 if (items != null && items.Count > 0)
                 {
                     return items;
                 }
                 return new Favourite[0];
             },
             data =>
             {
                 RaiseLoadFavouritesCompleted(data);
             });
        }

        
        
        
        public override void LoadNotificationsAsync(int actionType, int offset, int limit)
        {
            Async<Notification[]>.RunAsync(
                () =>
                {
                    // Only offset and limit reach the service, scoped to the session's PrjUserId;
                    // a null or empty page becomes an empty array.
                    var notifications = Ioc.Resolve<INotificationService>()
                        .GetNotifications(CXApplication.Current.Session.PrjUserId, offset, limit);
                    if (notifications != null && notifications.Count > 0)
                    {
                        return notifications.ToArray();
                    }
                    return new Notification[0];
                },
                data =>
                {
                    RaiseLoadNotificationsPagingCompleted(data);
                });
        }

        
        public override void LoadFoldersAsync()
        {
            Async<ModuleItem[]>.RunAsync(
                () => _moduleManager.LoadModuleItems(), 
                data =>
                    {
                        RaiseLoadFoldersCompleted(data);
                    });
        }

        /// <summary>
        /// Loads a single folder by id and reports it through LoadFolderCompleted rather than
        /// LoadFoldersCompleted.
        /// </summary>
        public override void LoadFolderByIdAsync(int folderId)
        {
            Async<ModuleItem>.RunAsync(
                () => _moduleManager.LoadModuleItem(folderId),
                data =>
                    {
                        RaiseLoadFolderCompleted(data);
                    });
        }

        public override void LoadDocumentTypeListViewModelAsync(ModuleItem parent)
        {
            Async<DocumentTypeListViewModel>.RunAsync(
                () =>
                    {
                        var model = _moduleManager.LoadDocumentTypeListViewModel(parent);
                        return model;
                    }, 
                    model =>
                        {
                            RaiseLoadDocumentTypeListViewModelCompleted(model);
                        });
        }

        public override void LoadConflictDocumentHeadersAsync()
        {
            // ToArray runs inside the work delegate, so the query is fully evaluated before the
            // completion delegate raises the event.
            Async<CxDocument[]>.RunAsync(
                () => Ioc.Resolve<IDocumentService>().GetConflictDocuments(CXApplication.Current.Session.PrjUserId)
                    .ToArray(), 
                data =>
                    {
                        RaiseLoadConflictDocumentHeadersCompleted(data);
                    }
                );
        }
       
        
        
        public override void UpdateFavouriteAsync(int favouriteId, string title)
        {

            // The caller returns at once and learns nothing of the outcome. The read, the title
            // change and the save share one transaction; if any step throws, Commit is not
            // reached.
            ThreadPool.QueueUserWorkItem(async =>
            {
                using (ITransactionWrapper wrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    var favourite = Ioc.Resolve<IFavoriteService>().GetFavouriteById(favouriteId);
                    favourite.Title = title;
                    Ioc.Resolve<IFavoriteService>().SaveFavorite(favourite);
                    wrapper.Commit();
                }
            });

        }

        // A drag stores a Sequence at each row that it crosses; the writes run one after another, in that order, so
        // the last one stays (pool work items run in any order, and an earlier one could overwrite it).
        private System.Threading.Tasks.Task _sequenceUpdates = System.Threading.Tasks.Task.CompletedTask;

        public override void UpdateFavouriteSequenceAsync(int favouriteId, double sequence)
        {
            // ContinueWith with default options runs each continuation once the previous task
            // ends, whether it succeeded or threw, so one failed write does not stop the later
            // ones.
            _sequenceUpdates = _sequenceUpdates.ContinueWith(async =>
            {
                using (ITransactionWrapper wrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    var favourite = Ioc.Resolve<IFavoriteService>().GetFavouriteById(favouriteId);
                    favourite.Sequence = sequence;
                    Ioc.Resolve<IFavoriteService>().SaveFavorite(favourite);                    
                    wrapper.Commit();
                }
            });
        }

        public override void DeleteFavouriteAsync(int favouriteId)
        {
            // The pending FavouriteRequest for this favourite is looked up by assembly-qualified
            // type name and id before the transaction opens. The favourite is then deleted and
            // that request stopped under a single commit.
            ThreadPool.QueueUserWorkItem(async =>
            {
                var syncService = Ioc.Resolve<ISyncService>();
                var sync = syncService.GetRequestByTypeAndObjId(typeof(FavouriteRequest).AssemblyQualifiedName, favouriteId);
                using (ITransactionWrapper wrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    Ioc.Resolve<IFavoriteService>().DeleteFavouriteById(favouriteId);
                    syncService.StopRequest(sync,true, favouriteId);
                    wrapper.Commit();
                }
            });
        }
        public override void TickoffNotificationAsync(long[] documentIds)
        {
            // Every listed notification is stamped with the current local time and saved inside
            // one transaction with a single Commit. The true result only gives Async<bool> a
            // value; the completion delegate ignores it.
            Async<bool>.RunAsync(
                        () =>
                        {
                            using (ITransactionWrapper wrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                            {
                                foreach(var documentId in documentIds)
                                {
                                    var notification= Ioc.Resolve<INotificationService>().GetNotificationByDocumentId(documentId);
                                    notification.DoneDate = DateTime.Now;
                                    Ioc.Resolve<INotificationService>().SaveNotification(notification);
                                }
                                wrapper.Commit();
                                return true;
                            }
                        },
                        data =>
                        {
                            RaiseTickoffNotificationAsyncCompleted();
                        }
                     );
        }

        /// <summary>
        /// Looks up the sync request and the favourite before opening the transaction. When the
        /// favourite exists, it is reset through ComFilterManager, set to
        /// FavourityViewStatues.Normal, saved and then deleted by id, all in the same transaction.
        /// StopRequest runs whether or not the favourite was found.
        /// </summary>
        public override void StopRequestAsync(int favouriteId)
        {

            ThreadPool.QueueUserWorkItem(async =>
            {
                var syncService = Ioc.Resolve<ISyncService>();
                var sync = syncService.GetRequestByTypeAndObjId(typeof(FavouriteRequest).AssemblyQualifiedName, favouriteId);
                var favouriteService= Ioc.Resolve<IFavoriteService>();
                var bussinessFavourite = favouriteService.GetFavouriteById(favouriteId);

                using (ITransactionWrapper wrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    if (bussinessFavourite != null)
                    {

                        bussinessFavourite = ComFilterManager.ResetFavourite(bussinessFavourite);
                        bussinessFavourite.ViewStatues = FavourityViewStatues.Normal;
                        favouriteService.SaveFavorite(bussinessFavourite);
                        favouriteService.DeleteFavouriteById(favouriteId);
                    }
                    syncService.StopRequest(sync, true, favouriteId);
                    wrapper.Commit();
                }
            });

        }
    }
}
