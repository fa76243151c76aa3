/*
 * Exposes CXApi service operations as blocking calls on the partial CXApiServiceClient: revision
 * and attachment IDs, revision thumbnails, tender settings, reports and exports, user groups and
 * distribution lists. Every method follows the same pattern. It builds a new CXApiClient from the
 * shared _binding and _endPoint fields and wraps it in a Requester. It then passes Invoke a lambda
 * that selects the proxy's matching Async operation, together with the call's arguments, and
 * returns the Result of that invocation. Invoke's type argument names the completed-event-args
 * class paired with that operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : ServerSide.IProjectCentre
    {
        //🤖 Public's
        public FileResponse GetRevisionThumbFileByPageAndChunk(RequestItem requestItem,
            int revisionId, int chunkId, int pageNumber, string imageSize)
        {
            // A new client is built on every call from the class-level binding and endpoint, so a
            // change to those fields affects only calls made afterwards.
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            // The cast to a five-parameter Action gives the method group a delegate type, which
            // the lambda needs to have a return type. The arguments after the lambda must follow
            // the same order. revisionId, chunkId and pageNumber are all int, so swapping two of
            // them still compiles but sends the wrong values.
            return requester.Invoke<GetRevisionThumbFileByPageAndChunkCompletedEventArgs>(
                () => (Action<RequestItem, int, int, int, string>)requester.Proxy.GetRevisionThumbFileByPageAndChunkAsync,
                requestItem, revisionId, chunkId, pageNumber, imageSize).Result;
        }
        /// <summary>
        /// Unlike the folder-scoped variants that follow, this takes no folderId, so only
        /// requestItem is sent.
        /// </summary>
        public ItemSync[] GetAccessibleRevisionIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetAccessibleRevisionIdsCompletedEventArgs>(
                () => (Action<RequestItem>)requester.Proxy.GetAccessibleRevisionIdsAsync,
                requestItem).Result;

            // ToArray copies the returned collection into the array this signature declares. A
            // null Result throws here instead of being passed back as null.
            return result.ToArray();
        }
        /// <summary>
        /// The four folder-scoped lookups share this shape and differ only in the proxy operation
        /// and event-args type. folderId is passed through unchanged as an int.
        /// </summary>
        public ItemSync[] GetAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetAccessibleRevisionIdsByFolderIdCompletedEventArgs>(
                () => (Action<RequestItem, int>)requester.Proxy.GetAccessibleRevisionIdsByFolderIdAsync,
                requestItem, folderId).Result;

            return result.ToArray();
        }

        /// <summary>
        /// The cast lists int for folderId to match the argument passed to Invoke.
        /// </summary>
        public ItemSync[] GetNotAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetNotAccessibleRevisionIdsByFolderIdCompletedEventArgs>(
                () => (Action<RequestItem, int>)requester.Proxy.GetNotAccessibleRevisionIdsByFolderIdAsync,
                requestItem, folderId).Result;

            return result.ToArray();
        }
        public ItemSync[] GetAllRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetAllRevisionIdsByFolderIdCompletedEventArgs>(
                () => (Action<RequestItem, int>)requester.Proxy.GetAllRevisionIdsByFolderIdAsync,
                requestItem, folderId).Result;

            return result.ToArray();
        }
        public ItemSync[] GetLatestAccessibleRevisionIdsByFolderId(RequestItem requestItem, int folderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetLatestAccessibleRevisionIdsByFolderIdCompletedEventArgs>(
                () => (Action<RequestItem, int>)requester.Proxy.GetLatestAccessibleRevisionIdsByFolderIdAsync,
                requestItem, folderId).Result;

            return result.ToArray();
        }
        public ItemSync[] GetLatestUploadedAccessibleRevisionIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetLatestUploadedAccessibleRevisionIdsCompletedEventArgs>(
                () => (Action<RequestItem>)requester.Proxy.GetLatestUploadedAccessibleRevisionIdsAsync,
                requestItem).Result;

            return result.ToArray();
        }
        /// <summary>
        /// documentId is a long, unlike the int folder IDs, so the delegate cast uses long in that
        /// position. The flag excludeDBUPDocument is forwarded as given.
        /// </summary>
        public ItemSync[] GetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            var result = requester.Invoke<GetAttachmentIdsCompletedEventArgs>(
                () => (Action<RequestItem, long, bool>)requester.Proxy.GetAttachmentIdsAsync,
                requestItem, documentId, excludeDBUPDocument).Result;

            return result.ToArray();
        }
        public Revision GetLatestAccessibleRevision(RequestItem requestItem, long docuementId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            // The Revision is returned exactly as Invoke's Result yields it, with no conversion.
            return requester.Invoke<GetLatestAccessibleRevisionCompletedEventArgs>(
                () => (Action<RequestItem, long>)requester.Proxy.GetLatestAccessibleRevisionAsync,
                requestItem, docuementId).Result;
        }

        public TenderSetting GetTenderSetting(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            return requester.Invoke<GetTenderSettingCompletedEventArgs>(
                () => (Action<RequestItem>)requester.Proxy.GetTenderSettingAsync,
                requestItem).Result;
        }

        /// <summary>
        /// Each call fetches one FileResponse for the given fileName and chunkId. Fetching and
        /// joining several chunks is left to the caller.
        /// </summary>
        public FileResponse GetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            return requester.Invoke<GetTenderPackageReportCompletedEventArgs>(
                () => (Action<RequestItem, string, int>)requester.Proxy.GetTenderPackageReportAsync,
                requestItem, fileName, chunkId).Result;
        }

        /// <summary>
        /// Same argument order as the tender package report call: requestItem, fileName, chunkId.
        /// </summary>
        public FileResponse ExportTenderDatabase(RequestItem requestItem, string fileName, int chunkId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            return requester.Invoke<ExportTenderDatabaseCompletedEventArgs>(
                () => (Action<RequestItem, string, int>)requester.Proxy.ExportTenderDatabaseAsync,
                requestItem, fileName, chunkId).Result;
        }

        public TenderPackageDoc[] GetTenderPackageDocs(RequestItem requestItem, long[] documentIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            return requester.Invoke<GetTenderPackageDocsCompletedEventArgs>(
                () => (Action<RequestItem, List<long>>)requester.Proxy.GetTenderPackageDocsAsync,
                requestItem, documentIds.ToList()).Result.ToArray();
        }

        /// <summary>
        /// Unlike the other ID lookups, this returns the service's List&lt;ItemSync&gt; as is, with
        /// no ToArray copy.
        /// </summary>
        public List<ItemSync> GetDocumentIds(RequestItem requestItem, int prjDocSettingId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            return requester.Invoke<GetDocumentIdsCompletedEventArgs>(
                () => (Action<RequestItem, int>)requester.Proxy.GetDocumentIdsAsync,
                requestItem, prjDocSettingId).Result;
        }

        /// <summary>
        /// Connect to Tender X, Generate WTX Report PDF.
        /// </summary>
        public FileResponse GetWTXReportAsPdf(RequestItem requestItem)
        {
            // The whole report comes back as a single FileResponse, with no chunkId parameter.
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            return requester.Invoke<GetWTXReportAsPdfCompletedEventArgs>(
                () => (Action<RequestItem>)requester.Proxy.GetWTXReportAsPdfAsync,
                requestItem).Result;
        }

        public List<PrjEntity> GetUserGroup(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            // The list is returned directly from Result, so the caller receives the same list
            // object.
            return requester.Invoke<GetUserGroupCompletedEventArgs>(
                () => (Action<RequestItem>)requester.Proxy.GetUserGroupAsync,
                requestItem).Result;
        }

        public List<Distribution> GetDistributionList(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));

            // The distribution list is also returned directly, with no copy or null check.
            return requester.Invoke<GetDistributionListCompletedEventArgs>(
                () => (Action<RequestItem>)requester.Proxy.GetDistributionListAsync,
                requestItem).Result;
        }
    }
}
