/*
 * Storage contract behind SessionService for CxSession records and LoginInfo entries. Sessions are
 * saved, fetched by prjUserId, by global user, by itwo user name or as the last login, and deleted
 * by prjUserId. LoginInfo is keyed by project name with user code, or by id.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public interface ISessionRepository
    {
        void SaveOrUpdate(CxSession session);
        CxSession GetSession(int prjUserId, bool NetConnect=true);
        CxSession GetLastLoginSession();
       
        CxSession GetDefaultSession(int? globalUserId);

        CxSession GetSessionByItwoUserName(string itwoUserName);

        void Delete(int prjUserId);

        LoginInfo GetLoginInfo(string projectName, string userCode);

        LoginInfo GetLoginInfo(int loginfoId);

        IList<LoginInfo> GetLoginInfos(string email);

        LoginInfo GetLoginInfoByItwoUserName(string itwoUserName);

        IList<LoginInfo> GetLoginInfoList();

        void SaveLoginInfo(LoginInfo loginInfo);

        void DeleteLoginInfo(string projectName, string userCode);
    }
}
