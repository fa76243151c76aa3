/*
 * Builds an AttachmentInfo for one part of a multi-part attachment, copying the document id and
 * name from the CxAttachment and taking the part number, part count and bytes from the caller.
 */
using System;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class AttachmentConverter
    {
        public AttachmentInfo Convert(CxAttachment attachment,int partNo,int totalPart,byte[] content)
        {
            var item = new AttachmentInfo 
            {
                 DocumentId = attachment.DocumentId,
                 AttachmentId =0,
                 FileName=attachment.Name,
                 PartNumber = partNo,
                 TolatParts = totalPart,
                 Content = content
            };
            return item;
        }
    }
}
