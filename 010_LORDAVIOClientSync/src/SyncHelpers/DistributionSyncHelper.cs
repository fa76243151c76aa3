/*
 * Fetches the distribution list from the server through SyncServiceObject and stores each
 * distribution locally in one transaction, using the resolved IDistributionService. The save
 * callback reports HighTimestamp 0 for an empty batch. Otherwise it reports the request's
 * LastSyncTimestamp rather than a value taken from the saved items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class DistributionSyncHelper : SyncHelperBase,IDisposable
    {
        IDistributionService service = Ioc.Resolve<IDistributionService>();
        public DistributionSyncHelper(RequestItem requestItem) : base(requestItem)
        {
        }

        public QueueManager.SyncResultItem GetDistribution()
        {
            return SyncServiceObject<Distribution>(CXApplication.ServiceManager.GetDistributionList, SaveDistribution);
        }

        private IDictionary<string, object> SaveDistribution(IEnumerable<Distribution> distributions)
        {
            IDictionary<string, object> dicTimestamp = new Dictionary<string, object>();
            if (distributions == null || !distributions.Any())
            {
                dicTimestamp.Add("HighTimestamp", 0);
                return dicTimestamp;
            }

            using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var distribution in distributions)
                {
                    service.SaveDistribution(distribution);
                }
                transaction.Commit();
            }
            // Added only after Commit, so a save that throws leaves the method without returning a
            // timestamp.
            dicTimestamp.Add("HighTimestamp", _requestItem.LastSyncTimestamp);
            return dicTimestamp;
        }

        public void Dispose()
        {
        }
    }
}
