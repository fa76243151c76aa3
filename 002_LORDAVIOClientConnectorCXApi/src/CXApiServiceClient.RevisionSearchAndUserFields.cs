/*
 * Exposes server operations as blocking calls on the client that implements
 * ServerSide.IProjectCentre. They cover revision search, revision lookups, folder counts,
 * attachments, related documents, user fields, password requests and plan settings. Every method
 * follows one pattern: it builds a new CXApiClient from the shared _binding and _endPoint and
 * wraps it in a Requester. It then calls Invoke with a factory that binds one of the proxy's
 * asynchronous methods, plus an object array of arguments. The Result of the completed-event type
 * named in Invoke's type argument is returned. Nothing in this file keeps state between calls or
 * requires one call before another.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : ServerSide.IProjectCentre
    {
		/// <summary>
		/// A new client and Requester are created per call, so no proxy is shared between methods
		/// or calls. The object array is untyped, so its order must match the Action's parameters
		/// (requestItem, folderId, searchString); the compiler will not catch a swap.
		/// </summary>
		public System.Collections.Generic.IList<ItemSync> GetSearchRevisions(RequestItem requestItem, int folderId, string searchString) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetSearchRevisionsCompletedEventArgs>(() => new Action<RequestItem, int, string>(requester.Proxy.GetSearchRevisionsAsync), new object[] { requestItem, folderId, searchString }).Result; }
		/// <summary>
		/// The Filter is placed in the argument array unchanged, and the result uses the same
		/// ItemSync element type as GetSearchRevisions.
		/// </summary>
		public System.Collections.Generic.IList<ItemSync> GetSearchRevisionIdsByFilter(RequestItem requestItem, Filter filter) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetSearchRevisionIdsByFilterCompletedEventArgs>(() => new Action<RequestItem, Filter>(requester.Proxy.GetSearchRevisionIdsByFilterAsync), new object[] { requestItem, filter }).Result; }
		/// <summary>
		/// Invoke's type argument and the bound proxy method must belong to the same operation.
		/// Here GetRevsionStatusCompletedEventArgs pairs with GetRevsionStatusAsync, and its Result
		/// must fit the IList&lt;RevisionStatus&gt; return type.
		/// </summary>
		public System.Collections.Generic.IList<RevisionStatus> GetRevisionStatus(RequestItem requestItem) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetRevsionStatusCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetRevsionStatusAsync), new object[] { requestItem }).Result; }
		/// <summary>
		/// Same single-argument lookup shape as GetRevisionStatus, using the GetRevsionType pair.
		/// </summary>
		public System.Collections.Generic.IList<DocRevisionType> GetRevisionType(RequestItem requestItem) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetRevsionTypeCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetRevsionTypeAsync), new object[] { requestItem }).Result; }
		/// <summary>
		/// Same single-argument lookup shape, using the GetRevsionDiscipline pair.
		/// </summary>
		public System.Collections.Generic.IList<RevisionDiscipline> GetRevisionDiscipline(RequestItem requestItem) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetRevsionDisciplineCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetRevsionDisciplineAsync), new object[] { requestItem }).Result; }
		/// <summary>
		/// The proxy takes a List&lt;int&gt;, so folderIds is converted with ToList. A null array
		/// throws ArgumentNullException before any request is made, and an empty array sends an
		/// empty list.
		/// </summary>
		public System.Collections.Generic.IList<Folder> GetFoldersWithCount(RequestItem requestItem, int[] folderIds) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetFoldersWithCountCompletedEventArgs>(() => new Action<RequestItem, System.Collections.Generic.List<int>>(requester.Proxy.GetFoldersWithCountAsync), new object[] { requestItem, folderIds.ToList() }).Result; }
		/// <summary>
		/// Returns the boolean Result for the given docId.
		/// </summary>
		public bool  CheckIsFirstViewDoc(RequestItem requestItem, long docId) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<CheckIsFirstViewDocCompletedEventArgs>(() => new Action<RequestItem, long>(requester.Proxy.CheckIsFirstViewDocAsync), new object[] { requestItem, docId }).Result; }
		/// <summary>
		/// budgetLineItemId, fileName and chunkId are passed through unchanged, in the same order
		/// as the Action's parameters.
		/// </summary>
		public FileResponse  GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId, string fileName, int chunkId) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetBudgetHistoryDocumentAsPdfCompletedEventArgs>(() => new Action<RequestItem, long, string, int>(requester.Proxy.GetBudgetHistoryDocumentAsPdfAsync), new object[] { requestItem, budgetLineItemId, fileName, chunkId }).Result; }
		/// <summary>
		/// Same conversion as GetFoldersWithCount, but for long ids. For example, docIds {5, 9} is
		/// sent as a List&lt;long&gt; holding 5 and 9.
		/// </summary>
		public System.Collections.Generic.IList<ItemSync> GetBudgetItemIds(RequestItem requestItem, long[] docIds) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetBudgetItemIdsCompletedEventArgs>(() => new Action<RequestItem, System.Collections.Generic.List<long>>(requester.Proxy.GetBudgetItemIdsAsync), new object[] { requestItem, docIds.ToList() }).Result; }
		/// <summary>
		/// attachmentIds is already a List&lt;int&gt;, so it is placed in the argument array as the
		/// same instance without conversion.
		/// </summary>
		public bool  DeleteAttachments(RequestItem requestItem, long docId, System.Collections.Generic.List<int> attachmentIds) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<DeleteAttachmentsCompletedEventArgs>(() => new Action<RequestItem, long, System.Collections.Generic.List<int>>(requester.Proxy.DeleteAttachmentsAsync), new object[] { requestItem, docId, attachmentIds }).Result; }
		/// <summary>
		/// All five values, including rowIndex and tableName, go to the proxy in the declared
		/// order.
		/// </summary>
		public bool  SaveAttachmentWithUF(RequestItem requestItem, AttachmentInfo attachInfo, bool isIssuing, int rowIndex, string tableName) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<SaveAttachmentWithUFCompletedEventArgs>(() => new Action<RequestItem, AttachmentInfo, bool, int, string>(requester.Proxy.SaveAttachmentWithUFAsync), new object[] { requestItem, attachInfo, isIssuing, rowIndex, tableName }).Result; }
		/// <summary>
		/// linkList is passed as a single string; this method does not split or check it.
		/// </summary>
		public bool SaveRelatedDoc(RequestItem requestItem, long docId, string linkList) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<SaveRelatedDocCompletedEventArgs>(() => new Action<RequestItem, long, string>(requester.Proxy.SaveRelatedDocAsync), new object[] { requestItem, docId, linkList }).Result; }
		/// <summary>
		/// Uses the same parameter shape as SaveRelatedDoc but binds the DeleteAssociations pair,
		/// so the two differ only in the operation invoked.
		/// </summary>
		public bool DeleteAssociations(RequestItem requestItem, long docId, string linkList) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<DeleteAssociationsCompletedEventArgs>(() => new Action<RequestItem, long, string>(requester.Proxy.DeleteAssociationsAsync), new object[] { requestItem, docId, linkList }).Result; }
		/// <summary>
		/// This is the only method here that takes no RequestItem; it sends just the email and
		/// client type.
		/// </summary>
		public bool  ForGotPassword(string email, ApiClientType clientType) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<ForGotPasswordCompletedEventArgs>(() => new Action<string, ApiClientType>(requester.Proxy.ForGotPasswordAsync), new object[] { email, clientType }).Result; }
		/// <summary>
		/// Takes the same six arguments as SaveUserFieldsByUploadAttached but returns a bool
		/// Result.
		/// </summary>
		public bool  SaveUserFields(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<SaveUserFieldsCompletedEventArgs>(() => new Action<RequestItem, long, string, string, System.Collections.Generic.List<string>, bool>(requester.Proxy.SaveUserFieldsAsync), new object[] { requestItem, docId, docCode, statusName, userFieldList, isAdded }).Result; }
		/// <summary>
		/// Takes the same arguments as SaveUserFields, but its completed-event type yields an int
		/// Result instead of a bool.
		/// </summary>
		public int  SaveUserFieldsByUploadAttached(RequestItem requestItem, long docId, string docCode, string statusName, System.Collections.Generic.List<string> userFieldList, bool isAdded) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<SaveUserFieldsByUploadAttachedCompletedEventArgs>(() => new Action<RequestItem, long, string, string, System.Collections.Generic.List<string>, bool>(requester.Proxy.SaveUserFieldsByUploadAttachedAsync), new object[] { requestItem, docId, docCode, statusName, userFieldList, isAdded }).Result; }
		/// <summary>
		/// Returns the PlanSetting Result produced for the request item.
		/// </summary>
		public PlanSetting  GetPlanSetting(RequestItem requestItem) { var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint)); return requester.Invoke<GetPlanSettingCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetPlanSettingAsync), new object[] { requestItem }).Result; }
	
  }
}
