/*
 * Downloads revision disciplines from the server and stores them locally. GetRevisionDiscipline
 * passes the server fetch method and SaveRevisionDiscipline to the base class's SyncServiceObject,
 * which gets back a dictionary whose only key is HighTimestamp.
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
   public class RevisionDisciplineSyncHelper : SyncHelperBase, IDisposable
    {
        /// <summary>
        /// Resolved from the container when the helper is constructed, and reused by every save.
        /// </summary>
        private IRevisionService service = Ioc.Resolve<IRevisionService>();
        #region Constructors

        public RevisionDisciplineSyncHelper(RequestItem requestItem)
            : base(requestItem)
        {
        }
        #endregion


        public SyncResultItem GetRevisionDiscipline()
        {
            return SyncServiceObject<RevisionDiscipline>(CXApplication.ServiceManager.GetRevisionDiscipline,
                SaveRevisionDiscipline);
        }

        /// <summary>
        /// A null or empty batch reports HighTimestamp 0; otherwise it reports the request's
        /// LastSyncTimestamp rather than a value taken from the saved items.
        /// </summary>
        private IDictionary<string, object> SaveRevisionDiscipline(IEnumerable<RevisionDiscipline> revisionDisciplines)
        {
            IDictionary<string, object> diction = new Dictionary<string, object>();
            if (revisionDisciplines == null || !revisionDisciplines.Any())
            {
                diction.Add("HighTimestamp", 0);
                return diction;
            }
            
            // All items in the batch are saved in one transaction; if any save throws, Commit is
            // never reached before the wrapper is disposed.
            using (ITransactionWrapper tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                foreach (var item in revisionDisciplines)
                {
                    service.SaveRevisionDiscripline(item);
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
