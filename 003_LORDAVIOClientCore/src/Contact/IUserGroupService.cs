/*
 * Service contract implemented by UserGroupService. It matches IUserGroupRepository member for
 * member, including the false default for includeNotAccessible, and user groups travel as
 * PrjEntity and PrjEntitySecurity.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IUserGroupService
    {
        void SaveUserGroup(PrjEntity userGroup);
        void SaveUserGroupSecurity(PrjEntitySecurity security);
        PrjEntity GetUserGroup(int userGroupId);
        IList<PrjEntity> GetUserGroups(int projectId, int prjUserId, bool includeNotAccessible = false);
        PrjEntity GetUserGroupByCode(int projectId, string code);
    }
}
