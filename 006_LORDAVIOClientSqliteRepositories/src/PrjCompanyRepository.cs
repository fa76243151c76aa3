/*
 * Stores and loads project companies and their per-user security rows in the local SQLite store.
 * GetPrjCompanies reads a user's security rows for a project, optionally only the viewable ones,
 * and keeps the live companies sorted by company name. It then fills each company's PrjUsers from
 * the project users and external users that IPrjUserService resolves. The save methods log
 * exceptions through LogHelper rather than throwing.
 */
using System;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class PrjCompanyRepository : IPrjCompanyRepository
    {
        public void SavePrjCompany(PrjCompany prjCompany)
        {
            try
            {
                SqliteSession.SaveOrUpdate(prjCompany);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, prjCompany);
            }
        }

        public void SavePrjCompanySecurity(PrjCompanySecurity security)
        {
            try
            {
                // Matches an existing row by the pair of PrjCompanyId and PrjUserId rather than by
                // the record's own key.
                SqliteSession.SaveOrUpdateByConditions(security, x => x.PrjCompanyId == security.PrjCompanyId && x.PrjUserId == security.PrjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, security);
            }
        }

        public PrjCompany GetPrjCompany(int prjCompanyId)
        {
            // Loads GlobalCompany and Contact along with the company, and returns null when no row
            // has this Id.
            var query = SqliteSession.CreateQuery<PrjCompany>()
                .Load(y => y.GlobalCompany)
                .Load(y => y.Contact)
                .Where(y => y.Id == prjCompanyId);
            return SqliteSession.Query(query).FirstOrDefault();
        }

        public System.Collections.Generic.IList<PrjCompany> GetPrjCompanies(int projectId,int prjUserId,bool includeNotAccessible)
        {
                        QueryPart<PrjCompanySecurity> queryLinq;
            // Both branches load the same related data; only the IsViewable filter differs.
            if (includeNotAccessible)
            {
                queryLinq = SqliteSession.CreateQuery<PrjCompanySecurity>()
                    .LoadOther(x => x.CreateQueryPart(m => m.PrjCompany)
                        .Load(y => y.GlobalCompany)
                        .Load(y => y.Contact));
                queryLinq.Where(m => m.PrjCompany.ProjectId == projectId && m.PrjUserId == prjUserId);
            }
            else
            {
                queryLinq = SqliteSession.CreateQuery<PrjCompanySecurity>()
                    .LoadOther(x => x.CreateQueryPart(m => m.PrjCompany)
                        .Load(y => y.GlobalCompany)
                        .Load(y => y.Contact));
                queryLinq.Where(m => m.PrjCompany.ProjectId == projectId && m.PrjUserId == prjUserId && m.IsViewable == true);
            }
            // The Live status filter and the company-name sort run in memory after the query.
            var prjCompanies = SqliteSession.Query(queryLinq).Where(x => x.PrjCompany.Status == RowStatusType.Live)
                .Select(x => x.PrjCompany)
                .OrderBy(x => x.GlobalCompany.CompanyName).ToList();
            // Both user lists are fetched once for the whole project and then split per company in
            // the loop.
            var prjUsers = Ioc.Resolve<IPrjUserService>().GetPrjUsers(projectId,prjUserId);
            var extPrjUsers = Ioc.Resolve<IPrjUserService>().GetExternalAsPrjUser(projectId);
            foreach (var prjCmp in prjCompanies)
            {
                // Union merges this company's live internal and external users and drops
                // duplicates by the element type's equality. It then sorts them by last name and
                // then first name.
                prjCmp.PrjUsers = prjUsers.Where(x => x.PrjCompanyId == prjCmp.Id && x.Status == RowStatusType.Live)
                     .Union(extPrjUsers.Where(x => x.PrjCompanyId == prjCmp.Id && x.Status == RowStatusType.Live))
                    .OrderBy(x => x.GlobalUser.LastName)
                       .ThenBy(x => x.GlobalUser.FirstName).ToList();
               
            }
            return prjCompanies;
        }

        public PrjCompany GetPrjCompanyByCompanyCode(int projectId, string prjCompanyCode)
        {
            var projectCompanies = SqliteSession.CreateQuery<PrjCompany>()
                .Load(y => y.GlobalCompany)
                .Load(y => y.Contact)
                .Where(y => y.ProjectId == projectId && y.PrjCompanyCode == prjCompanyCode);
            // If several companies in the project share the code, the first row returned is used;
            // otherwise the result is the single match or null.
            return SqliteSession.Query(projectCompanies).FirstOrDefault();
        }
    }
}
