/*
 * Stores and looks up CxSession and LoginInfo records through the static SqliteSession helper.
 * Every query is built with CreateQuery, which eagerly loads related records through
 * LoadOther/Load, then filters, then runs with Query. Some filters run in the query and others on
 * the returned rows. Writes and deletes catch every exception and pass it to LogHelper.Error, so
 * they never throw to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class SessionRepository: ISessionRepository
    {
        /// <summary>
        /// Upserts keyed on PrjUserId: a session whose PrjUserId already has a row replaces that
        /// row instead of adding a second one.
        /// </summary>
        public void SaveOrUpdate(CxSession session)
        {
            try
            {
                SqliteSession.SaveOrUpdateByConditions(session,x=>x.PrjUserId==session.PrjUserId, false);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, session);
            }
        }
        public CxSession GetDefaultSession(int? globalUserId)
        {
            // Loads the project user with its global user, contact, email and project, plus the
            // login info with its server version, so callers can read them from the returned
            // session.
            var queryCondition = SqliteSession.CreateQuery<CxSession>()
                .LoadOther(u => u.CreateQueryPart(m => m.PrjUser)
                                .Load(y => y.GlobalUser)
                                .Load(y => y.Contact)
                                .Load(y => y.UserEmail)
                                .Load(y => y.Project)
                        )
                .LoadOther(u => u.CreateQueryPart(m => m.LoginInfo)
                                  .Load(y => y.ServerVersion));
            // With a null id the query spans every user's sessions, so the first active session of
            // any user is returned.
            if(globalUserId.HasValue)
                queryCondition= queryCondition.Where(x=>x.PrjUser.GlobalUserId==globalUserId.Value);
           // The active and ProjectId != -1 checks run on the rows the query returns. The result
           // is null when no session passes both checks.
           var ret = SqliteSession.Query(queryCondition).Where(x => x.IsActive&&x.ProjectId!=-1).FirstOrDefault();
            return ret;
        }
        public CxSession GetSession(int prjUserId, bool NetConnect = true)
        {
            CxSession ret = new CxSession();
            var q = SqliteSession.CreateQuery<CxSession>()
                .LoadOther(u => u.CreateQueryPart(m => m.PrjUser).Load(y => y.GlobalUser))
                .Where(y => y.PrjUserId == prjUserId);
            // When NetConnect is true, only an active session counts. When it is false, the first
            // session for the user is returned whatever its state, or null if there is none.
            if(NetConnect)
                ret = SqliteSession.Query(q).Where(x => x.IsActive).FirstOrDefault();
                else
                ret = SqliteSession.Query(q).FirstOrDefault();

            return ret;
        }
        public CxSession GetLastLoginSession()
        {
            CxSession ret = new CxSession();
            // Takes the newest session by LoginDate across all users, active or not. It returns
            // null when the table is empty.
            return SqliteSession.Query(SqliteSession.CreateQuery<CxSession>()
                .LoadOther(u => u.CreateQueryPart(m => m.PrjUser).Load(y => y.GlobalUser)))
                .OrderByDescending(x => x.LoginDate).FirstOrDefault();
        }

        public CxSession GetSessionByItwoUserName(string itwoUserName)
        {
            // Matches the login info's ItwoUserName exactly, and returns only an active session.
            return SqliteSession.Query(SqliteSession.CreateQuery<CxSession>()
                .LoadOther(u => u.CreateQueryPart(m => m.PrjUser).Load(y => y.GlobalUser)).Load(x => x.LoginInfo)
                .Where(y => y.LoginInfo.ItwoUserName == itwoUserName))
                .Where(x => x.IsActive).FirstOrDefault();
        }

        public void Delete(int prjUserId)
        {
            try
            {
                // Removes every session row for this project user. Failures are only logged.
                SqliteSession.DeleteByConditions<CxSession>(x => x.PrjUserId == prjUserId);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, prjUserId);
            }
        }

        public void DeleteLoginInfo(string projectName, string userCode)
        {
            try
            {
                // Matches projectName and userCode exactly as passed, without the upper-casing
                // that GetLoginInfo applies.
                SqliteSession.DeleteByConditions<LoginInfo>(x => x.ProjectName == projectName && x.UserCode == userCode);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, projectName, userCode);
            }
        }


        public LoginInfo GetLoginInfo(string projectName, string userCode)
        {
            // A null or empty argument short-circuits to null without querying.
            if (string.IsNullOrEmpty(projectName) || string.IsNullOrEmpty(userCode))
            {
                return null;
            }
            // Both arguments are upper-cased before comparing, so "abc" matches a stored "ABC" but
            // not a stored "abc".
            var q = SqliteSession.CreateQuery<LoginInfo>().LoadOther(u => u.CreateQueryPart(m => m.ServerVersion))
   .Where(y => y.ProjectName == projectName.ToUpper() && y.UserCode == userCode.ToUpper());
            return SqliteSession.Query(q).FirstOrDefault();
        }

        public LoginInfo GetLoginInfo(int loginfoId)
        {
            var q = SqliteSession.CreateQuery<LoginInfo>().LoadOther(u => u.CreateQueryPart(m => m.ServerVersion))
   .Where(y => y.Id == loginfoId);
            return SqliteSession.Query(q).FirstOrDefault();
        }

        public IList<LoginInfo> GetLoginInfos(string email)
        {
            // Returns null for a null or empty email, but an empty list when a real email has no
            // matches. Callers must handle both.
            if (string.IsNullOrEmpty(email))
            {
                return null;
            }
            var q = SqliteSession.CreateQuery<LoginInfo>().LoadOther(u => u.CreateQueryPart(m => m.ServerVersion))
           .Where(y => y.Email == email);
            return SqliteSession.Query(q);
        }

        public LoginInfo GetLoginInfoByItwoUserName(string itwoUserName)
        {
            if (string.IsNullOrEmpty(itwoUserName))
            {
                return null;
            }
            // Unlike the project lookup, the user name is compared without case conversion.
            var q = SqliteSession.CreateQuery<LoginInfo>().LoadOther(u => u.CreateQueryPart(m => m.ServerVersion))
               .Where(y => y.ItwoUserName == itwoUserName);
            return SqliteSession.Query(q).FirstOrDefault();
        }

        public IList<LoginInfo> GetLoginInfoList()
        {
            // Returns every stored login info with its server version loaded.
            return SqliteSession.Query(SqliteSession.CreateQuery<LoginInfo>()
           .LoadOther(u => u.CreateQueryPart(m => m.ServerVersion)));
        }

        public void SaveLoginInfo(LoginInfo loginInfo)
        {
            try
            {
                // Login details are keyed by project name and user code: saving an entry with the
                // same project and user code updates the existing row instead of adding one. Failures
                // are logged and swallowed, so callers cannot tell whether the save happened.
                SqliteSession.SaveOrUpdateByConditions(loginInfo, x => x.ProjectName == loginInfo.ProjectName && x.UserCode == loginInfo.UserCode, false);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, loginInfo);
            }
        }


    }
}
