/*
 * Tests the document, notification and folder services against the shared SQLite database. A class
 * fixture seeds one form and two documents once for every test in the class. RepositoryFixture
 * registers the app services and sets a session for user 7 on project 3. It then saves the form
 * and its view permission in one transaction, and each document in a transaction of its own. Most
 * tests build a Favourite with one criterion and compare the sorted references it returns, so they
 * rely on QA-0201 being open and QA-0202 being closed. Other tests add their own notifications,
 * logs and folders to the same database.
 */
using System.IO;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.Client.Core.ToDo;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Version;
using LORDAVIO.Client.Sqlite.Repositories;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Tests.Database;
using Xunit;

namespace LORDAVIO.Tests.Repositories;

/// <summary>
/// 003's services over 006's repositories, on the shared database that is set up as 011's MyApplication does it.
/// </summary>
public class RepositoryFixture
{
    /// <summary>
    /// Ids shared by the seed data and the tests. The status and field ids are the form-level
    /// PrjDocSetting ids that documents and filters refer to, not the DocumentStatus or
    /// UserFieldBase ids (140, 141, 160).
    /// </summary>
    public const int ProjectId = 3, PrjUserId = 7, PrjDocSettingId = 110, OpenStatusId = 130, ClosedStatusId = 131, LocationFieldId = 150;
    /// <summary>
    /// Exposes the shared set-up's error list, so a test can assert that no ClientError was
    /// recorded during its run.
    /// </summary>
    public List<ClientError> Errors => DatabaseFixture.Errors;

    public RepositoryFixture()
    {
        DatabaseFixture.UseAppServices();
        // The session's user and project match the constants, so documents saved as user 7 are
        // later queried as the same user and project.
        CXApplication.Current.Session = new CxSession { PrjUserId = PrjUserId, ProjectId = ProjectId, PrjUser = new PrjUser { Id = PrjUserId, PrjUserCode = "ABC-7" } };

        // A form with an Open and a Closed status and one text user field, as the setting sync stores it.
        var setting = new PrjDocSetting
        {
            Id = PrjDocSettingId, ProjectId = ProjectId, Status = RowStatusType.Active,
            DocumentSetting = new DocumentSetting { Id = 120, Code = "QA", DocumentType = new DocumentType { Id = 121 }, DocumentDefaults = new DocumentDefaults { Id = 122 },
                DocumentSettingDetails = new DocumentSettingDetails { Id = 123 }, AddressingSetting = new AddressingSetting { Id = 124 }, SpecialSetting = new SpecialSetting { Id = 125 } },
            PrjDocSettingDocStatusList = new()
            {
                new PrjDocSettingDocStatus { Id = OpenStatusId, RowStatus = RowStatusType.Active, DocumentStatus = new DocumentStatus { Id = 140, Name = "Open", IsOpen = true } },
                new PrjDocSettingDocStatus { Id = ClosedStatusId, RowStatus = RowStatusType.Active, DocumentStatus = new DocumentStatus { Id = 141, Name = "Closed", IsClose = true } },
            },
            PrjDocSettingUserFieldList = new()
            {
                new PrjDocSettingUserField { Id = LocationFieldId, UserFieldBaseId = 160, UserField = new UserFieldBase { Id = 160, Code = "LOC", Type = UserFieldType.Text, Status = RowStatusType.Active } },
            },
            PrjDocSettingDocStatusApproverList = new(),
        };
        // The form and its security are committed before any document is saved, because every
        // document refers to PrjDocSettingId.
        using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
        {
            Ioc.Resolve<IDocumentSettingService>().SavePrjDocSetting(setting);
            // Makes the form viewable for user 7. The notification test later adds a non-viewable
            // row for a different user of the same form.
            Ioc.Resolve<IDocumentSettingService>().SavePrjDocSettingSecurity(new PrjDocSettingSecurity { PrjDocSettingId = PrjDocSettingId, PrjUserId = PrjUserId, IsViewable = true });
            transaction.Commit();
        }
        // The filter tests depend on exactly these values: 201 is open with location "Level 2
        // east", and 202 is closed with "Roof".
        SaveDocument(201, "QA-0201", OpenStatusId, "Level 2 east");
        SaveDocument(202, "QA-0202", ClosedStatusId, "Roof");
    }

    // A document of the form with one value of the location field, saved through IDocumentService.
    static void SaveDocument(long id, string reference, int statusId, string location)
    {
        // The value row reuses the document id as its own id, so 201 and 202 get distinct value
        // ids. TextValue and UFValue hold the same text, and the read-back test checks one through
        // each.
        var document = new CxDocument
        {
            Id = id, Reference = reference, Title = "Crack in slab " + id, AuthorPrjUserCode = "ABC-7", PrjDocSettingId = PrjDocSettingId, PrjDocSettingDocStatusId = statusId,
            Addresses = new(), Attachments = new(), RelatedDocuments = new(),
            UserFieldValues = new() { new UserfieldValue { Id = (int)id, DocumentId = id, PrjDocSettingUserFieldId = LocationFieldId, TextValue = location, UFValue = location, HasValue = true, RowStatus = RowStatusType.Active } },
        };
        // Each document is committed in its own transaction before the next one is saved.
        using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
        {
            Ioc.Resolve<IDocumentService>().SaveDocument(document, PrjUserId);
            transaction.Commit();
        }
    }
}

