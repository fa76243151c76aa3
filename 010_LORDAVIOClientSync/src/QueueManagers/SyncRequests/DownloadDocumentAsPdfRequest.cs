/*
 * Requests a PDF rendering of one document by producing a single DownloadDocumentAsPdfTask for the
 * document id. It reports a zero timestamp and saves none.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using System.Collections.Generic;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDocumentAsPdfRequest : SyncRequestSplitter
    {
        public long DocumentId
        {
            get
            {
                return ObjectId;
            }
        }

        /// <summary>
        /// Written as an iterator, so the task is created only when the sequence is enumerated.
        /// Each new enumeration yields a fresh task object that reads DocumentId at that moment.
        /// </summary>
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // get as pdf task
            yield return new DownloadDocumentAsPdfTask()
            {
                RequestSplitter = this,
                ItemSyncs = new[] { new ItemSync { Id = DocumentId} }
            };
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
