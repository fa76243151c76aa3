/*
 * Checks the filter and user-field managers against the shared test database. Filters built from a
 * form's statuses and user fields are picked into a favourite, and that favourite's criteria then
 * select documents. A tab update adds an addressee criterion taken from the session user. Two
 * user-field helpers are checked on values built in memory. Pick copies the filter screen's steps,
 * so every filter test saves the value, sets the display text and adds the criterion in that
 * order.
 */
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.IOS.Common;
using LORDAVIO.Mobile.Common.Manager;
using Xunit;

namespace LORDAVIO.Tests.Common;

/// <summary>
/// Runs in the Database collection, so it shares the one process-wide database set-up and never
/// runs alongside the other database tests.
/// </summary>
[Collection("Database")]
public class ComFilterManagerTests
{
    /// <summary>
    /// Created for each test, since xUnit builds one instance of the class per test.
    /// </summary>
    readonly CommonDatabase _db = new();

    // What the filter screen does when the user picks options of a filter: the saver takes the codes, the
    // screen shows the texts, and the pick becomes a criterion of the favourite.
    static void Pick(FilterValue filter, Favourite favourite, params UserFieldOption[] options)
    {
        // The saver gets the picked codes joined by commas, so RED and BLUE give "RED,BLUE". The
        // display text is joined the same way from DisplayText, giving "Red,Blue". Both are set on
        // the filter's field before the criterion is added.
        UserfieldValueSaverFactory.Create(filter.DocumentField, string.Join(",", options.Select(x => x.Code))).TryAssignValue();
        filter.DocumentField.DisplayText = string.Join(",", options.Select(x => x.DisplayText));
        ComFilterManager.AddItemToFavoriteCriterions(filter, favourite);
    }

    [Fact]
    public void StatusAndUserFieldFilters_GiveOnlyTheMatchingDocuments()
    {
        var filters = new List<FilterValue>();
        // Both kinds of filter go into one list, which the test then searches by field id.
        var statuses = Ioc.Resolve<IPrjDocSettingDocStatusService>().GetStatuses(CommonDatabase.PrjDocSettingId, true);
        ComFilterManager.AddStatusFilter(CommonDatabase.PrjDocSettingId, filters, statuses);
        ComFilterManager.AddUserfieldsFilters(CommonDatabase.PrjDocSettingId, filters,
            Ioc.Resolve<IUserfieldService>().GetUserfields(CommonDatabase.PrjDocSettingId, false));
        // The favourite starts with an empty criterion list, and each Pick adds to it.
        var favourite = new Favourite { PrjUserId = CommonDatabase.PrjUserId, PrjDocSettingId = CommonDatabase.PrjDocSettingId, Criterions = new List<FavouriteCriterion>() };

        // The status filter carries the FilterTypeId.Status value in place of a real user field
        // id. Single fails the test if that filter is missing or appears twice.
        var status = filters.Single(x => x.DocumentField.PrjDocSettingUserFieldId == (int)FilterTypeId.Status);
        Pick(status, favourite, status.DocumentField.FieldOptions.Single(x => x.Code == "Open"));
        var colour = filters.Single(x => x.DocumentField.PrjDocSettingUserFieldId == CommonDatabase.ColourFieldId);
        Pick(colour, favourite, colour.DocumentField.FieldOptions.Single(x => x.Code == "RED"));

        // Both criteria on the favourite must hold together, so the only document expected is the
        // one that is both Open and RED.
        var documents = Ioc.Resolve<IDocumentService>().GetDocumentsByFavourite(favourite, 0, 50);
        Assert.Equal(new[] { "NCR-0101" }, documents.Select(x => x.Reference));
        // The error list is checked too, because a failure logged and swallowed during the query
        // could still leave a plausible result.
        Assert.Empty(CommonDatabase.Errors);
    }

