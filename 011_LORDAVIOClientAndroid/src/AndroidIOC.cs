/*
 * Acts as the Android-side service locator: a single lazily created instance holds one long-lived
 * service object per supported type, most of them built eagerly over a fresh SQLite repository
 * when that instance is constructed. Callers get the instance through Current and ask Resolve for
 * a type. Resolve walks a chain of type comparisons and hands back the stored object, so every
 * caller shares the same service and repository state. The drawing service is the exception: it is
 * created on first request together with the session's drawing layer.
 */
using Lordavio.Client.Core.MarkUp;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.TimeStamp;
using System;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.Sqlite.Repositories;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Database.Version;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Core.Document;
using Lordavio.Client.Core;
using LORDAVIO.Client.Core.Tender;
using LORDAVIO.Client.Core.ContractAdaministrator;
using LORDAVIO.Client.Core._3DModel;

namespace LORDAVIO.Client.Android
{
    public class AndroidIOC : IIoc
    {
        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards;
        /// constructing it runs every field initializer below, so the first read of Current also
        /// builds all eager services and their repositories.
        /// </summary>
        public static AndroidIOC Current
        {
            get
            {
                if (_myIoc == null)
                {
                    _myIoc = new AndroidIOC();
                }

                return _myIoc;
            }
        }
        /// <summary>
        /// Compares T against each supported type by exact equality, in order, and returns the
        /// stored field. T must be the interface itself, or DrawingService for the drawing case, so
        /// asking for a concrete class such as DocumentService falls through to the exception at
        /// the end.
        /// </summary>
        public T Resolve<T>()
        {
          

            if (typeof(T) == typeof(IDBVersionService))
            {
                // The field is typed as a concrete class, and C# does not allow a direct cast from
                // a class type to an unconstrained type parameter, hence the detour through
                // object.
                return (T)(object)_dbVersionService;
            }

            if (typeof(T) == typeof(ISessionService))
            {
                return (T)(object)_sessionService;
            }
            if (typeof(T) == typeof(INotificationService))
            {
                return (T)(object)_notificationService;
            }
            if (typeof(T) == typeof(IPrjRoleService))
            {
                return (T)(object)_prjRoleService;
            }
            if (typeof(T) == typeof(IPrjCompanyService))
            {
                return (T)(object)_prjCopmanyService;
            }
            if (typeof(T) == typeof(IDocumentSettingService))
            {
                return (T)(object)_documentSettingService;
            }
            if (typeof(T) == typeof(IUserfieldService))
            {
                return (T)(object)_userfieldService;
            }
            if (typeof(T) == typeof(IFavoriteService))
            {
                return (T)(object)_favouriteService;
            }
            if (typeof(T) == typeof(IPrjUserService))
            {
                return (T)(object)_prjUserService;
            }
            if (typeof(T) == typeof(ITimeStampService))
            {
                return (T)(object)_timeStampService;
            }

            if (typeof(T) == typeof(IFolderService))
            {
                return (T)(object)_folderService;
            }
            if (typeof(T) == typeof(IProjectService))
            {
                return (T)(object)_prjService;
            }

            // The document service lives in the field named _documentStampService; this is the
            // only branch that returns it.
            if (typeof(T) == typeof(IDocumentService))
            {
                return (T)(object)_documentStampService;
            }
            if (typeof(T) == typeof(IPrjDocSettingDocStatusService))
            {
                return (T)(object)_prjDocSettingDocStatusService;
            }
            if (typeof(T) == typeof(IAttachmentService))
            {
                return (T)(object)_attachmentService;
            }
            if (typeof(T) == typeof(IClientErrorService))
            {
                // This field is declared as the interface, so a direct cast to T compiles without
                // the intermediate object cast.
                return (T)_clienterrorService;
            }
            if (typeof(T) == typeof(IFileService))
            {
                return (T)(object)_fileService;
            }
            // Keyed on the concrete DrawingService class rather than an interface.
            if (typeof(T) == typeof(DrawingService))
            {
                // Built lazily: the first request creates an Android drawing layer, stores it on
                // the current session as CxLayer, and passes that same layer to the new service;
                // later requests return the existing service without touching the session's layer.
                if (_drawingService == null)
                {
                    Mobile.Common.SessionManager.Current.CxLayer = new UIHelper.Drawing.CxLayerAndroid();
                    _drawingService = new DrawingService(Mobile.Common.SessionManager.Current.CxLayer);
                }
                return (T)(object)_drawingService;
            }
            if (typeof(T) == typeof(IRevisionService))
            {
                return (T)_revisionService;
            }
            if (typeof(T) == typeof(ISyncService))
            {
                return (T)_syncService;
            }
            if (typeof(T) == typeof(IUserGroupService))
            {
                return (T)_userGorupService;
            }
            if (typeof(T) == typeof(IDistributionService))
            {
                return (T)_distributionService;
            }
            if (typeof(T) == typeof(ITenderSettingService))
            {
                return (T)_tenderSettingService;
            }
            if (typeof(T) == typeof(ITenderPackageDocService))
            {
                return (T)_tenderPackageDocService;
            }
            if (typeof(T) == typeof(IContractAdaministratorService))
            {
                return (T)_contractAdaministratorService;
            }
            if (typeof(T) == typeof(ICpiXmlService))
            {
                return (T)_cpiXmlService;
            }
            // Any type not listed above, including concrete classes and unregistered interfaces,
            // ends here with NotImplementedException rather than a null default.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Nothing to release: every service lives as long as the process.
        /// </summary>
        public void Release(object component)
        {
        }

        /// <summary>
        /// Backing field for Current; null until the first access.
        /// </summary>
        private static AndroidIOC _myIoc;

        /// <summary>
        /// Each initializer below runs once, when the single instance is constructed, giving every
        /// service its own new repository object.
        /// </summary>
        private Database.Version.DBVersionService _dbVersionService = new Database.Version.DBVersionService(new DBVersionRepository());
        private SessionService _sessionService = new SessionService(new SessionRepository());
        private NotificationService _notificationService = new NotificationService(new NotificationRepository());
        private PrjRoleService _prjRoleService = new PrjRoleService(new PrjRoleRepository());
        private PrjCompanyService _prjCopmanyService = new PrjCompanyService(new PrjCompanyRepository());
        private DocumentSettingService _documentSettingService = new DocumentSettingService(new DocumentSettingRepository());
        private UserfieldService _userfieldService = new UserfieldService(new UserfieldRepository());
        private FavoriteService _favouriteService = new FavoriteService(new FavoriteRepository());
        private PrjUserService _prjUserService = new PrjUserService(new PrjUserRepository());
        private TimeStampService _timeStampService = new TimeStampService(new TimeStampRepository());
        private FolderService _folderService = new FolderService(new FolderRepository());
        
        private ProjectService _prjService = new ProjectService(new ProjectRepository());
        private DocumentService _documentStampService = new DocumentService(new DocumentRepository());
        private PrjDocSettingDocStatusService _prjDocSettingDocStatusService = new PrjDocSettingDocStatusService(new PrjDocSettingDocStatustRepository());
        private AttachmentService _attachmentService = new AttachmentService(new AttachmentRepository());
        private IClientErrorService _clienterrorService = new ClientErrorService(new ClientErrorRepository());

        /// <summary>
        /// Built without a repository argument, unlike the services around it.
        /// </summary>
        private FileServiceAndroid _fileService = new FileServiceAndroid();
        /// <summary>
        /// Left null here; Resolve creates it on demand.
        /// </summary>
        private DrawingService _drawingService;

        private IRevisionService _revisionService = new RevisionService(new RevisionRepository());

        private ISyncService _syncService = new SyncService(new SyncRepository());
        private IUserGroupService _userGorupService = new UserGroupService(new UserGroupRepository());
        private IDistributionService _distributionService=new DistributionService(new DistributionRepository());
        private ITenderSettingService _tenderSettingService = new TenderSettingService(new TenderSettingRepository());
        private ITenderPackageDocService _tenderPackageDocService = new TenderPackageDocService(new TenderPackageDocRepository());
        private IContractAdaministratorService _contractAdaministratorService = new ContractAdaministratorService(new ContractAdaministratorRepository());
        private ICpiXmlService _cpiXmlService = new CpiXmlService(new CpiXmlRepository());
    }
}
