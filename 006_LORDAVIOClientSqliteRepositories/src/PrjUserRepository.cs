/*
 * Reads and writes project users, their per-user security rows, selected document codes and
 * external users through the static SqliteSession, with no state held in the repository. Each read
 * builds a query with CreateQuery, adds related entities with Load and LoadOther so the returned
 * users come with their global user, contact, email and sometimes project, then runs it with
 * Query. Saves call SaveOrUpdate inside try/catch and only log failures through LogHelper.
 * External users are turned into in-memory PrjUser objects so callers can handle them like project
 * users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Core.DB.Table;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class PrjUserRepository : IPrjUserRepository
    {
        /// <summary>
        /// Errors from SaveOrUpdate are logged with the user attached and not rethrown, so the
        /// caller cannot tell a failed save from a successful one.
        /// </summary>
        public void SavePrjUser(PrjUser prjUser)
        {
            try
            {
                SqliteSession.SaveOrUpdate(prjUser);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { prjUser });
            }
        }

        public void SavePrjUserSecurity(PrjUserSecurity security)
        {
            try
            {
                // The existing row is matched on the UsrPrjUserId and PrjUserId pair, not on the
                // row's own id; as with the other saves, failures are only logged.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.UsrPrjUserId == security.UsrPrjUserId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { security });
            }
        }

        public PrjUser GetPrjUser(int prjUserId)
        {
            // Loads the user with its global user and that global user's contact, plus its own
            // contact, email and project; returns null when no row has this id.
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjUser>()
                .LoadOther(x => x.CreateQueryPart<GlobalUser>(m => m.GlobalUser)
                .Load(m => m.Contact))
                .Load(y => y.Contact)
                .Load(y => y.UserEmail)
                .Load(x => x.Project)
                .Where(y => y.Id == prjUserId)).FirstOrDefault();
        }

        /// <summary>
        /// Starts from the security rows whose UsrPrjUserId is prjUserId, so the result holds only
        /// project users that have a security row for prjUserId, not every user of the project.
        /// </summary>
        public IList<PrjUser> GetPrjUsers(int projectId, int prjUserId, bool includeNotAccessible)
        {
            QueryPart<PrjUserSecurity> query;
            // The two branches differ only in the IsViewable filter: when includeNotAccessible is
            // false, rows whose IsViewable is not true are left out.
            if (includeNotAccessible)
            {
                query = SqliteSession.CreateQuery<PrjUserSecurity>()
                    .LoadOther(x => x.CreateQueryPart<PrjUser>(m => m.PrjUser).Load(y => y.GlobalUser)
                    .Load(y => y.Contact)
                    .Load(y => y.UserEmail))
                    .Where(m => m.PrjUser.ProjectId == projectId && m.UsrPrjUserId == prjUserId);
            }
            else
            {
                query = SqliteSession.CreateQuery<PrjUserSecurity>()
                    .LoadOther(x => x.CreateQueryPart<PrjUser>(m => m.PrjUser).Load(y => y.GlobalUser)
                    .Load(y => y.Contact)
                    .Load(y => y.UserEmail))
                    .Where(m => m.PrjUser.ProjectId == projectId && m.UsrPrjUserId == prjUserId && m.IsViewable == true);
            }

            // Each security row yields its loaded PrjUser, so the list has one entry per matching
            // security row.
            return SqliteSession.Query(query).Select(x => x.PrjUser).ToList();
        }

        public IList<PrjUser> GetPrjUsers(int globalUserId, bool includeRetired)
        {
            var qry = SqliteSession.CreateQuery<PrjUser>()
                .LoadOther(x => x.CreateQueryPart<GlobalUser>(y => y.GlobalUser).Load(z => z.Contact))
                .Load(x => x.GlobalUser)
                .Load(x => x.Project)
                .Load(x => x.Contact)
                .Load(x => x.UserEmail)
                .Where(x => x.GlobalUserId == globalUserId);

            // Without includeRetired, only Active rows are kept; the extra Where is added to the
            // same query before it runs.
            if (!includeRetired)
            {
                qry = qry.Where(x => x.Status == RowStatusType.Active);
            }
            return SqliteSession.Query(qry).ToList();
        }

        public IList<PrjUser> GetPrjUsers(IList<int> prjUserIds)
        {
            // Null or empty input returns an empty list at once; otherwise the condition below
            // would read "T1_Id in ()".
            if (prjUserIds == null || !prjUserIds.Any())
            {
                return Enumerable.Empty<PrjUser>().ToList();
            }

            // The ids are joined into raw condition text on the PrjUser table's id column, e.g.
            // ids 3 and 7 give "T1_Id in (3,7)".
            var customCondition = new CustomCondition((CXMappings.Get<PrjUser>().Table as TblUsr_PrjUser).ColId, "", $"T1_Id in ({string.Join(",", prjUserIds)})");

            return SqliteSession.Query(
                SqliteSession.CreateQuery<PrjUser>()
                .LoadOther(x => x.CreateQueryPart<GlobalUser>(m => m.GlobalUser).Load(m => m.Contact))
                .Load(y => y.Contact)
                .Load(y => y.UserEmail)
                .Load(x => x.Project)
                .Where(customCondition));
        }

        /// <summary>
        /// Returns users of projectId whose code is in prjUserCodeList; codes with no match are
        /// absent from the result, and the project itself is not loaded.
        /// </summary>
        public IList<PrjUser> GetContactsByUserCodes(int projectId, IList<string> prjUserCodeList)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjUser>()
                .Load(y => y.GlobalUser)
                .Load(y => y.Contact)
                .Load(y => y.UserEmail)
                .Where(m => m.ProjectId == projectId && prjUserCodeList.Contains(m.PrjUserCode)));
        }

        /// <summary>
        /// Filters by code alone, across every project, and returns the first match or null.
        /// </summary>
        public PrjUser GetPrjUserByCode(string userCode)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjUser>()
                .Load(y => y.GlobalUser)
                .Load(y => y.Contact)
                .Load(y => y.UserEmail)
                .Where(m => m.PrjUserCode == userCode)).FirstOrDefault();
        }

        /// <summary>
        /// Returns every user with this code in any project, unlike the single-result overloads.
        /// </summary>
        public IList<PrjUser> GetPrjUserListByCode(string userCode)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjUser>()
                .Load(y => y.GlobalUser)
                .Load(y => y.Contact)
                .Load(y => y.UserEmail)
                .Where(m => m.PrjUserCode == userCode));
        }

        public PrjUser GetPrjUserByCode(int projectId, string userCode)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjUser>()
                .Load(y => y.GlobalUser)
                .Load(y => y.Contact)
                .Load(y => y.UserEmail)
                .Where(m => m.ProjectId == projectId && m.PrjUserCode == userCode)).FirstOrDefault();
        }

        public IList<SelectedDocCode> GetSelectedDocCodes(int projectId, int prjUserId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<SelectedDocCode>()
                .Where(m => m.ProjectId == projectId && m.PrjUserId == prjUserId));
        }

        public void SaveSelectedDocCode(SelectedDocCode selectedDocCode)
        {
            try
            {
                SqliteSession.SaveOrUpdate(selectedDocCode);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { selectedDocCode });
            }
        }

        public SelectedDocCode GetSelectedDocCode(int id)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<SelectedDocCode>()
                .Where(m => m.Id == id)).FirstOrDefault();
        }

        /// <summary>
        /// Wraps each external user of the project in a PrjUser built in memory, copying code,
        /// display name, company, id and status, with a GlobalUser that holds only the name fields.
        /// </summary>
        public IList<PrjUser> GetExternalAsPrjUser(int projectId)
        {
            var externalUserList = SqliteSession.Query(SqliteSession.CreateQuery<ExternalUser>()
                .Where(m => m.ProjectId == projectId));

            var prjUserList = new List<PrjUser>();

            foreach (var user in externalUserList)
            {
                // Id comes from the ExternalUser row, so it is not a PrjUser row id.
                prjUserList.Add(new PrjUser()
                {
                    PrjUserCode = user.ExternalUserCode,
                    Description = user.DisplayName,
                    PrjCompanyId = user.PrjCompanyId,
                    Id = user.Id,
                    Status = user.Status,
                    GlobalUser = new GlobalUser()
                    {
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        DisplayName = user.DisplayName
                    }
                });
            }

            return prjUserList;
        }

        /// <summary>
        /// Same mapping as the overload above, limited to external users whose code is in
        /// prjUserCodeList.
        /// </summary>
        public IList<PrjUser> GetExternalAsPrjUser(int projectId, IList<string> prjUserCodeList)
        {
            var externalUserList = SqliteSession.Query(SqliteSession.CreateQuery<ExternalUser>()
                .Where(m => m.ProjectId == projectId && prjUserCodeList.Contains(m.ExternalUserCode)));

            return externalUserList.Select(x => new PrjUser()
            {
                PrjUserCode = x.ExternalUserCode,
                Description = x.DisplayName,
                PrjCompanyId = x.PrjCompanyId,
                Id = x.Id,
                Status = x.Status,
                GlobalUser = new GlobalUser()
                {
                    FirstName = x.FirstName,
                    LastName = x.LastName,
                    DisplayName = x.DisplayName
                }
            }).ToList();
        }

        /// <summary>
        /// Failures are logged and not rethrown, as in the other saves here.
        /// </summary>
        public void SaveExternalUser(ExternalUser user)
        {
            try
            {
                SqliteSession.SaveOrUpdate(user);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { user });
            }
        }
    }
}
