/*
 * Pulls the logs of one document from the server and stores them locally in a single database
 * transaction. It then reports the log count as both synced and finished items.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using System.Linq;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncTasks
{
	public class DownloadDocumentLogsTask : AccessibleTask
	{
        public override string TaskName => "Download DocumentLogs";
        public override int TaskPriority => 5;

        public override SyncResultItem DoSync()
        {
            var requestItem = QueueManagerHelper.GetRequestItem(RequestSplitter);
            // Only the first ItemSyncs id is requested, so the list must not be empty.
            var logs = CXApplication.ServiceManager.GetDocumentLogs(requestItem, ItemSyncs.First().Id);
            var documentService = Ioc.Resolve<IDocumentService>();

            // All saves share one scope so the logs are committed together; if a save throws,
            // Commit is never reached for this batch.
            using (var scope = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var log in logs)
                {
                    documentService.SaveDocumentLog(log);
                }

                scope.Commit();
            }
            // With zero logs the task still succeeds, reporting 0 synced and 0 finished items.
            return new SyncResultItem()
            {
                ActuallySyncedItems = logs.Count(),
                FinshedItems = logs.Count(),
                IsFailed = false,
                IsSafeFailed = false
            };
        }
    }
}
