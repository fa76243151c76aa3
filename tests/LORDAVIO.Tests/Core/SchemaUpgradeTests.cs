using System.Linq;
using LORDAVIO.Client.Core.DB.Script;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Version;
using LORDAVIO.Client.Sqlite.Repositories;
using LORDAVIO.Tests.Database;
using Xunit;

namespace LORDAVIO.Tests.Core;

/// <summary>
/// 004's schema on the empty database that the shared set-up upgraded to 2408.3, as 011's MyApplication does.
/// </summary>
[Collection("Database")]
public class SchemaUpgradeTests
{
    // 006's DBVersionRepository, noting the scripts that a second Upgrade would run.
    class RecordingRepository : DBVersionRepository, IDBVersionRepository
    {
        public readonly List<string> Executed = new();
        public new void ExecuteScript(string script) => Executed.Add(script);
    }

    [Fact]
    public void Upgrade_CreatesEveryDeclaredTable_AndASecondUpgradeRunsNothing()
    {
        var repository = new DBVersionRepository();
        Assert.Equal(DatabaseFixture.Version, repository.GetLatestVersion());
        var tables = typeof(TblDoc_Document_Script).Assembly.GetTypes()
            .Where(t => t.Namespace == typeof(TblDoc_Document_Script).Namespace && t.BaseType is { IsGenericType: true } b && b.GetGenericTypeDefinition() == typeof(TableScript<>))
            .Select(t => (TableBase)Activator.CreateInstance(t.BaseType.GetGenericArguments()[0]));
        foreach (var table in tables)
        {
            var columns = SqliteClient.Current.ExecuteGetColumn($"PRAGMA table_info('{table.Name}')", "name");
            Assert.True(columns.Any(), $"table {table.Name} missing");
            Assert.All(table.ColumnList, c => Assert.Contains(c.Name, columns));
        }

        var recorder = new RecordingRepository();
        using (var transaction = SqliteClient.Current.BeginTransaction())
        {
            new VersionManager(DatabaseFixture.Version, new DBVersionService(recorder)).Upgrade();
            transaction.Commit();
        }
        Assert.Empty(recorder.Executed);
    }

    [Fact]
    public void AnnotationStep472_OnADatabaseBelow472_ResetsRevisionsOfDownloadFileType2()
    {
        var step = new TblReg_CxAnnotation_Script().MigrationItems.First(x => x.Name == "TblReg_Revision");
        // Not committed, so the shared database keeps its version and rows.
        using (SqliteClient.Current.BeginTransaction())
        {
            SqliteClient.Current.ExecuteNonQuery("INSERT INTO TblReg_Revision (Id, DownloadFileType) VALUES (9001, 2)");
            SqliteClient.Current.ExecuteNonQuery("UPDATE TblDb_Version SET Version = 4.71");
            SqliteClient.Current.ExecuteNonQuery(step.Script);
            // Reads go to another connection, outside this transaction: the update counts the row only if it was reset.
            Assert.Equal(1, SqliteClient.Current.ExecuteNonQuery("UPDATE TblReg_Revision SET DownloadFileType = 0 WHERE Id = 9001 AND DownloadFileType = 0"));
        }
    }
}
