/*
 * Downloads revision statuses from the server and saves them locally. GetRevisionStatus hands the
 * server fetch method and SaveRevisionStatus to the base class's SyncServiceObject, and the save
 * returns a dictionary holding only HighTimestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class RevisionStatusSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Resolved once, when the helper is built, and used for each status saved.
        /// </summary>
        private IRevisionService service = Ioc.Resolve<IRevisionService>();
        #region Constructors

        public RevisionStatusSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }
        #endregion


        public SyncResultItem GetRevisionStatus()
        {
            return SyncServiceObject<RevisionStatus>(CXApplication.ServiceManager.GetRevisionStatus,
                SaveRevisionStatus);
        }

        /// <summary>
        /// With null or no items the result is HighTimestamp 0; after a save it is the request's
        /// LastSyncTimestamp, not anything read from the statuses.
        /// </summary>
        private IDictionary<string, object> SaveRevisionStatus(IEnumerable<RevisionStatus> revisionStatus)
        {
            IDictionary<string, object> diction = new Dictionary<string, object>();
            if (revisionStatus == null || !revisionStatus.Any())
            {
                diction.Add("HighTimestamp", 0);
                return diction;
            }

            // One transaction covers the whole batch; an exception from any save skips Commit.
            using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var item in revisionStatus)
                {
                    service.SaveRevisionStatus(item);
                }
                tran.Commit();
            }
            diction.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
            return diction;
        }

        public void Dispose()
        {
        }
    }
}
