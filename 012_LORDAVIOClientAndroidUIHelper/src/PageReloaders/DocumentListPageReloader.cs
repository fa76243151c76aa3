/*
 * Handles the completion of a sync request that a document list page registered. It finds the
 * page's bind repository by request id. If the page shows a favourite with a nonzero id, it
 * reloads that favourite in one transaction, recounts its documents, stamps the sync time, marks
 * the view status complete and saves it, then asks the main page to reload its favourites. Last,
 * it tells the document list repository that the download finished.
 */
using System;
using System.Collections.Generic;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Android.UIHelper.PageReloaders
{
    public class DocumentListPageReloader : UiResponseBase
    {
        /// <summary>
        /// The field keeps the last repository seen across calls, so the final notification still
        /// reaches it when the current lookup returns null.
        /// </summary>
        private DocumentListPageBindRepository _docListPageBindRepository;
        private MainPageBindRepository _mainPageBindRepository;

        public DocumentListPageReloader()
        {
            // The main page repository is taken once, at construction, from the runtime factory.
            _mainPageBindRepository = RunTimeBindRepositoryFactory.Currnet.MainPageBindRepository;
        }

        public override void OnRequestCompleted(SyncRequestSplitter request, SyncResultItem syncResult)
        {
            var pageBindRepository = RequestHelper.GetUiObjectByRequestId(request.SyncRequest.Id);
            if (pageBindRepository != null)
            {
                // The object registered for this request must be a DocumentListPageBindRepository,
                // because the direct cast throws otherwise.
                _docListPageBindRepository = (DocumentListPageBindRepository)pageBindRepository;

                var favourite = _docListPageBindRepository.Favourite;

                // An id of 0 means the page has no stored favourite, so the database work and the
                // favourites reload are skipped.
                if (favourite.Id != 0)
                {
                    using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        // The favourite is read again inside the transaction, so the saved values
                        // start from the stored copy, not from the page's copy.
                        var favouriteInCurrent = Ioc.Resolve<IFavoriteService>().GetFavouriteById(favourite.Id);
                        if (favouriteInCurrent != null)
                        {
                            // LastSyncCount becomes the size of the list fetched with the window
                            // 0, 10000. A result of 37 documents stores 37.
                            IList<CxDocument> docList = Ioc.Resolve<IDocumentService>().GetDocumentsByFavourite(favouriteInCurrent, 0, 10000);
                            favouriteInCurrent.LastSyncDate = DateTime.Now;
                            favouriteInCurrent.LastSyncCount = docList.Count;
                            favouriteInCurrent.ViewStatues = FavourityViewStatues.Complete;
                            Ioc.Resolve<IFavoriteService>().SaveFavorite(favouriteInCurrent);
                            transaction.Commit();
                        }
                    }
                    // This runs after the transaction has closed, and also runs when the favourite
                    // was not found.
                    _mainPageBindRepository.LoadFavouritesAsync();
                }
            }

            _docListPageBindRepository?.FinishedDocumentDownload(request);
        }
    }
}
