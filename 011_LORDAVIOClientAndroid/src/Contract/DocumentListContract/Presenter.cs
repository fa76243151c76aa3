/*
 * Drives a document list screen for one favourite (a saved filter) or project document setting,
 * sitting between the view, the local document services and the sync queue. The constructor
 * subscribes to the sync processor's request-completed event and Dispose unsubscribes, so every
 * instance must be disposed. InitData must run first: it stores the favourite and the list the
 * view shows, then on a background task queues downloads, resolves the setting and starts the
 * total count. Pages are then read locally through LoadDocumenList, merged into the shared list
 * and pushed back to the view, while the Enqueue methods ask the server for fresh data.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.IOS.Common;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;

namespace LORDAVIO.Client.Android.Contract.DocumentListContract
{
    public class Presenter : IBasePresenter, IDisposable
    {
        public PrjDocSetting PrjDocSetting { get; private set; }
        public Favourite Favourite { get; set; }
        public bool LoadLatestFlag { get; set; }
        public virtual int TotalCount { get; set; }
        public virtual int CurrentOffset { get; set; }
        public virtual int LastDocCount { get; set; }
        /// <summary>
        /// Nulled by Dispose; every callback reaches it through a null-conditional call, so
        /// background work that finishes after disposal does not touch a released view.
        /// </summary>
        private IView view;
        /// <summary>
        /// Page size used both for local paging and for the earlier-documents offset.
        /// </summary>
        public int PageSize = 25;
        public int DisplayPage = 1;
        private int prjDocSettingId;
        /// <summary>
        /// Set by InitData; when false, LoadDocumentList returns without reading anything, so the
        /// list stays as it was passed in.
        /// </summary>
        private bool loadDocuments;
        /// <summary>
        /// Starts as the list handed to InitData, but paging replaces it with a new list, so the
        /// original list stops receiving later pages.
        /// </summary>
        private IList<CxDocument> documents;
        private IFavoriteService favoriteService;
        private IDocumentSettingService documentSettingService;
        private IDocumentService documentService;
        /// <summary>
        /// Static, so one lock is shared by every Presenter instance, not only this one.
        /// </summary>
        private static object _lockObject = new object();
        private DocumentManager documentManager;
        public DocListManager docListManager;
        public bool IsUpdatedTotalRecords;

        public Presenter(IView view)
        {
            this.view = view;
            this.view.SetPresenter(this);
            this.favoriteService = Core.Ioc.Resolve<IFavoriteService>();
            this.documentSettingService = Core.Ioc.Resolve<IDocumentSettingService>();
            this.documentService = Core.Ioc.Resolve<IDocumentService>();
            this.documentManager = new DocumentManager();
            this.docListManager = new DocListManager();
            // Every Presenter instance receives completions for all sync requests, so the handler
            // below filters them by request id.
            SyncManager.Current.RequestProcessor.RequestCompleted += HandleRequestCompleted;
        }

        /// <summary>
        /// Runs for every finished sync request and acts only when the request id maps back to a
        /// Presenter registered as its UI object. For a saved favourite it records the sync time
        /// and the number of locally stored matches in one transaction, then tells the view the
        /// download finished.
        /// </summary>
        private void HandleRequestCompleted(object sender, SyncRequestEventArgs e)
        {
            var uiObject = RequestHelper.GetUiObjectByRequestId(e.SyncRequest.Id);
            if (uiObject != null)
            {
                var presenter = uiObject as Presenter;
                if (presenter != null)
                {
                    var currentFavourit = presenter.Favourite;
                    if (currentFavourit.Id != 0)
                    {
                        using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                        {
                            var favourite = Ioc.Resolve<IFavoriteService>().GetFavouriteById(currentFavourit.Id);
                            if (favourite != null)
                            {
                                // Counts matches by reading up to 10000 documents from offset 0,
                                // so LastSyncCount stops at 10000.
                                var docs = Ioc.Resolve<IDocumentService>().GetDocumentsByFavourite(favourite, 0, 10000);
                                favourite.LastSyncDate = DateTime.Now;
                                favourite.LastSyncCount = docs.Count;
                                Ioc.Resolve<IFavoriteService>().SaveFavorite(favourite);
                                // Commit happens only when the favourite still exists; otherwise
                                // the transaction is disposed without a commit.
                                transaction.Commit();
                            }
                        }
                    }
                    view?.ProcessFinishDownloadDocuments(e.SyncRequest);
                }
            }
        }

        /// <summary>
        /// Returns at once; everything after the field assignments runs on a background task, so
        /// PrjDocSetting and TotalCount are not ready when this method returns.
        /// </summary>
        public void InitData(int prjDocSettingId, Favourite favourite, IList<CxDocument> initDocumentList, bool loadDocuments = true, bool inAssociate = false)
        {
            this.Favourite = favourite;
            this.prjDocSettingId = prjDocSettingId;
            this.loadDocuments = loadDocuments;
            this.documents = initDocumentList;
            Task.Run(() =>
            {
                if (!inAssociate)
                {
                    // we will clear filter before to move to another screen
                    ClearFilters();
                }

                view?.StartIndicatorAnimating(false);

                // When loadDocuments is false, no downloads are queued and later page loads are
                // skipped.
                if (loadDocuments)
                {
                    // Download something like: Download Latest, Download Favourite, Download Earlier ,Download Search Result
                    if (favourite.Id != 0)
                    {
                        // Reloads the favourite from the database, replacing the passed instance;
                        // if it no longer exists, Favourite becomes null and the setting lookups
                        // below are skipped.
                        Favourite = favoriteService.GetFavouriteById(favourite.Id);
                        if (Favourite != null)
                        {
                            this.LoadLatestFlag = true;
                            EnqueueDownloadFavouriteRequest();

                            if (Favourite.PrjDocSettingId != 0)
                            {
                                this.PrjDocSetting = this.documentSettingService.GetPrjDocSetting(Favourite.PrjDocSettingId);
                                this.prjDocSettingId = Favourite.PrjDocSettingId;
                            }
                        }
                    }
                    else if (CheckForUpdateManager.Current.IsCheckUpdate(CheckType.DocType, prjDocSettingId))
                    {
                        EnqueueDownloadLatestDocsRequest();
                    }

                    if (CheckForUpdateManager.Current.IsCheckUpdate(CheckType.DocList, prjDocSettingId))
                    {
                        // to re-load information for the document (reference and etc)
                        EnqueueDownloadDocumentRequest();
                    }
                }

                if (!inAssociate)
                {
                    // Tests the passed favourite's Id but the reloaded Favourite's setting id, so
                    // an unsaved favourite always resolves its setting here, and a saved one only
                    // when the lookup above did not set it.
                    if (Favourite != null && (favourite.Id == 0 || PrjDocSetting == null))
                    {
                        PrjDocSetting = this.documentSettingService.GetPrjDocSetting(Favourite.PrjDocSettingId);
                    }
                }


                // Also uses the passed favourite: an unsaved dummy favourite, or any favourite in
                // associate mode, with criteria is saved before its search download is queued, so
                // the request has a stored favourite id.
                if (inAssociate || (favourite.Id == 0 && favourite.IsDummy))
                {
                    if (favourite.Criterions.Any())
                    {
                        // Create favourite
                        SaveFavorite();

                        // download search result for finding new items
                        EnqueueDownloadSearchResultRequest();
                    }
                }

                UpdateTotalRecords();

                view?.SetPrjDocSetting(PrjDocSetting);

            });
        }

        public void ClearFilters()
        {
            if (FilterHelper.Current.Filters.Count > 0)
            {
                FilterHelper.Current.Filters.Clear();
            }
        }

        /// <summary>
        /// Fire-and-forget: online it asks the server how many documents match the favourite,
        /// offline it counts local matches. IsUpdatedTotalRecords is set only after TotalCount is
        /// written, so readers can use it as a ready flag.
        /// </summary>
        public void UpdateTotalRecords()
        {
            var task = Task.Run(() =>
            {
                if (SyncConnectionManager.NetworkConnected)
                {
                    var favouriteQueue = new FavouriteRequest();
                    TotalCount = favouriteQueue.GetFilterResultCount(Favourite);
                }
                else
                {
                    TotalCount = documentManager.GetDocumentsByFavouriteCount(Favourite);
                }

                IsUpdatedTotalRecords = true;
                view?.UpdateBottomLabel();
            });
        }

        /// <summary>
        /// Continues from CurrentOffset, which GetNextPagingRecord advances after each page that
        /// adds documents.
        /// </summary>
        public void LoadDocumenList(bool isAsync = false)
        {
            LoadDocumenList(CurrentOffset, isAsync, false);
        }

        /// <summary>
        /// Needs a favourite with a resolved setting; otherwise it returns without loading. Offset
        /// 0 means a fresh first page, so the current list is emptied under the lock before
        /// reading; any other offset appends. When isAsync is true the read and the view update run
        /// on a background task.
        /// </summary>
        public void LoadDocumenList(int offset, bool isAsync = false, bool isReload = false)
        {
            if (Favourite == null)
            {
                return;
            }
            if (Favourite.PrjDocSettingId == 0)
            {
                return;
            }

            var size = PageSize;
            if (offset == 0)
            {
                if (isReload)
                {
                    // Size is already PageSize, so isReload does not change the page size.
                    size = PageSize; // 25 records
                }
                lock (_lockObject)
                {
                    documents.Clear();
                }
            }

            if (!isAsync)
            {
                LoadDocumentList(Favourite, offset, size);
            }
            else
            {
                Task.Run(() =>
                {
                    LoadDocumentList(Favourite, offset, size);
                });
            }
        }

        public void LoadDocumentList(Favourite favourite, int offset, int size)
        {
            if (!loadDocuments)
            {
                return;
            }

            var result = documentService.GetDocumentsByFavourite(favourite, offset, size);
            GetNextPagingRecord(result);
        }

        public void ClearDocument()
        {
            CurrentOffset = 0;
        }

        public Favourite ResetFavourite()
        {
            return Favourite = ComFilterManager.ResetFavourite(Favourite);
        }

        public void DeleteDummyFavourite()
        {
            docListManager.DeleteDummyFavourite();
        }

        public void SaveFavorite()
        {
            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                this.favoriteService.SaveFavorite(Favourite);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Merges a fetched page into the shared list and pushes it to the view. Documents whose Id
        /// is already present are skipped, so overlapping pages do not duplicate rows.
        /// </summary>
        private void GetNextPagingRecord(IList<CxDocument> result)
        {
            var oldCount = documents.Count;
            var newCount = 0;

            view?.ResetDisplayStatus();
            foreach (var item in result)
            {
                lock (_lockObject)
                {
                    if (!documents.Any(x => x.Id == item.Id))
                    {
                        documents.Add(item);
                    }
                }
            }

            lock (_lockObject)
            {
                // A document with a negative Id shadows the one named by its OriginalDocumentId.
                // For example Ids 5, 7 and -1 (original 5) leave 7 and -1: document 5 is dropped
                // and the negative-Id one is kept.
                var lists = documents.Where(x => x.Id < 0).ToList();

                var noneResults = documents.Where(y => !lists.Any(x => x.OriginalDocumentId == y.Id));

                documents = noneResults.ToList();

                newCount = documents.Count;
            }

            view?.SetDocumentList(documents);

            // CurrentOffset moves only when the list grew: old count 25 and new count 50 sets it
            // to 50, while a page that added nothing, or whose additions were all dropped above,
            // leaves it unchanged, so the next call re-reads the same offset.
            if (newCount > oldCount)
            {
                this.CurrentOffset = documents.Count;
            }

            view?.UpdateUI(view.IsResetRefreshStat());
        }

        /// <summary>
        /// Returns parallel lists: the group documents and the group header keys share indexes.
        /// Grouping depends on the tab type; any other tab type leaves both lists empty.
        /// </summary>
        public (IList<IList<CxDocument>>, IList<string>) ConvertListToGroupItem(
   IList<CxDocument> listDocHeader, DocumentTabType groupType, bool displayGroup)
        {
            var resultGroup = new List<Group<CxDocument>>();
            var documents = new List<IList<CxDocument>>();
            var keys = new List<string>();
            switch (groupType)
            {
                case DocumentTabType.Status:
                    {
                        docListManager.SetupStatusGroupedCollection(resultGroup, listDocHeader);
                    }
                    break;
                case DocumentTabType.Due:
                    {
                        docListManager.SetupDueDateGroupedCollection(resultGroup, listDocHeader);
                    }
                    break;
                case DocumentTabType.Created:
                    {
                        docListManager.SetupCreatedDateGroupedCollection(resultGroup, listDocHeader);
                    }
                    break;
            }

            foreach (var dataStatus in resultGroup)
            {
                keys.Add(dataStatus.KeyName);
                documents.Add(dataStatus.Items);
            }

            // Transfer to the non-grouped display mode
            // The Group will only return one parameter
            // And sort the doc by reference
            if (!displayGroup)
            {
                keys.Clear();
                keys.Add(" ");

                documents.Clear();
                documents.Add(new List<CxDocument>());

                foreach(var item in resultGroup)
                {
                    foreach(var doc in item.Items)
                    {
                        documents[0].Add(doc);
                    }
                }

                var empty = new List<CxDocument>();
                var notEmpty = new List<CxDocument>();
                // Only an exact empty string counts as empty, so a null Reference lands in
                // notEmpty. Empty ones keep their order at the top; the rest follow sorted
                // descending, e.g. "", "B", "A". Distinct uses CxDocument's own equality.
                empty = documents[0].Where(x => x.Reference == "").ToList();
                notEmpty = documents[0].Where(x => x.Reference != "").ToList();
                documents[0] = empty.Concat(
                    notEmpty.OrderByDescending(x => x.Reference).Distinct()
                    ).ToList();
            }

            return (documents, keys);
        }



        #region enqueue requests

        /// <summary>
        /// Enqueue Download Favourite, to download documents by favourite id
        /// </summary>
        public void EnqueueDownloadFavouriteRequest()
        {
            // Every enqueue method returns silently when offline and queues its request on a
            // background task, so a caller cannot tell whether it was queued.
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            // resync by favourite id
            var task = Task.Run(()
                => SyncFactory.DownloadFavourite(this, Favourite.Id, SyncRequestSourceType.Manual, 12, typeof(FavoritesPageReloader),
                    new SyncRequestComparable(), 0));
        }

        /// <summary>
        /// Enqueue Download Latest , to download latest documents by prjsetting id
        /// </summary>
        public void EnqueueDownloadLatestDocsRequest()
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            // Set before the network call is queued, so it is already true when the request
            // completes.
            this.LoadLatestFlag = true;

            var task = Task.Run(()
                => {
                    // Reads the session's current tab when the task runs, not when this method is
                    // called, to choose between the all-latest download and the plain latest
                    // download for the setting.
                    if (CXApplication.Current.Session.DocListTab == DocListCurrentTab.DocList)
                    {
                        SyncFactory.DownloadAllLatestDocuments(this, this.prjDocSettingId, SyncRequestSourceType.OnSignIn, 7, null, new SyncRequestComparable(), 0);
                    }
                    else
                        {
                        SyncFactory.DownloadLatestDoucments(this, prjDocSettingId, SyncRequestSourceType.OnSignIn, 7, null, new SyncRequestComparable(), 0);
                    }
                });
        }

        /// <summary>
        /// Enqueue Downlaod Document, to download documents by document ids
        /// </summary>
        public void EnqueueDownloadDocumentRequest()
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            // Has nothing to send before InitData supplies a list.
            if (documents != null)
            {
                this.LoadLatestFlag = true;

                // Sends the timestamps of the loaded documents with their ids, so only the current
                // page's documents are refreshed. Read under the lock that a page load fills them under.
                ItemSync[] items;
                lock (_lockObject)
                {
                    // Copies ids and timestamps into an array under the lock, so the background
                    // request uses a fixed snapshot while paging may replace or change the list.
                    items = documents.Select(x => new ItemSync { Id = x.Id, Timestamp = x.Timestamp }).ToArray();
                }

                var task = Task.Run(()
                    => SyncFactory.DownloadDoucmentByIds(this, items, SyncRequestSourceType.Manual, 1, null,
                        new SyncRequestListComparable(), 0));
            }
        }

        /// <summary>
        /// Enqueue Download Earlier , to download earlier data for a documentds
        /// </summary>
        public void EnqueueDownloadEarlierDocsRequest()
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            var task = Task.Run(()
                => {
                    // Cleared inside the task, so it changes only when the task runs.
                    this.LoadLatestFlag = false; // refresh again after download completed
                    // Starts one page past what is loaded, e.g. CurrentOffset 50 with PageSize 25
                    // requests from 75.
                    int offset = this.CurrentOffset + this.PageSize;
                    SyncFactory.DownloadEarlierDoucments(this, this.prjDocSettingId, offset, this.DisplayPage, SyncRequestSourceType.Manual, 7, null,
                        new SyncRequestComparable(), 0);

                    // DisplayPage is sent with the request and then set to 0, so only the first
                    // earlier download after construction carries page 1.
                    this.DisplayPage = 0;
                });
        }

        /// <summary>
        /// Enqueue Download Search Result
        /// </summary>
        public void EnqueueDownloadSearchResultRequest()
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }

            // Uses the stored favourite's Id, so the favourite must be saved first; InitData calls
            // SaveFavorite before this.
            var task = Task.Run(()
                => SyncFactory.DownloadSearchResult(this, this.Favourite.Id, SyncRequestSourceType.Manual, 12,
                    typeof(FavoritesPageReloader), new SyncRequestComparable(), 0));
        }

        #endregion

        /// <summary>
        /// Must be called when the screen goes away; without the unsubscribe the sync processor
        /// keeps this instance alive and keeps calling its handler.
        /// </summary>
        public void Dispose()
        {
            SyncManager.Current.RequestProcessor.RequestCompleted -= HandleRequestCompleted;
            view = null;
        }
    }
}
