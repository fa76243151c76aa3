/*
 * Plans the downloads for one document's attachments. It loads the document that owns the
 * attachment set and drops attachments whose file already exists locally. It then queues one
 * download task per remaining attachment, followed by one thumbnail task per remaining PDF. Both
 * services are resolved from the container when the request object is constructed.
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
    public class DownloadAttachmentsRequest : SyncRequestSplitter
    {
        private IDocumentService _documentService = Ioc.Resolve<IDocumentService>();
        private IFileService _fileService = Ioc.Resolve<IFileService>();

        public long DocumentId
        {
            get
            {
                // DocumentId passes the inherited ObjectId through unchanged, with no narrowing to
                // int.
                return ObjectId;
            }
        }

        /// <summary>
        /// ToList materialises the filtered attachments before both Select passes read them, so
        /// FileExists runs once per attachment. The result lists all download tasks first, then the
        /// thumbnail tasks. For example, if a.pdf and b.docx are missing and c.pdf exists, the
        /// result is two download tasks and one thumbnail task, for a.pdf.
        /// </summary>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Get an document from the DTB Service
            CxDocument document = _documentService.GetDocumentForAttachment(DocumentId);

            // Return if the document is empty or no attachments are stored in the document
            if (document == null || !document.Attachments.Any())
                return new SyncTaskExecuter[0];

            // Filter out existing files
            var proceededAttachments = document.Attachments.Where(x =>
                // Exclude existing files
                !_fileService.FileExists(x.RealImagePath))
                .AsParallel()
                .ToList();



            // Declare new task executer list
            var taskExecuters = new List<SyncTaskExecuter>();

            // Download files and thumbnail pictures parallel
            taskExecuters.AddRange(proceededAttachments.Select(t => new DownloadAttachmentTask
            {
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync { Id = t.Id } }
            }).ToList());

            // Add thumbnails only for pdf files
            taskExecuters.AddRange(proceededAttachments.Where(t => t.Name.ToUpper().EndsWith("PDF")).Select(x => new DownloadAttachmentThumbTask()
            {
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync { Id = x.Id } }
            }));

            // The PDF test upper-cases the name and checks only its last three letters, so
            // "Plan.pdf" and "plan.PDF" both get thumbnails.
            return taskExecuters;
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
