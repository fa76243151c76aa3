/*
 * Fetches the attachments that the attachment service reports as not updated and skips those whose
 * file already exists on disk. It queues a DownloadAttachmentTask for each remaining attachment.
 * This request neither reads nor saves a timestamp.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.File;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadNotUpdatedAttachmentsRequest : SyncRequestSplitter
    {
        private IAttachmentService _service = Ioc.Resolve<IAttachmentService>();
        private IFileService _fileService = Ioc.Resolve<IFileService>();

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Get the not updated attachments from the DTB Service
            var cxAttachments = _service.GetDownloadNotUpdatedAttachments();

            // Return if no attachments are found
            if (cxAttachments == null || !cxAttachments.Any())
                return new SyncTaskExecuter[0];

            // The existence check and the ItemSync projection are lazy, so FileExists runs only
            // when the helper enumerates. A group size of 1 is passed, and the entries carry only
            // the id, with no timestamp.
            return QueueManagerHelper.GetTasksInBatches(this, cxAttachments.Where(x =>
                // Exclude existing files
                 !_fileService.FileExists(x.RealImagePath)).Select(x => new ItemSync
            {
                Id = x.Id
            }),(requestSplitter, ids) => new DownloadAttachmentTask()
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            }, 1);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Downward;
            }

        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.Parent;
            }
        }


        public override long GetTimeStamp()
        {
            return 0;
        }


        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }
    }
}
