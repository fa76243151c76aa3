using System.IO;
using System.Linq;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Database.Version;
using Xunit;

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

    public class TestMappingSetup : MappingSetupBase
    {
        public override void SetupClassMappings()
        {
            Add<Order>(new TblTest_Order(), true);
            Add<OrderLine>(new TblTest_OrderLine(), true);
        }

        public override void SetUpRelationships()
        {
            Get<Order>().HasMany(x => x.Lines, ((TblTest_OrderLine)Get<OrderLine>().Table).ColOrderId);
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

    /// <summary>What 006's DBVersionRepository does, over the same SqliteClient calls.</summary>
    public class TestVersionRepository : IDBVersionRepository
    {
        public bool IsTableCreated() => IsTableExist("TblDb_Version");
        public void ExecuteScript(string script) => SqliteClient.Current.ExecuteNonQuery(script);
        public double GetLatestVersion() => Convert.ToDouble(SqliteClient.Current.ExecuteScalar("select Version from TblDb_Version"));

        public void SaveOrUpdateVersion(double version)
        {
            SqliteClient.Current.ExecuteNonQuery("DELETE FROM TblDb_Version");
            var tbl = new TblDb_Version();
            SqliteClient.Current.ExecuteNonQuery(DbOperationFactory.Insert(tbl).Insert(SimpleCondition.Equal(tbl.ColVersion, version)));
        }

        public bool IsTableExist(string tableName) => Exists("table", tableName);
        public bool IsIndexExist(string indexName) => Exists("index", indexName);
        bool Exists(string type, string name) =>
            SqliteClient.Current.ExecuteReader($"SELECT name FROM sqlite_master where type='{type}'").Contains(name);
        public bool IsColumnExist(string tableName, string columnName) =>
            SqliteClient.Current.ExecuteGetColumn($"PRAGMA table_info('{tableName}')", "name").Contains(columnName);
        public void ClearDatabase() => throw new NotImplementedException();
        public void MaintainIndex(IList<string> indexNames) { }
    }

    /// <summary>
    /// Joins the database layer as MyApplication.InitSyncQueueManager does: StartUp, Connect, Upgrade, mappings.
    /// The layer is process-wide, so every database test shares this one set-up.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public const double Version = 2408.3;
        public TestSqliteManager Manager { get; } = new TestSqliteManager();

        public DatabaseFixture()
        {
            Directory.CreateDirectory(TestSqliteManager.Folder);
            CXDatabaseApplication.StartUp(SqliteClient.Current, new SqliteColumnTypeFactory(), new TestScriptManager(), false);
            SqliteClient.Current.Connect(Manager);
            SqliteClient.Current.Upgrade(new VersionManager(Version, new DBVersionService(new TestVersionRepository())), false);
            CXMappings.Setup(new TestMappingSetup());
        }

        public void Dispose() => Directory.Delete(TestSqliteManager.Folder, true);
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
