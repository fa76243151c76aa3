/*
 * Keeps an in-memory list of CxSession objects, at most one per PrjUserId. When Get finds no
 * usable cached session, it falls back to ISessionService, which is resolved through Ioc in the
 * constructor.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.Contact
{
    public class SessionManager
    {
        private IList<CxSession> _sessionList;

        private ISessionService _sessionService;

        public SessionManager()
        {
            _sessionList = new List<CxSession>();
            _sessionService = Ioc.Resolve<ISessionService>();
        }

        public void Add(CxSession session)
        {
            if (session == null)
            {
                return;
            }

            var exsitSession = _sessionList.FirstOrDefault((x) => x.PrjUserId == session.PrjUserId);
            if (exsitSession != null)
            {
                _sessionList.Remove(exsitSession);
            }

            _sessionList.Add(session);
        }

        public CxSession Get(int prjUserId)
        {
            // Only a cached session with ProjectId above zero counts. Otherwise the session is
            // reloaded, and Add replaces the cached entry for that user. A null result from the
            // service is not cached and is returned as null.
            var session = _sessionList.FirstOrDefault((x) => { return x.PrjUserId == prjUserId && x.ProjectId>0; });
            if (session==null)
            {
                session = _sessionService.GetSession(prjUserId);
                Add(session);
            }
            return session;
        }
    }
}
