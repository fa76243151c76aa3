/*
 * Gives the app one process-wide factory for page bind repositories. The main page, queue manager,
 * register folder list and register revision repositories are created on first read and then
 * reused. The document list, contacts and document page repositories are rebuilt on every read.
 * For those three, the backing fields only hold the most recent instance.
 */
namespace LORDAVIO.Client.Android.UIHelper.BindRepositories
{
    public class RunTimeBindRepositoryFactory : IBindRepositoryFactory
    {
        /// <summary>
        /// Each factory has its own GlobalData object, but the values it returns come from static
        /// per-type storage.
        /// </summary>
        public GlobalData GlobalObject= new GlobalData();
        private static RunTimeBindRepositoryFactory _instance;

        private MainPageBindRepository _mainPageBindRepository;
        private DocumentListPageRunTimeBindRepository _documentListPageRunTimeBindRepository;
        private ContactsPageRunTimeBindRepository _contactsPageRunTimeBindRepository;
        private DocumentPageRunTimeBindRepository _documentPageRunTimeBindReposity;
        private QueueManagerPageRunTimeBindRepository _queueManagerPageRunTimeBindRepository;
        private RegisterFolderListPageRunTimeBindRepository _registerFolderListPageBindRepository;

        private RegisterRevisionBindRepository _registerRevisionBindRepository;

        /// <summary>
        /// The first read creates the factory, and later reads return that same object.
        /// </summary>
        public static RunTimeBindRepositoryFactory Currnet
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RunTimeBindRepositoryFactory();
                }

                return _instance;
            }
        }
        /// <summary>
        /// Cached, so every caller shares one MainPageRunTimeBindRepository and its event
        /// subscribers. It is returned as the base type to satisfy IBindRepositoryFactory.
        /// </summary>
        public MainPageBindRepository MainPageBindRepository
        {
            get
            {
                if (_mainPageBindRepository == null)
                {
                    _mainPageBindRepository=new MainPageRunTimeBindRepository();
                }
                return _mainPageBindRepository;
            }
        }
        /// <summary>
        /// Every read returns a new repository. Handlers attached to one instance never see events
        /// from an instance handed out earlier, so callers must keep the instance they subscribed
        /// to.
        /// </summary>
        public DocumentListPageBindRepository DocumentListPageBindRepository
        {
            get
            {
                _documentListPageRunTimeBindRepository = new DocumentListPageRunTimeBindRepository();
                return _documentListPageRunTimeBindRepository;
            }

        }
        /// <summary>
        /// Also new on every read, with the same effect on subscriptions.
        /// </summary>
        public ContactsPageBindRepository ContactsPageBindRepository
        {
            get
            {
                _contactsPageRunTimeBindRepository=new ContactsPageRunTimeBindRepository();
                return _contactsPageRunTimeBindRepository;
            }

        }
        /// <summary>
        /// Also new on every read.
        /// </summary>
        public DocumentPageBindRepository DocumentPageBindRepository
        {
            get
            {
                _documentPageRunTimeBindReposity=new DocumentPageRunTimeBindRepository();
                return _documentPageRunTimeBindReposity;
            }
        }
        /// <summary>
        /// Cached after the first read: each instance subscribes to the sync processor for good, so
        /// every queue page shares one.
        /// </summary>
        public QueueManagerPageBindRepository QueueManagerPageBindRepository
        {
            get
            {
                if (_queueManagerPageRunTimeBindRepository == null)
                {
                    _queueManagerPageRunTimeBindRepository=new QueueManagerPageRunTimeBindRepository();
                }
                return _queueManagerPageRunTimeBindRepository;
            }
        }
        /// <summary>
        /// Cached after the first read, so every caller subscribes to the same instance.
        /// </summary>
        public RegisterFolderListPageBindRepository RegisterFolderListPageBindRepository
        {
            get
            {
                if (_registerFolderListPageBindRepository == null)
                {
                    _registerFolderListPageBindRepository = new RegisterFolderListPageRunTimeBindRepository();
                }
                return _registerFolderListPageBindRepository;
            }
        }

        /// <summary>
        /// Cached, so every LoadRevisionCompleted handler receives results from every caller's
        /// load.
        /// </summary>
        public RegisterRevisionBindRepository RegisterRevisionBindRepository
        {
            get
            {
                if (_registerRevisionBindRepository == null)
                {
                    _registerRevisionBindRepository = new RegisterRevisionRunTimeBindRepository();
                }
                return _registerRevisionBindRepository;
            }
        }
    }
}
