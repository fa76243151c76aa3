/*
 * Defines the contract behind the main page. For each load or tickoff operation, a subclass
 * implements an abstract ...Async method, does the work however it chooses, and reports back by
 * calling the matching protected Raise method. That method fires the public event through
 * SafeRaise, with the result wrapped in ParameterEventArgs. UpdateFavouriteAsync,
 * UpdateFavouriteSequenceAsync, DeleteFavouriteAsync and StopRequestAsync have no completion
 * event, so callers get no notice when they finish. CurrentItem is a settable slot that this class
 * itself never reads.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public abstract class MainPageBindRepository
    {
        #region LoadFavourites

        public event EventHandler<ParameterEventArgs<IList<Favourite>>> LoadFavouritesCompleted;

        protected void RaiseLoadFavouritesCompleted(IList<Favourite> favourites)
        {
            LoadFavouritesCompleted.SafeRaise(this, new ParameterEventArgs<IList<Favourite>>(favourites));
        }

        public abstract void LoadFavouritesAsync();

        #endregion

        #region LoadNotifications

        public event EventHandler<ParameterEventArgs<Notification[]>> LoadNotificationsPagingCompleted;

        protected void RaiseLoadNotificationsPagingCompleted(Notification[] notifications)
        {
            LoadNotificationsPagingCompleted.SafeRaise(this, new ParameterEventArgs<Notification[]>(notifications));
        }

        /// <summary>
        /// offset and limit page the notification list; each page arrives through
        /// LoadNotificationsPagingCompleted.
        /// </summary>
        public abstract void LoadNotificationsAsync(int actionType, int offset, int limit);

        #endregion

        #region LoadFolders

        public event EventHandler<ParameterEventArgs<ModuleItem[]>> LoadFoldersCompleted;

        protected void RaiseLoadFoldersCompleted(ModuleItem[] moduleItems)
        {
            LoadFoldersCompleted.SafeRaise(this, new ParameterEventArgs<ModuleItem[]>(moduleItems));
        }

        
        
        public abstract void LoadFoldersAsync();

        #endregion
        #region LoadDocumentTypes

        public event EventHandler<ParameterEventArgs<DocumentTypeListViewModel>> LoadDocumentTypeListViewModelCompleted;

        protected void RaiseLoadDocumentTypeListViewModelCompleted(DocumentTypeListViewModel model)
        {
            LoadDocumentTypeListViewModelCompleted.SafeRaise(this, new ParameterEventArgs<DocumentTypeListViewModel>(model));
        }

        public abstract void LoadDocumentTypeListViewModelAsync(ModuleItem parent);

        #endregion
        #region LoadConflictDocuemnts

        public event EventHandler<ParameterEventArgs<CxDocument[]>> LoadConflictDocumentHeadersCompleted;

        protected void RaiseLoadConflictDocumentHeadersCompleted(CxDocument[] conflictDocuments)
        {
            LoadConflictDocumentHeadersCompleted.SafeRaise(this, new ParameterEventArgs<CxDocument[]>(conflictDocuments));
        }


        public abstract void LoadConflictDocumentHeadersAsync();

        #endregion


        #region Tickoff notification

        public event EventHandler TickoffNotificationCompleted;

        /// <summary>
        /// Fires with null event args, so handlers learn only that the tickoff finished, not which
        /// documents it covered.
        /// </summary>
        protected void RaiseTickoffNotificationAsyncCompleted()
        {
            TickoffNotificationCompleted.SafeRaise(this,null);
        }

        /// <summary>
        /// Takes document ids, not notification ids; how each id maps to a notification is left to
        /// the subclass.
        /// </summary>
        public abstract void TickoffNotificationAsync(long[] documentIds);

             

        #endregion

        

        public abstract void UpdateFavouriteAsync(int favouriteId, string title);

        public abstract void UpdateFavouriteSequenceAsync(int favouriteId, double sequence);

        public abstract void DeleteFavouriteAsync(int favouriteId);
        
        /// <summary>
        /// A plain property with no change notification; setting it raises no event.
        /// </summary>
        public ModuleItem CurrentItem { get; set; }

        public event EventHandler<ParameterEventArgs<ModuleItem>> LoadFolderCompleted;

        protected void RaiseLoadFolderCompleted(ModuleItem moduleItem)
        {
            LoadFolderCompleted.SafeRaise(this, new ParameterEventArgs<ModuleItem>(moduleItem));
        }

        

        /// <summary>
        /// Pairs with LoadFolderCompleted, which carries one ModuleItem, while LoadFoldersAsync
        /// reports an array through LoadFoldersCompleted.
        /// </summary>
        public abstract void LoadFolderByIdAsync(int folderId);
        public abstract void StopRequestAsync(int favouriteId);


    }
}
