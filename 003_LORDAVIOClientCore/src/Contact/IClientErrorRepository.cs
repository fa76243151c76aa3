/*
 * Declares two matching contracts, a repository and a service with identical members, for saving,
 * listing, fetching and deleting ClientError records. Deletion is keyed by an int id, while Get
 * takes a long.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IClientErrorRepository
    {
        void SaveClientError(ClientError clientError);
        void DeleteClientError(int errorId);
        IList<ClientError> GetClientErrors();
        ClientError Get(long id);
    }
    public interface IClientErrorService
    {
        void SaveClientError(ClientError clientError);
        void DeleteClientError(int errorId);
        IList<ClientError> GetClientErrors();
        ClientError Get(long id);
    }
}
