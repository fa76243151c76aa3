/*
 * Tests the Android UI managers and the queue page's bind repository against the shared test
 * database. The constructor points Ioc at the app services, installs a session for project 4 and
 * user 8, and starts the sync queue. It then seeds folders and forms once, guarded by a static
 * flag. Each test drives a manager and checks the result through services resolved from Ioc.
 */
using System.Threading;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Sqlite.Repositories;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Tests.Database;
using Xunit;

namespace LORDAVIO.Tests.UIHelper;

/// <summary>
/// 012's UI managers (and the queue page's bind repository) on the shared test database, over the services that
/// AndroidIOC builds on 006's repositories (the shared ones and the folder and sync services), for a project and user
/// of their own; the sync queue is started as MyApplication starts it, offline.
/// </summary>
[Collection("Database")]
public class UIManagerTests : IDisposable
{
    /// <summary>
    /// Every seeded row and security record carries these ids, so they match the session user the
    /// managers read from.
    /// </summary>
    const int ProjectId = 4, PrjUserId = 8;
    /// <summary>
    /// Static because xUnit builds a new instance per test; without it each test would save the
    /// same seed rows again.
    /// </summary>
    static bool _added;

    public UIManagerTests(DatabaseFixture database)
    {
        // Session and queue are set before the seed check so every test gets them, not just the
        // first.
        DatabaseFixture.UseAppServices();
        CXApplication.Current.Session = new CxSession { ProjectId = ProjectId, PrjUserId = PrjUserId, PrjUser = new PrjUser { Id = PrjUserId, PrjUserCode = "QA-8" } };
        DatabaseFixture.StartQueue();
        if (_added)
            return;
        _added = true;
        // The five saves commit together; if one throws, Commit is skipped and the using disposes
        // the transaction uncommitted.
        using var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction();
        // ARCHIVE gets no form and CAL gets form 511, giving the module test one folder of each
        // kind to exclude.
        AddFolder(501, "QUALITY", "Quality");
        AddFolder(502, "CAL", "Calendar");
        AddFolder(503, "ARCHIVE", "Archive");
        AddForm(510, "/QUALITY/NCR/");
        AddForm(511, "/CAL/");
        transaction.Commit();
    }

    // A top-level folder the user may view, saved as the folder sync saves it.
    static void AddFolder(int id, string name, string description)
    {
        var folders = Ioc.Resolve<IFolderService>();
        // FullPath is "/" + name + "/", e.g. "/QUALITY/", which is the Path the module test
        // expects and the prefix of form 510's FolderPath.
        folders.SaveFolder(new Folder { Id = id, ProjectId = ProjectId, Name = name, Description = description, FullPath = "/" + name + "/", Level = 0, Status = RowStatusType.Active });
        folders.SaveFolderSecurity(new FolderSecurity { Id = id, FolderId = id, PrjUserId = PrjUserId, IsViewable = true });
    }

    // A form (document setting) filed under a folder, with one status, that the user may view.
    static void AddForm(int id, string folderPath)
    {
        var settings = Ioc.Resolve<IDocumentSettingService>();
        // Every nested setting object reuses the form id, and the Code becomes e.g. "F510".
        settings.SavePrjDocSetting(new PrjDocSetting
        {
            Id = id, ProjectId = ProjectId, Status = RowStatusType.Active, FolderPath = folderPath,
            DocumentSetting = new DocumentSetting { Id = id, Code = "F" + id, DocumentType = new DocumentType { Id = id }, DocumentDefaults = new DocumentDefaults { Id = id },
                DocumentSettingDetails = new DocumentSettingDetails { Id = id }, AddressingSetting = new AddressingSetting { Id = id }, SpecialSetting = new SpecialSetting { Id = id } },
            PrjDocSettingDocStatusList = new() { new PrjDocSettingDocStatus { Id = id, RowStatus = RowStatusType.Active, DocumentStatus = new DocumentStatus { Id = id, Name = "Open", IsOpen = true } } },
            PrjDocSettingUserFieldList = new(),
            PrjDocSettingDocStatusApproverList = new(),
        });
        settings.SavePrjDocSettingSecurity(new PrjDocSettingSecurity { Id = id, PrjDocSettingId = id, PrjUserId = PrjUserId, IsViewable = true });
    }

    [Fact]
    public void LoadModuleItems_ListsTheTopFoldersThatHoldForms_WithoutEmptyOrCalendarFolders()
    {
        // Archive is empty and Calendar is a calendar folder, so only Quality should remain.
        var items = new ModuleManager().LoadModuleItems();

        var quality = Assert.Single(items);
        Assert.Equal("Quality", quality.Title);
        Assert.Equal("/QUALITY/", quality.Path);
        // Form 510 sits under /QUALITY/NCR/, a sub-path, yet counts toward the top folder.
        Assert.Equal(1, quality.SubEntityCount);
        Assert.True(quality.HasSubItems);
    }

    [Fact]
    public void SaveUserFieldValue_StoresTheValue_AndQueuesItsUpload()
    {
        // Document 901 and user field 520 are not seeded; only the value row itself is stored.
        var value = new UserfieldValue { DocumentId = 901, PrjDocSettingUserFieldId = 520, UFValue = "GREEN", HasValue = true, RowStatus = RowStatusType.Active };

        new DocumentManager().SaveUserFieldValue(value, false, "GREEN");

        // A negative Id is the local one given before any server upload.
        Assert.True(value.Id < 0);
        Assert.Equal("GREEN", Ioc.Resolve<IDocumentService>().GetUserField(value.Id).UFValue);
        // The upload is queued on a pool thread; the offline queue splits it into its task and stops.
        var sync = Ioc.Resolve<ISyncService>();
        SyncRequest request = null;
        // The lambda keeps the last request read, and SpinUntil polls for up to 10000 ms; both
        // processors idle marks the offline queue as stopped.
        Assert.True(SpinWait.SpinUntil(() => (request = sync.GetRequestByTypeAndObjId(typeof(UploadUserFieldRequest).AssemblyQualifiedName, value.Id)) != null
            && request.Status == SyncRequestStatusType.TasksGenerated && !SyncManager.Current.RequestProcessor.IsRunning && !SyncManager.Current.TaskProcessor.IsRunning, 10000));
    }

    [Fact]
    public void QueueManagerPage_OpenedAgain_AddsNoHandlerToTheSyncProcessor()
    {
        // TaskBegin is a private event, read by reflection; Handlers counts its subscribers, or 0
        // when none.
        var taskBegin = typeof(SyncTaskProcessor).GetField("TaskBegin", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        int Handlers() => ((Delegate)taskBegin.GetValue(SyncManager.Current.TaskProcessor))?.GetInvocationList().Length ?? 0;
        // The first access may subscribe, so the baseline is taken after it and only the second
        // access is compared.
        _ = RunTimeBindRepositoryFactory.Currnet.QueueManagerPageBindRepository;
        int handlers = Handlers();

        _ = RunTimeBindRepositoryFactory.Currnet.QueueManagerPageBindRepository;

        Assert.Equal(handlers, Handlers());
    }

    /// <summary>
    /// Calls UseAppServices again so later tests in the "Database" collection start from the same
    /// services.
    /// </summary>
    public void Dispose() => DatabaseFixture.UseAppServices();
}
