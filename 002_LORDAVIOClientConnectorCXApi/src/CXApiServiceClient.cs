/*
 * Adapts an asynchronous generated service proxy to the synchronous, result-returning interface
 * ServerSide.IProjectCentre. Every method builds a new CXApiClient from the stored binding and
 * endpoint, wraps it in a Requester, and passes Invoke a delegate to one ...Async proxy operation
 * along with its arguments. The Result of what Invoke returns becomes the method's return value.
 * Calls share only the two readonly-in-practice connection fields, so no proxy instance outlives a
 * single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : ServerSide.IProjectCentre
    {
        /// <summary>
        /// Set once by the constructor and read by every call to build a fresh proxy, so all
        /// operations reach the same endpoint with the same transport settings.
        /// </summary>
        private System.ServiceModel.Channels.Binding _binding;
        private EndpointAddress _endPoint;

        /// <summary>
        /// Stores both arguments without checks, so a null binding or endpoint only surfaces later,
        /// when a method constructs its CXApiClient.
        /// </summary>
        public CXApiServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress endPoint)
        {
            _binding = binding;
            _endPoint = endPoint;
        }

        #region ICXApi Members

        public bool TestIsOnline()
        {
            // A new client per call means one faulted channel cannot affect later calls, at the
            // cost of setting up a connection each time.
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The cast to Action picks the ...Async overload with no parameters, so the proxy
            // method is chosen at compile time. The lambda lets Requester obtain that delegate
            // when Invoke needs it, rather than when this line runs.
            return requester.Invoke<TestIsOnlineCompletedEventArgs>(() => (Action)requester.Proxy.TestIsOnlineAsync).Result;
        }

        public LoginResponse LoginUser(string projectName, string userCode, string password, ApiClientType apiClientType)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The delegate's type parameters must match the order of the values that follow,
            // because Invoke forwards the arguments positionally to the chosen overload.
            return requester.Invoke<LoginUserCompletedEventArgs>(() => (Action<string, string, string, ApiClientType>)requester.Proxy.LoginUserAsync, projectName, userCode, password, apiClientType).Result;
        }

        public LoginResponse LoginUserByEmail(string email, string password, ApiClientType apiClientType)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Same pattern as LoginUser, with the email address standing in for the project name
            // and user code.
            return requester.Invoke<LoginUserByEmailCompletedEventArgs>(() => (Action<string, string, ApiClientType>)requester.Proxy.LoginUserByEmailAsync, email, password, apiClientType).Result;
        }

        public LoginResponse LoginUserByEmailToProject(string email, string password, ApiClientType apiClientType, bool includeUserList, string projectName)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The boolean and the project name follow the client type here, matching the cast
            // delegate Action<string, string, ApiClientType, bool, string>.
            return requester.Invoke<LoginUserByEmailToProjectCompletedEventArgs>(() => (Action<string, string, ApiClientType, bool, string>)requester.Proxy.LoginUserByEmailToProjectAsync, email, password, apiClientType, includeUserList, projectName).Result;
        }

        public LoginResponse LoginUserAsSenior(string projectName, string userCode, string password, string prjCompanyCode, ApiClientType clientType)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The proxy operation is LoginAsSeniorAsync, and its completed-args type is
            // LoginAsSeniorCompletedEventArgs, so neither follows this method's own name.
            return requester.Invoke<LoginAsSeniorCompletedEventArgs>(() => (Action<string, string, string, string, ApiClientType>)requester.Proxy.LoginAsSeniorAsync, projectName, userCode, password, prjCompanyCode, clientType).Result;
        }

        public ItemSync[] GetAllPrjUserIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The service returns a collection, and ToArray copies it into the array this
            // interface requires. If the Result is null, this line throws instead of returning
            // null.
            return requester.Invoke<GetAllPrjUserIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetAllPrjUserIdsAsync, requestItem).Result.ToArray();
        }

        public ItemSync[] GetPrjUserIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetPrjUserIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetPrjUserIdsAsync, requestItem).Result.ToArray();
        }

        public ItemSync[] GetNotAccessiblePrjUserIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetNotAccessiblePrjUserIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetNotAccessiblePrjUserIdsAsync, requestItem).Result.ToArray();
        }

        public ItemSync[] GetAllPrjCompanyIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetAllPrjCompanyIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetAllPrjCompanyIdsAsync, requestItem).Result.ToArray();
        }

        public ItemSync[] GetPrjCompanyIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetPrjCompanyIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetPrjCompanyIdsAsync, requestItem).Result.ToArray();
        }

        public ItemSync[] GetNotAccessiblePrjCompanyIds(RequestItem requestItem)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetNotAccessiblePrjCompanyIdsCompletedEventArgs>(() => (Action<RequestItem>)requester.Proxy.GetNotAccessiblePrjCompanyIdsAsync, requestItem).Result.ToArray();
        }

        public PrjUser[] GetPrjUsers(RequestItem requestItem, int[] prjUserIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The int array is converted to List<int> because the proxy operation takes a list. A
            // null prjUserIds makes ToList throw ArgumentNullException before any request is sent.
            return requester.Invoke<GetPrjUsersCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetPrjUsersAsync, requestItem, prjUserIds.ToList()).Result.ToArray();
        }

        public PrjCompany[] GetPrjCompanies(RequestItem requestItem, int[] prjCompanyIds)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Follows the same array-to-list conversion as GetPrjUsers, so a null prjCompanyIds
            // throws before the call.
            return requester.Invoke<GetPrjCompaniesCompletedEventArgs>(() => (Action<RequestItem, List<int>>)requester.Proxy.GetPrjCompaniesAsync, requestItem, prjCompanyIds.ToList()).Result.ToArray();
        }

        public ItemSync[] GetAllPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // currentFolderId is passed through unchanged as the proxy's int argument.
            return requester.Invoke<GetAllPrjDocSettingIdsCompletedEventArgs>(() => (Action<RequestItem, int>)requester.Proxy.GetAllPrjDocSettingIdsAsync, requestItem, currentFolderId).Result.ToArray();
        }

        public ItemSync[] GetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, string[] docTypes)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // docTypes is converted to List<string> for the proxy, so a null array throws at
            // ToList. An empty array is sent as an empty list.
            return requester.Invoke<GetAllSupportedPrjDocSettingIdsCompletedEventArgs>(() => (Action<RequestItem, int, List<string>>)requester.Proxy.GetAllSupportedPrjDocSettingIdsAsync, requestItem, currentFolderId, docTypes.ToList()).Result.ToArray();
        }

        public ItemSync[] GetPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetPrjDocSettingIdsCompletedEventArgs>(() => (Action<RequestItem, int>)requester.Proxy.GetPrjDocSettingIdsAsync, requestItem, currentFolderId).Result.ToArray();
        }

        public ItemSync[] GetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            var requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Mirrors GetPrjDocSettingIds, differing only in the proxy operation and its
            // completed-args type.
            return requester.Invoke<GetNotAccessiblePrjDocSettingIdsCompletedEventArgs>(() => (Action<RequestItem, int>)requester.Proxy.GetNotAccessiblePrjDocSettingIdsAsync, requestItem, currentFolderId).Result.ToArray();
        }

        #endregion
    }
}
