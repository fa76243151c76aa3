/*
 * Storage contract for PrjRole records and their PrjRoleSecurity entries, looked up by id or by
 * project and user.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IPrjRoleRepository
    {
        void SavePrjRole(PrjRole prjRole);
        PrjRole GetPrjRole(int prjRoleId);
        IList<PrjRole> GetPrjRoles(int projectId, int prjUserId, bool includeNotAccessible);
        void SavePrjRoleSecurity(PrjRoleSecurity security);
        /// <summary>
        /// Returns only role ids, not PrjRole objects; isAccessable defaults to true, while
        /// includeNotAccessible on GetPrjRoles has no default.
        /// </summary>
        IList<int> GetPrjRoleIds(int projectId, int prjUserId, bool isAccessable = true);
    }
}
