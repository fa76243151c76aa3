/*
 * Gives the client core a service layer over attachment storage. The constructor takes an
 * IAttachmentRepository, and each public method passes its arguments straight to the matching
 * repository method and returns the result unchanged. Nothing is checked or cached here, so
 * attachment ids, save options and list queries behave exactly as the repository implements them.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Document
{
    public class AttachmentService: IAttachmentService
    {
        /// <summary>
        /// Set only in the constructor, with no null check, so a null repository only surfaces as
        /// an exception at the first method call.
        /// </summary>
        private IAttachmentRepository _attachmentRepository;

        public AttachmentService(IAttachmentRepository attachmentRepository)
        {
            _attachmentRepository = attachmentRepository;
        }

        /// <summary>
        /// The argument order is new id, then old id, then the owning document id, and it is
        /// forwarded to the repository in that same order.
        /// </summary>
        public void UpdateAttachmentId(int newId, int oldId, long docId)
        {
            _attachmentRepository.UpdateAttachmentId(newId, oldId, docId);
        }

        public void SaveAttachment(CxAttachment attachment, bool isSaveLocal = false)
        {
            _attachmentRepository.SaveAttachment(attachment, isSaveLocal);
        }

        public CxAttachment GetAttachment(int attachmentId)
        {
            return _attachmentRepository.GetAttachment(attachmentId);
        }

        public int GetDocNextAttachmentId()
        {
            return _attachmentRepository.GetDocNextAttachmentId();
        }

        public void DeleteAttachmentById(int attachmentId)
        {
            _attachmentRepository.DeleteAttachmentById(attachmentId);
        }

        public IList<CxAttachment> GetUploadFailedAttachments()
        {
            return _attachmentRepository.GetUploadFailedAttachments();
        }

        public IList<CxAttachment> GetDownloadNotUpdatedAttachments()
        {
            return _attachmentRepository.GetDownloadNotUpdatedAttachments();
        }

        public IList<CxAttachment> GetAttachments(long documentId)
        {
            return _attachmentRepository.GetAttachments(documentId);
        }

        public IList<CxAttachment> GetAttachments(List<int> attachmentIds)
        {
            return _attachmentRepository.GetAttachments(attachmentIds);
        }
    }
}
