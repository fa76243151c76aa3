/*
 * Service contract for PrjCompany records. It matches IPrjCompanyRepository except that
 * includeNotAccessible defaults to false and GetAccessibleCompanies is added, which
 * PrjCompanyService builds from companies, roles and the current session.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface IPrjCompanyService
    {
        void SavePrjCompany(PrjCompany prjCompany);
        void SavePrjCompanySecurity(PrjCompanySecurity security);
        PrjCompany GetPrjCompany(int prjCompanyId);
        IList<PrjCompany> GetPrjCompanies(int projectId, int prjUserId, bool includeNotAccessible = false);
        PrjCompany GetPrjCompanyByCompanyCode(int projectId, string prjCompanyCode);
        IList<PrjCompany> GetAccessibleCompanies(int projectId, int prjUserId);
    }
}
