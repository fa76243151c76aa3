/*
 * Synchronises project documents between a remote service and the local database for one request.
 * The id-listing methods write paging values onto the shared `_requestItem`, build a criterion
 * filter and pass both to the service manager. `GetDocuments` and `GetDocRelatedData` give a fetch
 * delegate and a save delegate to the base class's `SyncServiceObject`. The save methods write
 * each received item inside one database transaction and return a dictionary of timestamps. After
 * saving, related documents missing locally and image thumbnails are queued as further background
 * downloads, and a static event reports the fetched document.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
// Database's Utilities extensions (ForEach, SafeRaise) would clash with Connector's, so only its types are named.
using CXDatabaseApplication = LORDAVIO.Client.Database.CXDatabaseApplication;
using LORDAVIO.Client.QueueManager;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class DocumentSyncHelper : SyncHelperBase
    {
        /// <summary>
        /// Passed as the parent request id when related documents are queued for download.
        /// </summary>
        public int ParentRequestId;

        /// <summary>
        /// When true, `SaveDocument` picks one image attachment per document and queues its
        /// thumbnail download after the transaction commits.
        /// </summary>
        public bool IsDownloadThumbnails;

        private IDocumentService service = Ioc.Resolve<IDocumentService>();

        /// <summary>
        /// Static, so handlers are shared across all instances. Raised after every save batch with
        /// the first document of the batch, or with null when the batch was empty.
        /// </summary>
        public static event EventHandler<ParameterEventArgs<CxDocument>> CheckDocumentAccessibleHandler;

        public DocumentSyncHelper(RequestItem requestItem)
            : base(requestItem)
        { }

        /// <summary>
        /// Changes `_requestItem` before calling the service, so these paging values stay on the
        /// shared request afterwards.
        /// </summary>
        public ItemSync[] GetSyncDocumentIdsFromApi(int prjDocSettingId, bool isLatest = true, int resultLimit = 50, bool isFirstPage = false)
        {
            var prjDocSettingSecurity = Ioc.Resolve<IDocumentSettingService>().GetPrjDocSettingSecurity(_requestItem.Session.PrjUserId, prjDocSettingId);

            if (isLatest)
                _requestItem.LastSyncTimestamp = 0;
            else
            {
                // Example: `EarlierTimestamp` 500 with `isFirstPage` false gives 500. With
                // `isFirstPage` true, or with no security record, paging restarts at 0.
                _requestItem.LowSyncTimestamp = prjDocSettingSecurity == null || isFirstPage ? 0 : prjDocSettingSecurity.EarlierTimestamp;
            }
            _requestItem.ResultLimit = resultLimit;

            Filter filter = new Filter();
            // Outstanding-only sessions restrict the document status criterion. Otherwise
            // documents of any status are included, cancelled ones too.
            var docOpenStatusCriterionType = _requestItem.Session.IsOnlyOutstanding ? "PCR_OUTSTANDING" : "PCR_ANYINCLUDECANCELLED";
            filter.CriterionList = new Dictionary<string, string>
            {
                {CriterionType.PROJECTDOCUMENTSETTINGID.ToString(), prjDocSettingId.ToString()},
                {CriterionType.PROJECTDOCUMENTSTATUS.ToString(), "ALL"},
                {CriterionType.DOCUMENTSTATUS.ToString(), docOpenStatusCriterionType}
            };

            // The MyDocs tab narrows results to the user's own code. The OtherCompanyDocs tab
            // narrows them to a wildcard on the company code. Any other tab adds no code
            // criterion.
            if (_requestItem.Session.DocListTab == DocListCurrentTab.MyDocs)
                filter.CriterionList.Add(CriterionType.PRJDOCCODE.ToString(), _requestItem.Session.PrjUser.PrjUserCode);
            else if (_requestItem.Session.DocListTab == DocListCurrentTab.OtherCompanyDocs)
            {
                var prjCompany = Ioc.Resolve<IPrjCompanyService>().GetPrjCompany(_requestItem.Session.PrjUser.PrjCompanyId);
                if (prjCompany != null)
                {
                    // Example: company code "abc" gives "ABC-*". If the company is not found, no
                    // code criterion is added and the whole setting is listed.
                    filter.CriterionList.Add(CriterionType.PRJDOCCODE.ToString(), prjCompany.PrjCompanyCode.ToUpper() + "-*");
                }
            }

            return CXApplication.ServiceManager.GetFilteredDocumentIdsForDownloading(_requestItem, filter);
        }

        public ItemSync[] GetHoListCxDocumentIDs()
        {
            // Called with an empty id array.
            return CXApplication.ServiceManager.GetHolistCxDocumentIDs(_requestItem, new int[] { });
        }

        /// <summary>
        /// With `getRelated`, `GetRelatedDocuments` is passed as an extra step alongside the fetch
        /// and save delegates.
        /// </summary>
        public SyncResultItem GetDocuments(Dictionary<long, long> requestedDocs, bool getRelated = false)
        {
            if (!getRelated)
                return SyncServiceObject<CxDocument>(requestedDocs,
                    CXApplication.ServiceManager.GetUpdatedDocuments,
                    SaveDocument);
            else return SyncServiceObject<CxDocument>(requestedDocs,
                    CXApplication.ServiceManager.GetUpdatedDocuments, GetRelatedDocuments,
                    SaveDocument);
        }

        /// <summary>
        /// Gathers the related-document ids of every non-null document and looks them up locally.
        /// Only the ones not stored yet are queued for a background download.
        /// </summary>
        public void GetRelatedDocuments(IEnumerable<CxDocument> documents)
        {
            IList<long> relatedDocIds = new List<long>();
            foreach (var cxDocument in documents)
            {
                if (cxDocument != null && cxDocument.RelatedDocuments.Any())
                {
                    foreach (var relatedDocument in cxDocument.RelatedDocuments)
                    {
                        var relateId = relatedDocument.RelatedDocumentId;
                        relatedDocIds.Add(relateId);
                    }
                }
            }
            // De-duplicated so each id is looked up and queued once. Example: two documents both
            // referencing id 42 yield a single entry.
            relatedDocIds = relatedDocIds.Distinct().ToList();
            IList<ItemSync> syncDocIds = new List<ItemSync>();
            var docService = Ioc.Resolve<IDocumentService>();
            var cxDocs = docService.GetDocuments(relatedDocIds);
            foreach (var docId in relatedDocIds)
            {
                var matchDoc = cxDocs.FirstOrDefault(x => x.Id == docId);
                // Only ids with no local copy are queued, and each is sent with timestamp 0.
                if (matchDoc == null)
                    syncDocIds.Add(new ItemSync
                    {
                        Id = docId,
                        Timestamp = matchDoc != null ? matchDoc.Timestamp : 0
                    });
            }

            // No download request is made when every related document is already stored.
            if (syncDocIds.Any())
                SyncFactory.DownloadRelatedDocs(this, syncDocIds.ToArray(), ParentRequestId, SyncRequestSourceType.BACKGROUND, RequestType.DOC_DOWNLAOD_RELATED, null, new SyncRequestListComparable());
        }

        private IDictionary<string, object> SaveDocument(IEnumerable<CxDocument> cxDocuments)
        {
            IDictionary<string, object> result = new Dictionary<string, object>();
            // An empty or null batch still raises the event, with null, and returns only
            // `HighTimestamp` 0 with no `LowTimestamp` key.
            if (cxDocuments == null || !cxDocuments.Any())
            {
                CheckDocumentAccessibleHandler.SafeRaise(this, new ParameterEventArgs<CxDocument>(null));
                result.Add("HighTimestamp", 0);
                return result;
            }
            List<int> downloadedAttachmentIds = new List<int>();
            // All documents are saved in one transaction, committed only after the loop has
            // finished.
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                UserfieldValue tagValue = null;
                UserfieldValue tagValue2 = null;
                foreach (var doc in cxDocuments)
                {
                    if (doc == null)
                        continue;
                    // `IsGetLocation` marks a document for a location lookup. It is set when the
                    // incoming document has a pin value. It is cleared again when the stored copy
                    // has the same pin value and a non-empty address; in that case the stored
                    // address and post code are copied over instead.
                    doc.IsGetLocation = false;
                    //pin
                    tagValue = doc.UserFieldValues.FirstOrDefault(x => x.UserfieldPinValue != null);
                    if (tagValue != null)
                    {
                        doc.IsGetLocation = true;

                        var dataBaseDoc = service.GetDocumentDirectly(doc.Id);
                        if (dataBaseDoc != null)
                        {
                            tagValue2 = dataBaseDoc.UserFieldValues.FirstOrDefault(x => x.UserfieldPinValue != null);
                            //pin
                            if (tagValue2 != null)
                            {
                                if (tagValue.UFValue == tagValue2.UFValue && !string.IsNullOrEmpty(dataBaseDoc.LocationAddress))
                                {
                                    doc.IsGetLocation = false;
                                    doc.LocationAddress = dataBaseDoc.LocationAddress;
                                    doc.PostCode = dataBaseDoc.PostCode;
                                }
                            }
                        }
                    }
                    // 0 when the document has no form workflow.
                    doc.FormWorkflowId = doc.FormWorkflow != null ? doc.FormWorkflow.Id : 0;
                    var bidderRecord = doc.UserFieldValues.Where(x => x.ContactTenderBidder != null);
                    foreach (var v in bidderRecord)
                    {
                        // Bidder fields get the display text "company - user"; for example,
                        // company "X" and user "Y" give "X - Y".
                        v.TextValue = v.ContactTenderBidder.BidderUser.BidderCompany.CompanyName + " - " +
                                      v.ContactTenderBidder.BidderUser.DisplayName;
                    }
                    if (IsDownloadThumbnails)
                    {
                        if (doc.Attachments != null && doc.Attachments.Any())
                        {
                            // Takes the image attachment with the highest `Id`, so at most one
                            // thumbnail is queued per document.
                            var att =
                                doc.Attachments.OrderByDescending(x => x.Id)
                                    .FirstOrDefault(x => FileDownloadHelper.IsImageFile(x.Name));
                            if (att != null)
                                downloadedAttachmentIds.Add(att.Id);
                        }
                    }
                    service.SaveDocument(doc, _requestItem.Session.PrjUserId);
                }
                transaction.Commit();
            }
            // These aggregates run over the non-null entries only, matching the entries saved in
            // the loop. Example: timestamps 5, 9 and 7 give High 9 and
            // Low 5.
            var savedDocs = cxDocuments.Where(x => x != null).ToList();
            result.Add("HighTimestamp", savedDocs.Select(x => x.Timestamp).DefaultIfEmpty().Max());
            result.Add("LowTimestamp", savedDocs.Select(x => x.Timestamp).DefaultIfEmpty().Min());
            // The setting id comes from the last non-null document, or 0 when there is none.
            result.Add("PrjDocSettingId", savedDocs.Select(x => x.PrjDocSettingId).LastOrDefault());
            // Uses the raw first entry, so handlers receive null if the first element of the batch
            // was null.
            CheckDocumentAccessibleHandler.SafeRaise(this, new ParameterEventArgs<CxDocument>(cxDocuments.FirstOrDefault()));
            // Thumbnails are queued only after the commit, so the documents they belong to are
            // already saved.
            if (IsDownloadThumbnails)
                downloadedAttachmentIds.ForEach(x =>
                {
                    SyncFactory.DownloadAttachmentThumb(null, x, SyncRequestSourceType.BACKGROUND, RequestType.ATT_DOWNLOAD_THUMBNAIL, null, new SyncRequestComparable());
                });
            return result;

        }

        public SyncResultItem GetDocRelatedData(IEnumerable<int> docIds)
        {
            // Related data is fetched by document id and stored through `SaveReleateData`.
            return SyncServiceObject<CxRelatedDocument>(docIds, CXApplication.ServiceManager.GetDocReletedData, SaveReleateData);
        }

        /// <summary>
        /// Saves each related-data item in one transaction. The result's `HighTimestamp` is 0
        /// whether or not anything was saved.
        /// </summary>
        private IDictionary<string, object> SaveReleateData(IEnumerable<CxRelatedDocument> reletedDatas)
        {
            IDictionary<string, object> result = new Dictionary<string, object>();
            if (reletedDatas == null || !reletedDatas.Any())
            {
                result.Add("HighTimestamp", 0);
                return result;
            }
            using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var data in reletedDatas)
                {
                    service.SaveDocRelatedData(data);
                }
                transaction.Commit();
                result.Add("HighTimestamp", 0);
                return result;
            }
        }
    }
}
