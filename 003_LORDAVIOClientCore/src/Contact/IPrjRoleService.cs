/*
 * Service contract implemented by PrjRoleService, mirroring IPrjRoleRepository. The one difference
 * is that includeNotAccessible on GetPrjRoles defaults to false, and
 * PrjCompanyService.GetAccessibleCompanies leaves that argument out.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IPrjRoleService
    {
        void SavePrjRole(PrjRole prjRole);
        PrjRole GetPrjRole(int prjRoleId);
        IList<PrjRole> GetPrjRoles(int projectId, int prjUserId, bool includeNotAccessible = false);
        void SavePrjRoleSecurity(PrjRoleSecurity security);
        IList<int> GetPrjRoleIds(int projectId, int prjUserId, bool isAccessable = true);
    }
}
