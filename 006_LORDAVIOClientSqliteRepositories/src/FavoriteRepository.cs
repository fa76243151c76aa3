/*
 * Stores search favourites and their criteria through SqliteSession, working out new ids and
 * sequence numbers in memory from the rows already stored. SaveFavorite numbers the favourite and
 * its new criteria, links each criterion to the favourite, clears that favourite's stored criteria
 * and then saves it. The read methods load the criteria along with each favourite, and the delete
 * methods find their targets through those same queries.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using System;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class FavoriteRepository : IFavoriteRepository
    {
        public void SaveFavorite(Favourite fav)
        {
            try
            {
                // All favourites and criteria are loaded so that the next free ids can be taken as
                // the current maximum plus one.
                var favs = SqliteSession.Query<Favourite>(x => x.Id > 0).ToList();
                var favCriterias = SqliteSession.Query<FavouriteCriterion>(x => x.Id > 0).ToList();
                var criteriaMaxId = 0;

                // For example, stored ids 1 and 4 give a new favourite id 5, and an empty table
                // gives 1.
                if (fav.Id == 0)
                    fav.Id = favs.Count == 0 ? 1 : favs.Max(x => x.Id) + 1;
                // A favourite with no sequence goes after the highest one (the list is in Sequence order).
                if (fav.Sequence == 0)
                    fav.Sequence = favs.Count == 0 ? 1 : favs.Max(x => x.Sequence) + 1;

                if (favCriterias.Count() > 0)
                    criteriaMaxId = favCriterias.Max(x => x.Id);

                // New criteria are numbered one after another after the highest stored id: with a
                // maximum of 7, two new criteria get 8 and 9, while criteria that already have an
                // id keep it.
                foreach (var criterion in fav.Criterions)
                {
                    if (criterion.Id == 0)
                    {
                        criteriaMaxId++;
                        criterion.Id = criteriaMaxId;
                    }
                    criterion.FavouriteId = fav.Id;
                }

                // The favourite's stored criteria are removed before the save, so criteria no
                // longer in fav.Criterions do not stay in the table.
                SqliteSession.DeleteByConditions<FavouriteCriterion>(x => x.FavouriteId == fav.Id);
                SqliteSession.SaveOrUpdate(fav, false, false);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller gets no sign that the favourite was not
                // saved.
                LogHelper.Error(this, ex, fav);
            }
        }

        /// <summary>
        /// Dummy favourites are filtered in memory after loading, so they are never returned here;
        /// the rest come in their Sequence order.
        /// </summary>
        public IList<Favourite> GetFavourites(int prjUserId)
        {
            return SqliteSession
                .Query<Favourite>(SqliteSession
                .CreateQuery<Favourite>()
                .LoadOther(x => x.CreateListPropertyQueryPart<FavouriteCriterion>(m => m.Criterions))
                .Where(x => x.PrjUserId == prjUserId)).ToList().Where(x => !x.IsDummy).OrderBy(x => x.Sequence).ToList();
        }

        public Favourite GetFavouriteById(int favId)
        {
            // Returns null when no favourite has this id.
            return SqliteSession
                .Query<Favourite>(SqliteSession
                .CreateQuery<Favourite>()
                .LoadOther(x => x.CreateListPropertyQueryPart<FavouriteCriterion>(m => m.Criterions))
                .Where(x => x.Id == favId)).FirstOrDefault();
        }

        public void DeleteFavouriteById(int favId)
        {
            try
            {
                SqliteSession.Delete(GetFavouriteById(favId));
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, favId);
            }
        }

        public void DeleteDummyFavourites()
        {
            try
            {
                // Dummy favourites of every user are loaded with their criteria, filtered in
                // memory and deleted one by one; any exception ends the loop without a log entry.
                foreach (var fav in SqliteSession
                                .Query<Favourite>(SqliteSession
                                .CreateQuery<Favourite>()
                                .LoadOther(x => x.CreateListPropertyQueryPart<FavouriteCriterion>(m => m.Criterions)))
                                .ToList().Where(x => x.IsDummy).ToList())
                    SqliteSession.Delete(fav);
            }
            catch (Exception)
            {

            }
        }
    }
}
