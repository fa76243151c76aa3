/*
 * Uploads one locally stored attachment to the server in numbered chunks, then rewrites the local
 * attachment's id to the id the server returned. The bytes are read through the file service for
 * the session's project user (0 when there is no session). Each chunk goes through
 * AttachmentConverter and ServiceManager.SaveAttachment, and a negative id for any chunk stops the
 * upload. A static lock lets only one upload run at a time across all instances.
 */
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using System;
using System.Linq;
using System.Text;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class FileSyncHelper : SyncHelperBase
    {
        AttachmentConverter _attachConverter;
        /// <summary>
        /// Static, so the lock covers every FileSyncHelper instance, not just this one.
        /// </summary>
        private static object _lockObject = new object();
        internal FileSyncHelper(LORDAVIO.Client.Connector.CXApi.RequestItem requestItem)
			: base(requestItem)
		{
            _attachConverter = new AttachmentConverter();
		}

        public bool UploadAttachment(CxAttachment attachment, int orginaldocId, int tempDocId, bool isIssuing)
        {
            lock (_lockObject)
            {
                IFileService fileService = CXApplication.Current.FileService;

                // Kept so the local record can be found again and renamed to the server id after
                // the upload.
                int oldId = attachment.Id;
                int newId = 0;

                var isUploaded = true;
                //emm.att的path应该还是以前的path,需要读取 
                byte[] content = fileService.GetAttachment(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, attachment.DocumentId, attachment.Name, false);
                // No local bytes means nothing is sent and the attachment object is left
                // unchanged.
                if (content == null)
                {
                    return false;
                }
                // The id stays 0 for every chunk sent; the id returned by a chunk is not written
                // back into the attachment.
                attachment.Id = newId;

                //图纸上传在线后用正式id关联
                attachment.DocumentId = orginaldocId;

                int position = 0;

                // Part count is the length divided by 512000 and rounded up, at least 1. Example:
                // 1,200,000 bytes gives 3 parts, with 176,000 bytes in the last.
                int filePartCount = Math.Max(1, (int)Math.Ceiling((content.Length / 512000d)));

                int lastFilePartLength = (int)Math.Ceiling((content.Length % 512000d));
                // An exact multiple, or empty content, gives remainder 0, so the last part takes a
                // full buffer instead. Empty content still sends one empty part.
                if (lastFilePartLength == 0)
                {
                    lastFilePartLength = Constants.ATTACH_XMIT_BUFFER_SIZE;
                }

                for (int i = 0; i < filePartCount; i++)
                {
                    byte[] data = null;
                    if (i == filePartCount - 1)
                    {
                        data = content.Skip(i * Constants.ATTACH_XMIT_BUFFER_SIZE).Take(lastFilePartLength).ToArray();
                    }
                    else
                    {
                        data = content.Skip(i * Constants.ATTACH_XMIT_BUFFER_SIZE).Take(Constants.ATTACH_XMIT_BUFFER_SIZE).ToArray();
                    }
                    var attachmentInfo = _attachConverter.Convert(attachment, i + 1, filePartCount, data);
                     
                    // Each chunk overwrites newId, so the id used below is the one returned for
                    // the final chunk.
                    newId = CXApplication.ServiceManager.SaveAttachment(_requestItem, attachmentInfo, isIssuing);
                    isUploaded = newId >= 0;

                    if (!isUploaded)
                    {
                        // An early return leaves the in-memory attachment with id 0 and the new
                        // DocumentId, and the local id is not updated.
                        return isUploaded;
                    }
                }

                using (var ts = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    var v = LORDAVIO.Client.Core.Ioc.Resolve<IAttachmentService>();              
                    v.UpdateAttachmentId(newId, oldId, attachment.DocumentId);

                    ts.Commit();
                }

                return isUploaded;
            }
        }
    }
}
