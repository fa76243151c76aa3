/*
 * Downloads the documents tied to the current user's notifications. Before creating work, it looks
 * in the sync service's queue for any request whose splitter type is this class. If one exists, it
 * returns no tasks. Otherwise it asks the notification service for document ids with a false
 * status flag and queues DownloadDocumentTask objects for them.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadNotificationDocumentsRequest : UserTimestampSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "NotificationDoc"; }
        }

        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // Matching is by assembly-qualified type name, so only queued requests of exactly this
            // splitter type block the run.
            var requestInQuque =
                SyncManager.Current.SyncService.GetRequests()
                    .Where(x => x.SplitterObjectType == typeof (DownloadNotificationDocumentsRequest).AssemblyQualifiedName).ToList();

            // Aktulle Sync Vorgang blockieren
            if (requestInQuque != null && requestInQuque.Count > 0)
            {
                // Do Nothing
                return new SyncTaskExecuter[0];
            }

            // Create new sync tasks
            var documentIds = Ioc.Resolve<INotificationService>()
                .GetDocumentIdsByNotificationStaus(CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId, false).ToList();
            // Without a session, user id 0 is passed to the notification service. The ids get no
            // timestamp, and a group size of 1 is passed to the helper.
            return QueueManagerHelper.GetTasksInBatches(this, documentIds.Select(t => new ItemSync() { Id = t }),
                (requestSplitter, ids) => new DownloadDocumentTask()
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
                return SaveTimestampType.Subject;
            }
        }
    }
}
