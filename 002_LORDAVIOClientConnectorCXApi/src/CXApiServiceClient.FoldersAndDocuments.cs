/*
 * Exposes project-centre lookups (document settings, documents, attachment file chunks, roles,
 * folders, projects and filtered document IDs) as methods that return the CXApi service's result
 * directly. Every method follows one pattern. It builds a fresh Requester around a new CXApiClient
 * made from the class's _binding and _endPoint fields. It then passes Invoke a lambda that yields
 * a delegate to the proxy's matching Async operation, plus an object array of arguments, and
 * returns the Result read from the typed completed-event arguments. No client or requester is kept
 * after a call, so the methods share only the binding and endpoint fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerSide;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : IProjectCentre
    {
        /// <summary>
        /// The id array becomes a List&lt;int&gt; because the proxy operation takes a list. ToList
        /// throws ArgumentNullException on a null array, and the list that comes back is turned
        /// into an array with ToArray.
        /// </summary>
        public PrjDocSetting[] GetPrjDocSettings(RequestItem requestItem, int[] prjDocSettingIds)
        {
            // The client and requester exist only for this call and are stored in no field.
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The generic argument chooses the completed-event-args type whose Result is returned.
            // The object array holds values in the same order as the Action's type parameters,
            // RequestItem then List<int>.
            return requester.Invoke<GetPrjDocSettingsCompletedEventArgs>(() => new Action<RequestItem, List<int>>(requester.Proxy.GetPrjDocSettingsAsync), new object[] { requestItem, prjDocSettingIds.ToList() }).Result.ToArray();
        }

        public PrjDocSetting GetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // A single setting comes back for the code, so Result is returned without any array
            // conversion.
            return requester.Invoke<GetPrjDocSettingByCodeCompletedEventArgs>(() => new Action<RequestItem, string>(requester.Proxy.GetPrjDocSettingByCodeAsync), new object[] { requestItem, prjDocSettingCode }).Result;
        }

        public CxDocument GetDocument(RequestItem requestItem, long docId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The document id is a long, unlike the int ids used elsewhere, so the delegate is
            // typed Action<RequestItem, long> to match the boxed value in the array.
            return requester.Invoke<GetDocumentCompletedEventArgs>(() => new Action<RequestItem, long>(requester.Proxy.GetDocumentAsync), new object[] { requestItem, docId }).Result;
        }

        public FileResponse GetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Each call fetches one chunk, chosen by chunkId, of one attachment, and isThumbnail
            // is passed through unchanged.
            return requester.Invoke<GetAttachmentFileChunksCompletedEventArgs>(() => new Action<RequestItem, int, int, bool>(requester.Proxy.GetAttachmentFileChunksAsync), new object[] { requestItem, attachmentId, chunkId, isThumbnail }).Result;
        }

        public FileResponse GetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // This behaves like GetAttachmentFileChunks with width and height added. The six
            // values sit in the array in the same order as the six-parameter Action.
            return requester.Invoke<GetAttachmentFileChunksWithSizeCompletedEventArgs>(() => new Action<RequestItem, int, int, bool, int, int>(requester.Proxy.GetAttachmentFileChunksWithSizeAsync), new object[] { requestItem, attachmentId, chunkId, isThumbnail, width, height }).Result;
        }

        public List<FileResponse> GetAttachmentFiles(RequestItem requestItem, List<int> attachmentIds, bool isThumbnail, int width, int height)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Unlike the array-taking methods, the caller's List<int> goes straight into the
            // argument array without ToList. The List<FileResponse> Result is also returned as it
            // is, with no ToArray.
            return requester.Invoke<GetAttachmentFilesCompletedEventArgs>(() => new Action<RequestItem, List<int>, bool, int, int>(requester.Proxy.GetAttachmentFilesAsync), new object[] { requestItem, attachmentIds, isThumbnail, width, height }).Result;
        }

        public PrjRole[] GetPrjRoles(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Only the RequestItem is sent. The roles Result is converted to an array before it is
            // returned.
            return requester.Invoke<GetPrjRolesCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetPrjRolesAsync), new object[] { requestItem }).Result.ToArray();
        }

        public ItemSync[] GetNotAccessiblePrjRoleIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetNotAccessiblePrjRoleIdsCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetNotAccessiblePrjRoleIdsAsync), new object[] { requestItem }).Result.ToArray();
        }

        public ItemSync[] GetAllFolderIds(RequestItem requestItem, int currentFolderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // GetAllFolderIds, GetFolderIds and GetNotAccessibleFolderIds send identical
            // arguments. They differ only in which proxy operation the delegate points at.
            return requester.Invoke<GetAllFolderIdsCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetAllFolderIdsAsync), new object[] { requestItem, currentFolderId }).Result.ToArray();
        }

        public ItemSync[] GetFolderIds(RequestItem requestItem, int currentFolderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetFolderIdsCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetFolderIdsAsync), new object[] { requestItem, currentFolderId }).Result.ToArray();
        }

        public ItemSync[] GetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetNotAccessibleFolderIdsCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetNotAccessibleFolderIdsAsync), new object[] { requestItem, currentFolderId }).Result.ToArray();
        }

        public CxProject GetProject(RequestItem requestItem, int projectId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // A single project is returned straight from Result.
            return requester.Invoke<GetProjectCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetProjectAsync), new object[] { requestItem, projectId }).Result;
        }

        public Folder[] GetFolders(RequestItem requestItem, int[] folderIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The folder ids go through the same array-to-list and list-to-array conversion as
            // GetPrjDocSettings. A null folderIds array throws before any request is made.
            return requester.Invoke<GetFoldersCompletedEventArgs>(() => new Action<RequestItem, List<int>>(requester.Proxy.GetFoldersAsync), new object[] { requestItem, folderIds.ToList() }).Result.ToArray();
        }

        public ItemSync[] GetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The Filter is sent as one argument object. The ItemSync list that comes back is
            // converted to an array.
            return requester.Invoke<GetFilteredDocumentIdsForDownloadingCompletedEventArgs>(() => new Action<RequestItem, Filter>(requester.Proxy.GetFilteredDocumentIdsForDownloadingAsync), new object[] { requestItem, filter }).Result.ToArray();
        }

        public ItemSync[] GetHolistCxDocumentIDs(RequestItem requestItem, int[] doctypeIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The doctype ids are converted with ToList, so a null array throws
            // ArgumentNullException before Invoke runs.
            return requester.Invoke<GetHolistCxDocumentIDsCompletedEventArgs>(() => new Action<RequestItem, List<int>>(requester.Proxy.GetHolistCxDocumentIDsAsync), new object[] { requestItem, doctypeIds.ToList() }).Result.ToArray();
        }

        public CxDocument[] GetDocuments(RequestItem requestItem, long[] docIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The long ids are sent as a List<long> to match the proxy signature. The returned
            // documents are copied into an array.
            return requester.Invoke<GetDocumentsCompletedEventArgs>(() => new Action<RequestItem, List<long>>(requester.Proxy.GetDocumentsAsync), new object[] { requestItem, docIds.ToList() }).Result.ToArray();
        }
    }
}
