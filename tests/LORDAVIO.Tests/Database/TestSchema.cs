using System.IO;
using System.Runtime.CompilerServices;
using LORDAVIO.Client.Android;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Core.Register;
using LORDAVIO.Client.Core.Search;
using LORDAVIO.Client.Core.TimeStamp;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Database.Version;
using LORDAVIO.Client.Sqlite.Repositories;
using LORDAVIO.Mobile.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LORDAVIO.Tests.Database
{
    // A schema of the test's own, declared the way 004 declares tables and scripts and 001 maps them.
    public class TblTest_Order : TableBase
    {
        public TblTest_Order()
        {
            Name = "TblTest_Order";
            var f = CXDatabaseApplication.Current.ColumnTypeFactory;
            ColId = AddColumn("Id", f.Int32(), false, true);
            ColName = AddColumn("Name", f.String());
            ColAmount = AddColumn("Amount", f.Double());
        }
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColName { get; private set; }
        public ColumnDefinition ColAmount { get; private set; }
    }

    public class TblTest_OrderLine : TableBase
    {
        public TblTest_OrderLine()
        {
            Name = "TblTest_OrderLine";
            var f = CXDatabaseApplication.Current.ColumnTypeFactory;
            ColId = AddColumn("Id", f.Int32(), false, true);
            ColOrderId = AddColumn("OrderId", f.Int32());
            ColProduct = AddColumn("Product", f.String());
        }
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColOrderId { get; private set; }
        public ColumnDefinition ColProduct { get; private set; }
    }

    public class TblTest_Order_Script : TableScript<TblTest_Order>
    {
        public TblTest_Order_Script()
        {
            MigrationItems.Add(new TableScriptItem { Version = 1.0, Script = "-- order 1.0" });
            MigrationItems.Add(new TableScriptItem { Version = 3.0, Script = "-- order 3.0" });
            MigrationItems.Add(new TableScriptItem { Version = 2.0, Script = "-- order 2.0" });
            IndexItems.Add(new TableScriptItem { Version = int.MaxValue, Type = ScriptItemType.Index, Name = "TblTest_OrderIndex1",
                Script = "CREATE INDEX TblTest_OrderIndex1 ON TblTest_Order([Name])" });
        }
    }

    public class TblTest_OrderLine_Script : TableScript<TblTest_OrderLine>
    {
        public TblTest_OrderLine_Script()
        {
            MigrationItems.Add(new TableScriptItem { Version = 1.7, Script = "-- line 1.7" });
            IndexItems.Add(new TableScriptItem { Version = int.MaxValue, Type = ScriptItemType.Index, Name = "TblTest_OrderLineIndex1",
                Script = "CREATE INDEX TblTest_OrderLineIndex1 ON TblTest_OrderLine([OrderId])" });
        }
    }

    public class TestScriptManager : TableScriptManagerBase
    {
        protected override void AddScripts()
        {
            Add(new TblTest_Order_Script());
            Add(new TblTest_OrderLine_Script());
        }
    }

    public class Order
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public double Amount { get; set; }
        public IList<OrderLine> Lines { get; set; }
    }

    public class OrderLine
    {
        public int Id { get; set; }
        public int OrderId { get; set; }
        public string Product { get; set; }
    }

    /// <summary>001's MappingSetup, as the app sets it up, with the test's own two classes.</summary>
    public class TestMappingSetup : MappingSetup
    {
        public override void SetupClassMappings()
        {
            base.SetupClassMappings();
            Add<Order>(new TblTest_Order(), true);
            Add<OrderLine>(new TblTest_OrderLine(), true);
        }

        public override void SetUpRelationships()
        {
            base.SetUpRelationships();
            Get<Order>().HasMany(x => x.Lines, ((TblTest_OrderLine)Get<OrderLine>().Table).ColOrderId);
        }
    }

    /// <summary>001's ScriptManager, as the app starts it, with the test's own two tables.</summary>
    public class AppScriptManager : ScriptManager
    {
        protected override void AddScripts()
        {
            base.AddScripts();
            Add(new TblTest_Order_Script());
            Add(new TblTest_OrderLine_Script());
        }
    }

    /// <summary>The app's AndroidSqliteManager, with a temp folder for the app's files folder.</summary>
    public class TestSqliteManager : DBManager
    {
        public const string Password = "test-db-key";
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "lordavio-db-" + Guid.NewGuid().ToString("N"));
        public string FilePath => Path.Combine(Folder, _dbName);

        public override void DropDB() => throw new NotImplementedException();

        public override string GetConnectionString()
        {
            return string.Format("Data Source={0};Mode=ReadWriteCreate;Password={1};Pooling=True;", FilePath, Password);
        }
    }

    /// <summary>The services that the tests resolve, each over its 006 repository as AndroidIOC builds it.</summary>
    public class TestIoc : IIoc
    {
        readonly Dictionary<Type, object> _services = new()
        {
            [typeof(IDBVersionService)] = new DBVersionService(new DBVersionRepository()),
            [typeof(IDocumentService)] = new DocumentService(new DocumentRepository()),
            [typeof(IDocumentSettingService)] = new DocumentSettingService(new DocumentSettingRepository()),
            [typeof(IUserfieldService)] = new UserfieldService(new UserfieldRepository()),
            [typeof(IPrjDocSettingDocStatusService)] = new PrjDocSettingDocStatusService(new PrjDocSettingDocStatustRepository()),
            [typeof(IPrjUserService)] = new PrjUserService(new PrjUserRepository()),
            [typeof(INotificationService)] = new NotificationService(new NotificationRepository()),
            [typeof(IFolderService)] = new FolderService(new FolderRepository()),
            [typeof(ISyncService)] = new SyncService(new SyncRepository()),
            [typeof(ISessionService)] = new SessionService(new SessionRepository()),
            [typeof(IPrjRoleService)] = new PrjRoleService(new PrjRoleRepository()),
            [typeof(IPrjCompanyService)] = new PrjCompanyService(new PrjCompanyRepository()),
            [typeof(IFavoriteService)] = new FavoriteService(new FavoriteRepository()),
            [typeof(ITimeStampService)] = new TimeStampService(new TimeStampRepository()),
            [typeof(IProjectService)] = new ProjectService(new ProjectRepository()),
            [typeof(IAttachmentService)] = new AttachmentService(new AttachmentRepository()),
            [typeof(IRevisionService)] = new RevisionService(new RevisionRepository()),
            [typeof(IUserGroupService)] = new UserGroupService(new UserGroupRepository()),
            [typeof(IDistributionService)] = new DistributionService(new DistributionRepository()),
            [typeof(IClientErrorService)] = new ClientErrorService(new ClientErrorRepository()),
        };
        public T Resolve<T>() => _services.TryGetValue(typeof(T), out var service) ? (T)service : default;
        public void Release(object component) { }
    }

    // Errors that the repositories log and swallow are shown here instead of being queued for upload.
    public class ErrorList : List<ClientError>, IDebugForm
    {
        public void ShowError(ClientError clientError) => Add(clientError);
    }

    /// <summary>
    /// Joins the core and the database layer as MyApplication does: CXApplication.StartUp, then StartUp, Connect,
    /// Upgrade with 006's version repository, mappings. Both are process-wide, so every database test shares this
    /// one set-up (and the tests don't run in parallel).
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public const double Version = 2408.3;
        public static readonly TestIoc Services = new();
        public static readonly ErrorList Errors = new();
        public TestSqliteManager Manager { get; } = new TestSqliteManager();

        public DatabaseFixture()
        {
            Directory.CreateDirectory(TestSqliteManager.Folder);
            // The app's file service keeps attachments in the device's files folder, which it finds through
            // MyApplication.Current: the OS makes that Application object before any code runs; here it is made
            // without its OnCreate, whose start-up this set-up does instead.
            new global::Android.Device.AndroidDevice(TestSqliteManager.Folder);
            typeof(MyApplication).GetProperty(nameof(MyApplication.Current)).SetValue(null, RuntimeHelpers.GetUninitializedObject(typeof(MyApplication)));
            CXApplication.StartUp(ApiClientType.AndroidMobile, Services, new WinsSingleProxyInitializer(), new FileServiceAndroid(), Errors, null, true);
            CXDatabaseApplication.StartUp(SqliteClient.Current, new SqliteColumnTypeFactory(), new AppScriptManager(), false);
            SqliteClient.Current.Connect(Manager);
            SqliteClient.Current.Upgrade(new VersionManager(Version, Ioc.Resolve<IDBVersionService>()), false);
            CXMappings.Setup(new TestMappingSetup());
        }

        /// <summary>The device's network: off unless a test that has a server turns it on.</summary>
        public class Network : INetworkDetector
        {
            public static bool Online { get; set; }
            public event EventHandler<ReachabilityEventArgs> ReachabilityUpdated { add { } remove { } }
            public bool IsNetworkAvailable() => Online;
            public bool TestIsOnline() => Online;
        }

        class Log : ILogger
        {
            public void Write(string message) { }
            public void Error(string message, Exception e) { }
            public void PrintLog(string message, bool isError = false) { }
        }

        /// <summary>
        /// Starts the sync queue as MyApplication does (SyncManager.Startup with 010's SyncServiceFactory, which resolves
        /// the SQLite sync service), on a device that is offline (until a test sets Network.Online), so no task reaches a server.
        /// </summary>
        public static void StartQueue() => SyncManager.Startup(new StartupOption
        {
            SyncServiceFactory = new SyncServiceFactory(),
            SyncSetting = new SyncSetting { SyncRequestProcessorWorkerTotal = 1, SyncTaskProcessorWorkerTotal = 1, TaskRedoTimes = 3, RequestRedoTimes = 3 },
            NetworkDetector = new Network(),
            Logger = new Log(),
        });

        /// <summary>Puts the shared services back after a test that set its own.</summary>
        public static void UseAppServices()
        {
            Ioc.Set(Services);
            Errors.Clear();
        }

        public void Dispose() => Directory.Delete(TestSqliteManager.Folder, true);
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
