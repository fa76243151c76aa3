/*
 * Serves CxSession and LoginInfo data by forwarding every call, with its arguments unchanged, to
 * the ISessionRepository supplied at construction. It adds no validation, caching or error
 * handling, so null inputs and missing records behave exactly as the repository makes them.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class SessionService : ISessionService
    {
        /// <summary>
        /// The only state of the service, assigned once in the constructor.
        /// </summary>
        private ISessionRepository _sessionRepository;

        public SessionService(ISessionRepository sessionRepository)
        {
            _sessionRepository = sessionRepository;
        }

        /// <summary>
        /// NetConnect is passed through as given; SessionManager.Get relies on its default of true
        /// when its cache misses.
        /// </summary>
        public CxSession GetSession(int prjUserId,bool NetConnect=true)
        {
           return _sessionRepository.GetSession(prjUserId,NetConnect);
        }
        public CxSession GetLastLoginSession()
        {
            return _sessionRepository.GetLastLoginSession();
        }
        /// <summary>
        /// globalUserId may be null and is forwarded as such.
        /// </summary>
        public CxSession GetDefaultSession(int? globalUserId)
        {
            return _sessionRepository.GetDefaultSession(globalUserId);
        }
        public CxSession GetSessionByItwoUserName(string itwoUserName)
        {
            return _sessionRepository.GetSessionByItwoUserName(itwoUserName);
        }
        public void SaveOrUpdate(CxSession session)
        {
            _sessionRepository.SaveOrUpdate(session);
        }

        /// <summary>
        /// Removes by prjUserId only. SessionManager keeps its own list, which this call does not
        /// touch, so a session already cached there stays.
        /// </summary>
        public void Delete(int prjUserId)
        {
            _sessionRepository.Delete(prjUserId);
        }
        public LoginInfo GetLoginInfo(string projectName, string userCode)
        {
            return _sessionRepository.GetLoginInfo(projectName, userCode);
        }

        public LoginInfo GetLoginInfo(int loginfoId)
        {
            return _sessionRepository.GetLoginInfo(loginfoId);
        }

        public IList<LoginInfo> GetLoginInfos(string email)
        {
            return _sessionRepository.GetLoginInfos(email);
        }

        public LoginInfo GetLoginInfoByItwoUserName(string itwoUserName)
        {
            return _sessionRepository.GetLoginInfoByItwoUserName(itwoUserName);
        }

        public IList<LoginInfo> GetLoginInfoList()
        {
            return _sessionRepository.GetLoginInfoList();
        }

        public void SaveLoginInfo(LoginInfo loginInfo)
        {
            _sessionRepository.SaveLoginInfo(loginInfo);
        }
        public void DeleteLoginInfo(string projectName, string userCode)
        {
            _sessionRepository.DeleteLoginInfo(projectName, userCode);
        }
    }
}
