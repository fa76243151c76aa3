/*
 * Tests the SQLite layer end to end on the shared, password-protected database that
 * DatabaseFixture upgrades. It covers saving and reading orders with their lines, file encryption,
 * updates and negative local ids, how query conditions bind values, and which version scripts are
 * chosen. Save and QueryWithLines wrap the session calls the tests repeat. Save commits in its own
 * transaction, so its rows are visible to later queries. Tests add rows to the same database
 * without removing them, so each one finds its rows by names or ids of its own, such as "w-" or
 * 9101.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;
using LORDAVIO.Client.Database.Version;
using Microsoft.Data.Sqlite;
using LORDAVIO.Client.Sqlite.Repositories;
using Xunit;

namespace LORDAVIO.Tests.Database
{
    /// <summary>
    /// The collection fixture gives every test in the class the one DatabaseFixture instance.
    /// </summary>
    [Collection("Database")]
    public class DatabaseTests
    {
        private readonly DatabaseFixture _db;

        /// <summary>
        /// xUnit passes in the collection's shared fixture, which is used here for the database
        /// file path.
        /// </summary>
        public DatabaseTests(DatabaseFixture db)
        {
            _db = db;
        }

        /// <summary>
        /// The lines are given no OrderId. The read-back test expects each line to carry the
        /// order's Id after the save, and the returned order carries the Id the save gave it.
        /// </summary>
        private static Order Save(string name, double amount, params string[] products)
        {
            var order = new Order { Name = name, Amount = amount, Lines = products.Select(p => new OrderLine { Product = p }).ToList() };
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                SqliteSession.SaveOrUpdate(order);
                tran.Commit();
            }
            return order;
        }

        /// <summary>
        /// Loads each order's Lines along with it. Conditions passed together must all hold, as the
        /// range query below relies on.
        /// </summary>
        private static IList<Order> QueryWithLines(params Condition[] conditions)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<Order>()
                .LoadOther(q => q.CreateListPropertyQueryPart<OrderLine>(m => m.Lines)).Where(conditions));
        }

        [Fact]
        public void Upgraded_database_saves_an_order_with_lines_and_reads_it_back()
        {
            // The fixture's upgrade leaves the stored version at DatabaseFixture.Version, 2408.3.
            Assert.Equal(DatabaseFixture.Version, new DBVersionService(new DBVersionRepository()).GetLatestVersion());

            var saved = Save("job-order", 42, "bolt", "nut");

            var read = SqliteSession.Query(SqliteSession.CreateQuery<Order>()
                .LoadOther(q => q.CreateListPropertyQueryPart<OrderLine>(m => m.Lines))
                .Where(x => x.Name == "job-order")).Single();
            Assert.Equal(saved.Id, read.Id);
            Assert.Equal(42, read.Amount);
            // Products are sorted because the order in which lines are read back isn't fixed by
            // the query.
            Assert.Equal(new[] { "bolt", "nut" }, read.Lines.Select(l => l.Product).OrderBy(p => p));
            Assert.All(read.Lines, l => Assert.Equal(saved.Id, l.OrderId));
        }

        [Fact]
        public void Password_protected_file_is_encrypted_and_opens_only_with_the_key()
        {
            Save("plain-text-marker", 1);

            // Committed rows can still sit in the write-ahead log rather than in the main file, so
            // both are searched. The log is read with shared access because the pooled connection
            // keeps it open.
            var bytes = File.ReadAllBytes(_db.Manager.FilePath).Concat(
                File.Exists(_db.Manager.FilePath + "-wal") ? ReadShared(_db.Manager.FilePath + "-wal") : new byte[0]).ToArray();
            // The marker must not appear in plain text in either file.
            Assert.False(Encoding.ASCII.GetString(bytes).Contains("plain-text-marker"));
            // An unencrypted SQLite file starts with the header "SQLite format 3". An encrypted
            // one must not.
            Assert.False(Encoding.ASCII.GetString(bytes, 0, 15) == "SQLite format 3");

            // Pooling is off, so this connection is opened fresh and its file handle is closed on
            // dispose.
            using (var noKey = new SqliteConnection($"Data Source={_db.Manager.FilePath};Pooling=False"))
            {
                noKey.Open();
                var cmd = noKey.CreateCommand();
                cmd.CommandText = "SELECT count(*) FROM TblTest_Order";
                // Opening without the key is allowed; the first read of the encrypted pages is
                // what throws.
                Assert.Throws<SqliteException>(() => cmd.ExecuteScalar());
            }
            using (var withKey = new SqliteConnection($"Data Source={_db.Manager.FilePath};Password={TestSqliteManager.Password};Pooling=False"))
            {
                withKey.Open();
                var cmd = withKey.CreateCommand();
                cmd.CommandText = "SELECT count(*) FROM TblTest_Order WHERE Name = 'plain-text-marker'";
                // SQLite returns count(*) as a 64-bit integer, hence 1L.
                Assert.Equal(1L, cmd.ExecuteScalar());
            }
        }

        private static byte[] ReadShared(string path)
        {
            // FileShare.ReadWrite lets this stream open a file that another connection holds open
            // for writing.
            using (var s = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        [Fact]
        public void Saving_a_loaded_order_updates_its_row_and_local_saves_take_negative_ids()
        {
            var order = Save("update-me", 5);
            order.Amount = 6;
            order.Lines = null;
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                SqliteSession.SaveOrUpdate(order);
                // With isSaveLocal set, the new row is expected to take a negative Id, as asserted
                // below.
                SqliteSession.SaveOrUpdate(new Order { Name = "local" }, isSaveLocal: true);
                tran.Commit();
            }

            // Single also proves that the second save updated the existing row and did not insert
            // another one named "update-me".
            Assert.Equal(6, SqliteSession.Query<Order>(x => x.Name == "update-me").Single().Amount);
            Assert.True(SqliteSession.Query<Order>(x => x.Name == "local").Single().Id < 0);
        }

        [Fact]
        public void Saving_objects_whose_saved_reference_is_unset_skips_the_reference()
        {
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // One company is saved through the single-object overload and one through the
                // array overload. Both have no contact set.
                SqliteSession.SaveOrUpdate(new GlobalCompany { Id = 9101, CompanyName = "no-contact" });
                SqliteSession.SaveOrUpdate(new[] { new GlobalCompany { Id = 9102, CompanyName = "no-contact" } });
                tran.Commit();
            }

            Assert.Equal(2, SqliteSession.Query<GlobalCompany>(x => x.CompanyName == "no-contact").Count);
        }

        [Fact]
        public void Where_clauses_bind_each_value_to_its_own_parameter()
        {
            // The mapped table gives the column definitions the conditions need.
            var tbl = (TblTest_Order)CXMappings.Get<Order>().Table;
            // The name "O'Neil" contains a quote, so a value pasted into the SQL text instead of
            // bound would break the query.
            var a = Save("w-a", 10); Save("w-b", 20); var c = Save("w-c", 30); Save("O'Neil", 40);

            // The same column twice: @Amount and @Amount_1 must carry 15 and 35.
            var between = QueryWithLines(SimpleCondition.GreatThan(tbl.ColAmount, 15), SimpleCondition.LessThan(tbl.ColAmount, 35),
                new LikeCondition(tbl.ColName, "", "w-"));
            // The amounts 10, 20, 30 and 40 give 20 and 30 inside (15, 35), so "w-b" and "w-c" are
            // expected.
            Assert.Equal(new[] { "w-b", "w-c" }, between.Select(o => o.Name).OrderBy(n => n));

            // Conditions inside the wrapper are joined by OR. Both compare the same column, so
            // each value needs its own parameter.
            var or = new ConditionWrapper("OR");
            or.Add(SimpleCondition.Equal(tbl.ColName, "w-a"));
            or.Add(SimpleCondition.Equal(tbl.ColName, "w-c"));
            Assert.Equal(new[] { "w-a", "w-c" }, QueryWithLines(or).Select(o => o.Name).OrderBy(n => n));

            Assert.Equal(new[] { "O'Neil" }, QueryWithLines(new InCondition(tbl.ColName, "", "O'Neil", "nobody")).Select(o => o.Name));

            // Amounts 20 and 30 fall in [20, 40), and "w-c" is then excluded, which leaves "w-b".
            var lambda = SqliteSession.Query<Order>(x => x.Amount >= 20 && x.Amount < 40 && x.Name != "w-c");
            Assert.Equal("w-b", lambda.Single().Name);

            // Contains over a list or an array of ids is an IN over their values, alone or with another condition.
            var ids = new List<int> { a.Id, c.Id };
            Assert.Equal(new[] { "w-a", "w-c" }, SqliteSession.Query<Order>(x => ids.Contains(x.Id)).Select(o => o.Name).OrderBy(n => n));
            var idArray = ids.ToArray();
            // Of the ids of "w-a" (amount 10) and "w-c" (amount 30), only "w-c" also passes Amount
            // > 15.
            Assert.Equal("w-c", SqliteSession.Query<Order>(x => x.Amount > 15 && idArray.Contains(x.Id)).Single().Name);

            // A property that a mapped subclass inherits, as DateUserField's Id from UserFieldBase, is its own table's column.
            using (var tran = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
            {
                // Both ids are set to 9201 so the query can check the inherited column and the
                // subclass's own column together.
                SqliteSession.SaveOrUpdate(new DateUserField { Id = 9201, UserFieldBaseId = 9201, DateFormat = "dd/MM" });
                tran.Commit();
            }
            Assert.Equal("dd/MM", SqliteSession.Query<DateUserField>(x => x.Id == 9201 && x.UserFieldBaseId == 9201).Single().DateFormat);

            // A null is compared with IS; a static member is a value, not a column.
            Save(null, 77); Save("", 77);
            // Null and the empty string are stored as different values, so each query finds
            // exactly one of the two rows with amount 77.
            Assert.Single(SqliteSession.Query<Order>(x => x.Amount == 77 && x.Name == null));
            Assert.Single(SqliteSession.Query<Order>(x => x.Amount == 77 && x.Name == string.Empty));

            // Groups by name and keeps groups whose sum(Amount) is over 15. "w-a" (10) is dropped,
            // while "w-b" (20) and "w-c" (30) stay.
            var grouped = new SelectHelper(tbl).Select(tbl.ColName).GroupBy(tbl.ColName).Having(new CustomCondition(tbl.ColAmount, "sum(Amount)", "{0} > {1}", 15.0));
            grouped.Where(false, new LikeCondition(tbl.ColName, "", "w-"));
            // The single selected column is mapped into Order.Name, so each result row comes back
            // as an Order that has only its name set.
            var names = SqliteClient.Current.ExecuteReader(grouped, ColumnDef<Order>.Build(new ColumnDef<Order>(DbType.String, (o, v) => o.Name = (string)v)));
            Assert.Equal(new[] { "w-b", "w-c" }, names.Select(o => o.Name).OrderBy(n => n));
        }

        [Fact]
        public void Scripts_run_in_version_order_after_the_stored_version_and_existing_indexes_are_skipped()
        {
            // The fake reports both test tables and the order's index as already existing.
            var service = new FakeVersionService { Tables = { "TblTest_Order", "TblTest_OrderLine" }, Indexes = { "TblTest_OrderIndex1" } };
            new VersionManager(DatabaseFixture.Version, service);

            // Starting from stored version 1.5, "order 1.0" is skipped. The later scripts come in
            // version order, 1.7, 2.0, 3.0, even though 3.0 was added before 2.0.
            var scripts = new TestScriptManager().GetScriptsByVersion(1.5);

            Assert.Equal(new[] { "-- line 1.7", "-- order 2.0", "-- order 3.0" }, scripts.Take(3));
            // Next comes the create script of TblDb_Version, a table the fake doesn't list as
            // existing.
            Assert.StartsWith("CREATE TABLE TblDb_Version", scripts[3]);
            // Only the order line's index is created, because the fake reports TblTest_OrderIndex1
            // as existing.
            Assert.Equal("CREATE INDEX TblTest_OrderLineIndex1 ON TblTest_OrderLine([OrderId])", scripts[4]);
            Assert.Equal(5, scripts.Count);
        }

        /// <summary>
        /// Answers the existence checks from its two sets. Every method that would change a
        /// database throws, so any attempt to run a script fails the test.
        /// </summary>
        private class FakeVersionService : IDBVersionService
        {
            public HashSet<string> Tables { get; } = new HashSet<string>();
            public HashSet<string> Indexes { get; } = new HashSet<string>();
            public bool IsIndexExist(string indexName) => Indexes.Contains(indexName);
            public bool IsTableExist(string tableName) => Tables.Contains(tableName);
            public void ExecuteScript(string script) => throw new NotSupportedException();
            public bool IsColumnExist(string tableName, string columnName) => false;
            public double GetLatestVersion() => 0;
            public void SaveOrUpdateVersion(double version) => throw new NotSupportedException();
            public void ClearDatabase() => throw new NotSupportedException();
            public void MaintainIndex(IList<string> indexNames) { }
        }
    }
}
