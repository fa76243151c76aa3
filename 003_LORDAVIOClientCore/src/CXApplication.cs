/*
 * Holds the one process-wide application object that carries the logged-in session, the photo and
 * layout settings, and the services supplied by the host. StartUp must run once before anything
 * reads Current, ServiceManager or those services, because the instance is created only there;
 * before that, Current is null. StartUp stores the container in Ioc before it builds
 * ServiceManager and before it hooks the global unhandled-exception handler, so code reached by
 * those steps can already resolve services. Assigning Session feeds SessionManager, and IsLogined
 * reports only whether a session is set.
 */
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.File;

namespace LORDAVIO.Client.Core
{
    public class CXApplication
    {
        #region Public Properties
        public CxSession Session
        {
            get => _session;
            // A non-null session is registered with SessionManager when assigned; assigning null
            // only clears the field and removes nothing, so IsLogined turns false.
            set
            {
                _session = value;
                if (_session != null)
                {
                    SessionManager.Add(_session);
                }                  
            }
        }
        /// <summary>
        /// copy login string from ui layer to core layer
        /// </summary>
        public string LoginDetail { get; set; }
        public string AttachmentPathFromEmail { get; set; }
        public string AttachmentNameFromEmail { get; set; }
        /// <summary>
        /// True exactly when Session is non-null; the session's contents are not checked.
        /// </summary>
        public bool IsLogined
        {
            get
            {
                var result = true;
                if (Session == null)
                {
                    result = false;
                }
                return result;
            }
        }
        #endregion
        #region Private Fields
        private CxSession _session;
        private CheckForUpdateType _checkForUpdate;
        private AttachmentImageResolution _downloadResolution;
        private AttachmentImageResolution _uploadResolution;
        /// <summary>
        /// Layout and timestamp start as V1 and Yes; the other settings keep their enum's zero
        /// value until set.
        /// </summary>
        private FormLayoutVersion _formLayoutVersion = FormLayoutVersion.V1;
        private ShowTimestampOnPhoto _showTimestampOnPhoto = ShowTimestampOnPhoto.Yes;
        private BoolEnum _isShowThumbnail;    

        private ServiceManager _apiService;

        #endregion

        #region Constructors
        /// <summary>
        /// Private, so instances come only from StartUp or ReInstance.
        /// </summary>
        private CXApplication() { }

        #endregion

        #region Public Properties       
        public CheckForUpdateType CheckForUpdate
        {
            get => _checkForUpdate;
            set => _checkForUpdate = value;
        }
        public AttachmentImageResolution DownloadResolution
        {
            get => _downloadResolution;
            set => _downloadResolution = value;
        }
        public AttachmentImageResolution UploadResolution
        {
            get => _uploadResolution;
            set => _uploadResolution = value;
        }
        public FormLayoutVersion FormLayoutVersion
        {
            get => _formLayoutVersion;
            set => _formLayoutVersion = value;
        }
        public ShowTimestampOnPhoto ShowTimestampOnPhoto
        {
            get => _showTimestampOnPhoto;
            set => _showTimestampOnPhoto = value;
        }
        public BoolEnum IsShowThumbnail
        {
            get => _isShowThumbnail;
            set => _isShowThumbnail = value;
        }
        public ApiClientType ClientType { get; private set; }
        public IFileService FileService { get; private set; }
        public SessionManager SessionManager { get; private set; }
        public IDebugForm DebugForm { get; private set; }
        public IErrorRequest ErrorRequest { get; private set; }
        public bool IsShowErrorInDebugForm { get; private set; }

        #endregion Public Properties

        #region Public Methods       
        /// <summary>
        /// Only the first call builds the instance; later calls return at once and ignore every
        /// argument. The unlocked null check skips the lock once the instance exists, and the
        /// second check inside the lock keeps two first calls racing each other from both building
        /// one.
        /// </summary>
        public static void StartUp(ApiClientType clientType, IIoc ioc, IProxyInitializer proxyInitializer, IFileService fileService, IDebugForm debugForm, IErrorRequest errorRequest, bool isShowErrorInDebugForm = false)
        {
            if (_instance != null)
            {
                return;
            }

            lock (_lockObject)
            {
                if (_instance == null)
                {
                    _instance = new CXApplication();
                    _instance.ClientType = clientType;
                    _instance.IsShowErrorInDebugForm = isShowErrorInDebugForm;
                    // Set before ServiceManager is built, so anything resolved through Ioc during
                    // startup finds the container.
                    Ioc.Set(ioc);
                    _instance._apiService = new ServiceManager(proxyInitializer);
                    _instance.FileService = fileService;
                    _instance.DebugForm = debugForm;
                    _instance.ErrorRequest = errorRequest;
                    _instance.SessionManager = new SessionManager();
                    GlobalUnHandleExceptionHelper.HandleException();
                }
            }
        }
        /// <summary>
        /// for uitesting purpose only
        /// </summary>
        public void ReInstance()
        {
            // The replacement gets nothing that StartUp set, so ClientType, SessionManager and the
            // services stay at their defaults, and StartUp will not fill them in because the
            // instance is no longer null.
            _instance = null;
            _instance = new CXApplication();
        }
        /// <summary>
        /// For Integration Test only
        /// </summary>
        /// <param name="proxyInitializer"></param>
        public static void ReSetApiService(IProxyInitializer proxyInitializer)
        {
            ServiceManager.InitializeProxy(proxyInitializer);
        }
        /// <summary>
        /// Throws NullReferenceException before StartUp, since _instance is still null then.
        /// </summary>
        public static ServiceManager ServiceManager => _instance._apiService;
        public static CXApplication Current => _instance;

        #endregion Public Methods

        #region Private Fields

        private static CXApplication _instance = null;
        private static readonly object _lockObject = new object();
        #endregion Private Fields
    }
}
