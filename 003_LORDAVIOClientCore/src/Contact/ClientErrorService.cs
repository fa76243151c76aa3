/*
 * Passes client error saves, deletes and lookups unchanged to the repository given at
 * construction. It adds no checks or logic of its own, so any validation, null handling or failure
 * comes from that repository.
 */
using System.Collections.Generic;

using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class ClientErrorService : IClientErrorService
    {
        private IClientErrorRepository _clientErrorRepository;

        public ClientErrorService(IClientErrorRepository clientErrorRepository)
        {
            _clientErrorRepository = clientErrorRepository;
        }

        public void SaveClientError(ClientError clientError)
        {
            _clientErrorRepository.SaveClientError(clientError);
        }

        public void DeleteClientError(int errorId)
        {
            _clientErrorRepository.DeleteClientError(errorId);
        }

        public IList<ClientError> GetClientErrors()
        {
            return _clientErrorRepository.GetClientErrors();
        }

        /// <summary>
        /// Get takes a long id, while DeleteClientError takes an int.
        /// </summary>
        public ClientError Get(long id)
        {
            return _clientErrorRepository.Get(id);
        }
    }
}
