/*
 * Storage contract used by PrjCompanyService for PrjCompany records and their PrjCompanySecurity
 * entries. Lookups go by id, by code within a project, or by project and user with an
 * includeNotAccessible flag that has no default here.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IPrjCompanyRepository
    {
        void SavePrjCompany(PrjCompany prjCompany);
        void SavePrjCompanySecurity(PrjCompanySecurity security);
        PrjCompany GetPrjCompany(int prjCompanyId);
        IList<PrjCompany> GetPrjCompanies(int projectId, int prjUserId, bool includeNotAccessible);
        PrjCompany GetPrjCompanyByCompanyCode(int projectId, string prjCompanyCode);
    }
}
