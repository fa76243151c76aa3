/*
 * Implements one part of the asynchronous channel for the ICXApi contract. Each Begin method puts
 * its arguments, in declared order, into an object array and passes the array with the operation
 * name to the inherited ChannelBase BeginInvoke, which sends the request and returns an
 * IAsyncResult. The matching End method passes that IAsyncResult, the same operation name and an
 * empty argument array to EndInvoke, then casts the returned object to the operation's result
 * type. No state is kept here beyond the channel held by the base class, so callers must pair
 * every Begin with the End of the same name. The operations cover document sync, attachment
 * transfer, document-id lookups of contracts, claims, budgets and certificates, project companies
 * and users, external users, and document settings.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;

    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        
        private partial class CXApiClientChannel : System.ServiceModel.ClientBase<ICXApi>.ChannelBase<ICXApi>, ICXApi {
            
            /// <summary>
            /// Completes a SyncNotifications call begun elsewhere in this class. The name string
            /// must match the one given to BeginInvoke exactly, because the base class finds the
            /// operation by that name. The empty array means the operation returns nothing through
            /// out or ref parameters. Any fault or communication error from the service comes out
            /// of this call, not out of the Begin call.
            /// </summary>
            public System.Collections.Generic.List<Notification> EndSyncNotifications(System.IAsyncResult result) {
                object[] _args = new object[0];
                // EndInvoke returns object, so the cast picks the result type. A reply of another
                // type would throw InvalidCastException, while a null reply passes through as a
                // null list.
                System.Collections.Generic.List<Notification> _result = ((System.Collections.Generic.List<Notification>)(base.EndInvoke("SyncNotifications", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts a document save with five positional arguments. Slots 0 to 4 must follow the
            /// parameter order of the SaveDocument operation, because ChannelBase maps the array by
            /// position, not by name. relatedDocIds and udpAttachmentIds are both strings, so
            /// swapping their slots would still compile and send, but each value would reach the
            /// other parameter.
            /// </summary>
            public System.IAsyncResult BeginSaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId, string udpAttachmentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = requestItem;
                _args[1] = document;
                _args[2] = relatedDocIds;
                _args[3] = splitFromDocId;
                _args[4] = udpAttachmentIds;
                // callback and asyncState are handed on unchanged. The callback runs once the
                // reply or failure arrives, and asyncState is exposed as AsyncState on the
                // returned IAsyncResult, so a caller can carry its own context into the callback.
                System.IAsyncResult _result = base.BeginInvoke("SaveDocument", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the DocumentSyncResponse for a save begun by BeginSaveDocument. The
            /// IAsyncResult passed in must be the one that Begin call returned.
            /// </summary>
            public DocumentSyncResponse EndSaveDocument(System.IAsyncResult result) {
                object[] _args = new object[0];
                DocumentSyncResponse _result = ((DocumentSyncResponse)(base.EndInvoke("SaveDocument", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes the same requestItem and document as BeginSaveDocument but none of the
            /// related-id, split or attachment arguments. The array therefore has exactly two
            /// slots, 0 and 1.
            /// </summary>
            public System.IAsyncResult BeginImportDocument(RequestItem requestItem, CxDocument document, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = document;
                System.IAsyncResult _result = base.BeginInvoke("ImportDocument", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Uses the same DocumentSyncResponse type as EndSaveDocument, so a caller can handle
            /// both replies the same way once the call completes.
            /// </summary>
            public DocumentSyncResponse EndImportDocument(System.IAsyncResult result) {
                object[] _args = new object[0];
                DocumentSyncResponse _result = ((DocumentSyncResponse)(base.EndInvoke("ImportDocument", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Requests one attachment by its int id, with isThumbnail in the third slot. Both
            /// value-type arguments are boxed into the object array before the send.
            /// </summary>
            public System.IAsyncResult BeginGetAttachmentFile(RequestItem requestItem, int attachmentId, bool isThumbnail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = attachmentId;
                _args[2] = isThumbnail;
                System.IAsyncResult _result = base.BeginInvoke("GetAttachmentFile", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a single FileResponse. The chunked variants further down reuse this reply
            /// type but also take a chunkId argument.
            /// </summary>
            public FileResponse EndGetAttachmentFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetAttachmentFile", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Three slots: requestItem, the AttachmentInfo payload, and the isIssuing flag at
            /// index 2.
            /// </summary>
            public System.IAsyncResult BeginSaveAttachment(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = attachmentInfo;
                _args[2] = isIssuing;
                System.IAsyncResult _result = base.BeginInvoke("SaveAttachment", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is unboxed to int. A null reply would throw NullReferenceException instead
            /// of yielding zero, because unboxing null to a value type fails.
            /// </summary>
            public int EndSaveAttachment(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SaveAttachment", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Extends BeginSaveAttachment with rowIndex and tableName in slots 3 and 4, so the
            /// array grows from three to five. For example, rowIndex 2 with tableName "Items" lands
            /// at _args[3] and _args[4], while the first three slots keep the same layout as the
            /// plain save.
            /// </summary>
            public System.IAsyncResult BeginSaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachmentInfo, bool isIssuing, int rowIndex, string tableName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = requestItem;
                _args[1] = attachmentInfo;
                _args[2] = isIssuing;
                _args[3] = rowIndex;
                _args[4] = tableName;
                System.IAsyncResult _result = base.BeginInvoke("SaveAttachmentWithUF", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Unlike EndSaveAttachment, which yields an int, this operation yields a bool. The
            /// same unboxing rule applies: the reply must be a boxed bool.
            /// </summary>
            public bool EndSaveAttachmentWithUF(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SaveAttachmentWithUF", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The document id here is a long, while attachment ids elsewhere in this class are
            /// int. The slot must keep that type so the value matches the contract parameter.
            /// </summary>
            public System.IAsyncResult BeginGetAttachmentIds(RequestItem requestItem, long documentId, bool excludeDBUPDocument, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = documentId;
                _args[2] = excludeDBUPDocument;
                System.IAsyncResult _result = base.BeginInvoke("GetAttachmentIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns ItemSync entries rather than full attachment records. The same ItemSync type
            /// comes back from the company, user and document-setting id listings further down.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetAttachmentIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAttachmentIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Two slots: requestItem and a GenericFilter, which is passed through as given. Any
            /// narrowing of the result is decided by the filter on the service side.
            /// </summary>
            public System.IAsyncResult BeginGetTimesheetItems(RequestItem requestItem, GenericFilter filter, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = filter;
                System.IAsyncResult _result = base.BeginInvoke("GetTimesheetItems", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The returned list is cast as a whole. A null reply becomes a null list, not an empty
            /// one.
            /// </summary>
            public System.Collections.Generic.List<TimesheetItem> EndGetTimesheetItems(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<TimesheetItem> _result = ((System.Collections.Generic.List<TimesheetItem>)(base.EndInvoke("GetTimesheetItems", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// First of eight lookups with the same shape: requestItem plus a List&lt;long&gt; of
            /// document ids in two slots, returning a typed list. Only the operation name and the
            /// result type differ between them, so each name string must match its own contract
            /// operation.
            /// </summary>
            public System.IAsyncResult BeginGetContracts(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetContracts", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;Contract&gt;. If the name string pointed to a different
            /// lookup, the element type would not match and the cast would throw.
            /// </summary>
            public System.Collections.Generic.List<Contract> EndGetContracts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Contract> _result = ((System.Collections.Generic.List<Contract>)(base.EndInvoke("GetContracts", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two-slot layout as BeginGetContracts, sent to the GetContractVariations
            /// operation.
            /// </summary>
            public System.IAsyncResult BeginGetContractVariations(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetContractVariations", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply must be a List&lt;ContractVariation&gt;. Any other list type fails the
            /// cast.
            /// </summary>
            public System.Collections.Generic.List<ContractVariation> EndGetContractVariations(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ContractVariation> _result = ((System.Collections.Generic.List<ContractVariation>)(base.EndInvoke("GetContractVariations", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same document-id lookup shape, sent to the GetClaims operation.
            /// </summary>
            public System.IAsyncResult BeginGetClaims(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetClaims", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the claims as List&lt;Claim&gt;, or null if the service replies with null.
            /// </summary>
            public System.Collections.Generic.List<Claim> EndGetClaims(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Claim> _result = ((System.Collections.Generic.List<Claim>)(base.EndInvoke("GetClaims", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Budget lookup. This and the next three calls use the same shape and differ only in
            /// operation name and result type.
            /// </summary>
            public System.IAsyncResult BeginGetBudgets(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetBudgets", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;Budget&gt;.
            /// </summary>
            public System.Collections.Generic.List<Budget> EndGetBudgets(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Budget> _result = ((System.Collections.Generic.List<Budget>)(base.EndInvoke("GetBudgets", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two-slot layout, sent to the GetBudgetVariations operation.
            /// </summary>
            public System.IAsyncResult BeginGetBudgetVariations(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetBudgetVariations", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;BudgetVariation&gt;.
            /// </summary>
            public System.Collections.Generic.List<BudgetVariation> EndGetBudgetVariations(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<BudgetVariation> _result = ((System.Collections.Generic.List<BudgetVariation>)(base.EndInvoke("GetBudgetVariations", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two-slot layout, sent to the GetBudgetTransfers operation.
            /// </summary>
            public System.IAsyncResult BeginGetBudgetTransfers(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetBudgetTransfers", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;BudgetTransfer&gt;.
            /// </summary>
            public System.Collections.Generic.List<BudgetTransfer> EndGetBudgetTransfers(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<BudgetTransfer> _result = ((System.Collections.Generic.List<BudgetTransfer>)(base.EndInvoke("GetBudgetTransfers", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two-slot layout, sent to the GetBudgetForecasts operation.
            /// </summary>
            public System.IAsyncResult BeginGetBudgetForecasts(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetBudgetForecasts", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;BudgetForecast&gt;.
            /// </summary>
            public System.Collections.Generic.List<BudgetForecast> EndGetBudgetForecasts(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<BudgetForecast> _result = ((System.Collections.Generic.List<BudgetForecast>)(base.EndInvoke("GetBudgetForecasts", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Last of the document-id lookups, sent to the GetPaymentCertificates operation.
            /// </summary>
            public System.IAsyncResult BeginGetPaymentCertificates(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("GetPaymentCertificates", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;PaymentCertificate&gt;.
            /// </summary>
            public System.Collections.Generic.List<PaymentCertificate> EndGetPaymentCertificates(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<PaymentCertificate> _result = ((System.Collections.Generic.List<PaymentCertificate>)(base.EndInvoke("GetPaymentCertificates", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// isIssue, isNew and wasClose sit in slots 2, 3 and 4 in that order. All three are
            /// bool, so swapping any two would still compile and send, but the service would read
            /// each flag as a different one.
            /// </summary>
            public System.IAsyncResult BeginSendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = requestItem;
                _args[1] = doc;
                _args[2] = isIssue;
                _args[3] = isNew;
                _args[4] = wasClose;
                System.IAsyncResult _result = base.BeginInvoke("SendDocNotification", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The bool reply is unboxed directly, so a null reply would throw
            /// NullReferenceException.
            /// </summary>
            public bool EndSendDocNotification(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("SendDocNotification", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// chunkId sits between attachmentId and isThumbnail. In BeginGetAttachmentFile,
            /// isThumbnail follows attachmentId directly, so the slot layouts of the two calls
            /// cannot be swapped even though they share a reply type.
            /// </summary>
            public System.IAsyncResult BeginGetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = attachmentId;
                _args[2] = chunkId;
                _args[3] = isThumbnail;
                System.IAsyncResult _result = base.BeginInvoke("GetAttachmentFileChunks", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns one FileResponse per call. Fetching several chunks takes one Begin/End pair
            /// per chunkId.
            /// </summary>
            public FileResponse EndGetAttachmentFileChunks(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetAttachmentFileChunks", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Six slots, with width and height at indices 4 and 5 after the chunked call's four.
            /// attachmentId, chunkId, width and height are all int, so only their slot order keeps
            /// them apart. For example, width 200 and height 100 become _args[4] = 200 and _args[5]
            /// = 100.
            /// </summary>
            public System.IAsyncResult BeginGetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[6];
                _args[0] = requestItem;
                _args[1] = attachmentId;
                _args[2] = chunkId;
                _args[3] = isThumbnail;
                _args[4] = width;
                _args[5] = height;
                System.IAsyncResult _result = base.BeginInvoke("GetAttachmentFileChunksWithSize", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply type matches the other chunked call, so callers can read the result the
            /// same way.
            /// </summary>
            public FileResponse EndGetAttachmentFileChunksWithSize(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetAttachmentFileChunksWithSize", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Batch form. A List&lt;int&gt; of attachment ids replaces the single id, and there is
            /// no chunkId, so the array has five slots. width and height sit at indices 3 and 4,
            /// one lower than in the chunked call.
            /// </summary>
            public System.IAsyncResult BeginGetAttachmentFiles(RequestItem requestItem, System.Collections.Generic.List<int> attachmentIds, bool isThumbnail, int width, int height, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = requestItem;
                _args[1] = attachmentIds;
                _args[2] = isThumbnail;
                _args[3] = width;
                _args[4] = height;
                System.IAsyncResult _result = base.BeginInvoke("GetAttachmentFiles", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// All files come back in one reply as a list of FileResponse. The whole list is cast
            /// at once.
            /// </summary>
            public System.Collections.Generic.List<FileResponse> EndGetAttachmentFiles(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<FileResponse> _result = ((System.Collections.Generic.List<FileResponse>)(base.EndInvoke("GetAttachmentFiles", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends one part of a CPI file upload. docSettingCode and fileName are strings in
            /// slots 1 and 2, content is the byte array in slot 3, and nReadSize, nPart and
            /// nPartsCount are ints in slots 4 to 6. Nothing in this method splits or reassembles
            /// data; it forwards exactly the bytes and counters it is given.
            /// </summary>
            public System.IAsyncResult BeginUploadCpiFile(RequestItem requestItem, string docSettingCode, string fileName, byte[] content, int nReadSize, int nPart, int nPartsCount, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[7];
                _args[0] = requestItem;
                _args[1] = docSettingCode;
                _args[2] = fileName;
                _args[3] = content;
                _args[4] = nReadSize;
                _args[5] = nPart;
                _args[6] = nPartsCount;
                System.IAsyncResult _result = base.BeginInvoke("UploadCpiFile", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The bool reply is unboxed, with the same null rule as the other bool-returning End
            /// methods.
            /// </summary>
            public bool EndUploadCpiFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("UploadCpiFile", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes only requestItem, so the array has a single slot.
            /// </summary>
            public System.IAsyncResult BeginGetCompanyRole(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetCompanyRole", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a Dictionary&lt;string, string&gt; rather than a list. A null reply gives a
            /// null dictionary.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> EndGetCompanyRole(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<string, string> _result = ((System.Collections.Generic.Dictionary<string, string>)(base.EndInvoke("GetCompanyRole", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// First of three company id listings (all, accessible, not accessible). All three take
            /// only requestItem, so only the operation name string tells them apart. A misspelt
            /// name fails at run time, not at compile time.
            /// </summary>
            public System.IAsyncResult BeginGetAllPrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetAllPrjCompanyIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns ItemSync entries, not full PrjCompany records. The full records come from
            /// GetPrjCompanies.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetAllPrjCompanyIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllPrjCompanyIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same single-slot shape as GetAllPrjCompanyIds, sent to GetPrjCompanyIds.
            /// </summary>
            public System.IAsyncResult BeginGetPrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjCompanyIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetPrjCompanyIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetPrjCompanyIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Third company id listing, sent to GetNotAccessiblePrjCompanyIds.
            /// </summary>
            public System.IAsyncResult BeginGetNotAccessiblePrjCompanyIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetNotAccessiblePrjCompanyIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetNotAccessiblePrjCompanyIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetNotAccessiblePrjCompanyIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Fetches full company records for a List&lt;int&gt; of ids in slot 1. The id listings
            /// return ItemSync entries, so any conversion to int ids happens outside this class.
            /// </summary>
            public System.IAsyncResult BeginGetPrjCompanies(RequestItem requestItem, System.Collections.Generic.List<int> prjCompanyIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjCompanyIds;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjCompanies", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;PrjCompany&gt;.
            /// </summary>
            public System.Collections.Generic.List<PrjCompany> EndGetPrjCompanies(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<PrjCompany> _result = ((System.Collections.Generic.List<PrjCompany>)(base.EndInvoke("GetPrjCompanies", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends one PrjCompany to be created. The outcome comes back as a Response from the
            /// End call, not as an exception from Begin.
            /// </summary>
            public System.IAsyncResult BeginCreatePrjCompany(RequestItem requestItem, PrjCompany prjCompany, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjCompany;
                System.IAsyncResult _result = base.BeginInvoke("CreatePrjCompany", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a Response object. Success or failure details are carried inside it, beyond
            /// any fault raised by EndInvoke.
            /// </summary>
            public Response EndCreatePrjCompany(System.IAsyncResult result) {
                object[] _args = new object[0];
                Response _result = ((Response)(base.EndInvoke("CreatePrjCompany", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The user id listings follow the same three-way pattern as the company listings, each
            /// taking only requestItem.
            /// </summary>
            public System.IAsyncResult BeginGetAllPrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetAllPrjUserIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetAllPrjUserIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllPrjUserIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same single-slot shape, sent to GetPrjUserIds.
            /// </summary>
            public System.IAsyncResult BeginGetPrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjUserIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetPrjUserIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetPrjUserIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Third user id listing, sent to GetNotAccessiblePrjUserIds.
            /// </summary>
            public System.IAsyncResult BeginGetNotAccessiblePrjUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetNotAccessiblePrjUserIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetNotAccessiblePrjUserIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetNotAccessiblePrjUserIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Fetches full user records for a List&lt;int&gt; of ids, mirroring GetPrjCompanies.
            /// </summary>
            public System.IAsyncResult BeginGetPrjUsers(RequestItem requestItem, System.Collections.Generic.List<int> prjUserIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjUserIds;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjUsers", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;PrjUser&gt;.
            /// </summary>
            public System.Collections.Generic.List<PrjUser> EndGetPrjUsers(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<PrjUser> _result = ((System.Collections.Generic.List<PrjUser>)(base.EndInvoke("GetPrjUsers", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends one PrjUser to be created. The layout mirrors CreatePrjCompany, with two
            /// slots.
            /// </summary>
            public System.IAsyncResult BeginCreatePrjUser(RequestItem requestItem, PrjUser prjUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjUser;
                System.IAsyncResult _result = base.BeginInvoke("CreatePrjUser", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a Response, the same reply type as the company create.
            /// </summary>
            public Response EndCreatePrjUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                Response _result = ((Response)(base.EndInvoke("CreatePrjUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends one ExternalUser to be created, with the same two-slot layout as the other
            /// create calls.
            /// </summary>
            public System.IAsyncResult BeginCreateExternalUser(RequestItem requestItem, ExternalUser externalUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = externalUser;
                System.IAsyncResult _result = base.BeginInvoke("CreateExternalUser", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a Response, the same reply type as the other create calls.
            /// </summary>
            public Response EndCreateExternalUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                Response _result = ((Response)(base.EndInvoke("CreateExternalUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Looks up external user ids by a List&lt;string&gt; of codes rather than by numeric
            /// ids. The codes go in slot 1.
            /// </summary>
            public System.IAsyncResult BeginGetExternalUserIdsByCodes(RequestItem requestItem, System.Collections.Generic.List<string> userCodes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = userCodes;
                System.IAsyncResult _result = base.BeginInvoke("GetExternalUserIdsByCodes", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns ItemSync entries for the codes sent. Nothing here checks that every code was
            /// matched.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetExternalUserIdsByCodes(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetExternalUserIdsByCodes", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Lists external user ids with only requestItem, in a single slot.
            /// </summary>
            public System.IAsyncResult BeginGetExternalUserIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetExternalUserIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetExternalUserIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetExternalUserIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Fetches full ExternalUser records for a List&lt;int&gt; of ids.
            /// </summary>
            public System.IAsyncResult BeginGetExternalUsers(RequestItem requestItem, System.Collections.Generic.List<int> userIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = userIds;
                System.IAsyncResult _result = base.BeginInvoke("GetExternalUsers", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ExternalUser&gt;.
            /// </summary>
            public System.Collections.Generic.List<ExternalUser> EndGetExternalUsers(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ExternalUser> _result = ((System.Collections.Generic.List<ExternalUser>)(base.EndInvoke("GetExternalUsers", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Document-setting id listings add currentFolderId as an int in slot 1, unlike the
            /// company and user listings, which take only requestItem.
            /// </summary>
            public System.IAsyncResult BeginGetAllPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetAllPrjDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetAllPrjDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllPrjDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The Supported variant adds a List&lt;string&gt; of docTypes in slot 2, so the array
            /// grows to three slots. The plain variant above has two.
            /// </summary>
            public System.IAsyncResult BeginGetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                _args[2] = docTypes;
                System.IAsyncResult _result = base.BeginInvoke("GetAllSupportedPrjDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetAllSupportedPrjDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllSupportedPrjDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two-slot layout as GetAllPrjDocSettingIds, sent to GetPrjDocSettingIds.
            /// </summary>
            public System.IAsyncResult BeginGetPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetPrjDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetPrjDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Three slots: requestItem, currentFolderId, then the docTypes list.
            /// </summary>
            public System.IAsyncResult BeginGetSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                _args[2] = docTypes;
                System.IAsyncResult _result = base.BeginInvoke("GetSupportedPrjDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetSupportedPrjDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSupportedPrjDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Two-slot folder-scoped listing, sent to GetNotAccessiblePrjDocSettingIds.
            /// </summary>
            public System.IAsyncResult BeginGetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetNotAccessiblePrjDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetNotAccessiblePrjDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetNotAccessiblePrjDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Combines the not-accessible listing with the docTypes list in slot 2, for three
            /// slots in all.
            /// </summary>
            public System.IAsyncResult BeginGetSupportedNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId, System.Collections.Generic.List<string> docTypes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                _args[2] = docTypes;
                System.IAsyncResult _result = base.BeginInvoke("GetSupportedNotAccessiblePrjDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;ItemSync&gt;.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetSupportedNotAccessiblePrjDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSupportedNotAccessiblePrjDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Fetches full document settings for a List&lt;int&gt; of ids, mirroring the company
            /// and user record fetches.
            /// </summary>
            public System.IAsyncResult BeginGetPrjDocSettings(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingIds;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjDocSettings", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;PrjDocSetting&gt;.
            /// </summary>
            public System.Collections.Generic.List<PrjDocSetting> EndGetPrjDocSettings(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<PrjDocSetting> _result = ((System.Collections.Generic.List<PrjDocSetting>)(base.EndInvoke("GetPrjDocSettings", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Looks up a single setting by its string code. The End call returns one
            /// PrjDocSetting, not a list.
            /// </summary>
            public System.IAsyncResult BeginGetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingCode;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjDocSettingByCode", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns a single PrjDocSetting. A null reply yields null, since the cast to a
            /// reference type lets null through.
            /// </summary>
            public PrjDocSetting EndGetPrjDocSettingByCode(System.IAsyncResult result) {
                object[] _args = new object[0];
                PrjDocSetting _result = ((PrjDocSetting)(base.EndInvoke("GetPrjDocSettingByCode", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Batch form of the code lookup: a List&lt;string&gt; of codes in slot 1.
            /// </summary>
            public System.IAsyncResult BeginGetPrjDocSettingsByCodes(RequestItem requestItem, System.Collections.Generic.List<string> prjDocSettingCodes, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingCodes;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjDocSettingsByCodes", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Casts the reply to List&lt;PrjDocSetting&gt;.
            /// </summary>
            public System.Collections.Generic.List<PrjDocSetting> EndGetPrjDocSettingsByCodes(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<PrjDocSetting> _result = ((System.Collections.Generic.List<PrjDocSetting>)(base.EndInvoke("GetPrjDocSettingsByCodes", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes only requestItem, so a single-slot array is sent to the GetPrjRoles operation.
            /// </summary>
            public System.IAsyncResult BeginGetPrjRoles(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetPrjRoles", _args, callback, asyncState);
                return _result;
            }
        }
    }
}
