/*
 * Serves PrjUser data, security entries, SelectedDocCode entries and ExternalUser records by
 * delegating to the IPrjUserRepository supplied at construction. Almost every member is a one-line
 * pass-through with the same arguments. SavePrjUserWithSecurity is the one member that combines
 * two repository writes: it saves the user first and then its security entry.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class PrjUserService : IPrjUserService
    {
        private IPrjUserRepository _prjUserRepository;

        public PrjUserService(IPrjUserRepository prjUserRepository)
        {
            _prjUserRepository = prjUserRepository;
        }

        public void SavePrjUser(PrjUser prjUser)
        {
            _prjUserRepository.SavePrjUser(prjUser);
        }

        /// <summary>
        /// The order matters here. The user is saved first, so prjUser.Id, as it stands after the
        /// save, becomes PrjUserId on the new security entry. ownedPrjuserId goes in as
        /// UsrPrjUserId and IsViewable is copied across. If the security save throws, nothing here
        /// undoes the user save.
        /// </summary>
        public void SavePrjUserWithSecurity(PrjUser prjUser,int ownedPrjuserId,bool IsViewable)
        {
            _prjUserRepository.SavePrjUser(prjUser);
            // Goes through this.SavePrjUserSecurity rather than calling the repository directly,
            // so both save paths share one route.
            this.SavePrjUserSecurity(new PrjUserSecurity() { IsViewable = IsViewable, PrjUserId = prjUser.Id, UsrPrjUserId = ownedPrjuserId });
        }

        public PrjUser GetPrjUser(int prjUserId)
        {
            return _prjUserRepository.GetPrjUser(prjUserId);
        }

        public IList<PrjUser> GetPrjUsers(int projectId, int prjUserId, bool includeNotAccessible = false)
        {
            return _prjUserRepository.GetPrjUsers(projectId, prjUserId, includeNotAccessible);
        }

        /// <summary>
        /// Overload keyed by globalUserId instead of projectId and prjUserId; includeRetired
        /// defaults to false.
        /// </summary>
        public IList<PrjUser> GetPrjUsers(int globalUserId, bool includeRetired = false)
        {
            return _prjUserRepository.GetPrjUsers(globalUserId, includeRetired);
        }

        public IList<PrjUser> GetPrjUsers(IList<int> prjUserIds)
        {
            return _prjUserRepository.GetPrjUsers(prjUserIds);
        }

        public void SavePrjUserSecurity(PrjUserSecurity security)
        {
            _prjUserRepository.SavePrjUserSecurity(security);
        }

        public IList<PrjUser> GetContactsByUserCodes(int projectId, IList<string> prjUserCodeList)
        {
           return _prjUserRepository.GetContactsByUserCodes(projectId, prjUserCodeList);
        }

        public PrjUser GetPrjUserByCode(int projectId, string userCode) 
        {
           return _prjUserRepository.GetPrjUserByCode(projectId,userCode);
        }

		/// <summary>
		/// Overload without projectId; GetPrjUserListByCode below takes the same code but returns a
		/// list.
		/// </summary>
		public PrjUser GetPrjUserByCode(string userCode) 
        {
           return _prjUserRepository.GetPrjUserByCode(userCode);
        }
		
		public IList<PrjUser> GetPrjUserListByCode(string userCode) 
        {
           return _prjUserRepository.GetPrjUserListByCode(userCode);
        }
		
        public IList<SelectedDocCode> GetSelectedDocCodes(int projectId, int prjUserId)
        {
            return _prjUserRepository.GetSelectedDocCodes(projectId, prjUserId);
        }

        public void SaveSelectedDocCode(SelectedDocCode selectedDocCode)
        {
            _prjUserRepository.SaveSelectedDocCode(selectedDocCode);
        }

        public SelectedDocCode GetSelectedDocCode(int id)
        {
           return _prjUserRepository.GetSelectedDocCode(id);
        }
        public void SaveExternalUser(ExternalUser user)
        {
            _prjUserRepository.SaveExternalUser(user);
        }

        public IList<PrjUser> GetExternalAsPrjUser(int projectId)
        {
            return _prjUserRepository.GetExternalAsPrjUser(projectId);
        }
    }
}
