/*
 * Serves PrjCompany data by delegating to the IPrjCompanyRepository supplied at construction.
 * Every member except GetAccessibleCompanies passes its arguments straight through.
 * GetAccessibleCompanies instead narrows the repository's company list using the user's roles,
 * resolved through Ioc, and the company of the current session user.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class PrjCompanyService : IPrjCompanyService
    {
        private IPrjCompanyRepository _prjCompanyRepository;

        public PrjCompanyService(IPrjCompanyRepository prjCompanyRepository)
        {
            _prjCompanyRepository = prjCompanyRepository;
        }

        public void SavePrjCompany(PrjCompany prjCompany)
        {
            _prjCompanyRepository.SavePrjCompany(prjCompany);
        }

        public void SavePrjCompanySecurity(PrjCompanySecurity security)
        {
            _prjCompanyRepository.SavePrjCompanySecurity(security);
        }

        public PrjCompany GetPrjCompany(int prjCompanyId)
        {
            return _prjCompanyRepository.GetPrjCompany(prjCompanyId);
        }

        public IList<PrjCompany> GetPrjCompanies(int projectId, int prjUserId, bool includeNotAccessible = false)
        {
            return _prjCompanyRepository.GetPrjCompanies(projectId, prjUserId, includeNotAccessible);
        }

        public PrjCompany GetPrjCompanyByCompanyCode(int projectId, string prjCompanyCode)
        {
            return _prjCompanyRepository.GetPrjCompanyByCompanyCode(projectId, prjCompanyCode);
        }

        public IList<PrjCompany> GetAccessibleCompanies(int projectId, int prjUserId)
        {
            var companies = _prjCompanyRepository.GetPrjCompanies(projectId, prjUserId, false);
            var prjRoleServive = Ioc.Resolve<IPrjRoleService>();
            var prjRoles = prjRoleServive.GetPrjRoles(projectId, prjUserId);

            // Read from CXApplication.Current.Session rather than from prjUserId, so a session
            // with a PrjUser must be in place before this call.
            var currentCompaniesId = CXApplication.Current.Session.PrjUser.PrjCompanyId;
            // A company is kept if it is the session user's own company or its CompanyRole equals
            // any role Code. Example: with role codes A and B and own company 7, companies 7/C,
            // 8/A and 9/C give 7 and 8.
            var returnCompanies = companies.Where(x=> x.Id == currentCompaniesId || prjRoles.Select(y=>y.Code).Contains(x.CompanyRole)).ToList();
            return returnCompanies;
        }
    }
}
