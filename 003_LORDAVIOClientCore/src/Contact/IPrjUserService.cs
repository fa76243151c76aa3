/*
 * Service contract implemented by PrjUserService. It mirrors IPrjUserRepository, gives
 * includeNotAccessible and includeRetired a default of false, and adds SavePrjUserWithSecurity.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IPrjUserService
    {
        void SavePrjUser(PrjUser prjUser);
        /// <summary>
        /// The implementation saves the user and then writes one PrjUserSecurity entry that ties it
        /// to ownedPrjuserId with the given IsViewable flag.
        /// </summary>
        void SavePrjUserWithSecurity(PrjUser prjUser, int ownedPrjuserId, bool IsViewable);
        PrjUser GetPrjUser(int prjUserId);
        /// <summary>
        /// The two GetPrjUsers overloads that take a bool differ in their leading ints: projectId
        /// with prjUserId, or a single globalUserId.
        /// </summary>
        IList<PrjUser> GetPrjUsers(int projectId, int prjUserId, bool includeNotAccessible = false);
        IList<PrjUser> GetPrjUsers(int globalUserId, bool includeRetired = false);
        IList<PrjUser> GetPrjUsers(IList<int> prjUserIds);
        void SavePrjUserSecurity(PrjUserSecurity security);
        IList<PrjUser> GetContactsByUserCodes(int projectId, IList<string> prjUserCodeList);
        PrjUser GetPrjUserByCode(int projectId, string userCode);
        PrjUser GetPrjUserByCode(string userCode);
        IList<PrjUser> GetPrjUserListByCode(string userCode);
        IList<SelectedDocCode> GetSelectedDocCodes(int projectId, int prjUserId);
        void SaveSelectedDocCode(SelectedDocCode selectedDocCode);
        SelectedDocCode GetSelectedDocCode(int id);
        void SaveExternalUser(ExternalUser user);
        IList<PrjUser> GetExternalAsPrjUser(int projectId);
    }
}