    [Fact]
    public void UpdateBussinessFavouriteByTab_ForAUserCodeWithoutHyphen_AddressesTheListToTheUser()
    {
        // The user code has no hyphen. The criterion is expected to hold the whole code, "ABC7",
        // unchanged.
        CXApplication.Current.Session.PrjUser = new PrjUser { Id = CommonDatabase.PrjUserId, PrjUserCode = "ABC7", Description = "Abc Seven" };
        var statuses = Ioc.Resolve<IPrjDocSettingDocStatusService>().GetStatuses(CommonDatabase.PrjDocSettingId, true).ToList();
        var favourite = new Favourite { PrjUserId = CommonDatabase.PrjUserId, PrjDocSettingId = CommonDatabase.PrjDocSettingId, Criterions = new List<FavouriteCriterion>() };

        ComFilterManager.UpdateBussinessFavouriteByTab(DocListCurrentTab.AllList, favourite, statuses);

        // The addressee criterion is found by the FilterTypeId.Address value, keyed in the same
        // way as the status filter in the first test.
        Assert.Equal("ABC7", favourite.Criterions.Single(x => x.PrjDocSettingUfId == (int)FilterTypeId.Address).Value);
        Assert.Empty(CommonDatabase.Errors);
    }

    [Fact]
    public void ARadioFieldSavedByUFValueSave_ShowsThePickedOption()
    {
        var options = new List<UserFieldOption> { new() { Code = "RED", Path = "/RED", DisplayText = "Red" }, new() { Code = "BLUE", Path = "/BLUE", DisplayText = "Blue" } };
        var value = new UserfieldValue { PrjDocSettingUserField = new PrjDocSettingUserField { UserField = new UserFieldBase { Type = UserFieldType.RadioButton } }, FieldOptions = options };

        // The pick is saved before the display text is set from the option list. The assertion
        // expects the DisplayText of options[1], "Blue", not its code "BLUE".
        ComUserFieldManager.UFValueSave(value, new[] { options[1] });
        ComUserFieldManager.SetUFDisplayText(value, options);

        Assert.Equal("Blue", value.DisplayText);
    }

    [Fact]
    public void ValidateUserField_ARequiredCascadingField_IsEmptyUntilALeafOfAnExistingOptionIsPicked()
    {
        // All three options share one settings object, so a single RequiredLevelType applies to
        // the whole tree.
        var settings = new SelectableUserField { RequiredLevelType = RequiredLevelType.Level };
        var options = new List<UserFieldOption>
        {
            new() { Id = 1, Level = 0, Code = "A", Path = "/A", DisplayText = "A", SelectableUserField = settings },
            new() { Id = 2, Level = 1, ParentId = 1, Code = "B", Path = "/A/B", DisplayText = "B", SelectableUserField = settings },
            new() { Id = 3, Level = 1, ParentId = 1, Code = "BC", Path = "/A/BC", DisplayText = "BC", SelectableUserField = settings },
        };
        // Builds a required, active cascading field used in the user form, with one empty option
        // value. Every call shares the same option list and changes only the stored path.
        UserfieldValue Field(string value) => new()
        {
            Value = value, FieldOptions = options, UserfieldOptionValues = new List<UserfieldOptionValue> { new() },
            PrjDocSettingUserField = new PrjDocSettingUserField { IsUsedInUserForm = true, UserField = new UserFieldBase { Type = UserFieldType.Cascading, Status = RowStatusType.Active, IsRequired = true } }
        };

        // As the test name reads, true means the field still counts as empty. "/A" has the
        // children B and BC (both with ParentId 1), so picking it alone leaves the field empty.
        Assert.True(ComUserFieldManager.ValidateUserField(Field("/A")));
        // "/A/BC" is a sibling of the leaf "/A/B", not a child of it.
        Assert.False(ComUserFieldManager.ValidateUserField(Field("/A/B")));
        // The stored option "/X" was removed from the field: nothing existing is picked.
        Assert.True(ComUserFieldManager.ValidateUserField(Field("/X/B")));
    }
}
