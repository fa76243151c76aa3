/*
 * Favourite handling that forwards saving, listing by project user, lookup by id and deletion
 * unchanged to the injected IFavoriteRepository. Nothing is validated or cached in this class.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Search
{
    public class FavoriteService : IFavoriteService
    {
        #region instance fields

        /// <summary>
        /// This is set only by the constructor; every method goes through it.
        /// </summary>
        private IFavoriteRepository _repository;

        #endregion
        #region constructors

        public FavoriteService(IFavoriteRepository repository)
        {
            _repository = repository;
        }

        #endregion
        #region IFavoriteService members

      

        public void SaveFavorite(Favourite fav)
        {
            _repository.SaveFavorite(fav);
        }

        public IList<Favourite> GetFavourites(int prjUserId)
        {
            return _repository.GetFavourites(prjUserId);
        }

        public Favourite GetFavouriteById(int favId)
        {
            return _repository.GetFavouriteById(favId);
        }

        public void DeleteFavouriteById(int favId)
        {
            _repository.DeleteFavouriteById(favId);
        }
        /// <summary>
        /// This takes no arguments, so which favourites count as dummy is decided entirely by the
        /// repository.
        /// </summary>
        public void DeleteDummyFavourites()
        {
            _repository.DeleteDummyFavourites();
        }
  
        #endregion
    }
}
