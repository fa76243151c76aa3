/*
 * Loads contacts-page data from services resolved through Ioc. Each override starts Async.RunAsync
 * with a lambda that resolves a service and calls it, and a callback that hands the result to the
 * matching Raise method. Resolution happens inside the lambda, so it runs on the pool thread on
 * every call. If the service call throws, the event is still raised, with null.
 */
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class ContactsPageRunTimeBindRepository : ContactsPageBindRepository
    {
        #region Base Methods

        public override void LoadContactsAsync(int projectId, int prjUserId)
        {
            Async<IList<PrjCompany>>.RunAsync(() =>
            {
                // projectId and prjUserId are captured by the closure and read when the worker
                // runs.
                return Ioc.Resolve<IPrjCompanyService>().GetAccessibleCompanies(projectId, prjUserId);
            },
            data =>
            {
                RaiseLoadContactsCompleted(data);
            });
        }

        public override void LoadContactAsync(int prjCompanyId)
        {
            Async<PrjCompany>.RunAsync(() =>
            {
                return Ioc.Resolve<IPrjCompanyService>().GetPrjCompany(prjCompanyId);
            },
            data =>
            {
                RaiseLoadContactCompleted(data);
            });
        }

        public override void LoadGroupsAsync(int projectId, int prjUserId)
        {
            Async<IList<PrjEntity>>.RunAsync(() =>
            {
                // The third argument is a fixed false, so every group load from this page uses the
                // same setting.
                return Ioc.Resolve<IUserGroupService>().GetUserGroups(projectId, prjUserId,false);
            },
            data =>
            {
                RaiseLoadGroupsCompleted(data);
            });
        }

        public override void LoadDistributionAsync(int projectId,string docSettingCode)
        {
            Async<IList<Distribution>>.RunAsync(() =>
            {
                return Ioc.Resolve<IDistributionService>().GetDistribution(projectId,docSettingCode);
            },
            data =>
            {
                RaiseLoadDistributionsCompleted(data);
            });
        }
        #endregion
    }
}
