using Lordavio.Client.Core.MarkUp;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Mobile.Common
{
    /// <summary>
    /// The app's session holder, reached as SessionManager.Current: it logs in through the
    /// ServiceManager (or, offline, against the sessions saved on the device) and tells the
    /// screens by the LoginEvents they add.
    /// </summary>
    public class SessionManager
    {
        public static SessionManager Current { get; } = new SessionManager();

        private readonly List<LoginEvent> _loginEvents = new List<LoginEvent>();
        private bool _serviceEventsHooked;

        /// <summary>
        /// The project's users, and its companies as pseudo-users; MyApplication.SetContactsCache fills it.
        /// </summary>
        public List<PrjUser> ContactsCache { get; set; } = new List<PrjUser>();

        /// <summary>
        /// The CXApi address the user logs in to.
        /// </summary>
        public string AppUrl { get; set; }

        /// <summary>
        /// The password as it was sent to the server (encrypted).
        /// </summary>
        public string PassWord { get; set; }

        public CxSession Session { get; private set; }

        /// <summary>
        /// The outcome of the last login; None until one has answered.
        /// </summary>
        public ValidationType ValidationType { get; private set; } = ValidationType.None;

        /// <summary>
        /// Wrong passwords in a row; a login that succeeds sets it back to 0.
        /// </summary>
        public int FailedAttempt { get; private set; }

        /// <summary>
        /// The platform drawing layer, shared by the drawing service.
        /// </summary>
        public ICxLayer CxLayer { get; set; }

        /// <summary>
        /// A screen's handler for one kind of login outcome. It replaces the handler that an
        /// earlier screen added for the same kind.
        /// </summary>
        public void AddLoginEvent(LoginEvent loginEvent)
        {
            lock (_loginEvents)
            {
                _loginEvents.RemoveAll(x => x.LoginType == loginEvent.LoginType);
                _loginEvents.Add(loginEvent);
            }
        }

        /// <summary>
        /// Logs in by e-mail and password (as sent to the server, encrypted). Online it asks the server;
        /// offline it accepts the e-mail and password of a session saved on this device. The login screen
        /// sets CXApplication.Current.LoginDetail ("email|password" as typed), which the saved session keeps.
        /// </summary>
        public void LoginAsync(string email, string password, ApiClientType clientType, bool isOnline, bool isFromSignInPage, string projectName)
        {
            if (!isOnline)
            {
                OfflineLogin(email, password);
                return;
            }
            HookServiceEvents();
            CXApplication.ServiceManager.LoginByEmailToProjectAsync(email, password, clientType, isFromSignInPage, projectName);
        }

        /// <summary>
        /// Logs in with the token of a single sign-on; offline it can't.
        /// </summary>
        public void LoginByToken(string token, ApiClientType clientType, bool isOnline)
        {
            if (!isOnline)
            {
                ValidationType = ValidationType.NoNetwork;
                Raise(LoggedEventType.LoggedInFailed);
                return;
            }
            HookServiceEvents();
            CXApplication.ServiceManager.LoginByTokenAsync(token, clientType);
        }

        public void Logout()
        {
            Session = null;
            PassWord = null;
            ValidationType = ValidationType.None;
            ContactsCache = new List<PrjUser>();
            CXApplication.Current.Session = null;
            CXApplication.Current.LoginDetail = null;
            Raise(LoggedEventType.LoggedOut);
        }

        private void HookServiceEvents()
        {
            if (_serviceEventsHooked)
            {
                return;
            }
            _serviceEventsHooked = true;
            CXApplication.ServiceManager.LoginCompleted += HandleLoginCompleted;
            CXApplication.ServiceManager.LoggedInError += (s, e) => Raise(LoggedEventType.LoggedInError);
        }

        private void HandleLoginCompleted(object sender, ParameterEventArgs<LoginResponse> e)
        {
            var response = e.Parameter1;
            if (response.Validated && response.Session != null)
            {
                ValidationType = response.ValidationType;
                FailedAttempt = 0;
                SetSession(response.Session);
                SaveSession(response.Session);
                Raise(LoggedEventType.LoggedInSucceeded);
                return;
            }

            ValidationType = response.ValidationType;
            switch (response.ValidationType)
            {
                case ValidationType.InvalidPassword:
                case ValidationType.NotMatchUserProjectPassword:
                    // The app shows this one as the wrong-password case with its count of attempts.
                    ValidationType = ValidationType.NotMatchUserProjectPassword;
                    FailedAttempt++;
                    Raise(LoggedEventType.LoggedInFailed);
                    break;
                case ValidationType.SSOEnable:
                    // The account's company signs in by single sign-on.
                    Raise(LoggedEventType.LoginSSO);
                    break;
                default:
                    Raise(LoggedEventType.LoggedInFailed);
                    break;
            }
        }

        private void OfflineLogin(string email, string password)
        {
            // Offline, the e-mail and password must be those of the last session saved on this device.
            var session = Ioc.Resolve<ISessionService>().GetLastLoginSession();
            if (session == null || !string.Equals(session.LoginString, CXApplication.Current.LoginDetail, StringComparison.OrdinalIgnoreCase))
            {
                ValidationType = ValidationType.NoNetwork;
                Raise(LoggedEventType.LoggedInFailed);
                return;
            }
            ValidationType = ValidationType.OfflineValidate;
            FailedAttempt = 0;
            SetSession(session);
            Raise(LoggedEventType.LoggedInSucceeded);
        }

        private void SetSession(CxSession session)
        {
            Session = session;
            CXApplication.Current.Session = session;
        }

        /// <summary>
        /// Keeps the session the server gave on the device: the next start logs in with it, offline too.
        /// </summary>
        private void SaveSession(CxSession session)
        {
            session.LoginString = CXApplication.Current.LoginDetail;
            var sessionService = Ioc.Resolve<ISessionService>();
            using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                sessionService.SaveOrUpdate(session);
                sessionService.SaveLoginInfo(session.LoginInfo);
                trans.Commit();
            }
        }

        private void Raise(LoggedEventType type)
        {
            LoginEvent[] events;
            lock (_loginEvents)
            {
                events = _loginEvents.Where(x => x.LoginType == type).ToArray();
            }
            foreach (var loginEvent in events)
            {
                loginEvent.TriggerEvent(this, EventArgs.Empty);
            }
        }
    }
}
