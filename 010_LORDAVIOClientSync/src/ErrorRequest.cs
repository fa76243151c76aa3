/*
 * Sends a client error for the given id through SyncFactory, as a user operation carrying the
 * local-file-deletion error id.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;

namespace LORDAVIO.Client.Sync
{
    public class ErrorRequest : IErrorRequest
    {
        public void Send(int clientErrorId)
        {
            SyncFactory.SendClientError(this, clientErrorId, SyncRequestSourceType.UserOperation, (int)ErrorId.UserErrors_ClientSideFileLocalDeletion, null, 0);
        }
    }
}
