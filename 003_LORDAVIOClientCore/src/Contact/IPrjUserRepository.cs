/*
 * Storage contract behind PrjUserService for PrjUser records, their PrjUserSecurity entries,
 * SelectedDocCode entries and ExternalUser records.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IPrjUserRepository
    {
        void SavePrjUser(PrjUser prjUser);
        PrjUser GetPrjUser(int prjUserId);
        IList<PrjUser> GetPrjUsers(int projectId, int prjUserId, bool includeNotAccessible);
        /// <summary>
        /// Looks users up by global user id instead of project and user; includeRetired has no
        /// default at this level.
        /// </summary>
        IList<PrjUser> GetPrjUsers(int globalUserId, bool includeRetired);
        IList<PrjUser> GetPrjUsers(IList<int> prjUserIds);
        void SavePrjUserSecurity(PrjUserSecurity security);
        IList<PrjUser> GetContactsByUserCodes(int projectId, IList<string> prjUserCodeList);
        /// <summary>
        /// One overload of GetPrjUserByCode is scoped to a project and the other takes a bare user
        /// code. GetPrjUserListByCode returns a list for a code rather than a single PrjUser.
        /// </summary>
        PrjUser GetPrjUserByCode(int projectId,string userCode);
        PrjUser GetPrjUserByCode(string userCode);
        IList<PrjUser> GetPrjUserListByCode(string userCode);
        IList<SelectedDocCode> GetSelectedDocCodes(int projectId, int prjUserId);
        void SaveSelectedDocCode(SelectedDocCode selectedDocCode);
        SelectedDocCode GetSelectedDocCode(int id);
        void SaveExternalUser(ExternalUser user);
        /// <summary>
        /// Returns the external users of one project, typed as PrjUser.
        /// </summary>
        IList<PrjUser> GetExternalAsPrjUser(int projectId);
    }
}
