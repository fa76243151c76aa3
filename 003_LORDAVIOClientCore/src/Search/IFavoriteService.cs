/*
 * Service contract for Favourite records that matches the favourite repository method for method.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core.Search
{
    public interface IFavoriteService
    {
        void SaveFavorite(Favourite fav);
        IList<Favourite> GetFavourites(int prjUserId);
        Favourite GetFavouriteById(int favId);
        void DeleteFavouriteById(int favId);
        void DeleteDummyFavourites();
    }
}
