/*
 * Sends one locally stored client error to the server and removes the local copy once the server
 * accepts it. SendClientError loads the error by id, reports it, and deletes the row in its own
 * transaction only after a successful report.
 */
using System;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
    public class ClientErrorSyncHelper : SyncHelperBase, IDisposable
    {
        private IClientErrorService _service = Ioc.Resolve<IClientErrorService>();

        public ClientErrorSyncHelper(RequestItem requestItem)
            : base(requestItem) { }

        /// <summary>
        /// An unknown id returns zero counts and no failure. A report the server refuses, or any
        /// exception (logged together with the id), ends in IsFailed true with no finished items.
        /// In both cases the local row is left in place.
        /// </summary>
        public SyncResultItem SendClientError(long errorId)
        {
            SyncResultItem result = new SyncResultItem()
            {
                IsFailed = false,
            };

            try
            {
                var clientError = _service.Get(errorId);
                if (clientError == null)
                {
                    result.FinshedItems = 0;
                    result.ActuallySyncedItems = 0;
                    return result;
                }

                result.ActuallySyncedItems = 1;
                if (CXApplication.ServiceManager.ReportError(_requestItem, clientError))
                {
                    using (ITransactionWrapper transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                    {
                        _service.DeleteClientError(clientError.Id);
                        transaction.Commit();
                    }

                    result.FinshedItems = 1;
                    return result;
                }
            }
            catch (Exception ex)
            {
                SyncManager.Current.Logger.Error(
                    string.Format("Fail to send client error: {0}", errorId), ex);
            }

            result.IsFailed = true;
            result.FinshedItems = 0;
            return result;
        }

        public void Dispose()
        {
           
        }
    }
}
