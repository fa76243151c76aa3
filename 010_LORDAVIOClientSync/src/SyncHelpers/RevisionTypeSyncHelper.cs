/*
 * Fetches document revision types from the server and writes them to the local store.
 * GetRevisionType gives the server fetch method and SaveRevisionType to SyncServiceObject from the
 * base class; the save's dictionary carries only HighTimestamp.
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
   public class RevisionTypeSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Taken from the container at construction and shared by every save in this helper.
        /// </summary>
        private IRevisionService service = Ioc.Resolve<IRevisionService>();
        #region Constructors

        public RevisionTypeSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }
        #endregion


        public SyncResultItem GetRevisionType()
        {
            return SyncServiceObject<DocRevisionType>(CXApplication.ServiceManager.GetRevisionType,
                SaveRevisionType);
        }

        /// <summary>
        /// An empty or null batch yields HighTimestamp 0; a saved batch yields the request's
        /// LastSyncTimestamp, independent of the item data.
        /// </summary>
        private IDictionary<string, object> SaveRevisionType(IEnumerable<DocRevisionType> revisionTypes)
        {
            IDictionary<string, object> diction = new Dictionary<string, object>();
            if (revisionTypes == null || !revisionTypes.Any())
            {
                diction.Add("HighTimestamp", 0);
                return diction;
            }

            // The batch commits as a unit; a throwing save leaves Commit unreached.
            using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var item in revisionTypes)
                {
                    service.SaveRevisionType(item);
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
