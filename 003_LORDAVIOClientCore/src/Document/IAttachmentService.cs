/*
 * Service contract mirroring IAttachmentRepository member for member, with the same isSaveLocal
 * default of false.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Document
{
    public interface IAttachmentService
    {
        void SaveAttachment(CxAttachment attachment, bool isSaveLocal = false);
        CxAttachment GetAttachment(int attachmentId);
        void UpdateAttachmentId(int newId, int oldId, long docId);
        int GetDocNextAttachmentId();
        void DeleteAttachmentById(int attachmentId);
        IList<CxAttachment> GetUploadFailedAttachments();
        IList<CxAttachment> GetDownloadNotUpdatedAttachments();
        IList<CxAttachment> GetAttachments(long documentId);
        /// <summary>
        /// The id-list overload takes a concrete List&lt;int&gt;, not IList&lt;int&gt;, so callers
        /// must pass a List.
        /// </summary>
        IList<CxAttachment> GetAttachments(List<int> attachmentIds);
    }
}
