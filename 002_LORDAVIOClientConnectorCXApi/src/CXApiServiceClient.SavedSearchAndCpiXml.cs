/*
 * These methods forward saved-search, CPI XML, 3D object, user, contact and folder requests to a
 * remote service, one request per method. Each method builds its own Requester around a new
 * CXApiClient made from the shared _binding and _endPoint fields. Each hands Invoke a lambda that
 * yields the proxy's Async method as a typed delegate, plus an object array of arguments. Each
 * then reads Result from the typed completed-event args. No proxy outlives a call, so the methods
 * need no call order and share no state beyond those two fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : ServerSide.IProjectCentre
    {
        /// <summary>
        /// The cast to Action&lt;RequestItem, int, AttachmentInfo&gt; picks the Async overload with
        /// exactly these parameters. The object array must list values in that same order, because
        /// the compiler cannot check an object array against the delegate's signature.
        /// </summary>
        public bool SaveRevisionMarkUp(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<SaveRevisionMarkUpCompletedEventArgs>(() => (Action<RequestItem, int, AttachmentInfo>)requester.Proxy.SaveRevisionMarkUpAsync, new object[]
            {
            requestItem,
            revisionId,
            attachmentInfo
            }).Result;
        }

        /// <summary>
        /// ToArray turns the returned collection into ItemSync[], so callers get an array rather
        /// than the proxy's collection type. A null Result would make ToArray throw
        /// ArgumentNullException.
        /// </summary>
        public ItemSync[] GetExternalUserIdsByCodes(RequestItem requestItem, IList<string> userCodes)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            // The proxy takes a List<string>, yet userCodes arrives as an IList<string> and is
            // copied with ToList, so any list type the caller supplies is accepted as that
            // list type.
            return requester.Invoke<GetExternalUserIdsByCodesCompletedEventArgs>(() => (Action<RequestItem, List<string>>)requester.Proxy.GetExternalUserIdsByCodesAsync, new object[]
            {
            requestItem,
            userCodes.ToList()
            }).Result.ToArray();
        }

        /// <summary>
        /// This follows the same pattern with a single argument. The lambda, the array and the
        /// completed-args type must all name the same Async operation for the result to match.
        /// </summary>
        public ItemSync[] GetExternalUserIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetExternalUserIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetExternalUserIdsAsync, new object[]
            {
            requestItem
            }).Result.ToArray();
        }

        /// <summary>
        /// userIds is copied with ToList to fit the List&lt;int&gt; parameter. A null userIds
        /// throws ArgumentNullException while the array is built, before Invoke runs.
        /// </summary>
        public LORDAVIO.Client.Connector.CXApi.ExternalUser[] GetExternalUsers(RequestItem requestItem, int[] userIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetExternalUsersCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetExternalUsersAsync, new object[]
            {
            requestItem,
            userIds.ToList()
            }).Result.ToArray();
        }

        /// <summary>
        /// The FileResponse is returned as received, with no copy or check.
        /// </summary>
        public FileResponse GetContactExcelFile(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetContactExcelFileCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetContactExcelFileAsync, new object[]
            {
            requestItem
            }).Result;
        }

        /// <summary>
        /// Unlike the array-returning methods, Result is returned directly as an IList with no
        /// conversion.
        /// </summary>
        public IList<ItemSync> GetSavedSearchFolderIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetSavedSearchFolderIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetSavedSearchFolderIdsAsync, new object[]
            {
            requestItem
            }).Result;
        }

        /// <summary>
        /// The int[] is copied to a List&lt;int&gt; for the proxy, and the folder list comes back
        /// unconverted.
        /// </summary>
        public IList<Folder> GetSavedSearchFolders(RequestItem requestItem, int[] folderIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetSavedSearchFoldersCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetSavedSearchFoldersAsync, new object[]
            {
            requestItem,
            folderIds.ToList()
            }).Result;
        }

        /// <summary>
        /// Only one folderId is sent per call, so an Excel file for several folders needs several
        /// calls, each with a fresh client.
        /// </summary>
        public FileResponse GetSavedSearchExcelFile(RequestItem requestItem, int folderId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetSavedSearchExcelFileCompletedEventArgs>(() => (Action<RequestItem, int>)requester.Proxy.GetSavedSearchExcelFileAsync, new object[]
            {
            requestItem,
            folderId
            }).Result;
        }

        /// <summary>
        /// Result is returned as a long straight from the completed args. No default is substituted
        /// on any path here.
        /// </summary>
        public long GetSavedSearchMaxTimestampOfDocs(RequestItem requestItem, int folderId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetSavedSearchMaxTimestampOfDocsCompletedEventArgs>(() => (Action<RequestItem, int>)requester.Proxy.GetSavedSearchMaxTimestampOfDocsAsync, new object[]
            {
            requestItem,
            folderId
            }).Result;
        }

        /// <summary>
        /// prjDocSettingId and chunkId are both int, so swapping their places in the array would
        /// still compile and run. Their order must match the delegate's.
        /// </summary>
        public FileResponse GetCpiXmlFile(RequestItem requestItem, int prjDocSettingId, int chunkId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetCpiXmlFileCompletedEventArgs>(() => (Action<RequestItem, int, int>)requester.Proxy.GetCpiXmlFileAsync, new object[]
            {
            requestItem,
            prjDocSettingId,
            chunkId
            }).Result;
        }

        /// <summary>
        /// The dictionary is placed into the array as the same instance, without a copy, unlike the
        /// array and list arguments elsewhere that go through ToList.
        /// </summary>
        public IList<ItemSync> GetCpiXmlIds(RequestItem requestItem, Dictionary<int, int> prjDocSettingIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetCpiXmlIdsCompletedEventArgs>(() => (Action<RequestItem, Dictionary<int, int>>)requester.Proxy.GetCpiXmlIdsAsync, new object[]
            {
            requestItem,
            prjDocSettingIds
            }).Result;
        }

        /// <summary>
        /// ids becomes a List&lt;int&gt; to match the proxy's parameter type, and the CpiXml list
        /// is returned as is.
        /// </summary>
        public IList<CpiXml> GetCpiXmls(RequestItem requestItem, int[] ids)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetCpiXmlsCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetCpiXmlsAsync, new object[]
            {
            requestItem,
            ids.ToList()
            }).Result;
        }

        /// <summary>
        /// A single prjDocSettingId is sent, and the returned ItemSync list is passed back without
        /// conversion.
        /// </summary>
        public IList<ItemSync> GetObject3DIds(RequestItem requestItem, int prjDocSettingId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetObject3DIdsCompletedEventArgs>(() => (Action<RequestItem, int>)requester.Proxy.GetObject3DIdsAsync, new object[]
            {
            requestItem,
            prjDocSettingId
            }).Result;
        }

        /// <summary>
        /// object3DIds is copied with ToList; an empty array yields an empty list that is still
        /// sent.
        /// </summary>
        public IList<Object3D> GetObject3Ds(RequestItem requestItem, int[] object3DIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetObject3DsCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetObject3DsAsync, new object[]
            {
            requestItem,
            object3DIds.ToList()
            }).Result;
        }

        /// <summary>
        /// This method calls the proxy's GetCxRelatedDocumentsAsync, and the IList&lt;int&gt; is
        /// copied to a List&lt;int&gt; before sending.
        /// </summary>
        public IList<CxRelatedDocument> GetDocReletedData(RequestItem requestItem, IList<int> docIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetCxRelatedDocumentsCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetCxRelatedDocumentsAsync, new object[]
            {
            requestItem,
            docIds.ToList()
            }).Result;
        }

        /// <summary>
        /// The three int arguments share one type, so only their positions in the array, matching
        /// the delegate, keep currentFolderId, batchNum and offset apart.
        /// </summary>
        public IList<ItemSync> GetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(this._binding, this._endPoint));
            return requester.Invoke<GetSubFolderIdsCompletedEventArgs>(() => (Action<RequestItem, int, int, int>)requester.Proxy.GetSubFolderIdsAsync, new object[]
            {
            requestItem,
            currentFolderId,
            batchNum,
            offset
            }).Result;
        }
    }
}
