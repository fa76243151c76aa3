/*
 * A main page repository that answers favourites at once on the caller's thread and leaves
 * conflict loading silent; its other operations throw NotImplementedException.
 */
using System;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class MainPageDesignTimeRepository :MainPageBindRepository
    {
        /// <summary>
        /// Always returns null, so LoadFavouritesAsync raises LoadFavouritesCompleted with a null
        /// list, where the runtime repository substitutes an empty array. Handlers shared by both
        /// must therefore accept null.
        /// </summary>
        internal static Favourite[] CurrentFavourites
        {
            get
            {
            
                return null;
            }
        }

        /// <summary>
        /// There is no background step here, so the event fires before this method returns.
        /// </summary>
        public override void LoadFavouritesAsync()
        {
            RaiseLoadFavouritesCompleted(CurrentFavourites);
        }

        public override void LoadNotificationsAsync(int actionType, int offset, int limit)
        {
            throw new NotImplementedException();
        }

        public override void LoadFoldersAsync()
        {
            throw new NotImplementedException();
        }

   

        public override void LoadDocumentTypeListViewModelAsync(ModuleItem parent)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The body is empty, so LoadConflictDocumentHeadersCompleted never fires from this class.
        /// </summary>
        public override void LoadConflictDocumentHeadersAsync()
        {

        }

        public override void UpdateFavouriteAsync(int favouriteId, string title)
        {
            throw new NotImplementedException();
        }

        public override void UpdateFavouriteSequenceAsync(int favouriteId, double sequence)
        {
            throw new NotImplementedException();
        }

        public override void DeleteFavouriteAsync(int favouriteId)
        {
            throw new NotImplementedException();
        }

        public override void TickoffNotificationAsync(long[] documentIds)
        {
            throw new NotImplementedException();
        }

        public override void LoadFolderByIdAsync(int folderId)
        {
            throw new NotImplementedException();
        }

        public override void StopRequestAsync(int favouriteId)
        {
            throw new NotImplementedException();
        }

       
    }
}
