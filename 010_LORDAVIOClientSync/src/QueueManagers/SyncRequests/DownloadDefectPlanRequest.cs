/*
 * Builds the plan download work for a sync run from two server queries, each starting from the
 * stored revision-plan timestamp. Positive tasks join batches of accessible plans (batch argument
 * 50) with revision download tasks (batch argument 10). Revision tasks cover only revisions whose
 * server timestamp is newer than the local one. Negative tasks mark inaccessible plans, again with
 * a batch argument of 50. Timestamps are kept per user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync.QueueManagers.SyncTasks;

namespace LORDAVIO.Client.Sync.QueueManagers.SyncRequests
{
    public class DownloadDefectPlanRequest : ItemSyncRequestSplitter
    {
        public override string TimeStampPropertyName
        {
            get { return "RevisionPlan"; }
        }

        /// <summary>
        /// Sets LastSyncTimestamp from the stored revision-plan timestamp before asking the server
        /// for plan ids, then logs how many came back.
        /// </summary>
        protected override IEnumerable<ItemSync> GetItemSyncListFromApi()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);

            var config = Ioc.Resolve<IUserfieldService>();
            requestItem.LastSyncTimestamp = config.GetRevisionPlanLastTimestamp();
            var result = CXApplication.ServiceManager.GetAllPlanIds(requestItem);
            SyncManager.Current.Logger.PrintLog($"Plan update count ={result.Count()}", false);
            return result;
        }
        /// <summary>
        /// Asks the server for plan revision ids since the stored timestamp and keeps only
        /// revisions that are newer locally. For example, a server timestamp of 120 against a local
        /// 100 is kept, while an equal 100 is dropped.
        /// </summary>
        IEnumerable<SyncTaskExecuter> GenerateDLRevisionTasks()
        {
            RequestItem requestItem = QueueManagerHelper.GetRequestItem(this);
            var config = Ioc.Resolve<IUserfieldService>();
            requestItem.LastSyncTimestamp = config.GetRevisionPlanLastTimestamp();
            var defects = CXApplication.ServiceManager.GetPlanRevisionIds(requestItem);
            var planArray = new List<ItemSync>();
            IRevisionService cxfr = Ioc.Resolve<IRevisionService>();
            foreach (var item in defects)
            {
                // The ItemSync id is cast to int for the local revision lookup.
                long timeStamp = cxfr.GetPlanRevisionTimestemp((int)item.Id);
                if (item.Timestamp > timeStamp)
                {
                    planArray.Add(item);
                }
            }
            return QueueManagerHelper.GetTasksInBatches(this, planArray, (requestSplitter, ids) => new DownloadRevisionByIdsTask{ItemSyncs = ids, RequestSplitter = requestSplitter},10);
   
        }
        public override IEnumerable<SyncTaskExecuter> GeneratePositiveTasks()
        {
            // GenerateDLRevisionTasks is evaluated here as the argument to Union. Union drops
            // duplicate tasks using the executers' own equality.
            var tasks =  (QueueManagerHelper.GetTasksInBatches(this, GetAccessibleItemSyncList(), (requestSplitter, ids) => new DownloadDefectPlanTask
            {
                ItemSyncs = ids,
                RequestSplitter = requestSplitter
            },50)).Union(GenerateDLRevisionTasks());
            return tasks;
        }

        public override IEnumerable<SyncTaskExecuter> GenerateNegtiveTasks()
        {
            // Uses the same batch argument of 50 as the positive plan tasks, but builds tasks that
            // mark plans as not accessible.
            return QueueManagerHelper.GetTasksInBatches(this, GetNonAccessbileItemSyncList(),
                (requestSplitter, ids) => new SetNotAccessibleDefectPlanTask {ItemSyncs = ids, RequestSplitter = requestSplitter},50);
        }

        public override TimestampDirectionType TimestampDirectionType
        {
            get { return TimestampDirectionType.Latest; }
        }

        public override SaveTimestampType SaveTimestampType
        {
            get { return SaveTimestampType.User; }
        }
    }
}
