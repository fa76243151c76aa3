/*
 * Checks the document service's submit validation, option-path selection, value savers and the
 * parameter text written for errors, all without a database. Every service is built with a null
 * repository and handed out by a small Ioc. NewDocument builds a minimal document that passes, and
 * each test changes one thing in it. Validate installs the Ioc before each call, because the rules
 * look up other services through it.
 */
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;
using Xunit;

namespace LORDAVIO.Tests.Core;

/// <summary>
/// 003's document rules as 011's AndroidIOC joins them: services resolved through Ioc.
/// </summary>
public class DocumentServiceTests
{
    // The services DocumentServiceHelper resolves, built as AndroidIOC builds them (the rules under test use no repository).
    class ServiceIoc : IIoc
    {
        /// <summary>
        /// Matches the exact requested type and builds a new service on every call. Any other type
        /// throws NotImplementedException with its name, so a rule that needs an unlisted service
        /// fails loudly. The (object) cast gives the whole conditional chain the type object, which
        /// the (T) cast needs in order to compile.
        /// </summary>
        public T Resolve<T>() => (T)(typeof(T) == typeof(IDocumentSettingService) ? new DocumentSettingService(null)
            : typeof(T) == typeof(IPrjUserService) ? new PrjUserService(null)
            : typeof(T) == typeof(IUserfieldService) ? new UserfieldService(null)
            : typeof(T) == typeof(IDocumentService) ? new DocumentService(null)
            : typeof(T) == typeof(IClientErrorService) ? (object)new ClientErrorService(null)
            : throw new NotImplementedException(typeof(T).Name));
        /// <summary>
        /// Nothing is pooled or held, so there is nothing to release.
        /// </summary>
        public void Release(object component) { }
    }

    /// <summary>
    /// Field Id 1 is required, active, editable and used in the form. Its Description, "Inspection
    /// date", is the name the validation message quotes.
    /// </summary>
    static PrjDocSettingUserField Field(UserFieldType type) => new PrjDocSettingUserField
    {
        Id = 1, IsUsedInUserForm = true, PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity { IsEditable = true },
        UserField = new UserFieldBase { Type = type, IsRequired = true, Status = RowStatusType.Active, Description = "Inspection date" },
    };

    // A new document with a title, one Action addressee and one value of a required Date field.
    static CxDocument NewDocument(string value, params string[] addresseeCodes)
    {
        // The same field object goes into both the setting's field list and the value, so a change
        // to one is seen through the other.
        var field = Field(UserFieldType.Date);
        var setting = new PrjDocSetting { PrjDocSettingSecurity = new PrjDocSettingSecurity(), PrjDocSettingUserFieldList = new() { field } };
        // Id -1 marks the document as new. With no codes given, the single addressee "A" is used,
        // so the default document passes the Action check. Otherwise each code becomes its own
        // addressee, duplicates included.
        return new CxDocument
        {
            Id = -1, Title = "Crack in slab", PrjDocSetting = setting,
            Addresses = (addresseeCodes.Any() ? addresseeCodes : new[] { "A" }).Select(c => new CxAddressee { Code = c, Sequence = -1 }).ToList(),
            UserFieldValues = new() { new UserfieldValue { PrjDocSettingUserFieldId = 1, PrjDocSettingUserField = field, IsUsedInUserForm = true, RowStatus = RowStatusType.Active, Value = value } },
        };
    }

    /// <summary>
    /// Ioc is process-wide, so it is set on every call rather than once. A DocumentService with a
    /// null repository is enough for these rules.
    /// </summary>
    static DocumentValidateMessage Validate(CxDocument document)
    {
        Ioc.Set(new ServiceIoc());
        return new DocumentService(null).ValidateDocumentOnSubmit(document, document.PrjDocSetting);
    }

    [Fact]
    public void ValidateDocumentOnSubmit_RefusesAnEmptyRequiredField_AndPassesAFilledOne()
    {
        // An empty string counts as missing for a required Date field.
        var refused = Validate(NewDocument(""));
        Assert.False(refused.isValid);
        Assert.Contains("'Inspection date' is a required field in Form", refused.Message.ToString());

        Assert.True(Validate(NewDocument("2024-05-01")).isValid);

        // A required cascading pick of the leaf "/A/B" is complete, though the sibling "/A/BC" starts alike.
        var cascading = NewDocument("/A/B");
        var pick = cascading.UserFieldValues[0];
        // The type is changed on the shared field object, so the form's field list sees a
        // cascading option field as well.
        pick.PrjDocSettingUserField.UserField.Type = UserFieldType.CascadingOption;
        pick.UserfieldOptionValues = new() { new UserfieldOptionValue() };
        var levels = new SelectableUserField { RequiredLevelType = RequiredLevelType.All };
        // Only Path and the level setting are given. No path in the list lies below "/A/B", so it
        // is a leaf.
        pick.FieldOptions = new[] { "/A", "/A/B", "/A/BC" }.Select(p => new UserFieldOption { Path = p, SelectableUserField = levels }).ToList();
        Assert.True(Validate(cascading).isValid);

        // A required column of a table that has no rows is missing too.
        var withTable = NewDocument("2024-05-01");
        var column = Field(UserFieldType.TextSingleLine);
        // Id 2 keeps the column apart from the date field. The document holds no value for it, so
        // the table has no rows.
        column.Id = 2; column.TableName = "Findings"; column.UserField.Description = "Finding";
        withTable.PrjDocSetting.PrjDocSettingUserFieldList.Add(column);
        Assert.Contains("'Finding' is a required field in Form", Validate(withTable).Message.ToString());
    }

