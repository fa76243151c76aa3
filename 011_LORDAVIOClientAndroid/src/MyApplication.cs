/*
 * Serves as the Android application object. It starts the client, database and sync stack, tracks
 * live activities and foreground state, and runs the sync queues only while the app is in the
 * foreground. It also queues error, update and rooted-device dialogs onto the topmost activity and
 * handles logout, project switching and crashes. Activity lifecycle callbacks keep activityStack
 * and activityCount in step, and most other members read them. These include the dialog helpers,
 * the queue starters and the crash handler. A static lock is shared by the wake-lock timer and the
 * error-message queue. Current is set first in OnCreate, and other code reaches the instance
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Version;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Mobile.Common;
using SessionManager = LORDAVIO.Mobile.Common.SessionManager;
using Syncfusion.Licensing;
using ZXing.Mobile;

namespace LORDAVIO.Client.Android
{
    [Application(AllowBackup = false)]
    public class MyApplication : Application, Application.IActivityLifecycleCallbacks, IPrinter
    {
        /// <summary>
        /// Number of started-but-not-stopped activities. It goes from 0 to 1 when the app comes to
        /// the foreground, and back to 0 when it leaves.
        /// </summary>
        private int activityCount;
        /// <summary>
        /// Updated by the BatteryReceiver registered in OnCreate each time a battery-changed
        /// broadcast arrives.
        /// </summary>
        private int batterLevel;
        private PowerManager powerManager;
        /// <summary>
        /// Null whenever no lock is held. RunLockScreenMonitor creates it and releases it under
        /// _lock.
        /// </summary>
        private PowerManager.WakeLock wakeLock;
        /// <summary>
        /// Kept in a field so the periodic timer stays referenced for the life of the application.
        /// </summary>
        private Timer lockScreenTimer;
        /// <summary>
        /// Static and shared by the lock-screen timer callback and ShowErrorMessage, so those two
        /// never run their guarded blocks at the same time.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Activities in creation order, so the last entry is the newest one and is used as the
        /// dialog host. Entries are added on create and removed on destroy.
        /// </summary>
        private static List<Activity> activityStack;
        private readonly Handler mainHandler;

        /// <summary>
        /// True when no activity is started, including the moment before the first one starts.
        /// </summary>
        public bool IsAppRunBackground => activityCount <= 0;

        public ThrottleHelper ThrottleHelper { get; }

        /// <summary>
        /// Each entry is (title, message, isPasswordExpire, shown). Item4 is false while a message
        /// waits for the app to return to the foreground, and true once it has been put on screen.
        /// Title plus message is the duplicate key.
        /// </summary>
        private List<Tuple<string, string, bool, bool>> errorMessageTuples = new List<Tuple<string, string, bool, bool>>();
        /// <summary>
        /// One-shot values passed between screens: GetTransVariable removes a value as it reads it,
        /// and OnLowMemory drops them all.
        /// </summary>
        private IDictionary<String, Object> transVariableCollections = new Dictionary<String, Object>();
        /// <summary>
        /// Type name of the activity that last got an update dialog. It stops the same activity
        /// type from stacking a second one.
        /// </summary>
        private string showUpdateDialogActivity = string.Empty;
        private PrjUser currentUser;
        public bool ShowApiUpgradeWindow { get; private set; }
        #region constructor
        /// <summary>
        /// Xamarin.Android needs this (IntPtr, JniHandleOwnership) constructor to create the
        /// managed wrapper for the Java application object. It runs before OnCreate, so
        /// activityStack and the main-thread Handler exist before any callback can arrive.
        /// </summary>
        public MyApplication(IntPtr handle, JniHandleOwnership ownerShip)
            : base(handle, ownerShip)
        {
            this.powerManager = (PowerManager)(GetSystemService(Context.PowerService));
            activityStack = new List<Activity>();
            mainHandler = new Handler(MainLooper);
            this.ThrottleHelper = ThrottleHelper.CreateHelper(false, null, 500);
        }
        #endregion

        public override void OnCreate()
        {
            base.OnCreate();
            // Set before anything else so static code reached from the startup calls below can
            // already use MyApplication.Current.
            Current = this;

            SyncfusionLicenseProvider.RegisterLicense("SYNCFUSION_LICENSE_KEY");
            // From here on the lifecycle callbacks in this class keep activityStack and
            // activityCount up to date.
            RegisterActivityLifecycleCallbacks(this);

            RegisterReceiver(new BatteryReceiver(level => this.batterLevel = level), new IntentFilter(Intent.ActionBatteryChanged));

            // Must come before RunLockScreenMonitor. Its timer fires at once and reads
            // SyncManager.Current's processors, which exist only after this startup.
            InitSyncQueueManager();
            RunLockScreenMonitor();
            MobileBarcodeScanner.Initialize(this);
            // Routes uncaught managed exceptions to the crash handler below, which logs them and
            // ends the process.
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            // Pending screen hand-off values are thrown away, so a later GetTransVariable returns
            // default(T).
            this.transVariableCollections.Clear();
            // A null token removes every pending callback and message posted through mainHandler.
            mainHandler.RemoveCallbacksAndMessages(null);
            //Calls GC.Collect(). So during the next round of execution,garbage thats been created by other services,activities are cleared
            System.GC.Collect();
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
        }

        public void InitSyncQueueManager()
        {
            // The same instance serves as both the sync logger and the sync error handler.
            Logger logger = new Logger();
            var clientType = Utility.GetClientType();

            // The core application is started before the database layer. The database steps and
            // the sync startup that follow use services resolved through Ioc.
            CXApplication.StartUp(clientType, new AndroidIOC(), new WinsSingleProxyInitializer(), new FileServiceAndroid(), logger, new ErrorRequest(), false);

            CXDatabaseApplication.StartUp(SqliteClient.Current, new SqliteColumnTypeFactory(), new ScriptManager(), false);

            // Passed to the VersionManager used by the upgrade step below.
            double version = 2408.3;

            // Connect has to succeed before Upgrade, because the upgrade reads and alters the
            // opened SQLite database.
            SqliteClient.Current.Connect(new AndroidSqliteManager());

            //version verify ,alter table or create table
            SqliteClient.Current.Upgrade(new VersionManager(version, Ioc.Resolve<IDBVersionService>()), false);

            CXMappings.Setup(new MappingSetup());

            // Three request workers and three task workers. Failed tasks and requests are retried
            // up to three times each.
            SyncManager.Startup(new StartupOption()
            {
                UnsynedTaskChecker = new UnsycedTaskChecker(),
                SyncServiceFactory = new SyncServiceFactory(),
                SyncSetting = new SyncSetting()
                {
                    SyncRequestProcessorWorkerTotal = 3,
                    SyncTaskProcessorWorkerTotal = 3,
                    TaskRedoTimes = 3,
                    RequestRedoTimes = 3
                },
                NetworkDetector = Reachability.Current,
                Logger = logger,
                ErrorHandler = logger
            });
            InitMaui();

            // Only two server messages are handled here: an expired password, which starts the
            // forced-logout path, and a project with no mobile API access. Any other message is
            // ignored.
            SyncManager.Current.ApiCommunicationInValidated += (s, e) =>
            {
                if (e.Message == "Password Expire")
                {
                    this.ShowErrorMessage("Password Expire", "Your password has expired.Please set a new password online and try again", true);
                }
                else if (e.Message == "API not Enabled for this Project")
                {
                    this.ShowErrorMessage("Access Denied", "Your project has not been configured for Mobile access");
                }
            };
        }
        protected void InitMaui()
        {
            // Reads MauiControlToView.Current on a thread-pool thread, so whatever its getter does
            // at first access runs off the UI thread.
            ThreadPool.QueueUserWorkItem(async (@async) => {
                MauiControlToView mControlToView = MauiControlToView.Current;
            });
        }
        /// <summary>
        /// Stops the request processor and then the task processor on a thread-pool thread. Each
        /// Stop call repeats until IsRunning reports false.
        /// </summary>
        protected void StopQM()
        {
            ThreadPool.QueueUserWorkItem(async (@async) =>
            {
                // The loop keeps calling Stop while IsRunning still reports true, so a processor
                // that doesn't stop on the first call gets called again.
                while (SyncManager.Current.RequestProcessor.IsRunning) { SyncManager.Current.RequestProcessor.Stop(); }
                while (SyncManager.Current.TaskProcessor.IsRunning) { SyncManager.Current.TaskProcessor.Stop(); }
            });
        }
        protected void StartQM()
        {
            // Does nothing while offline. The queues are then started again the next time the app
            // comes back to the foreground.
            if (!SyncConnectionManager.NetworkConnected) { return; }

            ThreadPool.QueueUserWorkItem(async (@async) =>
            {
                // Request processor first, then task processor. Each Start repeats until IsRunning
                // turns true.
                while (!SyncManager.Current.RequestProcessor.IsRunning){ SyncManager.Current.RequestProcessor.Start();}
                while (!SyncManager.Current.TaskProcessor.IsRunning) { SyncManager.Current.TaskProcessor.Start(); }
            });
        }

        public static MyApplication Current { get; private set; }

        public string UrlProjectName { get; set; }
        public long DocumentId { get; set; }
        public CxDocument Document { get; set; }
        public DocumentEditType DocumentEditType { get; set; }
        public PrjDocSetting ProjectDocSetting { get; set; }
        public IList<PrjDocSettingDocStatus> DocumentStatusList { get; set; }
        public BaseFragment SourceFragment { get; set; }

        #region IActivityLifecycleCallbacks
        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            // Appended last, so activityStack.LastOrDefault() elsewhere gives the newest activity.
            activityStack.Add(activity);
        }

        public void OnActivityDestroyed(Activity activity)
        {
            activityStack.Remove(activity);
        }

        public void OnActivityPaused(Activity activity)
        {
        }

        /// <summary>
        /// With no pending update, each resume re-checks for one and replays one queued error
        /// message. With a pending update, the update dialog is offered again instead.
        /// </summary>
        public void OnActivityResumed(Activity activity)
        {
            if (updateInfo == null)
            {
                CheckUpdate();
                // Only messages queued while the app was in the background (Item4 false) are
                // replayed, one per resume. ShowErrorMessage then marks the replayed one as shown.
                if (errorMessageTuples.Any(x => x.Item4 == false))
                {
                    var tuple = errorMessageTuples.FirstOrDefault(x => x.Item4 == false);
                    this.ShowErrorMessage(tuple.Item1, tuple.Item2, tuple.Item3);
                }
            }
            else
            {
                ShowUpdateDialog(activity);
            }
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }
        #endregion
        /// <summary>
        /// Shows a non-cancelable alert on the newest activity, unless there is none or it is the
        /// splash screen. Pressing the only button (index 0) ends the process.
        /// </summary>
        public static void PopUpRooted()
        {
            var activity =activityStack.LastOrDefault();
            if (activity != null && !(activity is SplashActivity))
            {
                activity.RunOnUiThread(() =>
                {
                    var msg = @"App cannot be opened in a rooted device";
                    AlertView alert = new AlertView("", msg, null, new string[] { "OK" }, null, activity, AlertViewStyle.Alert, (s, e) =>
                                                {
                                                    if (e == 0)
                                                    {
                                                        global::Android.OS.Process.KillProcess(global::Android.OS.Process.MyPid());
                                                    }
                                                }, false);
                    alert.SetCancelable(false);
                    alert.SetCanceledOnTouchOutside(false);
                    alert.Show();
                });
            }
        }

        public static void DisableIfCompromised(bool wasCompromised)
        {
        }

        public void IsDeviceRooted()
        {
        }
        /// <summary>
        /// A count of 0 means the app is coming to the foreground. The queues start unless this
        /// first activity is the splash, login or project-list screen.
        /// </summary>
        public void OnActivityStarted(Activity activity)
        {
            if (activityCount == 0 && !SkipQM(activity))
            {
                StartQM();
            }
            activityCount++;
        }

        public void OnActivityStopped(Activity activity)
        {
            activityCount--;
            if (activityCount == 0)
            {
                SkipQM(activity);
            }
        }
        /// <summary>
        /// Cached project user. It is reloaded from IPrjUserService when the cache is empty or its
        /// PrjUserCode no longer matches the session's user. Any exception during the check or load
        /// makes the getter return null, and leaves the cache as it was.
        /// </summary>
        public PrjUser CurrentUser
        {
            get
            {
                try
                {
                    bool reload = false;
                    if (currentUser == null)
                    {
                        reload = true;
                    }
                    else if (currentUser.PrjUserCode != CXApplication.Current.Session.PrjUser.PrjUserCode)
                    {
                        reload = true;
                    }
                    if (reload)
                    {
                        currentUser = Ioc.Resolve<IPrjUserService>().GetPrjUser(CXApplication.Current.Session.PrjUserId);
                    }
                    return currentUser;
                }
                catch { return null; }
            }
            // Logout sets this to null so the next read reloads from the current session.
            set
            {
                currentUser = value;
            }
        }
        /// <summary>
        /// Switching to a different project or project user rebuilds the session from userProject
        /// and writes it to the database in one transaction. When neither changes, only the
        /// displayed project name and title are refreshed. In both cases queued error messages are
        /// dropped, and a full sync plus a project download start in the background when online.
        /// </summary>
        public void ChangeProjectInfo(UserProject userProject)
        {
            //if project id is different, need to clear the session
            if (userProject.ProjectId != CXApplication.Current.Session.ProjectId ||
                userProject.PrjUserId != CXApplication.Current.Session.PrjUserId)
            {
                // Captured before the session is overwritten, because the old row is deleted by
                // this id inside the transaction below.
                int oldSessionId = CXApplication.Current.Session.PrjUserId;
                var prjUserService = Ioc.Resolve<IPrjUserService>();
                var sessionService = Ioc.Resolve<ISessionService>();
                CXApplication.Current.Session.IsActive = true;
                CXApplication.Current.Session.PrjUserId = userProject.PrjUserId;
                CXApplication.Current.Session.ProjectId = userProject.ProjectId;
                // The locally stored project user is preferred. userProject.PrjUser is the
                // fallback when the database has no row for that id.
                CXApplication.Current.Session.PrjUser = prjUserService.GetPrjUser(userProject.PrjUserId);
                if (CXApplication.Current.Session.PrjUser == null && userProject.PrjUser != null)
                {
                    CXApplication.Current.Session.PrjUser = userProject.PrjUser;
                }
                CXApplication.Current.Session.PrjUser.ProjectName = userProject.ProjectName;
                CXApplication.Current.Session.PrjUser.ProjectTitle = userProject.ProjectTitle;
                CXApplication.Current.Session.LoginInfo.UserCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
                CXApplication.Current.Session.LoginString = CXApplication.Current.LoginDetail;

                // The old session is deleted and the new session and login info are saved
                // together, so the commit stores all three changes at once.
                using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    sessionService.Delete(oldSessionId);
                    sessionService.SaveOrUpdate(CXApplication.Current.Session);
                    sessionService.SaveLoginInfo(CXApplication.Current.Session.LoginInfo);
                    trans.Commit();
                }
            }
            else
            {
                CXApplication.Current.Session.PrjUser.ProjectName = userProject.ProjectName;
                CXApplication.Current.Session.PrjUser.ProjectTitle = userProject.ProjectTitle;
            }
            errorMessageTuples.Clear();
            if (SyncConnectionManager.NetworkConnected)
            {
                // Runs off the calling thread. FullSync comes before DownloadProject for the new
                // project id.
                ThreadPool.QueueUserWorkItem(t =>
                {
                    SyncManager.Current.Logger.PrintLog("Full Sync : " + CXApplication.Current.Session.PrjUser.ProjectName + " ", false);
                    FullSyncHelper.FullSync();
                    SyncFactory.DownloadProject(null, userProject.ProjectId);
                });
            }
        }

        /// <summary>
        /// Deactivates the current session and clears its project. Then, each time
        /// GetDefaultSession returns a session, that session is deactivated and saved in its own
        /// transaction, and the lookup is repeated until it returns null. After that, the cached
        /// user, the stored credentials, authentication and the session manager are cleared, and
        /// the task processor is stopped.
        /// </summary>
        public void Logout()
        {
            using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                CXApplication.Current.Session.IsActive = false;
                CXApplication.Current.Session.ProjectId = -1;
                Ioc.Resolve<ISessionService>().SaveOrUpdate(CXApplication.Current.Session);
                trans.Commit();
            }

            var defaultSession = Ioc.Resolve<ISessionService>().GetDefaultSession(null);
            while (defaultSession != null)
            {
                using (var trans = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
                {
                    defaultSession.IsActive = false;
                    defaultSession.ProjectId = -1;
                    Ioc.Resolve<ISessionService>().SaveOrUpdate(defaultSession);
                    trans.Commit();
                }
                defaultSession = Ioc.Resolve<ISessionService>().GetDefaultSession(null);
            }

            this.CurrentUser = null;
            ISharedPreferences sharedPreferences = GetSharedPreferences("appconfig", FileCreationMode.Private);
            // Removes the saved login entry under this key from the private "appconfig"
            // preferences.
            KeyChainManager.DeleteLoginInfoForKey(sharedPreferences, "itwocxusernamepassword");
            AuthenticationManger.SignInOrOut(null, true, false);
            SessionManager.Current.Logout();

            ((SyncProcessor)SyncManager.Current.TaskProcessor).Stop();
        }
        public void SetContactsCache()
        {
            // Builds the contacts cache on a thread-pool thread and does nothing when there is no
            // session yet.
            ThreadPool.QueueUserWorkItem(async (@async) =>
            {
                if (CXApplication.Current.Session == null)
                {
                    return;
                }
                int projectId = CXApplication.Current.Session.ProjectId;
                int currentUserId = CXApplication.Current.Session.PrjUserId;
                //get all companies which that user has permission to view
                var prjCompanies = Ioc.Resolve<IPrjCompanyService>().GetPrjCompanies(projectId, currentUserId);
                //get all users belong to the company
                var prjUsers = new List<PrjUser>();
                foreach (var company in prjCompanies)
                {
                    // Each company gets a synthetic PrjUser carrying its code, global id, company
                    // id and name. The cache then lists companies alongside their users. This adds
                    // to the company's own PrjUsers collection.
                    company.PrjUsers.Add(new PrjUser() { PrjUserCode = company.PrjCompanyCode, GlobalUserId = company.GlobalCompanyId, PrjCompanyId = company.Id, GlobalUser = new GlobalUser() { DisplayName = company.GlobalCompany.CompanyName } });
                    prjUsers.AddRange(company.PrjUsers);
                }
                SessionManager.Current.ContactsCache = prjUsers;

            });
        }
        /// <summary>
        /// The project list is reloaded only when it is missing or holds fewer than two entries.
        /// Reloading keeps Active project users of the same global user and orders them by title
        /// with HTML removed. When CurrentUser is null, the session's existing list is returned
        /// unchanged.
        /// </summary>
        public IList<UserProject> GetUserProjects()
        {
            if (this.CurrentUser != null)
            {
                if (CXApplication.Current.Session.UserProjects == null || CXApplication.Current.Session.UserProjects.Count < 2)
                {
                    var globalUserId = this.CurrentUser.GlobalUserId;
                    //userprojects for current loginusername

                    CXApplication.Current.Session.UserProjects = Ioc.Resolve<IPrjUserService>().GetPrjUsers(globalUserId)
                                                                           .Where(x => x.Status == RowStatusType.Active)
                                                                           .Select(x => new UserProject()
                                                                           {
                                                                               ProjectId = x.ProjectId,
                                                                               PrjUserId = x.Id,
                                                                               ProjectName = x.Project.Name,
                                                                               ProjectTitle = !string.IsNullOrEmpty(x.Project.Title) ? Utility.GetNoHTMLString(x.Project.Title) : ""
                                                                           }).OrderBy(x => x.ProjectTitle).ToList();
                }

            }
            return CXApplication.Current.Session.UserProjects;
        }

        public static bool IsEmail(string email)
        {
            const string pattern = @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern);
            System.Text.RegularExpressions.Match m = re.Match(email);
            return m.Success;
        }
        public static bool IsValidApi(string apiurl)
        {
            if (string.IsNullOrEmpty(apiurl))
            {
                return false;
            }
            if (apiurl.StartsWith(" ") || apiurl.EndsWith(" "))
            {
                return false;
            }
       
            const string pattern = @"^(http|https)?:\/\/[^\s]*(cxapi.svc)$";
            
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern,System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match m = re.Match(apiurl);
            return m.Success;
        }
        /// <summary>
        /// Splash, login and project-list screens don't start the sync queues when they are the
        /// first activity to start.
        /// </summary>
        private bool SkipQM(Activity activity)
        {
            return activity is SplashActivity || activity is LoginActivity || activity is LoadingProjectListActivity;
        }
        #region DocumentList
        public IList<CxDocument> DocumentList { get; set; }
        #endregion
        #region Transport
        /// <summary>
        /// Replaces any existing value under the key, so the last Put for a key wins.
        /// </summary>
        public void PutTransVariable(String key, Object value)
        {
            if (this.transVariableCollections.ContainsKey(key))
            {
                this.transVariableCollections.Remove(key);
            }
            this.transVariableCollections.TryAdd(key, value);
        }

        /// <summary>
        /// Reading consumes the value: a second Get for the same key returns default(T). A stored
        /// value of another type makes the cast throw InvalidCastException.
        /// </summary>
        public T GetTransVariable<T>(String key)
        {
            object result;
            if (this.transVariableCollections.TryGetValue(key, out result))
            {
                this.transVariableCollections.Remove(key);
                return (T)result;
            }
            return default(T);
        }
        #endregion

        #region Exception and log handler
        /// <summary>
        /// Logs the exception, records device info with the exception chain, and finishes every
        /// tracked activity. It then kills the process, so the app never continues after an
        /// unhandled exception.
        /// </summary>
        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            LogHelper.Error(this, e.Exception, "UnhandledException");
            var deviceInfos = CollectDeviceInfo();
            SaveCrashInfo2File(e, deviceInfos);
            KillAllActivity();
            global::Android.OS.Process.KillProcess(global::Android.OS.Process.MyPid());
            Java.Lang.JavaSystem.Exit(0);
        }

        /// <summary>
        /// Gathers device name, product, manufacturer and SDK level. It adds versionName ("null"
        /// when missing) and versionCode when package info is available.
        /// </summary>
        private Dictionary<string, string> CollectDeviceInfo()
        {
            var deviceInfos = new Dictionary<string, string>();
            PackageInfo pi = PackageManager.GetPackageInfo(PackageName, PackageInfoFlags.Activities);
            deviceInfos.Add("DeviceName", Build.Device);
            deviceInfos.Add("Product", Build.Product);
            deviceInfos.Add("Manufacturer", Build.Manufacturer);
            deviceInfos.Add("Sdk Version", Build.VERSION.Sdk);
            if (pi != null)
            {
                var versionName = pi.VersionName == null ? "null" : pi.VersionName;
                var versionCode = pi.VersionCode + "";
                deviceInfos.Add("versionName", versionName);
                deviceInfos.Add("versionCode", versionCode);
            }
            return deviceInfos;
        }

        private void SaveCrashInfo2File(RaiseThrowableEventArgs message, Dictionary<string, string> deviceInfos)
        {
            var sb = new StringBuilder();
            foreach (var entry in deviceInfos)
            {
                sb.Append(entry.Key + "=" + entry.Value + "\n");
            }
            Exception ex;
            // Walks from the outer exception through each InnerException, one message per line,
            // outermost first.
            for (ex = message.Exception; ex != null; ex = ex.InnerException)
            {
                sb.Append(ex.Message + "\n");
            }
            // With a sync logger the report goes to it. Only without one is a file written.
            if (SyncManager.Current.Logger != null)
            {
                SyncManager.Current.Logger.Error(sb.ToString(), message.Exception);
            }
            else
            {
                // try doing it in default way if there is no loger
                try
                {
                    // get current time
                    var time = DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss");
                    // file name
                    var fileName = "crash-" + time + "-" + DateTime.Now.Millisecond + ".log";
                    // Writes only when external storage is mounted. Otherwise the report is
                    // dropped, as is any Java exception raised while writing.
                    if (global::Android.OS.Environment.ExternalStorageState == global::Android.OS.Environment.MediaMounted)
                    {
                        // Files go to logs/ under the app's external files directory, one file per
                        // crash. The name includes a timestamp down to milliseconds.
                        var path = GetExternalFilesDir(null).AbsolutePath + "/logs/";
                        var dir = new Java.IO.File(path);
                        if (!dir.Exists())
                        {
                            dir.Mkdirs();
                        }
                        var fos = new Java.IO.FileOutputStream(path + fileName);
                        var bytes = Encoding.Default.GetBytes(sb.ToString());
                        fos.Write(bytes);
                        fos.Flush();
                        fos.Close();
                    }
                }
                catch (Java.Lang.Exception)
                {
                }
            }
        }
        #endregion
        /// <summary>
        /// Non-null while an update is known but not yet accepted. OnActivityResumed offers it
        /// again on each resume while it stays set.
        /// </summary>
        private UpdateInfo updateInfo;
        public void CheckUpdate()
        {
            // Update checks run only when online over Wi-Fi.
            if (!SyncConnectionManager.NetworkConnected || !Reachability.Current.IsReachableViaWiFi)
            {
                return;
            }

            // When the callback finds a newer version, it keeps the info and shows the dialog on
            // the newest activity's UI thread.
            AppUpdate.CheckUpdate(this, info => {
                var ret = AppUpdate.IsUpdateAvailable(this, info);
                if (ret)
                {
                    this.updateInfo = info;
                    var activity = activityStack.LastOrDefault();
                    if (activity != null)
                    {
                        activity.RunOnUiThread(() =>
                        {
                            this.ShowUpdateDialog(activity);
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Going offline or leaving Wi-Fi discards the pending update. It is found again by a later
        /// check.
        /// </summary>
        private void ShowUpdateDialog(Activity activity)
        {
            if (!SyncConnectionManager.NetworkConnected || !Reachability.Current.IsReachableViaWiFi)
            {
                this.updateInfo = null;
                return;
            }
            // No dialog over the splash screen, and no second dialog for an activity type that
            // already showed one.
            if (activity == null
                || activity is SplashActivity
                || this.showUpdateDialogActivity == activity.GetType().ToString()
                )
            {
                return;
            }
            var message = $"Version: {this.updateInfo.Version}\n{updateInfo.ReleaseNotes}";
            AlertView alert = new AlertView("Update Availiable", message, null, new string[] { "Update" }, null, activity, AlertViewStyle.Alert, (s, e) =>
                                        {
                                            if (e == 0)
                                            {
                                                try
                                                {
                                                    // Accepting clears the pending update and the
                                                    // per-activity guard before leaving for the store.
                                                    this.updateInfo = null;
                                                    this.showUpdateDialogActivity = string.Empty;
                                                    // Targets the Play Store app directly. If any step
                                                    // throws, for example because the store app is
                                                    // missing and the intent is null, the catch opens
                                                    // the store page with a plain view intent instead.
                                                    var intent = this.PackageManager.GetLaunchIntentForPackage("com.android.vending");
                                                    var componentName = new ComponentName("com.android.vending", "com.google.android.finsky.activities.LaunchUrlHandlerActivity");
                                                    intent.SetComponent(componentName);
                                                    intent.SetData(global::Android.Net.Uri.Parse("market://details?id=" + Application.Context.PackageName));
                                                    activity.StartActivity(intent);
                                                }
                                                catch (Exception)
                                                {
                                                    activity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(string.Format("https://play.google.com/store/apps/details?id={0}", Application.Context.PackageName))));
                                                }
                                            }
                                        }, false);
            alert.SetCancelable(false);
            alert.SetCanceledOnTouchOutside(false);
            alert.Show();
            // Recorded after Show, so resuming the same activity type doesn't stack another
            // dialog.
            this.showUpdateDialogActivity = activity.GetType().ToString();
        }

        /// <summary>
        /// Expects lines in Android Looper's message-logging format. A dispatch-start line starts
        /// the LogMonitor and a finished line removes it, so each monitored span covers one
        /// message.
        /// </summary>
        public void Println(string x)
        {
            if (x.StartsWith(">>>>> Dispatching"))
            {
                LogMonitor.Instance.StartMonitor();
            }
            if (x.StartsWith("<<<<< Finished"))
            {
                LogMonitor.Instance.RemoveMonitor();
            }
        }

        private void RunLockScreenMonitor()
        {
            // Fires at once and then every 5 seconds. While either sync processor runs, a
            // screen-bright wake lock is held. Once both are idle, it is released and set to null,
            // so the next busy tick creates a new one.
            lockScreenTimer = new Timer(async (a) =>
            {
                bool network = SyncManager.Current.RequestProcessor.IsRunning || SyncManager.Current.TaskProcessor.IsRunning;
                lock (_lock)
                {
                    if (network)
                    {
                        if (wakeLock == null)
                        {
                            wakeLock = this.powerManager.NewWakeLock(WakeLockFlags.ScreenBright | WakeLockFlags.OnAfterRelease, "MyApplication");
                            wakeLock?.Acquire();
                        }
                    }
                    else if (wakeLock != null)
                    {
                        wakeLock.Release();
                        wakeLock = null;
                    }
                }
            }, null, 0, 5000);

        }
        /// <summary>
        /// In the foreground, a message is shown once on the newest activity and marked as shown.
        /// An identical message already marked shown is dropped. In the background, the message is
        /// queued with shown false for OnActivityResumed to replay. Except for that drop, the sync
        /// queues are stopped afterwards.
        /// </summary>
        private void ShowErrorMessage(string title, string msg, bool isPasswordExpire = false)
        {
            lock (_lock)
            {
                if (!this.IsAppRunBackground)
                {
                    var activity = activityStack.LastOrDefault();
                    if (activity != null)
                    {
                        var existTuple = this.errorMessageTuples.FirstOrDefault(x => x.Item1 == title && x.Item2 == msg);
                        if (existTuple != null)
                        {
                            if (existTuple.Item4)
                            {
                                // This early return leaves before StopQM, so a repeat of a message
                                // already on screen doesn't stop the queues again.
                                return;
                            }
                            this.errorMessageTuples.Remove(existTuple);
                            this.errorMessageTuples.Add(new Tuple<string, string, bool, bool>(existTuple.Item1, existTuple.Item2, existTuple.Item3, true));
                        }
                        else
                        {
                            this.errorMessageTuples.Add(new Tuple<string, string, bool, bool>(title, msg, isPasswordExpire, true));
                        }

                        activity.RunOnUiThread(() =>
                        {
                            var alert = new AlertView(title, msg, null, new string[] { "OK" }, null, activity, AlertViewStyle.Alert, (s, e) =>
                                                            {
                                                                // Any button press clears every queued message,
                                                                // including others not yet shown.
                                                                this.errorMessageTuples.Clear();
                                                                if (isPasswordExpire && CXApplication.Current.IsLogined)
                                                                {
                                                                    // An expired password forces a logout. Every
                                                                    // activity is finished and the count is reset, so
                                                                    // the next started activity counts as a fresh
                                                                    // foreground entry. The login screen is then opened
                                                                    // with a flag telling it why.
                                                                    this.Logout();
                                                                    foreach (var stackActivity in activityStack)
                                                                    {
                                                                        stackActivity.Finish();
                                                                    }
                                                                    activityCount = 0;
                                                                    var intent = new Intent(this, typeof(LoginActivity));
                                                                    intent.PutExtra("isPasswordExpire", true);
                                                                    // NewTask is required because the intent is started
                                                                    // from the application context rather than from an
                                                                    // activity.
                                                                    intent.AddFlags(ActivityFlags.NewTask);     //FLAG_ACTIVITY_NEW_TASK
                                                                    this.StartActivity(intent);
                                                                }
                                                            }, false);
                            alert.SetCanceledOnTouchOutside(false);
                            alert.SetCancelable(false);
                            alert.Show();
                        });
                    }
                }
                else
                {
                    if (!this.errorMessageTuples.Any(x => x.Item1 == title && x.Item2 == msg))
                    {
                        this.errorMessageTuples.Add(new Tuple<string, string, bool, bool>(title, msg, isPasswordExpire, false));
                    }
                }
                this.StopQM();
            }
        }
        /// <summary>
        /// Finishes and removes activities newest first until the stack is empty.
        /// </summary>
        public void KillAllActivity()
        {
            while (activityStack.Any())
            {
                var activity = activityStack[activityStack.Count - 1];
                activity.Finish();
                activityStack.Remove(activity);
                activity = null;
            }
        }

        public string GetApiLocation(string apiUrl)
        {
            string location = string.Empty;
            if (string.IsNullOrEmpty(apiUrl))
            {
                return location;
            }
            if (!IsValidApi(apiUrl))
            {
                if(!apiUrl.StartsWith("http") && !apiUrl.StartsWith("https") )
                {
                    if (apiUrl.Contains("."))
                    {
                        location = apiUrl.Split(".")[0];
                    }
                    else
                    {
                        location = apiUrl;
                    }
                }
            }
            else
            {
                var items = apiUrl.Split("/");
                if (items.Count() > 2)
                {
                    var item = items[2];
                    if (item.Contains("."))
                    {
                        location = item.Split(".")[0];
                    }
                    else
                    {
                        location = item;
                    }
                }
            }
            // Labels longer than 12 characters are cut to 10 plus "...". For example,
            // "internationalserver" (19) becomes "INTERNATIO...".
            if (location.Length > 12)
            {
                location = location.Substring(0, 10) + "...";
            }
            return location.ToUpper();
        }

        public float? GetApiVersion(string apiUrl)
        {
            var uri = new Uri(apiUrl);
            if (uri.Segments != null && uri.Segments.Length > 1)
            {
                var lastSegments = uri.Segments.Last();
                if (!string.IsNullOrEmpty(lastSegments) && lastSegments.Equals("cxapi.svc",StringComparison.InvariantCultureIgnoreCase))
                {
                    var strVersion = uri.Segments[^2].Replace("/", "");
                    if (float.TryParse(strVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out var version))
                    {
                        return version;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Replaces the path segment before cxapi.svc. For example, path "/2.1/cxapi.svc" with
        /// apiVersion 2.2 splits into "", "2.1", "cxapi.svc" and rejoins as "/2.2/cxapi.svc". Any
        /// other URL comes back in Uri.ToString form unchanged.
        /// </summary>
        public string SetApiVersion(string apiUrl, float apiVersion)
        {
            var uri = new Uri(apiUrl);
            if (uri.Segments != null && uri.Segments.Length > 1)
            {
                var lastSegments = uri.Segments.Last();
                if (!string.IsNullOrEmpty(lastSegments) && lastSegments.Equals("cxapi.svc", StringComparison.InvariantCultureIgnoreCase))
                {
                    var uriBuilder = new UriBuilder(uri);
                    var arrPath =uriBuilder.Path.Split('/');
                    arrPath[^2] = apiVersion.ToString(CultureInfo.InvariantCulture);
                    uriBuilder.Path = string.Join('/', arrPath);
                    uri = uriBuilder.Uri;
                }
            }
            return uri.ToString();
        }

        /// <summary>
        /// The flag is reset first, so it reflects only the latest comparison. It becomes true only
        /// when both URLs carry a version and the server's is higher, for example local 2.1 and
        /// server 2.2.
        /// </summary>
        public bool CheckApiVersionUpgrade(string localApiUrl, string serverApiUrl)
        {
            ShowApiUpgradeWindow = false;
            var localApiVersion = this.GetApiVersion(localApiUrl);
            var serverApiVersion = this.GetApiVersion(serverApiUrl);
            if(localApiVersion.HasValue && serverApiVersion.HasValue)
            {
                if(serverApiVersion> localApiVersion)
                {
                    ShowApiUpgradeWindow = true;
                    return true;
                }
            }
            return false;
        }
    }
}