/// <summary>
/// Shares the Database collection with the other database test classes, so xUnit runs them one at a
/// time rather than in parallel over the same database.
/// </summary>
[Collection("Database")]
public class DocumentRepositoryTests : IClassFixture<RepositoryFixture>
{
    readonly RepositoryFixture _fixture;
    public DocumentRepositoryTests(RepositoryFixture fixture) => _fixture = fixture;

    /// <summary>
    /// Builds a favourite for user 7 and the fixture's form with a single criterion.
    /// prjDocSettingUfId names the user field for UserField filters and defaults to 0 when a
    /// criterion needs none.
    /// </summary>
    static Favourite Filter(FilterType type, string value, int prjDocSettingUfId = 0) => new Favourite
    {
        PrjUserId = RepositoryFixture.PrjUserId, PrjDocSettingId = RepositoryFixture.PrjDocSettingId,
        Criterions = new() { new FavouriteCriterion { FilterType = type, Value = value, PrjDocSettingUfId = prjDocSettingUfId } },
    };

    /// <summary>
    /// Sorting the references makes each assertion independent of the order the service returns
    /// matches in.
    /// </summary>
    static string[] References(Favourite fav) =>
        Ioc.Resolve<IDocumentService>().GetDocumentsByFavourite(fav, 0, 50).Select(x => x.Reference).OrderBy(x => x).ToArray();

    [Fact]
    public void SavedDocuments_ReadBackWithTheirStatusAndUserFieldValues()
    {
        // The assertions pick documents by id with Single, so they depend on neither the order nor
        // the number of rows returned.
        var documents = Ioc.Resolve<IDocumentService>().GetDocuments(RepositoryFixture.PrjDocSettingId, 0, 50);

        var open = documents.Single(x => x.Id == 201);
        Assert.Equal("Open", open.PrjDocSettingDocStatus.DocumentStatus.Name);
        var value = Assert.Single(open.UserFieldValues);
        // Comparing tuples checks the field link and the text in one assertion.
        Assert.Equal((RepositoryFixture.LocationFieldId, "Level 2 east"), (value.PrjDocSettingUserFieldId, value.TextValue));
        // Document 202 is checked through UFValue rather than TextValue, so both copies of the
        // saved text are read back.
        Assert.Equal("Roof", documents.Single(x => x.Id == 202).UserFieldValues.Single().UFValue);
        Assert.Empty(_fixture.Errors);
    }

    [Fact]
    public void Favourite_FiltersByStatusNameOrOutstanding_IgnoringCase()
    {
        // "CLOSED" matches the status named "Closed", which shows that status names are compared
        // ignoring case.
        Assert.Equal(new[] { "QA-0202" }, References(Filter(FilterType.Status, "CLOSED")));
        // "-1" selects outstanding documents, so only the open document 201 is returned.
        Assert.Equal(new[] { "QA-0201" }, References(Filter(FilterType.Status, "-1")));
        // Comma-separated parts are combined with OR, so the closed status plus outstanding
        // together yield both documents.
        Assert.Equal(new[] { "QA-0201", "QA-0202" }, References(Filter(FilterType.Status, "Closed,-1")));
    }

    [Fact]
    public void Favourite_FiltersByUserFieldValueAndReference_ContainingTheText()
    {
        // "level 2" is contained in "Level 2 east" when case is ignored, and not in "Roof", so
        // only 201 matches.
        Assert.Equal(new[] { "QA-0201" }, References(Filter(FilterType.UserField, "level 2", RepositoryFixture.LocationFieldId)));
        // Neither "Basement" nor "Garage" occurs in either location, so a list whose parts all
        // miss returns nothing.
        Assert.Empty(References(Filter(FilterType.UserField, "Basement,Garage", RepositoryFixture.LocationFieldId)));
        // "0202" is a substring of QA-0202 only.
        Assert.Equal(new[] { "QA-0202" }, References(Filter(FilterType.Reference, "0202")));
        // Titles are "Crack in slab 201" and "Crack in slab 202"; AND joins the two subject keywords.
        Assert.Equal(new[] { "QA-0201" }, References(Filter(FilterType.Keyword, "crack AND 201", (int)FilterTypeId.KeyWord)));
    }

