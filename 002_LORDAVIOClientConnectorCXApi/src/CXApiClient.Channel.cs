/*
 * Exposes the CXApi service to callers through a WCF client. CXApiClient adds an event-based
 * asynchronous close, and its nested channel class turns each contract operation into a Begin/End
 * pair. A Begin method packs the call's arguments by position into an object array and hands them,
 * with the operation name, to ChannelBase.BeginInvoke. The matching End method passes the returned
 * IAsyncResult back to EndInvoke under the same name and casts the reply to the operation's result
 * type. The IAsyncResult given to an End method must come from the Begin method of the same
 * operation.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    
    
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        /// <summary>
        /// Runs as the completion callback that InvokeAsync posts once the close has finished. The
        /// state InvokeAsync supplies is an InvokeAsyncCompletedEventArgs, so the cast holds on
        /// that path. The error, the cancellation flag and the user state are copied into a plain
        /// AsyncCompletedEventArgs, so subscribers never see the ClientBase-specific type.
        /// </summary>
        private void OnCloseCompleted(object state) {
            // With no subscriber the completion is dropped, and so is any exception carried in
            // e.Error, so a failed close raises nothing from here.
            if ((this.CloseCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        /// <summary>
        /// Starts an asynchronous close with no user state, so CloseCompleted subscribers see a
        /// null UserState.
        /// </summary>
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        /// <summary>
        /// The userState comes back unchanged as UserState in the CloseCompleted arguments, which
        /// lets a subscriber tell overlapping close requests apart.
        /// </summary>
        public void CloseAsync(object userState) {
            // Each of the three delegates is created on first use and cached in its field, so
            // later CloseAsync calls reuse the same instances instead of allocating new ones.
            if ((this.onBeginCloseDelegate == null)) {
                // Wraps OnBeginClose, which InvokeAsync calls first to start the close.
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                // Wraps OnEndClose, which InvokeAsync calls once the begin step's async result
                // completes, to finish the close.
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                // A SendOrPostCallback is used because InvokeAsync posts completion through the
                // synchronization context captured when the call started, so CloseCompleted is
                // raised on that context rather than on the I/O thread.
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            // The null second argument is the inArgs array, since closing takes no inputs.
            // InvokeAsync runs the begin delegate, then the end delegate, then posts
            // onCloseCompletedDelegate with userState attached.
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        /// <summary>
        /// ClientBase calls this when it needs a channel, so operations made through the client's
        /// Channel go through CXApiClientChannel below, not the channel the base class's factory
        /// would otherwise create.
        /// </summary>
        protected override ICXApi CreateChannel() {
            return new CXApiClientChannel(this);
        }

        private partial class CXApiClientChannel : ChannelBase<ICXApi>, ICXApi {

            /// <summary>
            /// Passing the owning client to ChannelBase ties this channel to that client's endpoint
            /// and binding, and BeginInvoke and EndInvoke depend on that link.
            /// </summary>
            public CXApiClientChannel(System.ServiceModel.ClientBase<ICXApi> client) : base(client) {}

            /// <summary>
            /// Each Begin method here follows one pattern: arguments go into _args in the
            /// contract's parameter order, because BeginInvoke matches them by position and not by
            /// name. Swapping prjDocSettingId and userfieldId, both int, would still compile but
            /// would send each value to the other parameter.
            /// </summary>
            public System.IAsyncResult BeginSaveOrUpdateUserfieldOption(RequestItem requestItem, int prjDocSettingId, int userfieldId, UserFieldOption userfieldOption, System.AsyncCallback callback, object asyncState) {
                // The array length must equal the operation's input count, here four. The callback
                // and asyncState are not part of it and go to BeginInvoke separately.
                object[] _args = new object[4];
                _args[0] = requestItem;
                // Value-type arguments such as this int are boxed when stored in the object array.
                _args[1] = prjDocSettingId;
                _args[2] = userfieldId;
                _args[3] = userfieldOption;
                // BeginInvoke finds the operation by this string, so the string must equal the
                // contract's operation name exactly. The IAsyncResult it returns is the one the
                // caller must later pass to EndSaveOrUpdateUserfieldOption.
                System.IAsyncResult _result = base.BeginInvoke("SaveOrUpdateUserfieldOption", _args, callback, asyncState);
                return _result;
            }

            /// <summary>
            /// Each End method passes an empty array because the operation has no out or ref
            /// parameters to copy back. EndInvoke uses the same operation name and the IAsyncResult
            /// from the matching Begin call, and a fault raised by the service call surfaces as an
            /// exception here.
            /// </summary>
            public SaveUserfeildOptionResult EndSaveOrUpdateUserfieldOption(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The cast expects the reply object to be a SaveUserfeildOptionResult. A reply of
                // any other type throws InvalidCastException here rather than later in the caller.
                SaveUserfeildOptionResult _result = ((SaveUserfeildOptionResult)(base.EndInvoke("SaveOrUpdateUserfieldOption", _args, result)));
                return _result;
            }

            /// <summary>
            /// Takes only the request item, so _args has a single slot.
            /// </summary>
            public System.IAsyncResult BeginGetTenderSetting(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetTenderSetting", _args, callback, asyncState);
                return _result;
            }

            public TenderSetting EndGetTenderSetting(System.IAsyncResult result) {
                object[] _args = new object[0];
                // A null reply stays null through this reference-type cast, so callers can receive
                // a null TenderSetting.
                TenderSetting _result = ((TenderSetting)(base.EndInvoke("GetTenderSetting", _args, result)));
                return _result;
            }

            /// <summary>
            /// fileName and chunkId travel as the second and third arguments. Each call requests
            /// only the chunkId it is given, and nothing here loops over chunks or tracks which
            /// chunks have been fetched.
            /// </summary>
            public System.IAsyncResult BeginGetTenderPackageReport(RequestItem requestItem, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = fileName;
                _args[2] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("GetTenderPackageReport", _args, callback, asyncState);
                return _result;
            }

            public FileResponse EndGetTenderPackageReport(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The reply is cast to FileResponse, the same result type used by the other
                // file-returning operations in this class.
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetTenderPackageReport", _args, result)));
                return _result;
            }

            /// <summary>
            /// Has the same argument shape as GetTenderPackageReport (request, fileName, chunkId),
            /// so the operation string is the only thing that separates the two calls.
            /// </summary>
            public System.IAsyncResult BeginExportTenderDatabase(RequestItem requestItem, string fileName, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = fileName;
                _args[2] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("ExportTenderDatabase", _args, callback, asyncState);
                return _result;
            }

            public FileResponse EndExportTenderDatabase(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("ExportTenderDatabase", _args, result)));
                return _result;
            }

            /// <summary>
            /// documentIds is placed into the array as one argument. Nothing here checks it, so an
            /// empty or null list goes to the service as given.
            /// </summary>
            public System.IAsyncResult BeginGetTenderPackageDocs(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetTenderPackageDocs", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<TenderPackageDoc> EndGetTenderPackageDocs(System.IAsyncResult result) {
                object[] _args = new object[0];
                // A null reply stays null through this cast, so callers get null rather than an
                // empty list.
                System.Collections.Generic.List<TenderPackageDoc> _result = ((System.Collections.Generic.List<TenderPackageDoc>)(base.EndInvoke("GetTenderPackageDocs", _args, result)));
                return _result;
            }

            /// <summary>
            /// Mirrors GetTenderPackageDocs with the same long id list, but calls a different
            /// operation and returns a different element type.
            /// </summary>
            public System.IAsyncResult BeginGetBidderSubmissionDocs(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetBidderSubmissionDocs", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<BidderSubmissionDoc> EndGetBidderSubmissionDocs(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<BidderSubmissionDoc> _result = ((System.Collections.Generic.List<BidderSubmissionDoc>)(base.EndInvoke("GetBidderSubmissionDocs", _args, result)));
                return _result;
            }

            /// <summary>
            /// prjDocSettingId is boxed as the second argument after the request item.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentIds(RequestItem requestItem, int prjDocSettingId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingId;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentIds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetDocumentIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The reply is a list of ItemSync, the element type shared by several id-listing
                // operations below, such as saved-search folder ids, CPI XML ids, 3D object ids,
                // sub-folder ids, revision searches and budget items.
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetDocumentIds", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call; the PDF content comes back in a FileResponse from the matching
            /// End method.
            /// </summary>
            public System.IAsyncResult BeginGetWTXReportAsPdf(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetWTXReportAsPdf", _args, callback, asyncState);
                return _result;
            }

            public FileResponse EndGetWTXReportAsPdf(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetWTXReportAsPdf", _args, result)));
                return _result;
            }

            /// <summary>
            /// docId is a long here, unlike the int ids used by several other operations, so it is
            /// boxed as a long in the array.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentPdfHtml(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = docId;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentPdfHtml", _args, callback, asyncState);
                return _result;
            }

            public string EndGetDocumentPdfHtml(System.IAsyncResult result) {
                object[] _args = new object[0];
                // Casts the reply to string; a null reply stays null and is returned as is.
                string _result = ((string)(base.EndInvoke("GetDocumentPdfHtml", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call whose End method returns a List of PrjEntity.
            /// </summary>
            public System.IAsyncResult BeginGetUserGroup(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetUserGroup", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<PrjEntity> EndGetUserGroup(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<PrjEntity> _result = ((System.Collections.Generic.List<PrjEntity>)(base.EndInvoke("GetUserGroup", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call whose End method returns a List of Distribution.
            /// </summary>
            public System.IAsyncResult BeginGetDistributionList(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetDistributionList", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<Distribution> EndGetDistributionList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Distribution> _result = ((System.Collections.Generic.List<Distribution>)(base.EndInvoke("GetDistributionList", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call; the file is returned in a FileResponse.
            /// </summary>
            public System.IAsyncResult BeginGetContactExcelFile(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetContactExcelFile", _args, callback, asyncState);
                return _result;
            }

            public FileResponse EndGetContactExcelFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetContactExcelFile", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call that returns ItemSync entries. GetSavedSearchFolders below takes
            /// its folder ids as a List of int.
            /// </summary>
            public System.IAsyncResult BeginGetSavedSearchFolderIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetSavedSearchFolderIds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetSavedSearchFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSavedSearchFolderIds", _args, result)));
                return _result;
            }

            /// <summary>
            /// folderIds is a List of int, while the document id lists above are List of long, so a
            /// caller cannot pass one kind of list where the other is expected.
            /// </summary>
            public System.IAsyncResult BeginGetSavedSearchFolders(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderIds;
                System.IAsyncResult _result = base.BeginInvoke("GetSavedSearchFolders", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<Folder> EndGetSavedSearchFolders(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Folder> _result = ((System.Collections.Generic.List<Folder>)(base.EndInvoke("GetSavedSearchFolders", _args, result)));
                return _result;
            }

            /// <summary>
            /// folderId is the only argument besides the request item, so _args has two slots.
            /// </summary>
            public System.IAsyncResult BeginGetSavedSearchExcelFile(RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderId;
                System.IAsyncResult _result = base.BeginInvoke("GetSavedSearchExcelFile", _args, callback, asyncState);
                return _result;
            }

            public FileResponse EndGetSavedSearchExcelFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetSavedSearchExcelFile", _args, result)));
                return _result;
            }

            /// <summary>
            /// Sends the folderId and receives a single long value rather than a list.
            /// </summary>
            public System.IAsyncResult BeginGetSavedSearchMaxTimestampOfDocs(RequestItem requestItem, int folderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderId;
                System.IAsyncResult _result = base.BeginInvoke("GetSavedSearchMaxTimestampOfDocs", _args, callback, asyncState);
                return _result;
            }

            public long EndGetSavedSearchMaxTimestampOfDocs(System.IAsyncResult result) {
                object[] _args = new object[0];
                // Unboxing to long needs the reply to be a boxed long. A null reply throws
                // NullReferenceException, and a boxed int throws InvalidCastException, because
                // unboxing does not convert between numeric types.
                long _result = ((long)(base.EndInvoke("GetSavedSearchMaxTimestampOfDocs", _args, result)));
                return _result;
            }

            /// <summary>
            /// revisionId and attachmentInfo fill slots 1 and 2, after the request item.
            /// </summary>
            public System.IAsyncResult BeginSaveRevisionMarkUp(RequestItem requestItem, int revisionId, AttachmentInfo attachmentInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = revisionId;
                _args[2] = attachmentInfo;
                System.IAsyncResult _result = base.BeginInvoke("SaveRevisionMarkUp", _args, callback, asyncState);
                return _result;
            }

            public bool EndSaveRevisionMarkUp(System.IAsyncResult result) {
                object[] _args = new object[0];
                // Unboxing to bool needs a boxed bool reply; a null reply throws
                // NullReferenceException instead of reading as false.
                bool _result = ((bool)(base.EndInvoke("SaveRevisionMarkUp", _args, result)));
                return _result;
            }

            /// <summary>
            /// Sends prjDocSettingId and chunkId, both int, as slots 1 and 2. Swapping them would
            /// still compile.
            /// </summary>
            public System.IAsyncResult BeginGetCpiXmlFile(RequestItem requestItem, int prjDocSettingId, int chunkId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = prjDocSettingId;
                _args[2] = chunkId;
                System.IAsyncResult _result = base.BeginInvoke("GetCpiXmlFile", _args, callback, asyncState);
                return _result;
            }

            public FileResponse EndGetCpiXmlFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetCpiXmlFile", _args, result)));
                return _result;
            }

            /// <summary>
            /// The dictionary is sent whole as one argument, and this method gives no meaning to
            /// its keys or values.
            /// </summary>
            public System.IAsyncResult BeginGetCpiXmlIds(RequestItem requestItem, System.Collections.Generic.Dictionary<int, int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingIds;
                System.IAsyncResult _result = base.BeginInvoke("GetCpiXmlIds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetCpiXmlIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetCpiXmlIds", _args, result)));
                return _result;
            }

            /// <summary>
            /// Unlike GetCpiXmlIds, the ids here are a plain List of int, and the reply is full
            /// CpiXml objects instead of ItemSync entries.
            /// </summary>
            public System.IAsyncResult BeginGetCpiXmls(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingIds;
                System.IAsyncResult _result = base.BeginInvoke("GetCpiXmls", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<CpiXml> EndGetCpiXmls(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CpiXml> _result = ((System.Collections.Generic.List<CpiXml>)(base.EndInvoke("GetCpiXmls", _args, result)));
                return _result;
            }

            /// <summary>
            /// Sends prjDocSettingId and returns ItemSync entries through EndGetObject3DIds.
            /// </summary>
            public System.IAsyncResult BeginGetObject3DIds(RequestItem requestItem, int prjDocSettingId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingId;
                System.IAsyncResult _result = base.BeginInvoke("GetObject3DIds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetObject3DIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetObject3DIds", _args, result)));
                return _result;
            }

            /// <summary>
            /// object3DIds goes in as a single argument; the reply list holds Object3D items.
            /// </summary>
            public System.IAsyncResult BeginGetObject3Ds(RequestItem requestItem, System.Collections.Generic.List<int> object3DIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = object3DIds;
                System.IAsyncResult _result = base.BeginInvoke("GetObject3Ds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<Object3D> EndGetObject3Ds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Object3D> _result = ((System.Collections.Generic.List<Object3D>)(base.EndInvoke("GetObject3Ds", _args, result)));
                return _result;
            }

            /// <summary>
            /// docIds is a List of int here, even though other operations identify documents with
            /// long ids.
            /// </summary>
            public System.IAsyncResult BeginGetCxRelatedDocuments(RequestItem requestItem, System.Collections.Generic.List<int> docIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = docIds;
                System.IAsyncResult _result = base.BeginInvoke("GetCxRelatedDocuments", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<CxRelatedDocument> EndGetCxRelatedDocuments(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxRelatedDocument> _result = ((System.Collections.Generic.List<CxRelatedDocument>)(base.EndInvoke("GetCxRelatedDocuments", _args, result)));
                return _result;
            }

            /// <summary>
            /// currentFolderId, batchNum and offset are three ints in slots 1 to 3. Because they
            /// share a type, placing batchNum where offset belongs would compile but ask the
            /// service for the wrong range.
            /// </summary>
            public System.IAsyncResult BeginGetSubFolderIds(RequestItem requestItem, int currentFolderId, int batchNum, int offset, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                _args[2] = batchNum;
                _args[3] = offset;
                System.IAsyncResult _result = base.BeginInvoke("GetSubFolderIds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetSubFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSubFolderIds", _args, result)));
                return _result;
            }

            /// <summary>
            /// searchString is sent as given; no trimming or null check happens before the call.
            /// </summary>
            public System.IAsyncResult BeginGetSearchRevisions(RequestItem requestItem, int folderId, string searchString, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = folderId;
                _args[2] = searchString;
                System.IAsyncResult _result = base.BeginInvoke("GetSearchRevisions", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetSearchRevisions(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSearchRevisions", _args, result)));
                return _result;
            }

            /// <summary>
            /// The Filter object is sent as the only argument after the request item.
            /// </summary>
            public System.IAsyncResult BeginGetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = filter;
                System.IAsyncResult _result = base.BeginInvoke("GetSearchRevisionIdsByFilter", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetSearchRevisionIdsByFilter(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSearchRevisionIdsByFilter", _args, result)));
                return _result;
            }

            /// <summary>
            /// BeginInvoke looks the operation up by this exact string, so it must match the
            /// contract's name character for character.
            /// </summary>
            public System.IAsyncResult BeginGetRevsionStatus(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetRevsionStatus", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<RevisionStatus> EndGetRevsionStatus(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<RevisionStatus> _result = ((System.Collections.Generic.List<RevisionStatus>)(base.EndInvoke("GetRevsionStatus", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call; its End method returns DocRevisionType items.
            /// </summary>
            public System.IAsyncResult BeginGetRevsionType(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetRevsionType", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<DocRevisionType> EndGetRevsionType(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<DocRevisionType> _result = ((System.Collections.Generic.List<DocRevisionType>)(base.EndInvoke("GetRevsionType", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call; its End method returns RevisionDiscipline items.
            /// </summary>
            public System.IAsyncResult BeginGetRevsionDiscipline(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetRevsionDiscipline", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<RevisionDiscipline> EndGetRevsionDiscipline(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<RevisionDiscipline> _result = ((System.Collections.Generic.List<RevisionDiscipline>)(base.EndInvoke("GetRevsionDiscipline", _args, result)));
                return _result;
            }

            /// <summary>
            /// Takes the same List of int argument as GetSavedSearchFolders, but calls a different
            /// operation; both return Folder lists.
            /// </summary>
            public System.IAsyncResult BeginGetFoldersWithCount(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderIds;
                System.IAsyncResult _result = base.BeginInvoke("GetFoldersWithCount", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<Folder> EndGetFoldersWithCount(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Folder> _result = ((System.Collections.Generic.List<Folder>)(base.EndInvoke("GetFoldersWithCount", _args, result)));
                return _result;
            }

            /// <summary>
            /// fileInfo carries the upload as one argument, so the whole UploadFileInfo object is
            /// sent in this one call.
            /// </summary>
            public System.IAsyncResult BeginUploadRevisionFile(RequestItem requestItem, int folderId, UploadFileInfo fileInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = folderId;
                _args[2] = fileInfo;
                System.IAsyncResult _result = base.BeginInvoke("UploadRevisionFile", _args, callback, asyncState);
                return _result;
            }

            public bool EndUploadRevisionFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                // The unboxed bool is the service's reply to the upload; a null reply throws here.
                bool _result = ((bool)(base.EndInvoke("UploadRevisionFile", _args, result)));
                return _result;
            }

            /// <summary>
            /// txInfo is the only argument after the request item; the reply is cast to
            /// CreateTxResponse.
            /// </summary>
            public System.IAsyncResult BeginCreateTx(RequestItem requestItem, TXInfo txInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = txInfo;
                System.IAsyncResult _result = base.BeginInvoke("CreateTx", _args, callback, asyncState);
                return _result;
            }

            public CreateTxResponse EndCreateTx(System.IAsyncResult result) {
                object[] _args = new object[0];
                CreateTxResponse _result = ((CreateTxResponse)(base.EndInvoke("CreateTx", _args, result)));
                return _result;
            }

            /// <summary>
            /// budgetDocIds is a List of long, which matches the long document ids used elsewhere
            /// in this class.
            /// </summary>
            public System.IAsyncResult BeginGetBudgetItemIds(RequestItem requestItem, System.Collections.Generic.List<long> budgetDocIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = budgetDocIds;
                System.IAsyncResult _result = base.BeginInvoke("GetBudgetItemIds", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ItemSync> EndGetBudgetItemIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetBudgetItemIds", _args, result)));
                return _result;
            }

            /// <summary>
            /// docId is boxed as a long, and the answer comes back as a bool from
            /// EndCheckIsFirstViewDoc.
            /// </summary>
            public System.IAsyncResult BeginCheckIsFirstViewDoc(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = docId;
                System.IAsyncResult _result = base.BeginInvoke("CheckIsFirstViewDoc", _args, callback, asyncState);
                return _result;
            }

            public bool EndCheckIsFirstViewDoc(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("CheckIsFirstViewDoc", _args, result)));
                return _result;
            }

            /// <summary>
            /// Sends the document id as a long and the attachment ids as a List of int, in that
            /// order.
            /// </summary>
            public System.IAsyncResult BeginDeleteAttachments(RequestItem requestItem, long docId, System.Collections.Generic.List<int> attachmentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = docId;
                _args[2] = attachmentIds;
                System.IAsyncResult _result = base.BeginInvoke("DeleteAttachments", _args, callback, asyncState);
                return _result;
            }

            public bool EndDeleteAttachments(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("DeleteAttachments", _args, result)));
                return _result;
            }

            /// <summary>
            /// linkList is a single string rather than a list, so any splitting of it into links is
            /// left to the service.
            /// </summary>
            public System.IAsyncResult BeginSaveRelatedDoc(RequestItem requestItem, long docId, string linkList, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = docId;
                _args[2] = linkList;
                System.IAsyncResult _result = base.BeginInvoke("SaveRelatedDoc", _args, callback, asyncState);
                return _result;
            }

            public bool EndSaveRelatedDoc(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SaveRelatedDoc", _args, result)));
                return _result;
            }

            /// <summary>
            /// Has the same argument shape as SaveRelatedDoc (request, docId, linkList), so only
            /// the operation string decides which action runs.
            /// </summary>
            public System.IAsyncResult BeginDeleteAssociations(RequestItem requestItem, long docId, string linkList, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = docId;
                _args[2] = linkList;
                System.IAsyncResult _result = base.BeginInvoke("DeleteAssociations", _args, callback, asyncState);
                return _result;
            }

            public bool EndDeleteAssociations(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("DeleteAssociations", _args, result)));
                return _result;
            }

            /// <summary>
            /// The only operation here that takes no RequestItem. The email and client type are the
            /// whole input, in slots 0 and 1.
            /// </summary>
            public System.IAsyncResult BeginForGotPassword(string email, ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = email;
                _args[1] = clientType;
                System.IAsyncResult _result = base.BeginInvoke("ForGotPassword", _args, callback, asyncState);
                return _result;
            }

            public bool EndForGotPassword(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("ForGotPassword", _args, result)));
                return _result;
            }

            /// <summary>
            /// includeRetired is boxed as a bool in slot 1.
            /// </summary>
            public System.IAsyncResult BeginGetControlSheets(RequestItem requestitem, bool includeRetired, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestitem;
                _args[1] = includeRetired;
                System.IAsyncResult _result = base.BeginInvoke("GetControlSheets", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ControlSheet> EndGetControlSheets(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ControlSheet> _result = ((System.Collections.Generic.List<ControlSheet>)(base.EndInvoke("GetControlSheets", _args, result)));
                return _result;
            }

            /// <summary>
            /// controlSheetId and includeRetired fill slots 1 and 2. GetControlSheetWage below uses
            /// the same shape.
            /// </summary>
            public System.IAsyncResult BeginGetControlSheetSalary(RequestItem requestitem, int controlSheetId, bool includeRetired, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestitem;
                _args[1] = controlSheetId;
                _args[2] = includeRetired;
                System.IAsyncResult _result = base.BeginInvoke("GetControlSheetSalary", _args, callback, asyncState);
                return _result;
            }

            public SalaryControlSheetDto EndGetControlSheetSalary(System.IAsyncResult result) {
                object[] _args = new object[0];
                SalaryControlSheetDto _result = ((SalaryControlSheetDto)(base.EndInvoke("GetControlSheetSalary", _args, result)));
                return _result;
            }

            /// <summary>
            /// Same argument layout as GetControlSheetSalary; the reply is cast to
            /// WageControlSheetDto instead.
            /// </summary>
            public System.IAsyncResult BeginGetControlSheetWage(RequestItem requestitem, int controlSheetId, bool includeRetired, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestitem;
                _args[1] = controlSheetId;
                _args[2] = includeRetired;
                System.IAsyncResult _result = base.BeginInvoke("GetControlSheetWage", _args, callback, asyncState);
                return _result;
            }

            public WageControlSheetDto EndGetControlSheetWage(System.IAsyncResult result) {
                object[] _args = new object[0];
                WageControlSheetDto _result = ((WageControlSheetDto)(base.EndInvoke("GetControlSheetWage", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call whose reply is a single DelayControlSheetDto rather than a list.
            /// </summary>
            public System.IAsyncResult BeginGetControlSheetDelay(RequestItem requestitem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestitem;
                System.IAsyncResult _result = base.BeginInvoke("GetControlSheetDelay", _args, callback, asyncState);
                return _result;
            }

            public DelayControlSheetDto EndGetControlSheetDelay(System.IAsyncResult result) {
                object[] _args = new object[0];
                DelayControlSheetDto _result = ((DelayControlSheetDto)(base.EndInvoke("GetControlSheetDelay", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call whose End method returns ControlSheetSnapshot items.
            /// </summary>
            public System.IAsyncResult BeginGetControlSheetSnapshots(RequestItem requestitem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestitem;
                System.IAsyncResult _result = base.BeginInvoke("GetControlSheetSnapshots", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<ControlSheetSnapshot> EndGetControlSheetSnapshots(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ControlSheetSnapshot> _result = ((System.Collections.Generic.List<ControlSheetSnapshot>)(base.EndInvoke("GetControlSheetSnapshots", _args, result)));
                return _result;
            }

            /// <summary>
            /// A request-only call whose End method returns a single ProfitPlanDto.
            /// </summary>
            public System.IAsyncResult BeginGetProfitPlan(RequestItem requestitem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestitem;
                System.IAsyncResult _result = base.BeginInvoke("GetProfitPlan", _args, callback, asyncState);
                return _result;
            }

            public ProfitPlanDto EndGetProfitPlan(System.IAsyncResult result) {
                object[] _args = new object[0];
                ProfitPlanDto _result = ((ProfitPlanDto)(base.EndInvoke("GetProfitPlan", _args, result)));
                return _result;
            }

            /// <summary>
            /// Six inputs go into slots 0 to 5. docCode and statusName are both strings, so
            /// swapping them would still compile but send each value to the wrong parameter.
            /// </summary>
            public System.IAsyncResult BeginSaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = requestItem;
                _args[1] = docId;
                _args[2] = docCode;
                _args[3] = statusName;
                _args[4] = userFieldList;
                // isAdded is boxed into the last slot, so it must remain at index 5 to line up
                // with the contract.
                _args[5] = isAdded;
                System.IAsyncResult _result = base.BeginInvoke("SaveUserFields", _args, callback, asyncState);
                return _result;
            }

            public bool EndSaveUserFields(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SaveUserFields", _args, result)));
                return _result;
            }

            /// <summary>
            /// Takes the same six arguments in the same order as SaveUserFields, so the operation
            /// string is the only difference between the two calls.
            /// </summary>
            public System.IAsyncResult BeginSaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = requestItem;
                _args[1] = docId;
                _args[2] = docCode;
                _args[3] = statusName;
                _args[4] = userFieldList;
                _args[5] = isAdded;
                System.IAsyncResult _result = base.BeginInvoke("SaveUserFieldsByUploadAttached", _args, callback, asyncState);
                return _result;
            }
        }
    }
}
