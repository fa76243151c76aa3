/*
 * Implements the client side of the ICXApi service contract with the asynchronous Begin/End
 * pattern that WCF's ClientBase.ChannelBase provides. Each Begin method packs its parameters into
 * an object array, in the contract's order, and passes that array with the operation name to
 * BeginInvoke. It returns the IAsyncResult that the caller must later hand to the matching End
 * method. Each End method calls EndInvoke with the same operation name and an empty argument
 * array, then casts the returned object to the operation's reply type. No state is kept here
 * beyond what the base channel holds, so the only ordering rule is that every End call receives
 * the IAsyncResult from the Begin call of the same operation.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    using System;

    public partial class CXApiClient : System.ServiceModel.ClientBase<LORDAVIO.Client.Connector.CXApi.ICXApi>, LORDAVIO.Client.Connector.CXApi.ISynchronisationService {

        private partial class CXApiClientChannel : System.ServiceModel.ClientBase<ICXApi>.ChannelBase<ICXApi>, ICXApi {
            /// <summary>
            /// Completes a SaveUserFieldsByUploadAttached call. The name string must match the one
            /// its Begin call used, because EndInvoke looks the operation up by that string. The
            /// reply object is unboxed straight to int, so a reply that is not a boxed int throws
            /// at the cast instead of returning a default.
            /// </summary>
            public int EndSaveUserFieldsByUploadAttached(System.IAsyncResult result) {
                // Empty because EndInvoke writes only out and ref parameters into this array, and
                // the operation has none. An operation that gained an out parameter would need a
                // slot here, and its value read back after the call.
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SaveUserFieldsByUploadAttached", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Starts GetPlanSetting with only the request item. The callback runs when the reply
            /// arrives, and asyncState comes back unchanged through the returned IAsyncResult's
            /// AsyncState. That IAsyncResult is the only link to the pending call and must reach
            /// EndGetPlanSetting.
            /// </summary>
            public System.IAsyncResult BeginGetPlanSetting(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                // The array length must equal the operation's parameter count, because BeginInvoke
                // maps array slots to message parts by position.
                object[] _args = new object[1];
                _args[0] = requestItem;
                // This string is the contract operation name, not the C# method name, and
                // BeginInvoke resolves the operation from it. A name that is not in ICXApi makes
                // the call fail before anything is sent.
                System.IAsyncResult _result = base.BeginInvoke("GetPlanSetting", _args, callback, asyncState);
                return _result;
            }
            
            public PlanSetting EndGetPlanSetting(System.IAsyncResult result) {
                object[] _args = new object[0];
                // Casting to a reference type turns a null reply into a null PlanSetting rather
                // than an exception, so the caller gets null when the service returns nothing.
                PlanSetting _result = ((PlanSetting)(base.EndInvoke("GetPlanSetting", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item; whatever narrows the result to accessible plans is
            /// decided on the service side from that item.
            /// </summary>
            public System.IAsyncResult BeginGetAccessiblePlanIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetAccessiblePlanIds", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a List&lt;ItemSync&gt;, the same element type that every id-listing
            /// operation in this class returns, so these lists can be handled by shared code.
            /// </summary>
            public System.Collections.Generic.List<ItemSync> EndGetAccessiblePlanIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAccessiblePlanIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same argument shape and reply type as GetAccessiblePlanIds. Only the operation
            /// string in BeginInvoke and EndInvoke tells the two apart, so copying one method to
            /// make another means changing the name in both places.
            /// </summary>
            public System.IAsyncResult BeginGetAllPlanIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetAllPlanIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetAllPlanIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllPlanIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// planIds goes in slot 1 after the request item, matching the contract's parameter
            /// order. Putting the values in the wrong slots would send each one to the wrong
            /// message part.
            /// </summary>
            public System.IAsyncResult BeginGetRevisionPlans(RequestItem requestItem, System.Collections.Generic.List<int> planIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = planIds;
                System.IAsyncResult _result = base.BeginInvoke("GetRevisionPlans", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Turns plan ids into full RevisionPlan objects. A null reply becomes a null list, not
            /// an empty one.
            /// </summary>
            public System.Collections.Generic.List<RevisionPlan> EndGetRevisionPlans(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<RevisionPlan> _result = ((System.Collections.Generic.List<RevisionPlan>)(base.EndInvoke("GetRevisionPlans", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Worked layout: documentId 42 and revisionId 7 give _args = { requestItem, (long)42,
            /// (int)7, locations }. The boxed values keep their long and int types. Because
            /// locations is a Dictionary, each double key appears at most once in what is sent.
            /// </summary>
            public System.IAsyncResult BeginAddPinOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.Dictionary<double, double> locations, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = documentId;
                _args[2] = revisionId;
                _args[3] = locations;
                System.IAsyncResult _result = base.BeginInvoke("AddPinOnRevisionPlan", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Unboxes the reply to bool. A reply that is not a boxed bool throws here instead of
            /// reading as false.
            /// </summary>
            public bool EndAddPinOnRevisionPlan(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddPinOnRevisionPlan", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Asks for locations on one revision, identified only by the int revisionId. No
            /// document id is sent, unlike AddPinOnRevisionPlan.
            /// </summary>
            public System.IAsyncResult BeginGetLocationOnRevisionPlan(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = revisionId;
                System.IAsyncResult _result = base.BeginInvoke("GetLocationOnRevisionPlan", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply maps a long key to the same Dictionary&lt;double, double&gt; type that
            /// AddPinOnRevisionPlan sends as locations, so one revision's reply can hold several
            /// such dictionaries, one per key.
            /// </summary>
            public System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, double>> EndGetLocationOnRevisionPlan(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, double>> _result = ((System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, double>>)(base.EndInvoke("GetLocationOnRevisionPlan", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes a List&lt;int&gt; of revision ids and returns full Revision objects.
            /// </summary>
            public System.IAsyncResult BeginGetPlanRevisions(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = revisionIds;
                System.IAsyncResult _result = base.BeginInvoke("GetPlanRevisions", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<Revision> EndGetPlanRevisions(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Revision> _result = ((System.Collections.Generic.List<Revision>)(base.EndInvoke("GetPlanRevisions", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item and returns ItemSync entries, whereas GetPlanRevisions
            /// takes explicit int ids and returns full Revision objects.
            /// </summary>
            public System.IAsyncResult BeginGetPlanRevisionIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetPlanRevisionIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetPlanRevisionIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetPlanRevisionIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Three slots. folderIds and revisionIds are both List&lt;int&gt;, so the compiler
            /// cannot catch them being swapped at the call site, and the slot order here must stay
            /// aligned with the contract.
            /// </summary>
            public System.IAsyncResult BeginGetLatestAccessibleRevisionIds(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = folderIds;
                _args[2] = revisionIds;
                System.IAsyncResult _result = base.BeginInvoke("GetLatestAccessibleRevisionIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetLatestAccessibleRevisionIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetLatestAccessibleRevisionIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Like AddPinOnRevisionPlan, but slot 3 carries a List&lt;CxAnnotation&gt; instead of
            /// a location dictionary. The long documentId and int revisionId keep slots 1 and 2.
            /// </summary>
            public System.IAsyncResult BeginAddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = documentId;
                _args[2] = revisionId;
                _args[3] = annotations;
                System.IAsyncResult _result = base.BeginInvoke("AddAnnotationOnRevisionPlan", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Unboxes the reply to bool, and throws if the reply is not a boxed bool.
            /// </summary>
            public bool EndAddAnnotationOnRevisionPlan(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddAnnotationOnRevisionPlan", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Reads annotations for one revision by its int id. It has the same argument shape as
            /// GetAnnotationOnRevision, and only the operation name differs.
            /// </summary>
            public System.IAsyncResult BeginGetAnnotationOnRevisionPlan(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = revisionId;
                System.IAsyncResult _result = base.BeginInvoke("GetAnnotationOnRevisionPlan", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the same List&lt;CxAnnotation&gt; type that AddAnnotationOnRevisionPlan
            /// sends, so a list read here can be passed back to that operation.
            /// </summary>
            public System.Collections.Generic.List<CxAnnotation> EndGetAnnotationOnRevisionPlan(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxAnnotation> _result = ((System.Collections.Generic.List<CxAnnotation>)(base.EndInvoke("GetAnnotationOnRevisionPlan", _args, result)));
                return _result;
            }

            /// <summary>
            /// Unlike AddAnnotationOnRevisionPlan, this sends no document id, so the array has
            /// three slots and the annotations move to slot 2.
            /// </summary>
            public System.IAsyncResult BeginAddAnnotationOnRevision(RequestItem requestItem, int revisionId, System.Collections.Generic.List<CxAnnotation> annotations, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = requestItem;
                _args[1] = revisionId;
                _args[2] = annotations;
                System.IAsyncResult _result = base.BeginInvoke("AddAnnotationOnRevision", _args, callback, asyncState);
                return _result;
            }

            /// <summary>
            /// Unboxes the reply to bool. The operation string must be "AddAnnotationOnRevision"
            /// and not the longer plan variant, or EndInvoke resolves the wrong operation.
            /// </summary>
            public bool EndAddAnnotationOnRevision(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("AddAnnotationOnRevision", _args, result)));
                return _result;
            }

            /// <summary>
            /// The same two slots as GetAnnotationOnRevisionPlan, requestItem and an int
            /// revisionId, sent under a different operation name.
            /// </summary>
            public System.IAsyncResult BeginGetAnnotationOnRevision(RequestItem requestItem, int revisionId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = revisionId;
                System.IAsyncResult _result = base.BeginInvoke("GetAnnotationOnRevision", _args, callback, asyncState);
                return _result;
            }

            public System.Collections.Generic.List<CxAnnotation> EndGetAnnotationOnRevision(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxAnnotation> _result = ((System.Collections.Generic.List<CxAnnotation>)(base.EndInvoke("GetAnnotationOnRevision", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item and returns ItemSync entries.
            /// </summary>
            public System.IAsyncResult BeginGetRecentCreatedDocumentDocSettingIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetRecentCreatedDocumentDocSettingIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetRecentCreatedDocumentDocSettingIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetRecentCreatedDocumentDocSettingIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The plural form takes a List&lt;int&gt; of revision ids in slot 1 and returns all
            /// matching annotations in one flat list.
            /// </summary>
            public System.IAsyncResult BeginGetAnnotationOnRevisions(RequestItem requestItem, System.Collections.Generic.List<int> revisionIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = revisionIds;
                System.IAsyncResult _result = base.BeginInvoke("GetAnnotationOnRevisions", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<CxAnnotation> EndGetAnnotationOnRevisions(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxAnnotation> _result = ((System.Collections.Generic.List<CxAnnotation>)(base.EndInvoke("GetAnnotationOnRevisions", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Revisions maps int keys to long values. Being a Dictionary, it cannot carry the same
            /// int key twice, so each key is sent with exactly one long. The capitalised parameter
            /// name does not affect the message, which is mapped by position.
            /// </summary>
            public System.IAsyncResult BeginGetAnnotations(RequestItem requestItem, System.Collections.Generic.Dictionary<int, long> Revisions, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = Revisions;
                System.IAsyncResult _result = base.BeginInvoke("GetAnnotations", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// All annotations for every entry in the Revisions map come back in one flat
            /// List&lt;CxAnnotation&gt;.
            /// </summary>
            public System.Collections.Generic.List<CxAnnotation> EndGetAnnotations(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxAnnotation> _result = ((System.Collections.Generic.List<CxAnnotation>)(base.EndInvoke("GetAnnotations", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item and returns ItemSync entries.
            /// </summary>
            public System.IAsyncResult BeginGetAllPinRevisionIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetAllPinRevisionIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetAllPinRevisionIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllPinRevisionIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same shape as GetRecentCreatedDocumentDocSettingIds; only the operation name
            /// differs.
            /// </summary>
            public System.IAsyncResult BeginGetRecentCreatedDocumentIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetRecentCreatedDocumentIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetRecentCreatedDocumentIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetRecentCreatedDocumentIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Lists form layouts as ItemSync entries. GetFormLayoutsByIds then takes int ids to
            /// return full FormLayout objects.
            /// </summary>
            public System.IAsyncResult BeginGetFormLayoutIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetFormLayoutIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetFormLayoutIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetFormLayoutIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// prjDocSettingIds, a List&lt;int&gt;, goes in slot 1, and the reply carries the
            /// FormLayout objects.
            /// </summary>
            public System.IAsyncResult BeginGetFormLayoutsByIds(RequestItem requestItem, System.Collections.Generic.List<int> prjDocSettingIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = prjDocSettingIds;
                System.IAsyncResult _result = base.BeginInvoke("GetFormLayoutsByIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<FormLayout> EndGetFormLayoutsByIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<FormLayout> _result = ((System.Collections.Generic.List<FormLayout>)(base.EndInvoke("GetFormLayoutsByIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// globaUserId is an int placed in slot 1 after the request item.
            /// </summary>
            public System.IAsyncResult BeginGetUserSignature(RequestItem requestItem, int globaUserId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = globaUserId;
                System.IAsyncResult _result = base.BeginInvoke("GetUserSignature", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// The reply is a list of UserSignature objects, so one user id can yield several
            /// entries.
            /// </summary>
            public System.Collections.Generic.List<UserSignature> EndGetUserSignature(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<UserSignature> _result = ((System.Collections.Generic.List<UserSignature>)(base.EndInvoke("GetUserSignature", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes an int signatureId and returns its content as a FileResponse. A null reply
            /// gives a null FileResponse.
            /// </summary>
            public System.IAsyncResult BeginGetSignatureFile(RequestItem requestItem, int signatureId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = signatureId;
                System.IAsyncResult _result = base.BeginInvoke("GetSignatureFile", _args, callback, asyncState);
                return _result;
            }
            
            public FileResponse EndGetSignatureFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                FileResponse _result = ((FileResponse)(base.EndInvoke("GetSignatureFile", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Four slots: requestItem, the int globalUserId, the SignatureFormatType enum boxed as
            /// its enum type, and the AttachmentInfo describing the file.
            /// </summary>
            public System.IAsyncResult BeginSaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureType,  AttachmentInfo fileInfo, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = globalUserId;
                _args[2] = signatureType;
                _args[3] = fileInfo;
                System.IAsyncResult _result = base.BeginInvoke("SaveSignatureFile", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Unboxes the reply to int, and throws if the reply is not a boxed int.
            /// </summary>
            public int EndSaveSignatureFile(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SaveSignatureFile", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item and returns ItemSync entries.
            /// </summary>
            public System.IAsyncResult BeginGetSavedSearchIds(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetSavedSearchIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetSavedSearchIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetSavedSearchIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Saved search ids are long, unlike the int plan, revision and folder ids elsewhere in
            /// this class. The argument must be a List&lt;long&gt;.
            /// </summary>
            public System.IAsyncResult BeginGetSavedSearchByIds(RequestItem requestItem, System.Collections.Generic.List<long> savedSearchIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = savedSearchIds;
                System.IAsyncResult _result = base.BeginInvoke("GetSavedSearchByIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<SavedSearch> EndGetSavedSearchByIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<SavedSearch> _result = ((System.Collections.Generic.List<SavedSearch>)(base.EndInvoke("GetSavedSearchByIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Takes no service parameters, so even the Begin argument array is empty. The
            /// operation is still identified only by its name string.
            /// </summary>
            public System.IAsyncResult BeginTestException(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("TestException", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// There is no reply value, but EndInvoke must still be called. It completes the call
            /// and throws any error the call produced, which would otherwise go unobserved.
            /// </summary>
            public void EndTestException(System.IAsyncResult result) {
                object[] _args = new object[0];
                base.EndInvoke("TestException", _args, result);
            }
            
            /// <summary>
            /// Like TestException, this sends no request item, so it can be called before any login
            /// has produced one.
            /// </summary>
            public System.IAsyncResult BeginTestIsOnline(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("TestIsOnline", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Unboxes the reply to bool. An error in the call is thrown by EndInvoke rather than
            /// reported as false.
            /// </summary>
            public bool EndTestIsOnline(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("TestIsOnline", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The login operations take credentials directly instead of a RequestItem. Here five
            /// slots carry projectName, userCode, password, prjCompanyCode and the ApiClientType
            /// enum, in that order.
            /// </summary>
            public System.IAsyncResult BeginLoginAsSenior(string projectName, string userCode, string password, string prjCompanyCode, ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = projectName;
                _args[1] = userCode;
                _args[2] = password;
                _args[3] = prjCompanyCode;
                _args[4] = clientType;
                System.IAsyncResult _result = base.BeginInvoke("LoginAsSenior", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the LoginResponse object; a null reply gives null.
            /// </summary>
            public LoginResponse EndLoginAsSenior(System.IAsyncResult result) {
                object[] _args = new object[0];
                LoginResponse _result = ((LoginResponse)(base.EndInvoke("LoginAsSenior", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same leading slots as LoginAsSenior, but without prjCompanyCode. clientType
            /// therefore moves from slot 4 to slot 3, and the array shrinks to four.
            /// </summary>
            public System.IAsyncResult BeginLoginUser(string projectName, string userCode, string password, ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = projectName;
                _args[1] = userCode;
                _args[2] = password;
                _args[3] = clientType;
                System.IAsyncResult _result = base.BeginInvoke("LoginUser", _args, callback, asyncState);
                return _result;
            }
            
            public LoginResponse EndLoginUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                LoginResponse _result = ((LoginResponse)(base.EndInvoke("LoginUser", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Email and password replace the project name and user code, leaving three slots with
            /// clientType last.
            /// </summary>
            public System.IAsyncResult BeginLoginUserByEmail(string email, string password, ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = email;
                _args[1] = password;
                _args[2] = clientType;
                System.IAsyncResult _result = base.BeginInvoke("LoginUserByEmail", _args, callback, asyncState);
                return _result;
            }
            
            public LoginResponse EndLoginUserByEmail(System.IAsyncResult result) {
                object[] _args = new object[0];
                LoginResponse _result = ((LoginResponse)(base.EndInvoke("LoginUserByEmail", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Extends LoginUserByEmail with the boxed bool includeUserList in slot 3 and
            /// projectName in slot 4. Here the project name comes last, while in LoginUser it comes
            /// first.
            /// </summary>
            public System.IAsyncResult BeginLoginUserByEmailToProject(string email, string password, ApiClientType clientType, bool includeUserList, string projectName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = email;
                _args[1] = password;
                _args[2] = clientType;
                _args[3] = includeUserList;
                _args[4] = projectName;
                System.IAsyncResult _result = base.BeginInvoke("LoginUserByEmailToProject", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Uses the same LoginResponse reply type as the other login operations.
            /// </summary>
            public LoginResponse EndLoginUserByEmailToProject(System.IAsyncResult result) {
                object[] _args = new object[0];
                LoginResponse _result = ((LoginResponse)(base.EndInvoke("LoginUserByEmailToProject", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Only the ApiClientType is sent. Nothing else in this argument array identifies the
            /// user.
            /// </summary>
            public System.IAsyncResult BeginLoginUserByToken(ApiClientType clientType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = clientType;
                System.IAsyncResult _result = base.BeginInvoke("LoginUserByToken", _args, callback, asyncState);
                return _result;
            }
            
            /// <summary>
            /// Returns the LoginResponse; EndInvoke throws any error the call produced.
            /// </summary>
            public LoginResponse EndLoginUserByToken(System.IAsyncResult result) {
                object[] _args = new object[0];
                LoginResponse _result = ((LoginResponse)(base.EndInvoke("LoginUserByToken", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// folderIds is a List&lt;int&gt; in slot 1, and the reply is full Folder objects
            /// rather than ItemSync entries.
            /// </summary>
            public System.IAsyncResult BeginGetFolders(RequestItem requestItem, System.Collections.Generic.List<int> folderIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = folderIds;
                System.IAsyncResult _result = base.BeginInvoke("GetFolders", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<Folder> EndGetFolders(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Folder> _result = ((System.Collections.Generic.List<Folder>)(base.EndInvoke("GetFolders", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item and returns full Folder objects.
            /// </summary>
            public System.IAsyncResult BeginGetUnaccessableFolderByAccessableRegDoc(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetUnaccessableFolderByAccessableRegDoc", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<Folder> EndGetUnaccessableFolderByAccessableRegDoc(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Folder> _result = ((System.Collections.Generic.List<Folder>)(base.EndInvoke("GetUnaccessableFolderByAccessableRegDoc", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// currentFolderId is an int in slot 1. This operation and the three below it share
            /// this exact argument shape and reply type, so only their operation names keep them
            /// apart.
            /// </summary>
            public System.IAsyncResult BeginGetAllFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetAllFolderIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetAllFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetAllFolderIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two slots as GetAllFolderIds, sent under the operation name
            /// GetPublicationSpaceFolderIds.
            /// </summary>
            public System.IAsyncResult BeginGetPublicationSpaceFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetPublicationSpaceFolderIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetPublicationSpaceFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetPublicationSpaceFolderIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two slots as GetAllFolderIds, sent under the operation name GetFolderIds.
            /// </summary>
            public System.IAsyncResult BeginGetFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetFolderIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetFolderIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same two slots again, with the reply listing folders as ItemSync entries under the
            /// operation name GetNotAccessibleFolderIds.
            /// </summary>
            public System.IAsyncResult BeginGetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = currentFolderId;
                System.IAsyncResult _result = base.BeginInvoke("GetNotAccessibleFolderIds", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetNotAccessibleFolderIds(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetNotAccessibleFolderIds", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// A single Filter object in slot 1 carries all the selection criteria, and the reply
            /// lists matching documents as ItemSync entries.
            /// </summary>
            public System.IAsyncResult BeginGetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = filter;
                System.IAsyncResult _result = base.BeginInvoke("GetFilteredDocumentIdsForDownloading", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<ItemSync> EndGetFilteredDocumentIdsForDownloading(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<ItemSync> _result = ((System.Collections.Generic.List<ItemSync>)(base.EndInvoke("GetFilteredDocumentIdsForDownloading", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Document ids are long; docId is boxed as long in slot 1. The reply is one
            /// CxDocument, or null if the service returns none.
            /// </summary>
            public System.IAsyncResult BeginGetDocument(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = docId;
                System.IAsyncResult _result = base.BeginInvoke("GetDocument", _args, callback, asyncState);
                return _result;
            }
            
            public CxDocument EndGetDocument(System.IAsyncResult result) {
                object[] _args = new object[0];
                CxDocument _result = ((CxDocument)(base.EndInvoke("GetDocument", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Same arguments as GetDocument, but the reply is a list of CxDocumentLog entries for
            /// that document.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentLogs(RequestItem requestItem, long docId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = docId;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentLogs", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<CxDocumentLog> EndGetDocumentLogs(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxDocumentLog> _result = ((System.Collections.Generic.List<CxDocumentLog>)(base.EndInvoke("GetDocumentLogs", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// documents maps each long document id to an int, one int per document because the
            /// keys are unique. The reply uses the same CxDocumentLog type as GetDocumentLogs.
            /// </summary>
            public System.IAsyncResult BeginGetDocumentComments(RequestItem requestItem, System.Collections.Generic.Dictionary<long, int> documents, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documents;
                System.IAsyncResult _result = base.BeginInvoke("GetDocumentComments", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<CxDocumentLog> EndGetDocumentComments(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxDocumentLog> _result = ((System.Collections.Generic.List<CxDocumentLog>)(base.EndInvoke("GetDocumentComments", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Fetches several documents in one call from a List&lt;long&gt; of ids.
            /// </summary>
            public System.IAsyncResult BeginGetDocuments(RequestItem requestItem, System.Collections.Generic.List<long> docIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = docIds;
                System.IAsyncResult _result = base.BeginInvoke("GetDocuments", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<CxDocument> EndGetDocuments(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxDocument> _result = ((System.Collections.Generic.List<CxDocument>)(base.EndInvoke("GetDocuments", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// requestedDocs maps long to long, unlike the long-to-int map of GetDocumentComments.
            /// The compiler rejects one map passed where the other is expected.
            /// </summary>
            public System.IAsyncResult BeginGetUpdatedDocuments(RequestItem requestItem, System.Collections.Generic.Dictionary<long, long> requestedDocs, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = requestedDocs;
                System.IAsyncResult _result = base.BeginInvoke("GetUpdatedDocuments", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<CxDocument> EndGetUpdatedDocuments(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<CxDocument> _result = ((System.Collections.Generic.List<CxDocument>)(base.EndInvoke("GetUpdatedDocuments", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// Sends only the request item and returns Notification objects.
            /// </summary>
            public System.IAsyncResult BeginGetNotifications(RequestItem requestItem, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = requestItem;
                System.IAsyncResult _result = base.BeginInvoke("GetNotifications", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.List<Notification> EndGetNotifications(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.List<Notification> _result = ((System.Collections.Generic.List<Notification>)(base.EndInvoke("GetNotifications", _args, result)));
                return _result;
            }
            
            /// <summary>
            /// The list carries long document ids, not notification ids. The reply is unboxed to
            /// bool.
            /// </summary>
            public System.IAsyncResult BeginTickOffNotifications(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = requestItem;
                _args[1] = documentIds;
                System.IAsyncResult _result = base.BeginInvoke("TickOffNotifications", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndTickOffNotifications(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("TickOffNotifications", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, System.Collections.Generic.List<long> tickOffNotificationIds, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = requestItem;
                _args[1] = todoItemType;
                _args[2] = todoListStyle;
                _args[3] = tickOffNotificationIds;
                System.IAsyncResult _result = base.BeginInvoke("SyncNotifications", _args, callback, asyncState);
                return _result;
            }
        }
    }
}
