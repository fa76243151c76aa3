/*
 * Serves user groups, held as PrjEntity with PrjEntitySecurity, by forwarding each call unchanged
 * to the IUserGroupRepository supplied at construction.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class UserGroupService : IUserGroupService
    {
        private IUserGroupRepository _userGroupRepository;
        public UserGroupService(IUserGroupRepository userGroupRepository)
        {
            _userGroupRepository = userGroupRepository;
        }
        public void SaveUserGroup(PrjEntity userGroup)
        {
            _userGroupRepository.SaveUserGroup(userGroup);
        }

        public void SaveUserGroupSecurity(PrjEntitySecurity security)
        {
            _userGroupRepository.SaveUserGroupSecurity(security);
        }
        public PrjEntity GetUserGroup(int userGroupId)
        {
            return _userGroupRepository.GetUserGroup(userGroupId);
        }

        /// <summary>
        /// includeNotAccessible defaults to false both here and on the repository, so callers that
        /// leave it out get the same result either way.
        /// </summary>
        public IList<PrjEntity> GetUserGroups(int projectId, int prjUserId, bool includeNotAccessible = false)
        {
            return _userGroupRepository.GetUserGroups( projectId,  prjUserId,  includeNotAccessible);
        }
        /// <summary>
        /// Looks a group up by its code within one project; both values go to the repository
        /// untouched.
        /// </summary>
        public PrjEntity GetUserGroupByCode(int projectId,string code)
        {
            return _userGroupRepository.GetUserGroupByCode(projectId, code);
        }
    }
}
