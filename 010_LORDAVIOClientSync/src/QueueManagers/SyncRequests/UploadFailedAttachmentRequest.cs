/*
 * Retries every attachment that the attachment service reports as failed to upload, putting each
 * in its own UploadAttachmentTask through GetTasksInBatches. No timestamp is kept, and
 * SaveTimestamp does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Core;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class UploadFailedAttachmentRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            var attachments = _service.GetUploadFailedAttachments();
            // A null or empty result yields no tasks.
            if (attachments == null || !attachments.Any())
            {
                return new SyncTaskExecuter[] { };
            }
            // A batch size of 1 gives each attachment its own task; ids are cast to long for
            // ItemSync.
            return QueueManagerHelper.GetTasksInBatches(this, attachments.Select(x => new ItemSync { Id =(long) x.Id }),
                                                (requestSplitter, ids) => new UploadAttachmentTask { ItemSyncs = ids, RequestSplitter = requestSplitter}, 1);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.Increase;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get
            {
                return SaveTimestampType.NotRequired;
            }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
        }

        private IAttachmentService _service = Ioc.Resolve<IAttachmentService>();
    }
}
