/*
 * Seeds the shared test database once per process with one document form for project 3: an Open
 * and a Closed status, a drop-down colour field with two options, user 7's view and edit rights,
 * two status groups and three documents. Every construction resets the shared services and error
 * list and sets the session to user 7 on project 3, but only the first one saves data. It saves
 * through the setting and document services inside one transaction, committed after the last
 * document. Tests query by the public constants, which must match the ids saved below.
 */
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Database;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Sqlite.Repositories;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Tests.Database;

namespace LORDAVIO.Tests.Common;

/// <summary>
/// On the shared test database (001's schema and class maps, the services over 006's repositories): a form with an
/// Open and a Closed status and a drop-down user field, and three documents.
/// </summary>
public class CommonDatabase
{
    /// <summary>
    /// The status ids 30 and 31 and the field id 50 are the rows that the security records and the
    /// documents point at, so changing one constant moves every reference to it together.
    /// </summary>
    public const int ProjectId = 3, PrjUserId = 7, PrjDocSettingId = 10, OpenStatusId = 30, ClosedStatusId = 31, ColourFieldId = 50;
    /// <summary>
    /// These group ids link each status to the group that the constructor saves with the same Id.
    /// </summary>
    public const long OpenGroupId = 1, ClosedGroupId = 2;
    /// <summary>
    /// Static, so it survives across test class instances: the data are saved once per process on
    /// the one shared database, and a second save of the same ids is avoided.
    /// </summary>
    static bool _added;

    /// <summary>
    /// The fixture's list, emptied by UseAppServices at the start of every construction, so it
    /// holds only errors logged since then.
    /// </summary>
    public static List<ClientError> Errors => DatabaseFixture.Errors;

    public CommonDatabase()
    {
        // Runs before the guard, so a test that replaced the services gets the shared ones back
        // even when no data are saved.
        DatabaseFixture.UseAppServices();
        CXApplication.Current.Session = new CxSession { PrjUserId = PrjUserId, ProjectId = ProjectId, PrjUser = new PrjUser { Id = PrjUserId, PrjUserCode = "ABC-7" } };
        if (_added)
            return;
        _added = true;

        // Id 60 must equal the SelectableUserFieldId that Option gives each entry and the
        // UserFieldBaseId on the form's field row.
        var colour = new SelectableUserField
        {
            Id = 60, UserFieldBaseId = 60, Code = "COLOUR", Description = "Colour", Type = UserFieldType.DDList, Status = RowStatusType.Active,
            OptionList = new() { Option(61, "RED", "Red"), Option(62, "BLUE", "Blue") },
        };
        // Each status row carries a DocumentStatus whose DocumentStatusGroupId matches one of the
        // groups saved below.
        var setting = new PrjDocSetting
        {
            Id = PrjDocSettingId, ProjectId = ProjectId, Status = RowStatusType.Active,
            DocumentSetting = new DocumentSetting { Id = 20, Code = "NCR", DocumentType = new DocumentType { Id = 21 }, DocumentDefaults = new DocumentDefaults { Id = 22 },
                DocumentSettingDetails = new DocumentSettingDetails { Id = 23 }, AddressingSetting = new AddressingSetting { Id = 24 }, SpecialSetting = new SpecialSetting { Id = 25 } },
            PrjDocSettingDocStatusList = new()
            {
                new PrjDocSettingDocStatus { Id = OpenStatusId, RowStatus = RowStatusType.Active, DocumentStatus = new DocumentStatus { Id = 40, Name = "Open", IsOpen = true, DocumentStatusGroupId = OpenGroupId } },
                new PrjDocSettingDocStatus { Id = ClosedStatusId, RowStatus = RowStatusType.Active, DocumentStatus = new DocumentStatus { Id = 41, Name = "Closed", IsClose = true, DocumentStatusGroupId = ClosedGroupId } },
            },
            PrjDocSettingUserFieldList = new() { new PrjDocSettingUserField { Id = ColourFieldId, PrjDocSettingId = PrjDocSettingId, UserFieldBaseId = 60, UserField = colour } },
            PrjDocSettingDocStatusApproverList = new(),
        };
        // Setting, security rows, groups and documents are committed together at the end.
        using var transaction = CXDatabaseApplication.Current.TransactionScope.BeginTransaction();
        var settings = Ioc.Resolve<IDocumentSettingService>();
        settings.SavePrjDocSetting(setting);
        // Each security row names user 7 and a row id, giving view rights to the form and both
        // statuses, and view and edit rights to the colour field.
        settings.SavePrjDocSettingSecurity(new PrjDocSettingSecurity { PrjDocSettingId = PrjDocSettingId, PrjUserId = PrjUserId, IsViewable = true });
        foreach (var statusId in new[] { OpenStatusId, ClosedStatusId })
            settings.SavePrjDocSettingDocStatusSecurity(new PrjDocSettingDocStatusSecurity { PrjDocSettingDocStatusId = statusId, PrjUserId = PrjUserId, IsViewable = true });
        settings.SavePrjDocSettingUFSecurity(new PrjDocSettingUFSecurity { PrjDocSettingUFId = ColourFieldId, PrjUserId = PrjUserId, IsViewable = true, IsEditable = true });
        // The Open group sets a due-in window of 7 days; the Closed group sets none.
        settings.SaveDocumentStatusGroup(new DocumentStatusGroup { Id = OpenGroupId, Color = "#0067b1", CategoryType = CategoryType.Open, LateColor = "#e51300", DueInDayColor = "#ff931e", DueInDays = 7 });
        settings.SaveDocumentStatusGroup(new DocumentStatusGroup { Id = ClosedGroupId, Color = "#7ac943", CategoryType = CategoryType.GoodClose, LateColor = "#3f7522" });
        // Outcome: two open documents (RED and BLUE) and one closed RED, so a filter on Open finds
        // 101 and 102 and a filter on RED finds 101 and 103.
        SaveDocument(101, "NCR-0101", OpenStatusId, "RED");
        SaveDocument(102, "NCR-0102", OpenStatusId, "BLUE");
        SaveDocument(103, "NCR-0103", ClosedStatusId, "RED");
        transaction.Commit();
    }

    /// <summary>
    /// The path is the code after a slash, so Option(61, "RED", "Red") gives Path "/RED".
    /// </summary>
    static UserFieldOption Option(int id, string code, string description) =>
        new UserFieldOption { Id = id, SelectableUserFieldId = 60, Code = code, Path = "/" + code, Description = description };

    // A document of the form with one value of the colour field, saved as the document sync saves it.
    static void SaveDocument(long id, string reference, int statusId, string colour) =>
        Ioc.Resolve<IDocumentService>().SaveDocument(new CxDocument
        {
            Id = id, Reference = reference, Title = "Crack in slab " + id, AuthorPrjUserCode = "ABC-7", PrjDocSettingId = PrjDocSettingId, PrjDocSettingDocStatusId = statusId,
            DueDate = DateTime.UtcNow.AddDays(30), Addresses = new(), Attachments = new(), RelatedDocuments = new(),
            UserFieldValues = new() { new UserfieldValue { Id = (int)id, DocumentId = id, PrjDocSettingUserFieldId = ColourFieldId, UFValue = colour, HasValue = true, RowStatus = RowStatusType.Active } },
        }, PrjUserId);

}
