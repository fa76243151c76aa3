/*
 * Creates exactly one DownloadCpiXmlFileTask, with no batching, whose single ItemSync uses the
 * request's ObjectId as its Id. Like the other CPI requests it pushes timestamps but keeps none:
 * GetTimeStamp gives 0 and SaveTimestamp is empty.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadCpiXmlFileRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            return new SyncTaskExecuter[] { new DownloadCpiXmlFileTask {
                ItemSyncs= new ItemSync[]{ new ItemSync {
                    // ObjectId is used directly as the item Id; no server lookup checks it first.
                    Id=SyncRequest.ObjectId
                } }, RequestSplitter= this
            }};
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get
            {
                return TimestampDirectionType.PushTimestamp;
            }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.None; }
        }

        public override long GetTimeStamp()
        {
            return 0;
        }

        public override void SaveTimestamp(SyncResultItem syncResult)
        {
            // for cpi xml file, we don't save time stamp. 
        }
    }
}
