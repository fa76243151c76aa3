/*
 * Updates a favourite's stored sync summary after its sync request completes, then refreshes the
 * main page's favourites. The favourite id comes from the request's ObjectId, cast to int. Inside
 * one transaction it reloads the favourite, counts its documents, stamps the time, marks it
 * Complete, saves it and commits. The page refresh runs afterwards in every case.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class FavoritesPageReloader : UiResponseBase
    {
        private MainPageBindRepository _mainPageBindRepository;
        /// <summary>
        /// These fields hold only the values from the latest call; each call overwrites them before
        /// use.
        /// </summary>
        private Favourite _favourite;
        private IList<CxDocument> _docList;

        public FavoritesPageReloader()
        {
            _mainPageBindRepository = RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository;
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // When no favourite has this id, nothing is saved or committed.
                _favourite = Ioc.Resolve<IFavoriteService>().GetFavouriteById((int)request.SyncRequest.ObjectId);
                if (_favourite != null)
                {
                    _docList = Ioc.Resolve<IDocumentService>().GetDocumentsByFavourite(_favourite, 0, 10000);
                    _favourite.LastSyncDate = DateTime.Now;
                    // The count comes from the 0, 10000 fetch above: a result of 37 documents
                    // stores 37.
                    _favourite.LastSyncCount = _docList.Count;
                    _favourite.ViewStatues = FavourityViewStatues.Complete;
                    Ioc.Resolve<IFavoriteService>().SaveFavorite(_favourite);
                    transaction.Commit();
                }
            }
            // This runs outside the transaction, even when the favourite was not found.
            _mainPageBindRepository.LoadFavouritesAsync();
        }
    }
}
