/*
 * Service contract implemented by SessionService, mirroring ISessionRepository member for member.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface ISessionService
    {
        /// <summary>
        /// NetConnect defaults to true; SessionManager.Get calls this with that default when its
        /// cache has no usable session.
        /// </summary>
        CxSession GetSession(int prjUserId,bool NetConnect=true);
        CxSession GetLastLoginSession();
       
        /// <summary>
        /// globalUserId may be null; what comes back then is up to the repository.
        /// </summary>
        CxSession GetDefaultSession(int? globalUserId);

        CxSession GetSessionByItwoUserName(string itwoUserName);

        void SaveOrUpdate(CxSession session);

        void SaveLoginInfo(LoginInfo loginInfo);

        void Delete(int prjUserId);

        LoginInfo GetLoginInfo(string projectName, string userCode);

        LoginInfo GetLoginInfo(int logininfoId);

        IList<LoginInfo> GetLoginInfos(string email);

        LoginInfo GetLoginInfoByItwoUserName(string itwoUserName);

        void DeleteLoginInfo(string projectName, string userCode);

        IList<LoginInfo> GetLoginInfoList();
    }
}
