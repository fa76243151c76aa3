/*
 * Saves, loads, lists and deletes Favourite records, listed by project-user id and looked up by
 * favourite id.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core.Search
{
    public interface IFavoriteRepository
    {
        void SaveFavorite(Favourite fav);
        IList<Favourite> GetFavourites(int prjUserId);
        Favourite GetFavouriteById(int favId);
        void DeleteFavouriteById(int favId);
        void DeleteDummyFavourites();
    }
}
