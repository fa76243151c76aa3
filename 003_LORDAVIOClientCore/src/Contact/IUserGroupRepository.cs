/*
 * Storage contract for user groups, held as PrjEntity records with PrjEntitySecurity entries and
 * looked up by id, by code or by project and user.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IUserGroupRepository
    {
        void SaveUserGroup(PrjEntity userGroup);
        void SaveUserGroupSecurity(PrjEntitySecurity security);
        PrjEntity GetUserGroup(int userGroupId);
        /// <summary>
        /// Unlike the other repositories here, includeNotAccessible already defaults to false at
        /// this level.
        /// </summary>
        IList<PrjEntity> GetUserGroups(int projectId, int prjUserId, bool includeNotAccessible = false);
        PrjEntity GetUserGroupByCode(int projectId, string code);
    }
}
