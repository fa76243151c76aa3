/*
 * Exposes the project-centre service's folder, document, attachment, role and notification
 * operations as methods that return their results directly. Each method wraps one asynchronous
 * Proxy operation in an Action delegate and passes it to the inherited Invoke, together with an
 * argument array in the delegate's parameter order and the completed-event-args type that carries
 * that operation's reply. The method then reads that reply's Result. Where the interface asks for
 * arrays, list results are converted with ToArray and array inputs with ToList, because the proxy
 * operations take and return lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Connector.CXApi;

public partial class ProjectCentreProxy : SyncClientBase<CXApiClient, ICXApi>, ServerSide.IProjectCentre
{
    /// <summary>
    /// The six arguments are forwarded unchanged, and the single FileResponse for the requested
    /// chunk is returned as it comes back.
    /// </summary>
    public FileResponse GetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height)
        => Invoke<GetAttachmentFileChunksWithSizeCompletedEventArgs>(() => new Action<RequestItem, int, int, bool, int, int>(Proxy.GetAttachmentFileChunksWithSizeAsync), new object[] { requestItem, attachmentId, chunkId, isThumbnail, width, height }).Result;

    /// <summary>
    /// Unlike most methods here, the List result is returned as is, without converting it to an
    /// array.
    /// </summary>
    public List<FileResponse> GetAttachmentFiles(RequestItem requestItem, List<int> attachmentIds, bool isThumbnail, int width, int height)
        => Invoke<GetAttachmentFilesCompletedEventArgs>(() => new Action<RequestItem, List<int>, bool, int, int>(Proxy.GetAttachmentFilesAsync), new object[] { requestItem, attachmentIds, isThumbnail, width, height }).Result;

    public PrjRole[] GetPrjRoles(RequestItem requestItem)
        => Invoke<GetPrjRolesCompletedEventArgs>(() => new Action<RequestItem>(Proxy.GetPrjRolesAsync), new object[] { requestItem }).Result.ToArray();

    public ItemSync[] GetNotAccessiblePrjRoleIds(RequestItem requestItem)
        => Invoke<GetNotAccessiblePrjRoleIdsCompletedEventArgs>(() => new Action<RequestItem>(Proxy.GetNotAccessiblePrjRoleIdsAsync), new object[] { requestItem }).Result.ToArray();

    public ItemSync[] GetAllFolderIds(RequestItem requestItem, int currentFolderId)
        => Invoke<GetAllFolderIdsCompletedEventArgs>(() => new Action<RequestItem, int>(Proxy.GetAllFolderIdsAsync), new object[] { requestItem, currentFolderId }).Result.ToArray();

    public ItemSync[] GetFolderIds(RequestItem requestItem, int currentFolderId)
        => Invoke<GetFolderIdsCompletedEventArgs>(() => new Action<RequestItem, int>(Proxy.GetFolderIdsAsync), new object[] { requestItem, currentFolderId }).Result.ToArray();

    public ItemSync[] GetNotAccessibleFolderIds(RequestItem requestItem, int currentFolderId)
        => Invoke<GetNotAccessibleFolderIdsCompletedEventArgs>(() => new Action<RequestItem, int>(Proxy.GetNotAccessibleFolderIdsAsync), new object[] { requestItem, currentFolderId }).Result.ToArray();

    public CxProject GetProject(RequestItem requestItem, int projectId)
        => Invoke<GetProjectCompletedEventArgs>(() => new Action<RequestItem, int>(Proxy.GetProjectAsync), new object[] { requestItem, projectId }).Result;

    /// <summary>
    /// folderIds is converted with ToList while the argument array is built, so a null folderIds
    /// throws before the proxy is invoked.
    /// </summary>
    public Folder[] GetFolders(RequestItem requestItem, int[] folderIds)
        => Invoke<GetFoldersCompletedEventArgs>(() => new Action<RequestItem, List<int>>(Proxy.GetFoldersAsync), new object[] { requestItem, folderIds.ToList() }).Result.ToArray();

    public ItemSync[] GetFilteredDocumentIdsForDownloading(RequestItem requestItem, Filter filter)
        => Invoke<GetFilteredDocumentIdsForDownloadingCompletedEventArgs>(() => new Action<RequestItem, Filter>(Proxy.GetFilteredDocumentIdsForDownloadingAsync), new object[] { requestItem, filter }).Result.ToArray();

    /// <summary>
    /// As with folder ids, a null doctypeIDs array throws during the ToList conversion rather than
    /// reaching the service.
    /// </summary>
    public ItemSync[] GetHolistCxDocumentIDs(RequestItem requestItem, int[] doctypeIDs)
        => Invoke<GetHolistCxDocumentIDsCompletedEventArgs>(() => new Action<RequestItem, List<int>>(Proxy.GetHolistCxDocumentIDsAsync), new object[] { requestItem, doctypeIDs.ToList() }).Result.ToArray();

    public CxDocument[] GetDocuments(RequestItem requestItem, long[] docIds)
        => Invoke<GetDocumentsCompletedEventArgs>(() => new Action<RequestItem, List<long>>(Proxy.GetDocumentsAsync), new object[] { requestItem, docIds.ToList() }).Result.ToArray();

    /// <summary>
    /// The dictionary is passed through unchanged, so the caller's instance is the one handed to
    /// the proxy operation.
    /// </summary>
    public CxDocument[] GetUpdatedDocuments(RequestItem requestItem, Dictionary<long, long> requestedDocs)
        => Invoke<GetUpdatedDocumentsCompletedEventArgs>(() => new Action<RequestItem, Dictionary<long, long>>(Proxy.GetUpdatedDocumentsAsync), new object[] { requestItem, requestedDocs }).Result.ToArray();

    public FileResponse GetDocumentAsPdf(RequestItem requestItem, long documentId)
        => Invoke<GetDocumentAsPdfCompletedEventArgs>(() => new Action<RequestItem, long>(Proxy.GetDocumentAsPdfAsync), new object[] { requestItem, documentId }).Result;

    /// <summary>
    /// The proxy operation takes two more parameters than this method exposes; it is always sent an
    /// empty string and -1 for them.
    /// </summary>
    public FileResponse GetBudgetHistoryDocumentAsPdf(RequestItem requestItem, long budgetLineItemId)
        => Invoke<GetBudgetHistoryDocumentAsPdfCompletedEventArgs>(() => new Action<RequestItem, long, string, int>(Proxy.GetBudgetHistoryDocumentAsPdfAsync), new object[] { requestItem, budgetLineItemId, "", -1 }).Result;

    public CxDocumentLog[] GetDocumentLogs(RequestItem requestItem, long docId)
        => Invoke<GetDocumentLogsCompletedEventArgs>(() => new Action<RequestItem, long>(Proxy.GetDocumentLogsAsync), new object[] { requestItem, docId }).Result.ToArray();

    /// <summary>
    /// Comments come back as CxDocumentLog entries and are read through the same completed-args
    /// type that GetDocumentLogs uses.
    /// </summary>
    public CxDocumentLog[] GetDocumentComments(RequestItem requestItem, Dictionary<long, int> documents)
        => Invoke<GetDocumentLogsCompletedEventArgs>(() => new Action<RequestItem, Dictionary<long, int>>(Proxy.GetDocumentCommentsAsync), new object[] { requestItem, documents }).Result.ToArray();

    /// <summary>
    /// tickOffNotificationIds is converted to a list before the call, so a null array throws here;
    /// an empty array sends an empty list.
    /// </summary>
    public Notification[] SyncNotifications(RequestItem requestItem, ToDoItemType todoItemType, ToDoListStyle todoListStyle, long[] tickOffNotificationIds)
        => Invoke<SyncNotificationsCompletedEventArgs>(() => new Action<RequestItem, ToDoItemType, ToDoListStyle, List<long>>(Proxy.SyncNotificationsAsync), new object[] { requestItem, todoItemType, todoListStyle, tickOffNotificationIds.ToList() }).Result.ToArray();

    public Notification[] GetNotifications(RequestItem requestItem)
        => Invoke<GetNotificationsCompletedEventArgs>(() => new Action<RequestItem>(Proxy.GetNotificationsAsync), new object[] { requestItem }).Result.ToArray();

    /// <summary>
    /// When the optional arguments are omitted, their defaults of 0 for splitFromDocId and null for
    /// udpAttachmentIds are forwarded as they are.
    /// </summary>
    public DocumentSyncResponse SaveDocument(RequestItem requestItem, CxDocument document, string relatedDocIds, long splitFromDocId = 0L, string udpAttachmentIds = null)
        => Invoke<SaveDocumentCompletedEventArgs>(() => new Action<RequestItem, CxDocument, string, long, string>(Proxy.SaveDocumentAsync), new object[] { requestItem, document, relatedDocIds, splitFromDocId, udpAttachmentIds }).Result;
}
