/*
 * Fetches the global user's signatures from the server. Deleted and active entries are stored
 * through the userfield service in one transaction. The method then returns one
 * DownloadSignatureTask per signature in the full server list, whatever its status. No timestamp
 * is kept.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;
using RowStatusType = LORDAVIO.Client.Connector.CXApi.RowStatusType;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadSignatureRequest : SyncRequestSplitter
    {
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            var userSignatures = CXApplication.ServiceManager.GetUserSignature(requestItem, requestItem.Session.PrjUser.GlobalUserId);
            var service = Ioc.Resolve<IUserfieldService>();
            // Entries whose status is neither Delete nor Active fall into neither list and are not
            // saved.
            var deleteList = userSignatures.Where(x => x.Status == RowStatusType.Delete).ToList();
            var downloadList = userSignatures.Where(x => x.Status == RowStatusType.Active).ToList();
            using (var scope = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // Deleted entries are saved before active ones, both through SaveUserSignature.
                deleteList.ForEach(x => { service.SaveUserSignature(x); });
                downloadList.ForEach(x => { service.SaveUserSignature(x); });
                // If any save throws, Commit is skipped.
                scope.Commit();
            }
            // Tasks come from userSignatures, not from the two filtered lists.
            return userSignatures.Select(t => new DownloadSignatureTask
            {
                RequestSplitter = this,
                ItemSyncs = new[] {new ItemSync() {Id = t.Id}}
            }).ToList();

        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.DocumentGlobal; }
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
