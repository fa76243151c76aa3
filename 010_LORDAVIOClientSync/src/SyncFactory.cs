/*
 * Extension methods on any object that each build one typed sync request by calling
 * RequestHelper.Request<T> exactly once and passing the caller along as the source. Each method
 * supplies a fixed label text, its own default priority, an optional string tag (null in many
 * methods), and usually a callback that copies the caller's arguments onto the request. The
 * callback fills ObjectId, the shared folderOffset and revOffset slots, searchString,
 * ParentSyncRequestId, or a SyncTaskObjectIds list built from the given ids. The class keeps no
 * fields, so calls share no state here and this code needs them in no particular order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync
{
    /// <summary>
    /// Holds only static extension methods, so a call reads like source.DownloadProject(42) and
    /// works on any object, since the extended type is object. Each method forwards its trailing
    /// options (source type, priority, uiResponseType, comparable, prjUserId) unchanged. It adds
    /// only the request type, the label, the tag and the field mapping.
    /// </summary>
    public static class SyncFactory
    {
        #region Extention Methods
        /// <summary>
        /// Takes a long document id and a parent request id, so this attachment request can point
        /// back at the request that spawned it. With the defaults, parentRequestId is 0 and
        /// priority is 11.
        /// </summary>
        public static void DownloadAttachments(this object source, long documentid, int parentRequestId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            // RequestHelper.Request takes its arguments in this order: prjUserId, source, label
            // text, uiResponseType, source type, priority, tag, configure callback, comparable.
            // Every method in this class keeps that order. Here the tag is null.
            RequestHelper.Request<DownloadAttachmentsRequest>(prjUserId, source, "Downloading Attachments", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                // ObjectId takes the long document id as given.
                syncRequest.ObjectId = documentid;
                // Stays 0 unless the caller passes a parent request id.
                syncRequest.ParentSyncRequestId = parentRequestId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Works from a single attachment id rather than a document id. Its default priority is 5,
        /// below the 11 used by the other attachment downloads.
        /// </summary>
        public static void DownloadAttachmentByID(this object source, int attachmentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 5, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            // Here only ObjectId is set. No parent link or offsets are filled in.
            RequestHelper.Request<DownloadAttachmentByIDRequest>(prjUserId, source, "Downloading Attachment", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = attachmentId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Same shape as DownloadAttachmentByID but builds a DownloadAttachmentThumbRequest with
        /// default priority 11.
        /// </summary>
        public static void DownloadAttachmentThumb(this object source, int attachmentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAttachmentThumbRequest>(prjUserId, source, "Downloading Attachment Thumb", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = attachmentId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The batch form of DownloadAttachmentThumb: all the ids go on one request as a list,
        /// rather than one request per id.
        /// </summary>
        public static void DownloadAttachmentThumbs(this object source, List<int> attachmentIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAttachmentThumbsRequest>(prjUserId, source, "Downloading Attachment Thumbs", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                // Each id becomes one SyncTaskObjectId with timestamp 0, keeping list order. For
                // example, {4, 9} gives [(4,0), (9,0)]. An empty list gives an empty list, and a
                // null list makes Select throw ArgumentNullException when the callback runs.
                syncRequest.SyncTaskObjectIds = attachmentIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x,
                         ObjectTimestamp = 0
                     }).ToList();

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids. The request is built from the type, label and priority 12 alone.
        /// </summary>
        public static void DownloadNotUpdatedAttachments(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            // Both the tag and the callback are null, so the request keeps whatever defaults its
            // own type gives it.
            RequestHelper.Request<DownloadNotUpdatedAttachmentsRequest>(prjUserId, source, "Download Not Updated Attachments", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Its default priority of 1 is the lowest number any method in this class uses.
        /// </summary>
        public static void DownloadProject(this object source, int projectId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 1, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            // Passes the tag "Project" and puts the project id in ObjectId.
            RequestHelper.Request<DownloadProjectRequest>(prjUserId, source, "Downloading Project", uiResponseType, syncRequestSourceType, priority, "Project", syncRequest =>
            {
                syncRequest.ObjectId = projectId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The folder id goes into ObjectId, and the tag "PrjDocSetting" is also used by the next
        /// two methods.
        /// </summary>
        public static void DownloadPrjDocSettings(this object source, int currentFolderId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadPrjDocSettingsRequest>(prjUserId, source, "Downloading Document Types", uiResponseType, syncRequestSourceType, priority, "PrjDocSetting", syncRequest =>
            {
                syncRequest.ObjectId = currentFolderId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The code argument is not set on any request field. It reaches the request only through
        /// the label text.
        /// </summary>
        public static void DownloadPrjDocSettingByCode(this object source, string code, int currentFolderId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            // The label is built by concatenation. For example, code "AB" gives "Downloading
            // Document Type By Code_AB", and a null code gives "Downloading Document Type By
            // Code_" because string concatenation treats null as empty.
            RequestHelper.Request<DownloadPrjDocSettingByCodeRequest>(prjUserId, source, "Downloading Document Type By Code_"+code, uiResponseType, syncRequestSourceType, priority, "PrjDocSetting", syncRequest =>
            {
                syncRequest.ObjectId = currentFolderId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Same label, tag, priority and field mapping as DownloadPrjDocSettings. Only the request
        /// type, DownloadSelectedPrjDocSettingsRequest, differs.
        /// </summary>
        public static void DownloadSelectedPrjDocSettings(this object source, int currentFolderId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadSelectedPrjDocSettingsRequest>(prjUserId, source, "Downloading Document Types", uiResponseType, syncRequestSourceType, priority, "PrjDocSetting", syncRequest =>
            {
                syncRequest.ObjectId = currentFolderId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids. It passes the tag "PrjUser" and a null callback, with default priority 5.
        /// </summary>
        public static void DownloadPrjUsers(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 5, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadPrjUsersRequest>(prjUserId, source, "Downloading Contacts", uiResponseType, syncRequestSourceType, priority, "PrjUser", null, syncRequestComparable);
        }

        /// <summary>
        /// Same form as DownloadPrjUsers, with the tag "PrjCompany" and priority 4.
        /// </summary>
        public static void DownloadPrjCompanies(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 4, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadPrjCompaniesRequest>(prjUserId, source, "Downloading Companies", uiResponseType, syncRequestSourceType, priority, "PrjCompany", null, syncRequestComparable);
        }

        /// <summary>
        /// Same form, with the tag "PrjRole" and priority 3.
        /// </summary>
        public static void DownloadPrjRoles(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadPrjRolesRequest>(prjUserId, source, "Downloading Roles", uiResponseType, syncRequestSourceType, priority, "PrjRole", null, syncRequestComparable);
        }

        /// <summary>
        /// Same form, with the tag "UserGroup" and priority 3.
        /// </summary>
        public static void DownloadUserGroup(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadUserGroupRequest>(prjUserId, source, "Downloading UserGroup", uiResponseType, syncRequestSourceType, priority, "UserGroup", null, syncRequestComparable);
        }

        /// <summary>
        /// The IsTimestempEnable argument has no field of its own. It is stored in folderOffset, so
        /// with the default of 0 that slot holds 0.
        /// </summary>
        public static void DownloadFolders(this object source, int currentFolderId, int IsTimestempEnable = 0,SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 6, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadFoldersRequest>(prjUserId, source, "Downloading Modules and Folders", uiResponseType, syncRequestSourceType, priority, "CorFolder", syncRequest =>
            {
                syncRequest.ObjectId = currentFolderId;
                // Stores the IsTimestempEnable value as folderOffset. For example, passing 1 gives
                // folderOffset 1.
                syncRequest.folderOffset = IsTimestempEnable;
            }, syncRequestComparable);
        }
        /// <summary>
        /// Uses the same label and tag ("CorFolder") as DownloadFolders. It also sets both offset
        /// slots from required arguments, so a caller must supply them.
        /// </summary>
        public static void DownloadFoldersInBatch(this object source, int currentFolderId, int folderOffset, int revOffset, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 6, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadFoldersInBatchRequest>(prjUserId, source, "Downloading Modules and Folders", uiResponseType, syncRequestSourceType, priority, "CorFolder", syncRequest =>
            {
                syncRequest.ObjectId = currentFolderId;
                syncRequest.folderOffset = folderOffset;
                syncRequest.revOffset = revOffset;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes ItemSync records rather than plain ids, so each entry carries its own timestamp.
        /// The tag is "CorFolderExtension".
        /// </summary>
        public static void DownloadFoldersExtension(this object source, ItemSync[] folderIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadFoldersExtensionRequest>(prjUserId, source, "Downloading Folders Extension", uiResponseType, syncRequestSourceType, priority, "CorFolderExtension", syncRequest =>
            {
                    // Maps x.Id, not x.ShortId, into ObjectId and copies x.Timestamp as is.
                    // ObjectId is left unset here, unlike the document-by-ids methods that reset
                    // it to 0.
                    syncRequest.SyncTaskObjectIds = folderIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.Id,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();

                }, syncRequestComparable);
        }
        /// <summary>
        /// Takes no ids, with the tag "Notification" and priority 5.
        /// </summary>
        public static void DownloadNotifications(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 5, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadNotificationsRequest>(prjUserId, source, "Downloading Notifications", uiResponseType, syncRequestSourceType, priority, "Notification", null, syncRequestComparable);
        }

        /// <summary>
        /// Has the same label as DownloadNotifications, but the request type is
        /// DownloadNotificationDocumentsRequest and the tag is "NotificationDoc" at priority 9.
        /// </summary>
        public static void DownloadNotificationDocs(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadNotificationDocumentsRequest>(prjUserId, source, "Downloading Notifications", uiResponseType, syncRequestSourceType, priority, "NotificationDoc", null, syncRequestComparable);
        }
        /// <summary>
        /// The prjDocSettingId goes into ObjectId, with no tag.
        /// </summary>
        public static void DownloadLatestDoucments(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadLatestDocumentsRequest>(prjUserId, source, "Downloading Documents", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Same label, priority and mapping as DownloadLatestDoucments. Only the request type,
        /// DownloadAllLatestDocumentsRequest, differs.
        /// </summary>
        public static void DownloadAllLatestDocuments(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAllLatestDocumentsRequest>(prjUserId, source, "Downloading Documents", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "Hotlist" and default priority 4.
        /// </summary>
        public static void DownloadHotlistDoucments(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 4, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadHotlistDocumentsRequest>(prjUserId, source, "Downloading Hotlist Documents", uiResponseType, syncRequestSourceType, priority, "Hotlist", null, syncRequestComparable);
        }

        /// <summary>
        /// Paging values travel in the generic offset slots rather than in named fields.
        /// </summary>
        public static void DownloadEarlierDoucments(this object source, int prjDocSettingId, int filterTotal, int page, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadEarlierDocumentsRequest>(prjUserId, source, "Downloading Documents", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;
                // filterTotal is stored in revOffset and page in folderOffset. For example,
                // filterTotal 50 and page 2 give revOffset 50 and folderOffset 2.
                syncRequest.revOffset = filterTotal;
                syncRequest.folderOffset = page;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Builds a FavouriteRequest with the favourite id in ObjectId and default priority 12.
        /// </summary>
        public static void DownloadFavourite(this object source, int favId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<FavouriteRequest>(prjUserId, source, "Downloading Favourite Documents", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = favId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Builds the same FavouriteRequest type with the same mapping and priority as
        /// DownloadFavourite. Only the label text differs.
        /// </summary>
        public static void DownloadSearchResult(this object source, int favId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<FavouriteRequest>(prjUserId, source, "Downloading Search Documents", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = favId;
            }, syncRequestComparable);
        }
        
        /// <summary>
        /// Uses the tag "DocDetail". Every entry's id comes from ShortId.
        /// </summary>
        public static void DownloadDoucmentByIds(this object source, ItemSync[] documentIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDoucmentRequestByIds>(prjUserId, source, "Downloading Documents", uiResponseType, syncRequestSourceType, priority, "DocDetail", syncRequest =>
            {
                     // Each ItemSync becomes (ShortId, Timestamp) in input order. A null array
                     // throws from Select when the callback runs, and an empty array gives an
                     // empty list.
                     syncRequest.SyncTaskObjectIds = documentIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.ShortId,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();
                     // ObjectId is set to 0 explicitly, so the single-id slot holds 0 while the
                     // list carries the ids.
                     syncRequest.ObjectId = 0;

                }, syncRequestComparable);
        }

        /// <summary>
        /// Differs from DownloadDoucmentByIds in the request type and in reading x.Id instead of
        /// x.ShortId. The label, tag and priority are the same.
        /// </summary>
        public static void DownloadDoucmentAndRelatedDocByIds(this object source, ItemSync[] documentIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDoucmentAndRelatedDocRequestByIds>(prjUserId, source, "Downloading Documents", uiResponseType, syncRequestSourceType, priority, "DocDetail", syncRequest =>
            {
                     // Copies the Id and Timestamp of each ItemSync in order. For example, {Id 7,
                     // Timestamp 3} becomes (7, 3).
                     syncRequest.SyncTaskObjectIds = documentIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.Id,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();
                     syncRequest.ObjectId = 0;

                }, syncRequestComparable);
        }

        /// <summary>
        /// Combines a ShortId-based id list with a parent request link. It shares the tag
        /// "DocDetail" with the document-by-ids methods.
        /// </summary>
        public static void DownloadRelatedDocs(this object source, ItemSync[] documentIds, int parentRequestId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRelatedDocumentsRequest>(prjUserId, source, "Downloading Related Documents", uiResponseType, syncRequestSourceType, priority, "DocDetail", syncRequest =>
            {
                    syncRequest.SyncTaskObjectIds = documentIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.ShortId,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();
                     syncRequest.ObjectId = 0;
                    // Links the request to its parent. It stays 0 with the default argument.
                    syncRequest.ParentSyncRequestId = parentRequestId;
                }, syncRequestComparable);
        }

        /// <summary>
        /// Same mapping as DownloadRelatedDocs (ShortId list, ObjectId 0, parent link), but builds
        /// a DownloadCommentRequest with the tag "DocComment" and default priority 11.
        /// </summary>
        public static void DownloadComments(this object source, ItemSync[] documentIds,int parentRequestId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadCommentRequest>(prjUserId, source, "Downloading Comments", uiResponseType, syncRequestSourceType, priority, "DocComment", syncRequest =>
            {
                     syncRequest.SyncTaskObjectIds = documentIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.ShortId,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();
                     syncRequest.ObjectId = 0;
                    syncRequest.ParentSyncRequestId = parentRequestId;
                }, syncRequestComparable);
        }

        /// <summary>
        /// documentId defaults to 0, so a call without an argument produces a request whose
        /// ObjectId is 0. The tag is "UploadDoc".
        /// </summary>
        public static void UploadDocuments(this object source, long documentId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadDocumentsRequest>(prjUserId, source, "Uploading Document...", uiResponseType, syncRequestSourceType, priority, "UploadDoc", syncRequest =>
            {
                syncRequest.ObjectId = documentId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Here the document id is required. There is no tag, and the default priority is 8.
        /// </summary>
        public static void UploadAttachments(this object source, long documentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 8, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadAttachmentRequest>(prjUserId, source, "Uploading Attachments", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = documentId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes an attachment id instead of a document id. The label and priority are the same as
        /// UploadAttachments.
        /// </summary>
        public static void UploadAttachmentById(this object source, int attachmentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 8, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadAttachmentByIdRequest>(prjUserId, source, "Uploading Attachments", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = attachmentId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids. It reuses the tag "UploadDoc" from UploadDocuments, with priority 8.
        /// </summary>
        public static void UploadFailedAttachments(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 8, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadFailedAttachmentRequest>(prjUserId, source, "Uploading Failed Attachments", uiResponseType, syncRequestSourceType, priority, "UploadDoc", null, syncRequestComparable);
        }

        /// <summary>
        /// Has no comparable parameter. Every call passes a fresh SyncRequestComparable instead of
        /// letting the caller choose one.
        /// </summary>
        public static void SendClientError(this object source, int clientErrorId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 13, Type uiResponseType = null, int prjUserId = 0)
        {
            // The default priority is 13, and the client error id goes into ObjectId.
            RequestHelper.Request<SendClientErrorRequest>(prjUserId, source, "Sending Client Error", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = clientErrorId;

            }, new SyncRequestComparable());
        }

        /// <summary>
        /// revOffset defaults to 0, and the revision id goes into ObjectId.
        /// </summary>
        public static void DownloadRevisionFile(this object source, int revisionId,int revOffset=0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionFileRequest>(prjUserId, source, "Downloading Revision File", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = revisionId;
                syncRequest.revOffset = revOffset;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Only ObjectId is set, so both offset slots stay at the request type's defaults.
        /// </summary>
        public static void DownloadRevisionThumbFile(this object source, int revisionId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionThumbFileRequest>(prjUserId, source, "Download Revision Thumbnail File", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = revisionId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Builds the same DownloadRevisionThumbFileRequest type as DownloadRevisionThumbFile, with
        /// page information added in the offset slots.
        /// </summary>
        public static void DownloadRevisionThumbFileByPage(this object source, int revisionId,int pageNumber,int pageCount, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionThumbFileRequest>(prjUserId, source, "Download Revision Thumbnail File", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                 syncRequest.ObjectId = revisionId;
                // pageNumber goes to revOffset and pageCount to folderOffset. For example, page 3
                // of 10 gives revOffset 3 and folderOffset 10.
                syncRequest.revOffset = pageNumber;
                syncRequest.folderOffset = pageCount;
            }, syncRequestComparable);
        }

        /// <summary>
        /// The long document id goes into ObjectId, with no tag and priority 12.
        /// </summary>
        public static void DownloadDocumentAsPdf(this object source, long documentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDocumentAsPdfRequest>(prjUserId, source, "Download Document As Pdf", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = documentId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The folder id goes into ObjectId, with the tag "Revisions" that the next three methods
        /// also use.
        /// </summary>
        public static void DownloadRevisions(this object source, int folderId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionsRequest>(prjUserId, source, "Downloading RegisterDoc Revisions", uiResponseType, syncRequestSourceType, priority, "Revisions", syncRequest =>
            {
                syncRequest.ObjectId = folderId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The batch counterpart of DownloadRevisions. Both offset slots come from required
        /// arguments.
        /// </summary>
        public static void DownloadRevisionsInBatch(this object source, int folderId, int folderOffset, int revOffset, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionsInBatchRequest>(prjUserId, source, "Downloading RegisterDoc Revisions", uiResponseType, syncRequestSourceType, priority, "Revisions", syncRequest =>
            {
                syncRequest.ObjectId = folderId;
                syncRequest.folderOffset = folderOffset;
                syncRequest.revOffset = revOffset;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Same label, tag and mapping as DownloadRevisions, but with the request type
        /// DownloadAccessibleRevisionsRequest.
        /// </summary>
        public static void DownloadAccessibleRevisions(this object source, int folderId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAccessibleRevisionsRequest>(prjUserId, source, "Downloading RegisterDoc Revisions", uiResponseType, syncRequestSourceType, priority, "Revisions", syncRequest =>
            {
                syncRequest.ObjectId = folderId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Carries a search string in addition to the batch values, all in the generic slots.
        /// </summary>
        public static void DownloadRevisionsBySearching(this object source, int folderId,int batchNum,int offset,string searchString, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionsBySearchingRequest>(prjUserId, source, "Searching Document Revisions", uiResponseType, syncRequestSourceType, priority, "Revisions", syncRequest =>
            {
                syncRequest.ObjectId = folderId;
                syncRequest.folderOffset = batchNum;
                syncRequest.revOffset = offset;
                // batchNum is stored in folderOffset, offset in revOffset, and the text in
                // searchString. For example, (batch 2, offset 100, "pump") fills them in that
                // order.
                syncRequest.searchString = searchString;

            }, syncRequestComparable);
        }
        
        /// <summary>
        /// Takes no ids, with the tag "Revision" (singular), unlike the "Revisions" tag used above.
        /// </summary>
        public static void DownloadRevisionFiles(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionFilesRequest>(prjUserId, source, "Downloading Revision Files", uiResponseType, syncRequestSourceType, priority, "Revision", null, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "FailedTasks" and priority 5.
        /// </summary>
        public static void RetryFailedTasks(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 5, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<RetryFailedTasksRequest>(prjUserId, source, "Retrying Failed Tasks", uiResponseType, syncRequestSourceType, priority, "FailedTasks", null, syncRequestComparable);
        }

        /// <summary>
        /// Shares its label with DownloadNotifications but uses SyncNotificationRequest and the tag
        /// "LatestNotification" at priority 2.
        /// </summary>
        public static void SyncNotifications(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 2, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<SyncNotificationRequest>(prjUserId, source, "Downloading Notifications", uiResponseType, syncRequestSourceType, priority, "LatestNotification", null, syncRequestComparable);
        }

        /// <summary>
        /// Same label and priority 2, with the tag "EarliestNotificatio" passed exactly as written.
        /// </summary>
        public static void DownloadEarlierNotifications(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 2, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadEarlierNotificationRequest>(prjUserId, source, "Downloading Notifications", uiResponseType, syncRequestSourceType, priority, "EarliestNotificatio", null, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "TickOffNotifications" and priority 4.
        /// </summary>
        public static void TickOffNotifications(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 4, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<TickOffNotificationsRequest>(prjUserId, source, "Ticking Off Notifications", uiResponseType, syncRequestSourceType, priority, "TickOffNotifications", null, syncRequestComparable);
        }

        /// <summary>
        /// documentId defaults to 0. The parameter is spelled uiresponseType but is passed in the
        /// same position as uiResponseType elsewhere.
        /// </summary>
        public static void DownloadLatestAccessibleRevision(this object source, long documentId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiresponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadLatestAccessibleRevisionRequest>(prjUserId, source, "Downloading Revision", uiresponseType, syncRequestSourceType, priority, "DocRevision", syncRequest =>
            {
                syncRequest.ObjectId = documentId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The long document id goes into ObjectId, with no tag.
        /// </summary>
        public static void DownloadDocumentLogs(this object source, long documentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDocumentLogsRequest>(prjUserId, source, "Download DocumentLogs", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
             {
                 syncRequest.ObjectId = documentId;

             }, syncRequestComparable);
        }

        /// <summary>
        /// The request type is DownloadDocumentsWithPdf, with no Request suffix. The
        /// prjDocSettingId goes into ObjectId.
        /// </summary>
        public static void DownloadDocumentsWithPdf(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDocumentsWithPdf>(prjUserId, source, "Downloading Documents and Pdf", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The long document id goes into ObjectId, with priority 12 and no tag.
        /// </summary>
        public static void DownloadDocumentAttachments(this object source, long documentId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDocumentAttachmentsRequest>(prjUserId, source, "Download Attachments For Document", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = documentId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids and shares the label and the tag "Revision" with DownloadRevisionFiles.
        /// Only the request type, DownloadAllRevisionFilesRequest, differs.
        /// </summary>
        public static void DownloadAllAccessibleRevisionFiles(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAllRevisionFilesRequest>(prjUserId, source, "Downloading Revision Files", uiResponseType, syncRequestSourceType, priority, "Revision", null, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids. It passes both the tag and the callback as null, with priority 7.
        /// </summary>
        public static void DownloadTenderSetting(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadTenderSettingRequest>(prjUserId, source, "Download TenderSetting", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Same form as DownloadTenderSetting, at priority 11.
        /// </summary>
        public static void DownloadTenderExtraFiles(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadTenderExtraFilesRequest>(prjUserId, source, "Download Tender Extra Files", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// The prjDocSettingId goes into ObjectId, with priority 8.
        /// </summary>
        public static void DownloadTenderPackageDocs(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 8, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadTenderPackageDocsRequest>(prjUserId, source, "Download Tender PackageDocs", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The prjDocSettingId goes into ObjectId, with priority 6.
        /// </summary>
        public static void DownloadDocumentsByDocType(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 6, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDocumentsByDocTypeRequest>(prjUserId, source, "Download Documents By DocType", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// The method name matches the request type DownloadRevisionPdfRequest. It carries both a
        /// folder id and a list of register document ids.
        /// </summary>
        public static void DownloadRevisionPdfRequest(this object source, int folderId, ItemSync[] registerDocIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 13, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionPdfRequest>(prjUserId, source, "Downloading RegisterDoc Pdf", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.SyncTaskObjectIds = registerDocIds.Select(x => new SyncTaskObjectId()
                {
                    ObjectId = x.Id,
                    ObjectTimestamp = x.Timestamp
                }).ToList();
                // Unlike the other list-based methods that reset it to 0, ObjectId carries the
                // folder id alongside the Id-based list.
                syncRequest.ObjectId = folderId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids. The tag and callback are null, with priority 11.
        /// </summary>
        public static void DownloadWTXReportAsPdf(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadWTXReportAsPdfRequest>(prjUserId, source, "Download WTX Report As Pdf", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "Distribution" and priority 3.
        /// </summary>
        public static void DownloadDistribution(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDistributionRequest>(prjUserId, source, "Downloading Distribution", uiResponseType, syncRequestSourceType, priority, "Distribution", null, syncRequestComparable);
        }

        
        /// <summary>
        /// documentId defaults to 0, and the tag "Revision" is the same one the revision-file
        /// downloads use.
        /// </summary>
        public static void UploadRevision(this object source, long documentId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadRevisionRequest>(prjUserId, source, "Uploading Revision...", uiResponseType, syncRequestSourceType, priority, "Revision", syncRequest =>
            {
                syncRequest.ObjectId = documentId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids and has no tag, with priority 12.
        /// </summary>
        public static void DownloadExternalUser(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadExternalUserRequest>(prjUserId, source, "Download External Users", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Same form as DownloadExternalUser, at priority 11.
        /// </summary>
        public static void DownloadContactExcelFile(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 11, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadContactExcelFileRequest>(prjUserId, source, "Download Contact Excel File", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "SavedSearchFolder" and priority 13.
        /// </summary>
        public static void DownloadSavedSearchFolders(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 13, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadSavedSearchFolderRequest>(prjUserId, source, "Download Saved Search Folders", uiResponseType, syncRequestSourceType, priority, "SavedSearchFolder", null, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids and has no tag, with priority 14.
        /// </summary>
        public static void DownloadSavedSearchExcelFile(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 14, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadSavedSearchRequest>(prjUserId, source, "Download Saved Search Excel Files", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Accepts any IList&lt;int&gt; of document setting ids. Its priority of 15 is shared by
        /// the three Cpi and related-data methods that follow.
        /// </summary>
        public static void DownloadCpiXml(this object source, IList<int> prjDocSettingIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 15, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadCpiXmlRequest>(prjUserId, source, "Download CpiXml data", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                // Each id becomes (id, 0). No tag is given and ObjectId is left unset. A null list
                // throws from Select when the callback runs.
                syncRequest.SyncTaskObjectIds = prjDocSettingIds.Select(x => new SyncTaskObjectId()
                {
                    ObjectId = x,
                    ObjectTimestamp = 0
                }).ToList();
            }, syncRequestComparable);
        }

        /// <summary>
        /// The single prjDocSettingId goes into ObjectId.
        /// </summary>
        public static void DownloadCpiObject3D(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 15, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadCpiObject3DRequest>(prjUserId, source, "Download CpiXml Object3D data", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Same mapping as DownloadCpiObject3D, with the request type DownloadCpiXmlFileRequest.
        /// </summary>
        public static void DownloadCpiXmlFile(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 15, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadCpiXmlFileRequest>(prjUserId, source, "Download CpiXml file", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Same mapping, with the request type DownloadDocRelatedDataRequest and priority 15.
        /// </summary>
        public static void DownloadDocRelatedData(this object source, int prjDocSettingId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 15, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDocRelatedDataRequest>(prjUserId, source, "Download Document related data", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Builds a FavouriteRegisterRequest with the filter id in ObjectId and a required offset
        /// in revOffset, at priority 9.
        /// </summary>
        public static void DownloadSearchRevisionByFilterResult(this object source, int favId, int revOffset, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<FavouriteRegisterRequest>(prjUserId, source, "Searching Revisions", uiResponseType, syncRequestSourceType, priority, null, syncRequest =>
            {
                syncRequest.ObjectId = favId;
                syncRequest.revOffset = revOffset;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "RevisionStatus" and priority 3.
        /// </summary>
        public static void DownloadRevisionStatus(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionStatusRequest>(prjUserId, source, "Downloading RevisionStatus", uiResponseType, syncRequestSourceType, priority, "RevisionStatus", null, syncRequestComparable);
        }

        /// <summary>
        /// Same form, with the tag "RevisionType".
        /// </summary>
        public static void DownloadRevisionType(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionTypeRequest>(prjUserId, source, "Downloading RevisionType", uiResponseType, syncRequestSourceType, priority, "RevisionType", null, syncRequestComparable);
        }

        /// <summary>
        /// Same form, with the tag "RevisionDiscipline".
        /// </summary>
        public static void DownloadRevisionDiscipline(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionDisciplineRequest>(prjUserId, source, "Downloading RevisionDiscipline", uiResponseType, syncRequestSourceType, priority, "RevisionDiscipline", null, syncRequestComparable);
        }

        /// <summary>
        /// Shares the tag "CorFolder" with the folder downloads but sends a ShortId-based list.
        /// </summary>
        public static void DownloadFoldersWithCount(this object source, ItemSync[] folderIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadFoldersWithCountRequest>(prjUserId, source, "Downloading Folders", uiResponseType, syncRequestSourceType, priority, "CorFolder", syncRequest =>
            {
                // Each folder's ShortId and Timestamp go into the list in order, and ObjectId is
                // then set to 0.
                syncRequest.SyncTaskObjectIds = folderIds.Select(x => new SyncTaskObjectId()
                {
                    ObjectId = x.ShortId,
                    ObjectTimestamp = x.Timestamp
                }).ToList();
                syncRequest.ObjectId = 0;

            }, syncRequestComparable);
        }


        /// <summary>
        /// Takes no ids and has no tag, with priority 14.
        /// </summary>
        public static void DownloadBudgetHistoryDocument(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 14, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadBudgetHistoryRequest>(prjUserId, source, "Download Budget History Document As PDF", uiResponseType, syncRequestSourceType, priority, null, null, syncRequestComparable);
        }

        /// <summary>
        /// Uses all three generic slots. searchstring defaults to an empty string and revOffset to
        /// 0.
        /// </summary>
        public static void UploadUserField(this object source, long ufId = 0,int revOffset = 0,string searchstring ="", SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadUserFieldRequest>(prjUserId, source, "Uploading UserFields...", uiResponseType, syncRequestSourceType, priority, "UploadUserField", syncRequest =>
            {
                syncRequest.ObjectId = ufId;
                syncRequest.searchString = searchstring;
                // ufId goes into ObjectId, searchstring into searchString, and revOffset as given.
                syncRequest.revOffset = revOffset;
            }, syncRequestComparable);
        }

        /// <summary>
        /// objectId defaults to 0. The tag is "PlanSetting", and the label text also says
        /// PlanSetting.
        /// </summary>
        public static void DownloadDefectSetting(this object source,long objectId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDefectSettingRequest>(prjUserId, source, "Downloading PlanSetting", uiResponseType, syncRequestSourceType, priority, "PlanSetting", syncRequest =>
            {
                syncRequest.ObjectId = objectId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "RevisionPlan" and priority 3.
        /// </summary>
        public static void DownloadDefectPlan(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadDefectPlanRequest>(prjUserId, source, "Downloading RevisionPlan", uiResponseType, syncRequestSourceType, priority, "RevisionPlan", null, syncRequestComparable);
        }

        /// <summary>
        /// Sends a ShortId-based revision list with the tag "Revisions" and resets ObjectId to 0.
        /// </summary>
        public static void DownloadRevisionByIds(this object source,ItemSync[] revIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionRequestByIds>(prjUserId, source, "Downloading Revisions", uiResponseType, syncRequestSourceType, priority, "Revisions", syncRequest =>
            {
                    syncRequest.SyncTaskObjectIds = revIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.ShortId,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();
                     syncRequest.ObjectId = 0;
                }, syncRequestComparable);
        }

        /// <summary>
        /// Same mapping as DownloadRevisionByIds, but with DownloadAnnotationRequest and the tag
        /// "Annotation".
        /// </summary>
        public static void DownloadAnnotationByRevIds(this object source, ItemSync[] revIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAnnotationRequest>(prjUserId, source, "Downloading Annotation", uiResponseType, syncRequestSourceType, priority, "Annotation", syncRequest =>
            {
                syncRequest.SyncTaskObjectIds = revIds.Select(x => new SyncTaskObjectId()
                {
                    ObjectId = x.ShortId,
                    ObjectTimestamp = x.Timestamp
                }).ToList();
                syncRequest.ObjectId = 0;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "Revision" and priority 3.
        /// </summary>
        public static void DownloadPlanRevision(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 3, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadPlanRevisionRequest>(prjUserId, source, "Downloading Revision", uiResponseType, syncRequestSourceType, priority, "Revision", null, syncRequestComparable);
        }

        /// <summary>
        /// Puts folder ids and revision ids into one list, using the ObjectTimestamp value to tell
        /// them apart: 0 marks a folder entry and 1 marks a revision entry. Both id collections are
        /// optional.
        /// </summary>
        public static void SyncRevisionWithFileAndThumb(this object source, IEnumerable<int> FolderIds = null, IEnumerable<int> RevisionIds = null, int objectId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 6, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRevisionFileThumbRequest>(prjUserId, source, "Downloading Revision With Files And Thumbnail", uiResponseType, syncRequestSourceType, priority, "RevisionFileThumbnail", syncRequest =>
            {

                // Starts from an empty list, so when both inputs are null or empty the request
                // still gets an empty list rather than null.
                List<SyncTaskObjectId> lSyncTaskObjectIds = new List<SyncTaskObjectId>();
                // A null or empty FolderIds is skipped instead of throwing.
                if (FolderIds != null && FolderIds.Any())
                {
                    // SyncRequestId is read from syncRequest.Id at the moment the callback runs,
                    // so each entry gets whatever Id the request holds then.
                    lSyncTaskObjectIds.AddRange(FolderIds.Select(x => new SyncTaskObjectId()
                    {
                        SyncRequestId = syncRequest.Id,
                        ObjectId = x,
                        ObjectTimestamp = 0
                    }));
                }

                // Revision entries are added after all folder entries. For example, folders
                // {10,11} and revision {5} give [(10,0),(11,0),(5,1)].
                if (RevisionIds != null && RevisionIds.Any())
                {
                    lSyncTaskObjectIds.AddRange(RevisionIds.Select(x => new SyncTaskObjectId()
                    {
                        SyncRequestId = syncRequest.Id,
                        ObjectId = x,
                        ObjectTimestamp = 1
                    }));
                }

                // Replaces any existing list on the request with the combined one.
                syncRequest.SyncTaskObjectIds = lSyncTaskObjectIds;
                // objectId defaults to 0 and is passed through unchanged.
                syncRequest.ObjectId = objectId;

            }, syncRequestComparable);

        }
        /// <summary>
        /// Takes no ids, with the tag "RecentCreatedPrjDocSettingIds" and priority 7.
        /// </summary>
        public static void DownloadRecentCreatedDocumentDocSettingIds(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRecentCreatedDocumentDocSettingIdsRequest>(prjUserId, source, "Downloading Recent Created Document Types", uiResponseType, syncRequestSourceType, priority, "RecentCreatedPrjDocSettingIds", null, syncRequestComparable);
        }

        /// <summary>
        /// Builds an UploadAnnotationLayerRequest with the revision id in ObjectId. It reuses the
        /// tag "Revision".
        /// </summary>
        public static void UploadRevisionLayer(this object source, long revisionId, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<UploadAnnotationLayerRequest>(prjUserId, source, "Uploading Annotations...", uiResponseType, syncRequestSourceType, priority, "Revision", syncRequest =>
            {
                syncRequest.ObjectId = revisionId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "Revision" and priority 9.
        /// </summary>
        public static void DownloadAllPinRevisions(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background,int priority = 9, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadAllPinRevisionsRequest>(prjUserId, source, "Download Revisions", uiResponseType, syncRequestSourceType, priority, "Revision", null, syncRequestComparable);
        }

        /// <summary>
        /// Builds the same DownloadLatestAccessibleRevisionRequest type and label as
        /// DownloadLatestAccessibleRevision, and adds a revision id.
        /// </summary>
        public static void CheckLatestAccessibleRevisionById(this object source, long documentId = 0,int revisionId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 12, Type uiresponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadLatestAccessibleRevisionRequest>(prjUserId, source, "Downloading Revision", uiresponseType, syncRequestSourceType, priority, "DocRevision", syncRequest =>
            {
                syncRequest.ObjectId = documentId;
                // The revision id is stored in revOffset. For example, document 30 with revision 8
                // gives ObjectId 30 and revOffset 8.
                syncRequest.revOffset = revisionId;
            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "RecentCreatedDocuments" and priority 7.
        /// </summary>
        public static void DownloadRecentCreatedDocuments(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadRecentCreatedDocumentsRequest>(prjUserId, source, "Downloading Recent Created Documents", uiResponseType, syncRequestSourceType, priority, "RecentCreatedDocuments", null, syncRequestComparable);
        }

        /// <summary>
        /// offset defaults to 1, not 0 as in the other offset parameters in this class.
        /// </summary>
        public static void SaveRelatedDocument(this object source, long objectId,string linkList,int offset = 1, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<SaveRelatedDocumentRequest>(prjUserId, source, "Save Related Document", uiResponseType, syncRequestSourceType, priority, "SaveRelatedDocument", syncRequest =>
            {
                syncRequest.ObjectId = objectId;
                // The linkList text is stored in searchString and the offset in revOffset,
                // alongside the object id.
                syncRequest.searchString = linkList;
                syncRequest.revOffset = offset;
            }, syncRequestComparable);
        }

        /// <summary>
        /// prjDocSettingId defaults to 0, and the tag is "FormLayout".
        /// </summary>
        public static void DownloadFormLayouts(this object source, int prjDocSettingId = 0, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadFormLayoutsRequest>(prjUserId, source, "Downloading FormLayouts", uiResponseType, syncRequestSourceType, priority, "FormLayout", syncRequest =>
            {
                syncRequest.ObjectId = prjDocSettingId;

            }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "Signature" and priority 7.
        /// </summary>
        public static void DownloadSignature(this object source,SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadSignatureRequest>(prjUserId, source, "Downloading Signature", uiResponseType, syncRequestSourceType, priority, "Signature", null, syncRequestComparable);
        }

        /// <summary>
        /// Shares the label and tag with DownloadSignature but sends an Id-based signature list.
        /// </summary>
        public static void DownloadSignatureById(this object source, ItemSync[] signatureIds, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadSignatureByIdRequest>(prjUserId, source, "Downloading Signature", uiResponseType, syncRequestSourceType, priority, "Signature", syncRequest =>
            {
                     // Copies Id and Timestamp in order, without setting ObjectId. A null array
                     // throws from Select when the callback runs.
                     syncRequest.SyncTaskObjectIds = signatureIds.Select(x=>new SyncTaskObjectId()
                     {
                         ObjectId = x.Id,
                         ObjectTimestamp = x.Timestamp
                     }).ToList();

                }, syncRequestComparable);
        }

        /// <summary>
        /// Takes no ids, with the tag "SavedSearches" and priority 7.
        /// </summary>
        public static void DownloadSavedSearches(this object source, SyncRequestSourceType syncRequestSourceType = SyncRequestSourceType.Background, int priority = 7, Type uiResponseType = null, ISyncRequestComparable syncRequestComparable = null, int prjUserId = 0)
        {
            RequestHelper.Request<DownloadSavedSearchesRequest>(prjUserId, source, "Downloading Saved Searches", uiResponseType, syncRequestSourceType, priority, "SavedSearches", null, syncRequestComparable);
        }
        #endregion
        
    }
}