    [Fact]
    public void ValidateDocumentOnSubmit_RefusesTwoActionContacts_UnlessTheFormAllowsMultiAction()
    {
        // Three addressees with two distinct codes, "A" and "C".
        var document = NewDocument("2024-05-01", "A", "A", "C");
        Assert.Contains("single person attention", Validate(document).Message.ToString());

        // Turning on multi-action on the form's setting lifts the single-contact rule for the same
        // document.
        document.PrjDocSetting.IsMultiActionAllowed = true;
        Assert.True(Validate(document).isValid);
    }

    [Fact]
    public void GetSelectedUFOptions_ExpandsEachSelectedPathToItsLevels_OnceEach_IgnoringCase()
    {
        Ioc.Set(new ServiceIoc());
        // The Ids are the list indexes, 0 to 3.
        var options = new[] { "/Site", "/Site/Level 1", "/Site/Level 2", "/Other" }.Select((p, i) => new UserFieldOption { Id = i, Path = p }).ToList();

        // Two paths joined by a comma, the first written in a different case from the stored
        // option.
        var selected = new DocumentServiceHelper().GetSelectedUFOptions(options, "/site/level 1,/Site/Level 2");

        // "/site/level 1" expands to "/Site" and "/Site/Level 1", and "/Site/Level 2" adds itself.
        // "/Site" appears only once, "/Other" is left out, and the result follows the option
        // list's order.
        Assert.Equal(new[] { "/Site", "/Site/Level 1", "/Site/Level 2" }, selected.Select(o => o.Path));
    }

    [Fact]
    public void NumberSaver_StripsCurrencyMarks_AndEmptyInputClearsTheValue()
    {
        var value = new UserfieldValue { PrjDocSettingUserField = Field(UserFieldType.Money) };

        // The currency sign and the thousands separator are dropped, so "$1,234.50" is stored as
        // 1234.50m. Since the value was null before, the saver reports a change.
        var saver = UserfieldValueSaverFactory.Create(value, "$1,234.50");
        saver.TryAssignValue();
        Assert.Equal(1234.50m, value.NumberValue);
        Assert.True(saver.HasValueChanged && value.HasValue);

        // Input that is only whitespace clears the number to null, and the value then reports no
        // value.
        UserfieldValueSaverFactory.Create(value, " ").TryAssignValue();
        Assert.Null(value.NumberValue);
        Assert.False(value.HasValue);
    }

    [Fact]
    public void ContactSaver_DropsARemovedContact()
    {
        // A saved value (Id 5) that holds two contacts.
        var value = new UserfieldValue { Id = 5, PrjDocSettingUserField = Field(UserFieldType.Contact),
            ContactPrjEntities = new() { new ContactPrjEntityValue { PrjEntityCode = "ANNA" }, new ContactPrjEntityValue { PrjEntityCode = "BEN" } } };

        // The lower-case "anna" still keeps ANNA, and BEN, which the input no longer names, is
        // removed.
        var saver = UserfieldValueSaverFactory.Create(value, "anna");
        saver.TryAssignValue();

        Assert.True(saver.HasValueChanged);
        Assert.Equal(new[] { "ANNA" }, value.ContactPrjEntities.Select(x => x.PrjEntityCode));
    }

    [Fact]
    public void TextSaver_EncodesHtml_AndTurnsLinksIntoAnchors()
    {
        var value = new UserfieldValue { PrjDocSettingUserField = Field(UserFieldType.TextSingleLine) };

        // The tag in the input is HTML-encoded, while the link is wrapped in an anchor that opens
        // in a new window. The anchor's own angle brackets are left unencoded.
        UserfieldValueSaverFactory.Create(value, "<b> see http://host/a?b=1").TryAssignValue();

        Assert.Equal("&lt;b&gt; see <a href='http://host/a?b=1' target='_blank'>http://host/a?b=1</a>", value.TextValue);
    }

    [Fact]
    public void ConvertMethodParameters_WritesValuesArraysAndIdsOfObjects()
    {
        Ioc.Set(new ServiceIoc());
        // Each parameter is written in its own way. The number is written as is, null as nothing,
        // the string as is, the array in braces, and the object as its full type name with its Id.
        var text = CxExceptionRaiser.ConvertMethodParameters(new object[] { 7, null, "Save", new[] { 1, 2 }, new UserfieldValue { Id = 42 } });

        Assert.Equal("7,,Save,{1,2},LORDAVIO.Client.Connector.CXApi.UserfieldValue(Id=42)", text);
    }
}
