/*
 * Stores and reads user groups, which are PrjEntity rows of type UserGroup, together with their
 * per-user security rows, through SqliteSession. Save failures go to Error instead of reaching the
 * caller. GetUserGroups finds a user's groups through the security rows. It then turns each
 * group's comma-separated MembersCode into a sorted list of active project users, using one
 * service call for all groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class UserGroupRepository : IUserGroupRepository
    {
        public void SaveUserGroup(PrjEntity userGroup)
        {
            try
            {
                SqliteSession.SaveOrUpdate(userGroup);
            }
            catch (Exception exp)
            {
                this.Error(exp, new object[] { userGroup });
            }
        }

        public void SaveUserGroupSecurity(PrjEntitySecurity security)
        {
            try
            {
                // The condition pairs the group id with the project user id, so the row is matched
                // on that pair.
                SqliteSession.SaveOrUpdateByConditions<PrjEntitySecurity>(security,
                    x => x.UserGroupId == security.UserGroupId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception exp)
            {
                this.Error(exp, new object[] { security });
            }
        }

        public PrjEntity GetUserGroup(int userGroupId)
        {
            {
                var query = SqliteSession.CreateQuery<PrjEntity>();
                query = query.Where(y => y.Id == userGroupId && y.Type == PrjEntityType.UserGroup);
                // Returns null when no user group has this id, including when the id belongs to an
                // entity of another type.
                var result = SqliteSession.Query(query).FirstOrDefault();
                return result;
            }
        }

        public IList<PrjEntity> GetUserGroups(int projectId, int prjUserId, bool includeNotAccessible = false)
        {
            QueryPart<PrjEntitySecurity> queryUserGroup;

            // Both branches drop groups with an empty MembersCode. Only the default branch also
            // requires IsViewable and an Active group, so passing true also returns hidden and
            // inactive groups.
            if (includeNotAccessible)
            {
                // Loading the related PrjEntity lets the filters and the later projection reach
                // m.PrjEntity.
                queryUserGroup = SqliteSession.CreateQuery<PrjEntitySecurity>().LoadOther(x =>
                {
                    x.CreateQueryPart(m => m.PrjEntity);
                }).Where(m =>
                    m.PrjEntity.ProjectId == projectId && m.PrjUserId == prjUserId && m.PrjEntity.MembersCode != "");
            }
            else
            {
                queryUserGroup = SqliteSession.CreateQuery<PrjEntitySecurity>().LoadOther(x =>
                {
                    x.CreateQueryPart(m => m.PrjEntity);
                }).Where(m =>
                    m.PrjEntity.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == true && m.PrjEntity.Status == RowStatusType.Active && m.PrjEntity.MembersCode != "");
            }

            // The type filter, the projection and the ordering by Name run in memory on the query
            // result.
            List<PrjEntity> entities = SqliteSession.Query(queryUserGroup)
                .Where(x => x.PrjEntity.Type == PrjEntityType.UserGroup)
                .Select(x => x.PrjEntity)
                .OrderBy(x => x.Name)
                .ToList();

            // Gathers the codes from every group for a single lookup, so "a,b" and "b,c" give a,
            // b, b, c, with duplicates kept.
            var userCodes = entities.SelectMany(x => x.MembersCode.Split(',')).ToArray();
            // With no groups there are no codes, the service is not called, and the groups keep
            // their PrjUsers as they are.
            if (userCodes.Any())
            {
                // Where is deferred, so each group's filter below enumerates this sequence again,
                // and inactive users are dropped each time.
                var allUsers = Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(projectId, userCodes)
                    .Where(x => x.Status == RowStatusType.Active);

                // Each iteration assigns only its own group's PrjUsers.
                System.Threading.Tasks.Parallel.ForEach(entities, prjCmp =>
                {
                    var userCodes = prjCmp.MembersCode.Split(',');
                    // Members match by exact code, so the group "u1,u2" gets only active users u1
                    // and u2, sorted by last name, then first name.
                    prjCmp.PrjUsers = allUsers.Where(x => userCodes.Contains(x.PrjUserCode))
                        .OrderBy(x => x.GlobalUser.LastName)
                        .ThenBy(x => x.GlobalUser.FirstName)
                        .ToList<PrjUser>();
                });
            }
            return entities;
        }

        public PrjEntity GetUserGroupByCode(int projectId, string code)
        {
            {
                var query = SqliteSession.CreateQuery<PrjEntity>();
                // A group whose member list is empty is not found by code, and the method returns
                // null.
                query = query.Where(
                    y => y.ProjectId == projectId && y.Code == code && y.Type == PrjEntityType.UserGroup &&
                         y.MembersCode != "");
                var result = SqliteSession.Query(query).FirstOrDefault();
                return result;
            }
        }
    }
}
