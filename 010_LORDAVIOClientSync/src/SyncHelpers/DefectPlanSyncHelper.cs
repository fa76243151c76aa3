/*
 * Keeps local revision plans in step with the server. GetRevisionPlans passes the server's
 * GetRevisionPlans call and a save callback to SyncServiceObject, and
 * SetNotAccessibleRevisionPlans deletes local plans by id; both write inside one database
 * transaction per call.
 */
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Database;


namespace LORDAVIO.Client.Sync.SyncHelpers
{
    /// <summary>
    /// Sync document plans from server
    /// </summary>
    public class DefectPlanSyncHelper : SyncHelperBase, IDisposable
    {
        private IUserfieldService service = Ioc.Resolve<IUserfieldService>();

        public DefectPlanSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }


        public SyncResultItem GetRevisionPlans(IEnumerable<int> ids)
        {
            return SyncServiceObject(ids, CXApplication.ServiceManager.GetRevisionPlans, SaveAccessibleRevisionPlans);
        }

        /// <summary>
        /// Deletes each plan in one transaction, casting the ItemSync Id to int. An empty input
        /// returns at once without setting the counts and opens no transaction; otherwise both
        /// counts equal the number of ids given.
        /// </summary>
        public SyncResultItem SetNotAccessibleRevisionPlans(IEnumerable<ItemSync> ids)
        {
            var result = new SyncResultItem { IsFailed = false };
            if (!ids.Any()) return result;
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var id in ids)
                {
                    service.DeleteRevisionPlan((int)id.Id);
                }

                tran.Commit();
            }

            result.ActuallySyncedItems = ids.Count();
            result.FinshedItems = ids.Count();
            return result;
        }

        #region Private

        /// <summary>
        /// Saves the plans and reports, under the key HighTimestamp, the Timestamp of the last plan
        /// in the order received rather than the largest one; a null or empty input saves nothing
        /// and reports 0.
        /// </summary>
        private IDictionary<string, object> SaveAccessibleRevisionPlans(IEnumerable<RevisionPlan> defectPlans)
        {
            IDictionary<string, object> highTimestampResult = new Dictionary<string, object>();
            if (defectPlans == null || !defectPlans.Any())
            {
                highTimestampResult.Add("HighTimestamp", 0);
                return highTimestampResult;
            }

            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var dp in defectPlans)
                {
                    service.SaveRevisionPlan(dp);
                }

                tran.Commit();
            }

            highTimestampResult.Add("HighTimestamp", defectPlans.Last().Timestamp);
            return highTimestampResult;
        }

        #endregion

        public void Dispose()
        {
        }
    }
}
