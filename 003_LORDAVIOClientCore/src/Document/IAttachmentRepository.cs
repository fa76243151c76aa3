/*
 * Storage contract for CxAttachment records. It covers saving with an isSaveLocal flag, lookup by
 * id, by document or by a list of ids, deletion, and lists of attachments whose upload failed or
 * whose download is not updated.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Document
{
    public interface IAttachmentRepository
    {
        void SaveAttachment(CxAttachment attachment, bool isSaveLocal = false);
        CxAttachment GetAttachment(int attachmentId);
        /// <summary>
        /// Swaps oldId for newId on an attachment of document docId; docId is a long while
        /// attachment ids are int.
        /// </summary>
        void UpdateAttachmentId(int newId, int oldId, long docId);
        int GetDocNextAttachmentId();
        void DeleteAttachmentById(int attachmentId);
        IList<CxAttachment> GetUploadFailedAttachments();
        IList<CxAttachment> GetDownloadNotUpdatedAttachments();
        IList<CxAttachment> GetAttachments(long documentId);

        IList<CxAttachment> GetAttachments(List<int> attachmentIds);
    }
}