    [Fact]
    public void DocumentLog_SavedAgainForAListedUser_KeepsTheOtherViewers()
    {
        var session = CXApplication.Current.Session;
        // Saves the same log 401 as user 12, then 7, then 12 again. The expected "12,7" shows that
        // the repeated save by a listed user neither adds 12 twice nor drops 7.
        foreach (var prjUserId in new[] { 12, RepositoryFixture.PrjUserId, 12 })
        {
            // The session user is switched to the id being recorded before each save.
            session.PrjUserId = prjUserId;
            using var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction();
            Ioc.Resolve<IDocumentService>().SaveDocumentLog(new CxDocumentLog { Id = 401, DocumentId = 201, Note = "Checked" });
            transaction.Commit();
        }
        // Restores the fixture's user, so later tests in the class run as user 7.
        session.PrjUserId = RepositoryFixture.PrjUserId;

        // Reads the row straight from SQLite to check the stored comma-separated viewer list.
        Assert.Equal("12,7", SqliteSession.Query<CxDocumentLog>(x => x.Id == 401).Single().DisplayUserName);
    }

    [Fact]
    public void Notifications_PagedPastOneOfAHiddenForm_ComeOnceEach()
    {
        // User 17 may not view the fixture's form, so the notification on its document 201 is hidden.
        const int prjUserId = 17;
        using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
        {
            Ioc.Resolve<IDocumentSettingService>().SavePrjDocSettingSecurity(new PrjDocSettingSecurity { PrjDocSettingId = RepositoryFixture.PrjDocSettingId, PrjUserId = prjUserId, IsViewable = false });
            // Timestamp = 700 - id gives 99, 98, 97 and 96, so ids and timestamps run in opposite
            // directions.
            foreach (var (id, documentId) in new[] { (601, 901L), (602, 201L), (603, 902L), (604, 903L) })
                Ioc.Resolve<INotificationService>().SaveNotification(new Notification { Id = id, PrjUserId = prjUserId, DocumentId = documentId, Timestamp = 700 - id, DueDate = DateTime.UtcNow });
            transaction.Commit();
        }

        var notifications = Ioc.Resolve<INotificationService>();
        // Two pages of two. The hidden 602 must not cause 603 to repeat or 604 to be skipped
        // across the page boundary, so each visible notification comes exactly once.
        var pages = notifications.GetNotifications(prjUserId, 0, 2).Concat(notifications.GetNotifications(prjUserId, 2, 2));

        Assert.Equal(new[] { 601, 603, 604 }, pages.Select(x => x.Id));
    }

    [Fact]
    public void RegisterFoldersAndFolderIds_AreThoseOfTheProjectAndUser()
    {
        var folders = Ioc.Resolve<IFolderService>();
        using (var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
        {
            // A register and a plain folder of the project, a register folder of another project, and one of another user.
            foreach (var (id, projectId, type, prjUserId) in new[] { (9501, RepositoryFixture.ProjectId, FolderType.RegisterDoc, RepositoryFixture.PrjUserId),
                (9502, RepositoryFixture.ProjectId, FolderType.Folder, RepositoryFixture.PrjUserId), (9503, 93, FolderType.RegisterDoc, RepositoryFixture.PrjUserId),
                (9504, RepositoryFixture.ProjectId, FolderType.RegisterDoc, 18) })
            {
                // Folder and security row share an id, so each folder has exactly one security row
                // that grants view to its listed user.
                folders.SaveFolder(new Folder { Id = id, ProjectId = projectId, FolderType = type, Status = RowStatusType.Active });
                folders.SaveFolderSecurity(new FolderSecurity { Id = id, FolderId = id, PrjUserId = prjUserId, IsViewable = true });
            }
            transaction.Commit();
        }

        // Only 9501 passes: 9502 is a plain folder, 9503 belongs to project 93, and 9504 is
        // viewable only by user 18.
        Assert.Equal(new[] { 9501 }, folders.GetRegisterDocFolders(RepositoryFixture.ProjectId, RepositoryFixture.PrjUserId).Select(x => x.Id));
        // Only the project is passed here, yet 9504, which is viewable by user 18 alone, is not
        // returned.
        Assert.Equal(new[] { 9501 }, folders.GetAllRegisterFolderIds(RepositoryFixture.ProjectId));
        // Includes the plain folder 9502 but still excludes 9503 and 9504. The ids are sorted
        // before comparing, so return order does not matter.
        Assert.Equal(new[] { 9501, 9502 }, folders.GetAllFolderIds(RepositoryFixture.ProjectId).OrderBy(x => x));
        // A project with no stored folders yet, as on its first folder sync, has a maximum timestamp of 0.
        Assert.Equal(0, folders.GetMaxTimestamp(94));
    }

    [Fact]
    public void RegisterFavourite_WithoutAFolderCriterion_FiltersByItsOtherCriteria()
    {
        // The favourite has no folder criterion and no user or form ids. Its lower-case value
        // matches revision 301's upper-case uploader only when case is ignored.
        var fav = new Favourite { Criterions = new() { new FavouriteCriterion { Name = "UPLOADED_BY", Value = "jsmith" } } };
        var revisions = new List<Revision> { new Revision { Id = 301, UploadedBy = "JSMITH" }, new Revision { Id = 302, UploadedBy = "ABROWN" } };

        // The revisions are passed in rather than saved, so the filter works over this list.
        var filtered = new RevisionRepository().FilterRegister(fav, revisions, RepositoryFixture.PrjUserId);

        Assert.Equal(new[] { 301 }, filtered.Select(x => x.Id));
    }
}
