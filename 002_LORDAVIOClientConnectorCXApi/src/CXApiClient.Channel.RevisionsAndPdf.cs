/*
 * Carries out the asynchronous Begin/End pairs of the ICXApi contract over a WCF channel, for
 * project roles, projects, revision IDs, revisions, revision files and thumbnails, error reports,
 * PDF downloads and document IDs. Each Begin method packs its arguments into an object array in
 * contract parameter order and passes it, with the operation name, callback and state, to
 * ChannelBase.BeginInvoke, which starts the call and returns an IAsyncResult. The matching End
 * method passes that IAsyncResult and the same operation name to ChannelBase.EndInvoke, which
 * waits for the reply, and then casts the returned object to the contract's return type. A caller
 * must call Begin first and then the matching End with the IAsyncResult that Begin returned.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>, LORDAVIO.Client.Connector.CXApi.ISynchronisationService, System.IDisposable, LORDAVIO.Client.Connector.CXApi.ICXApi {
        
        private partial class CXApiClientChannel : System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>.ChannelBase<LORDAVIO.Client.Connector.CXApi.ICXApi>, LORDAVIO.Client.Connector.CXApi.ICXApi {
            
            /// <summary>
            /// Completes a GetPrjRoles call whose Begin half was started elsewhere in this channel
            /// class; result must be the IAsyncResult that Begin returned.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjRole> EndGetPrjRoles(System.IAsyncResult result) {
                // The array passed to EndInvoke receives out and ref parameter values; it is empty
                // because the operation declares none.
                object[] _args = new object[0];
                // EndInvoke returns the reply as object, and any fault the call raised is thrown
                // here rather than in Begin; a null reply stays null through this reference cast.
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjRole> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.PrjRole>)(base.EndInvoke("GetPrjRoles", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetNotAccessiblePrjRoleIds; the request item is its only contract argument,
            /// so the array has one slot.
            /// </summary>
            public System.IAsyncResult BeginGetNotAccessiblePrjRoleIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                // The array length must equal the contract's parameter count, excluding callback
                // and asyncState, which travel separately.
                object[] _args = new object[1];
                _args[0] = requestItem;
                // The name string selects the contract operation, and the same string must be
                // given to EndInvoke in the matching End method.
                System.IAsyncResult _result = base.BeginInvoke("GetNotAccessiblePrjRoleIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetNotAccessiblePrjRoleIds and returns its ItemSync list.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetNotAccessiblePrjRoleIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetNotAccessiblePrjRoleIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetProject for one project; requestItem goes first and projectId second,
            /// matching the contract's parameter order.
            /// </summary>
            public System.IAsyncResult BeginGetProject(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int projectId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                // The int is boxed into the object slot; its type has to match the contract's int
                // parameter.
                _args[1] = projectId;
                System.IAsyncResult _result = base.BeginInvoke("GetProject", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetProject and returns the CxProject from the reply.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.CxProject EndGetProject(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.CxProject _result = ((LORDAVIO.Client.Connector.CXApi.CxProject)(base.EndInvoke("GetProject", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetAccessibleRevisionIds with only the request item, without a folder filter.
            /// </summary>
            public System.IAsyncResult BeginGetAccessibleRevisionIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetAccessibleRevisionIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetAccessibleRevisionIds; the cast assumes the reply deserialised as a
            /// List of ItemSync.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAccessibleRevisionIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetAccessibleRevisionIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetAccessibleRevisionIdsByFolderId for one folder; compare the list variant
            /// below, which takes several folder IDs at once.
            /// </summary>
            public System.IAsyncResult BeginGetAccessibleRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderId;
                System.IAsyncResult _result = base.BeginInvoke("GetAccessibleRevisionIdsByFolderId", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetAccessibleRevisionIdsByFolderId, using the same operation name string
            /// as its Begin half.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAccessibleRevisionIdsByFolderId(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetAccessibleRevisionIdsByFolderId", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetAccessibleRevisionIdsByFolderIds with a whole list of folder IDs in one
            /// request.
            /// </summary>
            public System.IAsyncResult BeginGetAccessibleRevisionIdsByFolderIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                // The list object is stored by reference in the array, so the caller should not
                // change it while the call is being sent.
                _args[1] = folderIds;
                System.IAsyncResult _result = base.BeginInvoke("GetAccessibleRevisionIdsByFolderIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetAccessibleRevisionIdsByFolderIds and returns one ItemSync list for all
            /// the requested folders together.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAccessibleRevisionIdsByFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetAccessibleRevisionIdsByFolderIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetNotAccessibleRevisionIdsByFolderId; the arguments have the same layout as
            /// the accessible variant, only the operation name differs.
            /// </summary>
            public System.IAsyncResult BeginGetNotAccessibleRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderId;
                System.IAsyncResult _result = base.BeginInvoke("GetNotAccessibleRevisionIdsByFolderId", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetNotAccessibleRevisionIdsByFolderId; passing an IAsyncResult from a
            /// different Begin method here does not match this operation.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetNotAccessibleRevisionIdsByFolderId(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetNotAccessibleRevisionIdsByFolderId", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetLatestUploadedAccessibleRevisionIds with only the request item as
            /// argument.
            /// </summary>
            public System.IAsyncResult BeginGetLatestUploadedAccessibleRevisionIds(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetLatestUploadedAccessibleRevisionIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetLatestUploadedAccessibleRevisionIds and returns the ItemSync list.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetLatestUploadedAccessibleRevisionIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetLatestUploadedAccessibleRevisionIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetLatestAccessibleRevisionIdsByFolderId, with requestItem in slot 0 and
            /// folderId in slot 1.
            /// </summary>
            public System.IAsyncResult BeginGetLatestAccessibleRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderId;
                System.IAsyncResult _result = base.BeginInvoke("GetLatestAccessibleRevisionIdsByFolderId", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetLatestAccessibleRevisionIdsByFolderId and returns its ItemSync list.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetLatestAccessibleRevisionIdsByFolderId(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetLatestAccessibleRevisionIdsByFolderId", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetAllRevisionIdsByFolderId; its argument layout is the same as the other
            /// by-folder operations.
            /// </summary>
            public System.IAsyncResult BeginGetAllRevisionIdsByFolderId(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderId;
                System.IAsyncResult _result = base.BeginInvoke("GetAllRevisionIdsByFolderId", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetAllRevisionIdsByFolderId and returns the reply as an ItemSync list.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetAllRevisionIdsByFolderId(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetAllRevisionIdsByFolderId", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetLatestAccessibleRevision for one register document identified by a long
            /// ID.
            /// </summary>
            public System.IAsyncResult BeginGetLatestAccessibleRevision(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long registerDocId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                // registerDocId is boxed as a long, so the contract parameter must also be long,
                // not int.
                _args[1] = registerDocId;
                System.IAsyncResult _result = base.BeginInvoke("GetLatestAccessibleRevision", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetLatestAccessibleRevision and returns a single Revision rather than a
            /// list.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.Revision EndGetLatestAccessibleRevision(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.Revision _result = ((LORDAVIO.Client.Connector.CXApi.Revision)(base.EndInvoke("GetLatestAccessibleRevision", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetRevisions to fetch full Revision records for a list of revision IDs, for
            /// example IDs taken from the ItemSync lists above.
            /// </summary>
            public System.IAsyncResult BeginGetRevisions(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                // As with the folder list, the caller's list is stored by reference in the
                // argument array.
                _args[1] = revisionIds;
                System.IAsyncResult _result = base.BeginInvoke("GetRevisions", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetRevisions and returns the Revision list.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Revision> EndGetRevisions(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Revision> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.Revision>)(base.EndInvoke("GetRevisions", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetRevisionFile for one chunk of a revision's file; the three slots are
            /// requestItem, revisionId and chunkId.
            /// </summary>
            public System.IAsyncResult BeginGetRevisionFile(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                // revisionId and chunkId are both int, so swapping slots 1 and 2 would still
                // compile but would send the values to the wrong parameters.
                _args[1] = revisionId;
                _args[2] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("GetRevisionFile", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetRevisionFile and returns the FileResponse for the requested chunk.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetRevisionFile", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetRevisionThumbFile, which takes no chunk index, unlike the chunked variants
            /// that follow.
            /// </summary>
            public System.IAsyncResult BeginGetRevisionThumbFile(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = revisionId;
                System.IAsyncResult _result = base.BeginInvoke("GetRevisionThumbFile", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetRevisionThumbFile and returns its FileResponse.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionThumbFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetRevisionThumbFile", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetRevisionThumbFileByChunk, with the same three-slot layout as
            /// GetRevisionFile.
            /// </summary>
            public System.IAsyncResult BeginGetRevisionThumbFileByChunk(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = revisionId;
                _args[2] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("GetRevisionThumbFileByChunk", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetRevisionThumbFileByChunk and returns its FileResponse.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionThumbFileByChunk(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetRevisionThumbFileByChunk", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetRevisionThumbFileByPageAndChunk, which has five contract arguments. For
            /// example, revision 42, chunk 3, page 1 and size "s" produce the array [requestItem,
            /// 42, 3, 1, "s"].
            /// </summary>
            public System.IAsyncResult BeginGetRevisionThumbFileByPageAndChunk(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, int revisionId, int chunkId, int pageNumber, string imageSize, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = requestItem;
                _args[1] = revisionId;
                _args[2] = chunkId;
                // pageNumber has to stay in slot 3 and imageSize in slot 4, following the
                // contract's parameter order.
                _args[3] = pageNumber;
                _args[4] = imageSize;
                System.IAsyncResult _result = base.BeginInvoke("GetRevisionThumbFileByPageAndChunk", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetRevisionThumbFileByPageAndChunk and returns the FileResponse.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetRevisionThumbFileByPageAndChunk(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetRevisionThumbFileByPageAndChunk", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts ReportError, which sends a ClientError together with the request item.
            /// </summary>
            public System.IAsyncResult BeginReportError(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, LORDAVIO.Client.Connector.CXApi.ClientError clientError, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = clientError;
                System.IAsyncResult _result = base.BeginInvoke("ReportError", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes ReportError and returns the bool that the service replied with.
            /// </summary>
            public bool EndReportError(System.IAsyncResult result) {
                object[] _args = new object[0];
                // This is an unboxing cast, not a reference cast, so it succeeds only when
                // EndInvoke returns a boxed bool; a null reply would throw here.
                bool _result = ((bool)(base.EndInvoke("ReportError", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetDocumentAsPdf for a whole document identified by a long ID, without a file
            /// name or chunk index.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentAsPdf(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long documentId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                // documentId is boxed as a long and must match the contract's long parameter.
                _args[1] = documentId;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentAsPdf", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetDocumentAsPdf and returns the FileResponse.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetDocumentAsPdf(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetDocumentAsPdf", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetDocumentAsPdfByChunk. The four slots are requestItem, documentId (long),
            /// fileName and chunkId, in that order.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentAsPdfByChunk(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long documentId, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = documentId;
                // fileName is passed as given, and a null string stays null in its slot.
                _args[2] = fileName;
                _args[3] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentAsPdfByChunk", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetDocumentAsPdfByChunk and returns the FileResponse for that chunk.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetDocumentAsPdfByChunk(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetDocumentAsPdfByChunk", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetBudgetHistoryDocumentAsPdf. Its layout matches the by-chunk PDF call, but
            /// slot 1 holds a long budget line item ID.
            /// </summary>
            public System.IAsyncResult BeginGetBudgetHistoryDocumentAsPdf(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                // budgetLineItemId is boxed as a long, like documentId above.
                _args[1] = budgetLineItemId;
                _args[2] = fileName;
                _args[3] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("GetBudgetHistoryDocumentAsPdf", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetBudgetHistoryDocumentAsPdf and returns its FileResponse.
            /// </summary>
            public LORDAVIO.Client.Connector.CXApi.FileResponse EndGetBudgetHistoryDocumentAsPdf(System.IAsyncResult result) {
                object[] _args = new object[0];
                LORDAVIO.Client.Connector.CXApi.FileResponse _result = ((LORDAVIO.Client.Connector.CXApi.FileResponse)(base.EndInvoke("GetBudgetHistoryDocumentAsPdf", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetHolistCxDocumentIDs, filtered by a list of doctype IDs.
            /// </summary>
            public System.IAsyncResult BeginGetHolistCxDocumentIDs(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem, System.Collections.Generic.List<int> doctypeIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = doctypeIds;
                System.IAsyncResult _result = base.BeginInvoke("GetHolistCxDocumentIDs", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Completes GetHolistCxDocumentIDs; it is the last pair in this part of the channel
            /// class and returns an ItemSync list.
            /// </summary>
            public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> EndGetHolistCxDocumentIDs(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync> _result = ((System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.ItemSync>)(base.EndInvoke("GetHolistCxDocumentIDs", _args, result)));
                return _result;
            }
        }
    }
}
