/*
 * Serves PrjRole data by passing every call, unchanged, to the IPrjRoleRepository supplied at
 * construction. It holds no state besides that reference.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class PrjRoleService : IPrjRoleService
    {
        private IPrjRoleRepository _prjRoleRepository;

        public PrjRoleService(IPrjRoleRepository projectRoleRepository)
        {
            _prjRoleRepository = projectRoleRepository;
        }

        public void SavePrjRole(PrjRole prjUser)
        {
            _prjRoleRepository.SavePrjRole(prjUser);
        }

        public PrjRole GetPrjRole(int prjRoleId)
        {
            return _prjRoleRepository.GetPrjRole(prjRoleId);
        }

        /// <summary>
        /// PrjCompanyService.GetAccessibleCompanies calls this with includeNotAccessible left at
        /// false, and the role codes it returns drive that method's company filter.
        /// </summary>
        public IList<PrjRole> GetPrjRoles(int projectId, int prjUserId, bool includeNotAccessible = false)
        {
            return _prjRoleRepository.GetPrjRoles(projectId, prjUserId, includeNotAccessible);
        }

        public void SavePrjRoleSecurity(PrjRoleSecurity security)
        {
            _prjRoleRepository.SavePrjRoleSecurity(security);
        }

        /// <summary>
        /// isAccessable defaults to true and is forwarded as given; only role ids come back, not
        /// PrjRole objects.
        /// </summary>
        public IList<int> GetPrjRoleIds(int projectId, int prjUserId, bool isAccessable = true)
        {
            return _prjRoleRepository.GetPrjRoleIds(projectId, prjUserId, isAccessable);
        }
    }
}
