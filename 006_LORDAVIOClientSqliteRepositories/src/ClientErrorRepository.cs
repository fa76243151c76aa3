/*
 * Saves, lists, fetches and deletes ClientError records through SqliteSession. When an error
 * arrives with Id 0, SaveClientError gives it a new Id before storing it. Get looks a record up by
 * its Id column, and DeleteClientError calls Get and then deletes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DB.Table;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class ClientErrorRepository : IClientErrorRepository
    {
        #region public methods

        public void SaveClientError(ClientError clientError)
        {
            try
            {
                // All rows with a positive Id are loaded only to find the highest Id.
                var list = SqliteSession.Query<ClientError>(x => x.Id > 0).ToList();
                if (clientError.Id == 0)
                {
                    // A new Id is the highest positive Id plus one. For example, stored Ids 1 and
                    // 4 give 5, and an empty table gives 1.
                    clientError.Id = list.Count == 0 ? 1 : (list.Max(x => x.Id)+1);
                }
                SqliteSession.SaveOrUpdate(clientError);
            }
            catch (Exception)
            {
            }
        }

        public IList<ClientError> GetClientErrors()
        {
            return SqliteSession.Query<ClientError>(SqliteSession.CreateQuery<ClientError>());
        }

        public ClientError Get(long errorId)
        {
            var clientErrorTable = CXMappings.Get<ClientError>().Table as TblUsr_ClientError;
            return
                SqliteSession.Query<ClientError>
                    (SqliteSession.CreateQuery<ClientError>()
                        .Where(SimpleCondition.Equal(clientErrorTable.ColId, errorId))).FirstOrDefault();
        }

        public void DeleteClientError(int errorId)
        {
            // Get runs outside the try block, so its exceptions reach the caller. Only failures in
            // Delete are logged.
            var clientError = Get(errorId);
            try
            {
                SqliteSession.Delete(clientError);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { errorId });
            }
        }

        #endregion
    }
}
