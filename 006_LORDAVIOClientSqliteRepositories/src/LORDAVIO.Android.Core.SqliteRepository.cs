/*
 * Two repositories read and write project document-status and project-role records through the
 * static SqliteSession. Each read query starts from a per-user security row
 * (PrjDocSettingDocStatusSecurity or PrjRoleSecurity) and loads the related entity alongside it.
 * The security row's IsViewable flag decides which rows are returned. Document statuses are scoped
 * to the current session's user, while role lookups take the user id as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class PrjDocSettingDocStatustRepository : IPrjDocSettingDocStatustRepository
    {
        public IList<PrjDocSettingDocStatus> GetStatuses(int prjDocSettingId, bool includeNotViewable = false)
        {
            var query = SqliteSession.CreateQuery<PrjDocSettingDocStatusSecurity>().
                LoadOther(x =>
            {
                x.CreateQueryPart<PrjDocSettingDocStatus>(m => m.PrjDocSettingDocStatus).
                    Load<DocumentStatus>(y => y.DocumentStatus);
            });
            if (includeNotViewable)
            {
                // With includeNotViewable the IsViewable test is dropped, so hidden statuses are
                // returned too. With no session the user id compared is 0, so only rows stored for
                // user 0 can match.
                query = query.Where(y => y.PrjDocSettingDocStatus.PrjDocSettingId == prjDocSettingId &&
                    y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            }
            else
            {
                query = query.Where(y => y.IsViewable == true && y.PrjDocSettingDocStatus.PrjDocSettingId == prjDocSettingId &&
                    y.PrjUserId == (CXApplication.Current.Session == null ? 0 : CXApplication.Current.Session.PrjUserId));
            }
            // The Select attaches each security row to its status's
            // PrjDocSettingDocStatusSecurity, so callers can read this user's IsViewable from the
            // status itself. It then drops rows whose RowStatus is not Normal in memory and sorts
            // by DocumentStatus.Sequence, which needs DocumentStatus loaded by the LoadOther part
            // above.
            return SqliteSession.Query(query).Select(x => { x.PrjDocSettingDocStatus.PrjDocSettingDocStatusSecurity = x; x = x.PrjDocSettingDocStatus.PrjDocSettingDocStatusSecurity; return x.PrjDocSettingDocStatus; })
                .Where(x=>x.RowStatus == RowStatusType.Normal).OrderBy(x=>x.DocumentStatus.Sequence).ToList();       
        }

        public PrjDocSettingDocStatus GetPrjDocSettingDocStatusByStautsId(int prjDocSettingDocStatusId)
        {
            // Returns null when no status has this id.
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjDocSettingDocStatus>()
                .Load<DocumentStatus>(y=>y.DocumentStatus).Where(y=>y.Id == prjDocSettingDocStatusId)).FirstOrDefault();
        }
    }
}
namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class PrjRoleRepository : IPrjRoleRepository
    {
        public void SavePrjRole(PrjRole prjRole)
        {
            try
            {
                SqliteSession.SaveOrUpdate(prjRole);
            }
            catch (Exception err)
            {
                // The exception is logged with the entity and not rethrown, so the caller cannot
                // tell the save failed.
                LogHelper.Error(this, err, prjRole);
            }
        }
        public void SavePrjRoleSecurity(PrjRoleSecurity security)
        {
            try
            {
                // Matches an existing row by the role and user pair rather than by Id, so
                // re-saving a security for the same pair updates it instead of adding another row.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjRoleId == security.PrjRoleId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception err)
            {
                LogHelper.Error(this, err, security);
            }
        }

        public PrjRole GetPrjRole(int prjRoleId)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<PrjRole>().
                Where(y => y.Id == prjRoleId)).FirstOrDefault();
        }

        public IList<PrjRole> GetPrjRoles(int projectId, int prjUserId,bool includeNotAccessible)
        {
            QueryPart<PrjRoleSecurity> qry;
            // True drops the IsViewable filter, returning every role this user has a security row
            // for in the project.
            if (includeNotAccessible)
                qry = SqliteSession.CreateQuery<PrjRoleSecurity>().
                LoadOther(x =>
                {
                    x.CreateQueryPart<PrjRole>(m => m.PrjRole);
                }).Where(m => m.PrjRole.ProjectId == projectId && m.PrjUserId == prjUserId);
            else
                qry = SqliteSession.CreateQuery<PrjRoleSecurity>().
                LoadOther(x =>
                {
                    x.CreateQueryPart<PrjRole>(m => m.PrjRole);
                }).Where(m => m.PrjRole.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == true);
            return SqliteSession.Query(qry).Select(x => x.PrjRole).ToList();
        }

        public IList<int> GetPrjRoleIds(int projectId, int prjUserId, bool isAccessable = true)
        {
            QueryPart<PrjRoleSecurity> qry;
            qry = SqliteSession.CreateQuery<PrjRoleSecurity>().
            LoadOther(x =>
            {
                x.CreateQueryPart<PrjRole>(m => m.PrjRole);
            }).Where(m => m.PrjRole.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == isAccessable);
            return SqliteSession.Query(qry).Select(x => x.PrjRoleId).ToList();
        }
    }
}
