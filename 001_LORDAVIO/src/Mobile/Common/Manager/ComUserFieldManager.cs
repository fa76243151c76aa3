/*
 * Static helpers for document user fields on mobile. They decide whether a required field still
 * lacks a value, and resolve comma-separated cascading paths into option records. They also
 * recompute each field's edit and view rights from whether the session user is the author, build
 * messages for values outside their limits, and turn stored values into display text with number
 * formats and conditional colors. GetSelectedUFOptions is shared by ValidateUserField and the
 * cascading display text, and CheckFormatRule relies on GetMatchFormatRule. SetUFDisplayText
 * stores fetched calculation and numeric settings on the PrjDocSettingUserField, so later calls
 * reuse them. UFValueSave joins the chosen options into one string and hands it to a saver from
 * UserfieldValueSaverFactory.
 */
using System.Globalization;
using System.Text;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.IOS.Common;

namespace LORDAVIO.Mobile.Common.Manager
{
    public static class ComUserFieldManager
    {
        /// <summary>
        /// Label and gray color that CheckFormatRule applies when no format rule matches the value.
        /// </summary>
        private const string NO_LABEL_DEFINED_TEXT = "No Label Defined";
        private const string NO_LABEL_DEFINED_COLOR = "#8c8c8c";

        /// <summary>
        /// Resolved once, when the class is first used, and used for date formats and contact
        /// display types; other methods resolve IUserfieldService again on each call.
        /// </summary>
        private static readonly IUserfieldService _userfieldService = Ioc.Resolve<IUserfieldService>();

        /// <summary>
        /// Returns true only when a required, active field shown in the mobile user form has no
        /// usable value. Null input, fields that are disabled, hidden from the user form, inactive
        /// or not required, and types missing from the switch all give false.
        /// </summary>
        public static bool ValidateUserField(UserfieldValue userfield)
        {
            var isEmpty = false;
            // The null checks come first so that the later conditions never dereference a missing
            // settings object; UserField itself is read without a check.
            if (userfield == null || userfield.PrjDocSettingUserField == null || userfield.PrjDocSettingUserField.IsDisabledOnMobile || !userfield.PrjDocSettingUserField.IsUsedInUserForm || userfield.PrjDocSettingUserField.UserField.IsDisabled || userfield.PrjDocSettingUserField.UserField.Status != RowStatusType.Active || !userfield.PrjDocSettingUserField.CheckIsRequired())
                return isEmpty;

            switch (userfield.PrjDocSettingUserField.UserField.Type)
            {
                case UserFieldType.ShortText:
                // The contract's names of the text, number and date fields.
                case UserFieldType.Text:
                case UserFieldType.Number:
                case UserFieldType.Numeric:
                case UserFieldType.Currency:
                case UserFieldType.DateTime:
                case UserFieldType.Date:
                case UserFieldType.User:
                case UserFieldType.UserSignature:
                case UserFieldType.Calculation:
                    isEmpty = string.IsNullOrEmpty(userfield.Value);
                    break;

                // These types only count as empty when a table name is configured; without one
                // they never block the form.
                case UserFieldType.CadObject:
                case UserFieldType.WhoIsWho:
                    if (!string.IsNullOrEmpty(userfield.PrjDocSettingUserField.TableName))
                        isEmpty = string.IsNullOrEmpty(userfield.Value);
                    break;

                case UserFieldType.WorkFlow:
                    isEmpty = string.IsNullOrEmpty(userfield.Value);

                    if (!isEmpty)
                    {
                        // A value such as "a,b" splits into the two selected workflow codes.
                        var selectedItems = userfield.Value.Split(',');
                        isEmpty = selectedItems.Count() < 1;
                    }

                    break;

                case UserFieldType.LongText:
                    isEmpty = string.IsNullOrEmpty(userfield.Value);
                    break;

                // Choice fields count as empty when the value is blank or still contains the
                // "Choose Option" prompt text anywhere in it.
                case UserFieldType.Option:
                case UserFieldType.Select:
                case UserFieldType.OptionByCode:
                case UserFieldType.Cascading:
                    isEmpty = string.IsNullOrEmpty(userfield.Value);

                    if (!isEmpty)
                        isEmpty = userfield.Value.Contains("Choose Option");

                    // The deeper cascading check only runs for path values, which contain "/", and
                    // only when option values were loaded; other values that passed the two checks
                    // above count as filled.
                    if (!isEmpty)
                        if (userfield.Value.Contains("/") && userfield.UserfieldOptionValues != null &&
                            userfield.UserfieldOptionValues.Any() && userfield.UserfieldOptionValues.Count > 0)
                        {
                            // With Level mode, the field counts as empty while the deepest
                            // selected option still has descendants, the options whose path
                            // starts with its path and "/".
                            var loadOptions = GetSelectedUFOptions(userfield.FieldOptions, userfield.Value);
                            if (loadOptions.Any())
                            {
                                // The cascading settings are taken from the first loaded option
                                // that carries them.
                                var fieldOptionCas = loadOptions.FirstOrDefault(x => x.SelectableUserField != null)?.SelectableUserField;
                                // Only the Id 0 placeholder came back: no path of the value names an
                                // existing option, so nothing is selected.
                                if (fieldOptionCas == null)
                                    isEmpty = true;
                                else if (fieldOptionCas.RequiredLevelType == RequiredLevelType.Level)
                                {
                                    // LastOrDefault is the deepest prefix of the last path in the
                                    // value. For value "/A/B" with an option "/A/B/C" present,
                                    // "/A/B/C" starts with "/A/B/", so the field is empty; with
                                    // value "/A/B/C" and no deeper option, it is filled.
                                    isEmpty = userfield.FieldOptions.Count(x =>
                                        x.Path.StartsWith(loadOptions.LastOrDefault().Path + "/")) > 0;
                                }
                                else if (fieldOptionCas.RequiredLevelType == RequiredLevelType.Count)
                                {
                                    // This break leaves the switch with isEmpty still false, so a
                                    // level-mode multiple selection passes the count rule.
                                    if (fieldOptionCas.MultipleMode == CascadingMultipleMode.Level)
                                        break;
                                    var minCount = fieldOptionCas.RequiredLevelValue;
                                    // Every prefix counts once: value "/A/B" loads "/A" and
                                    // "/A/B", so a minimum of 3 makes the field empty and a
                                    // minimum of 2 does not.
                                    isEmpty = loadOptions.Count < minCount;
                                }
                            }
                        }

                    break;
            }

            return isEmpty;
        }

        /// <summary>
        /// Turns a comma-separated list of slash paths into the option records for every prefix of
        /// every path, matching Path without regard to case. For "/A/B,/C" it looks up "/A", "/A/B"
        /// and "/C". An empty or null option list gives an empty result.
        /// </summary>
        public static IList<UserFieldOption> GetSelectedUFOptions(IList<UserFieldOption> allOptions, string selectedOptionPath)
        {
            var resultOptions = new List<UserFieldOption>();

            if (allOptions == null || allOptions.Count == 0)
                return resultOptions;


            // Empty entries are dropped, so "/A,,/B," yields just the two paths.
            var paths = selectedOptionPath.Split(',').Where(x => !string.IsNullOrEmpty(x)).ToList();
            for (var j = 0; j < paths.Count; j++)
            {
                // The leading slash produces an empty first node, which is removed: "/A/B" becomes
                // the nodes A and B.
                var pathNodes = paths[j].Split('/').Where(x => !string.IsNullOrEmpty(x)).ToList();
                for (var i = 0; i < pathNodes.Count; i++)
                {
                    var optionPath = string.Empty;
                    // For depth i the prefix joins nodes 0..i behind slashes: nodes A, B at i = 1
                    // give "/A/B".
                    if (i > 0)
                    {
                        optionPath = string.Format("/{0}", pathNodes[0]);
                        for (var j1 = 1; j1 <= i; j1++)
                            optionPath = string.Format(optionPath + "/{0}", pathNodes[j1]);
                    }
                    else
                    {
                        optionPath = string.Format("/{0}", pathNodes[i]);
                    }

                    // The first option whose path equals the prefix, ignoring case, wins.
                    var opt = allOptions.FirstOrDefault(x => x.Path.ToUpper() == optionPath.ToUpper());
                    if (opt != null)
                    {
                        resultOptions.Add(opt);
                    }
                    else
                    {
                        // When some options use paths without a leading slash, the whole path
                        // entry is tried as an option Code instead. Codes must be unique here,
                        // since SingleOrDefault throws on two matches.
                        if (allOptions.Any(x => !x.Path.StartsWith('/')))
                        {
                            opt = allOptions.SingleOrDefault(x => x.Code.ToUpper() == paths[j].ToUpper());
                            if (opt != null)
                                resultOptions.Add(opt);
                        }

                        // A placeholder with Id 0 is added only while nothing has been found yet
                        // for any path. For value "/X" with no option "/X", the result is one
                        // placeholder with Level 0, Path "/X" and DisplayText "X".
                        if (!resultOptions.Any())
                        {
                            resultOptions.Add(new UserFieldOption()
                            {
                                Id = 0,
                                Level = i,
                                Path = optionPath,
                                DisplayText = pathNodes[i]
                            });
                        }
                    }
                }
            }

            // Repeated entries are removed, such as the prefix "/A" that is found for both "/A/B"
            // and "/A/C".
            return resultOptions.Distinct().ToList();
        }

        /// <summary>
        /// For a non-null document, recomputes each field's editable and viewable flags in place on
        /// the keys' PrjDocSettingUfSecurity objects. It then returns a new dictionary holding only
        /// viewable fields, each with a copy of its option list. Fields without security settings
        /// are left out, and a null document returns the input dictionary unchanged.
        /// </summary>
        public static Dictionary<PrjDocSettingUserField, IList<UserFieldOption>> CheckAuthorSecurity(
            CxDocument document, Dictionary<PrjDocSettingUserField, IList<UserFieldOption>> dicUserfieldOptions)
        {
            var resultDic = new Dictionary<PrjDocSettingUserField, IList<UserFieldOption>>();

            if (document != null)
            {
                var userFieldList = dicUserfieldOptions.Keys.ToList();
                // Only CadObject fields are sent to the service, which returns doc-list fields;
                // those in UniqueValueDisabled mode are made read-only further down.
                var cadFieldIds = userFieldList
                    .Where(x => x.UserField.Type == UserFieldType.CadObject)
                    .Select(x => x.UserFieldBaseId).ToList();

                var docFieldList = LORDAVIO.Client.Core.Ioc.Resolve<IUserfieldService>().GetDocListUFByIds(cadFieldIds)
                    .Where(x => x.DocListMode == DocListMode.UniqueValueDisabled).ToArray();

                // For Version1 layouts the form layout is decoded over the field list before the
                // security loop, so the loop sees the fields as that call leaves them.
                if (document.PrjDocSetting != null &&
                    document.PrjDocSetting.DocumentSetting.Version == FormLayoutVersion.Version1)
                {
                    var formLayout = Ioc.Resolve<IDocumentSettingService>().GetFormLayoutGrid(
                        document.PrjDocSettingId, CXApplication.Current.Session.PrjUserId
                    );
                    if (formLayout != null)
                        FormLayoutHelper.DecodeFormLayout(formLayout.LayoutFormat, 0, 0, document.UserFieldValues,
                            userFieldList, document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode));
                }

                foreach (var prjUF in userFieldList)
                {
                    if (prjUF.PrjDocSettingUfSecurity != null)
                    {
                        // The field is editable when it is editable for everyone, or CanEditAuthor
                        // is set and the user is the author. CanEditNotAuthor then removes the
                        // right from the author. For example, IsEditable false, CanEditAuthor true
                        // and the author gives true, but adding CanEditNotAuthor gives false.
                        prjUF.PrjDocSettingUfSecurity.IsEditable =
                            (prjUF.PrjDocSettingUfSecurity.IsEditable || (prjUF.PrjDocSettingUfSecurity.CanEditAuthor &&
                                 document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode))) &&
                            (!prjUF.PrjDocSettingUfSecurity.CanEditNotAuthor ||
                             !document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode));

                        // The same pattern is applied to viewing, since && binds before ||, and
                        // any field now editable is also viewable. This reads the IsEditable value
                        // just assigned above, so the assignment order matters.
                        prjUF.PrjDocSettingUfSecurity.IsViewable =
                            ((prjUF.PrjDocSettingUfSecurity.IsViewable || prjUF.PrjDocSettingUfSecurity.CanViewAuthor &&
                              document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode)) &&
                             (!prjUF.PrjDocSettingUfSecurity.CanViewNotAuthor ||
                              !document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode))) ||
                            prjUF.PrjDocSettingUfSecurity.IsEditable;

                        // This runs after the viewable flag is set, so a CadObject field made
                        // read-only here stays visible.
                        if (prjUF.PrjDocSettingUfSecurity.IsEditable &&
                            prjUF.UserField.Type == UserFieldType.CadObject && docFieldList.FirstOrDefault(x => x.UserFieldBaseId == prjUF.UserFieldBaseId) != null)
                        {
                            prjUF.PrjDocSettingUfSecurity.IsEditable = false;
                        }

                        // Fields marked as not viewable in their section are left out even when
                        // viewable; ToList gives the result its own option list, separate from the
                        // input's.
                        if (prjUF.PrjDocSettingUfSecurity.IsViewable && !prjUF.IsNotViewableInSection)
                        {
                            resultDic[prjUF] = dicUserfieldOptions[prjUF].ToList();
                        }
                    }
                }

                return resultDic;
            }

            return dicUserfieldOptions;
        }

        /// <summary>
        /// Returns one message line per broken bound, or an empty string when the value fits or no
        /// check applies. Both MinValue and MaxValue must be set, and a bound of 0 means no limit
        /// on that side. Text types compare the length, and number types compare the parsed value.
        /// </summary>
        public static string CheckUserFieldLimit(UserfieldValue userfield, string value)
        {
            var result = new StringBuilder();
            if (userfield != null && userfield.PrjDocSettingUserField != null &&
                !string.IsNullOrEmpty(value) && userfield.PrjDocSettingUserField.UserField.MaxValue != null &&
                userfield.PrjDocSettingUserField.UserField.MinValue != null)
            {
                if (userfield.PrjDocSettingUserField.UserField.Type == UserFieldType.ShortText ||
                    userfield.PrjDocSettingUserField.UserField.Type == UserFieldType.Text)
                {
                    // Inclusive bounds are worded as strict ones through -1 and +1. With Min 3 and
                    // Max 10, "ab" of length 2 yields "greater than 2 characters" and "less than
                    // 11 characters"; both lines appear whenever either non-zero bound is broken.
                    if (userfield.PrjDocSettingUserField.UserField.MinValue.Value != 0 &&
                        value.Length < userfield.PrjDocSettingUserField.UserField.MinValue.Value ||
                        userfield.PrjDocSettingUserField.UserField.MaxValue.Value != 0 &&
                        value.Length > userfield.PrjDocSettingUserField.UserField.MaxValue.Value)
                    {
                        if (userfield.PrjDocSettingUserField.UserField.MinValue.Value != 0)
                            result.AppendLine(
                                $"[{userfield.PrjDocSettingUserField.UserField.Description}] must be greater than {userfield.PrjDocSettingUserField.UserField.MinValue.Value - 1} characters.");
                        if (userfield.PrjDocSettingUserField.UserField.MaxValue.Value != 0)
                            result.AppendLine(
                                $"[{userfield.PrjDocSettingUserField.UserField.Description}] must be less than {userfield.PrjDocSettingUserField.UserField.MaxValue.Value + 1} characters.");
                    }
                }
                else if (userfield.PrjDocSettingUserField.UserField.Type == UserFieldType.Numeric ||
                         userfield.PrjDocSettingUserField.UserField.Type == UserFieldType.Number ||
                         userfield.PrjDocSettingUserField.UserField.Type == UserFieldType.Currency)
                {
                    double parsedValue = 0;
                    // A value that does not parse leaves parsedValue at 0, so with Min 5 it fails
                    // the lower bound. Parsing uses the current culture.
                    double.TryParse(value, out parsedValue);

                    if (userfield.PrjDocSettingUserField.UserField.MaxValue.Value != 0 &&
                        parsedValue > userfield.PrjDocSettingUserField.UserField.MaxValue.Value ||
                        userfield.PrjDocSettingUserField.UserField.MinValue.Value != 0 &&
                        parsedValue < userfield.PrjDocSettingUserField.UserField.MinValue.Value)
                    {
                        // The general number message comes first, followed by one line for each
                        // non-zero bound.
                        result.AppendLine(
                            $"[{userfield.PrjDocSettingUserField.UserField.Description}] must be a number or null");
                        if (userfield.PrjDocSettingUserField.UserField.MinValue.Value != 0)
                            result.AppendLine(
                                $"[{userfield.PrjDocSettingUserField.UserField.Description}] must be greater than or equal to {userfield.PrjDocSettingUserField.UserField.MinValue.Value}.");
                        if (userfield.PrjDocSettingUserField.UserField.MaxValue.Value != 0)
                            result.AppendLine(
                                $"[{userfield.PrjDocSettingUserField.UserField.Description}] must be less than or equal to {userfield.PrjDocSettingUserField.UserField.MaxValue.Value}.");

                        // A blank line closes the numeric messages.
                        result.AppendLine();
                    }
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns the first rule, by OrderIndex, whose condition holds for the value, or null when
        /// none does. Single-value operators compare against MinValue, and Between is inclusive at
        /// both ends and reads MaxValue.Value. With rules "Less 10" (order 1) and "Between 10..20"
        /// (order 2), the value 15 skips the first and matches the second.
        /// </summary>
        private static UserfieldFormatRule GetMatchFormatRule(UserfieldValue userfieldValue, double ufValue)
        {
            if (userfieldValue.PrjDocSettingUserField.UserField.UserfieldFormatRules.Any())
            {
                // OrderBy is stable, so rules with the same OrderIndex keep their list order.
                var sortingRules = userfieldValue.PrjDocSettingUserField.UserField.UserfieldFormatRules
                    .OrderBy(x => x.OrderIndex).ToList();
                foreach (var rule in sortingRules)
                    switch (rule.OperatorType)
                    {
                        case FieldOperator.Less:
                            if (ufValue < rule.MinValue)
                                return rule;
                            break;
                        case FieldOperator.LessOrEqual:
                            if (ufValue <= rule.MinValue)
                                return rule;
                            break;
                        case FieldOperator.Equal:
                            if (ufValue == rule.MinValue)
                                return rule;
                            break;
                        case FieldOperator.Greater:
                            if (ufValue > rule.MinValue)
                                return rule;
                            break;
                        case FieldOperator.GreaterOrEqual:
                            if (ufValue >= rule.MinValue)
                                return rule;
                            break;
                        case FieldOperator.Between:
                            if (ufValue >= rule.MinValue)
                                if (ufValue <= rule.MaxValue.Value)
                                    return rule;
                            break;
                    }
            }

            return null;
        }

        /// <summary>
        /// Sets the field color from the matching rule, or the gray default when none matches. In
        /// DisplaySetColorAndLabel mode it also appends the label: "12.50" with rule "High" becomes
        /// "12.50: High". Because it appends, it must follow the number formatting and should run
        /// once per display text.
        /// </summary>
        public static void CheckFormatRule(UserfieldValue userfieldValue, double ufValue,
            ConditionalFormattingType conditionalFormattingType)
        {
            var formatRule = GetMatchFormatRule(userfieldValue, ufValue);
            if (formatRule != null)
            {
                userfieldValue.Color = formatRule.Color;
                if (conditionalFormattingType == ConditionalFormattingType.DisplaySetColorAndLabel)
                    userfieldValue.DisplayText += ": " + formatRule.Description;
            }
            else
            {
                userfieldValue.Color = NO_LABEL_DEFINED_COLOR;
                if (conditionalFormattingType == ConditionalFormattingType.DisplaySetColorAndLabel)
                    userfieldValue.DisplayText += ": " + NO_LABEL_DEFINED_TEXT;
            }
        }

        /// <summary>
        /// Derives DisplayText from Value according to the field type, and ends by HTML-decoding
        /// the result for every type.
        /// </summary>
        public static void SetUFDisplayText(UserfieldValue fieldValue,
            IList<UserFieldOption> optionList)
        {
            var pdsUserfield = fieldValue.PrjDocSettingUserField;
            switch (pdsUserfield.UserField.Type)
            {
                case UserFieldType.ShortText:
                // The contract's names of the text and number fields.
                case UserFieldType.Text:
                case UserFieldType.Number:
                case UserFieldType.Numeric:
                case UserFieldType.Currency:
                case UserFieldType.Calculation:
                case UserFieldType.Coordinate:
                    // Literal backslash-n sequences are removed, and real newlines become the
                    // platform newline.
                    if (string.IsNullOrEmpty(fieldValue.Value))
                        fieldValue.DisplayText = string.Empty;
                    else
                        fieldValue.DisplayText =
                            fieldValue.Value.Replace("\\n", "").Replace("\n", Environment.NewLine);

                    if (pdsUserfield.UserField.Type == UserFieldType.Calculation &&
                        !string.IsNullOrEmpty(fieldValue.DisplayText))
                    {
                        // Calculation settings are fetched only when none are stored yet; the
                        // result is stored on the field settings, so later calls skip the service.
                        if (fieldValue.PrjDocSettingUserField.CalUserField == null)
                            fieldValue.PrjDocSettingUserField.CalUserField =
                                Ioc.Resolve<IUserfieldService>().GetCalculationUserfieldById(
                                    fieldValue.PrjDocSettingUserField.UserFieldBaseId);

                        var calUserfield = fieldValue.PrjDocSettingUserField.CalUserField;

                        // Negative decimal places are clamped to 0 on the stored settings, which
                        // keeps the format strings below valid.
                        if (calUserfield.DecimalPlaces < 0)
                            calUserfield.DecimalPlaces = 0;

                        // ufValue stays 0 when the value is shown as a date; date values skip the
                        // format rules below.
                        double ufValue = 0;
                        if (calUserfield.DisplayAs == CalculationDisplayAs.CalendarDate)
                        {
                            if (string.IsNullOrEmpty(fieldValue.Value))
                                fieldValue.DisplayText = string.Empty;
                            else
                            {
                                // The date format comes from the date field that the calculation
                                // refers to; periods are stripped from the formatted text.
                                var ufFormat = _userfieldService.GetDateUserFieldDisplayFormat(calUserfield
                                    .DateFactorUserfieldId);

                                DateTime date;
                                if (!DateTime.TryParse(fieldValue.Value, out date))
                                    fieldValue.DisplayText = string.Empty;
                                else
                                    fieldValue.DisplayText = date.ToString(ufFormat).Replace(".", "");
                            }
                        }
                        else if (calUserfield.LocationType == CalculationLocationType.TopInput)
                        {
                            // The format becomes "{0:N2}" with a separator or "{0:F2}" without.
                            // With 2 places and a separator, "1234.5" shows as "1,234.50" in the
                            // current culture; Percentage adds " %".
                            double.TryParse(fieldValue.DisplayText, out ufValue);

                            var format = "{0:";
                            if (calUserfield.IsSeparatorUsed)
                                format += "N";
                            else
                                format += "F";

                            format += calUserfield.DecimalPlaces + "}";
                            fieldValue.DisplayText = string.Format(format, ufValue);

                            if (calUserfield.DisplayType == CalculationFieldDisplayType.Percentage)
                                fieldValue.DisplayText = fieldValue.DisplayText + " %";
                        }
                        else if (calUserfield.LocationType == CalculationLocationType.BottomInput ||
                                 calUserfield.LocationType == CalculationLocationType.BottomLabel)
                        {
                            // Bottom positions use the same number format, then prefix "$ " for
                            // Currency or append " %" for Decimal.
                            double.TryParse(fieldValue.DisplayText, out ufValue);

                            var format = "{0:";
                            if (calUserfield.IsSeparatorUsed)
                                format += "N";
                            else
                                format += "F";

                            format += calUserfield.DecimalPlaces + "}";
                            fieldValue.DisplayText = string.Format(format, ufValue);

                            if (calUserfield.DisplayAs == CalculationDisplayAs.Currency)
                                fieldValue.DisplayText = "$ " + fieldValue.DisplayText;
                            else if (calUserfield.DisplayAs == CalculationDisplayAs.Decimal)
                                fieldValue.DisplayText = fieldValue.DisplayText + " %";
                        }

                        // Format rules compare the parsed number, not the text. For any other
                        // location type ufValue is still 0 here and the text is left unformatted.
                        if (calUserfield.DisplayAs != CalculationDisplayAs.CalendarDate &&
                            calUserfield.ConditionalFormattingType != ConditionalFormattingType.None)
                            CheckFormatRule(fieldValue, ufValue, calUserfield.ConditionalFormattingType);
                    }

                    if (pdsUserfield.UserField.Type == UserFieldType.Numeric &&
                        !string.IsNullOrEmpty(fieldValue.DisplayText))
                    {
                        // Numeric and Currency fields share the NumUserField slot, fetched once
                        // and then reused.
                        if (fieldValue.PrjDocSettingUserField.NumUserField == null)
                            fieldValue.PrjDocSettingUserField.NumUserField =
                                Ioc.Resolve<IUserfieldService>().GetNumericUserfieldById(fieldValue
                                    .PrjDocSettingUserField.UserFieldBaseId);

                        var numUserfield = fieldValue.PrjDocSettingUserField.NumUserField;

                        var ufValue = 0d;
                        // DisplayText still holds the raw value with newline handling at this
                        // point.
                        double.TryParse(fieldValue.DisplayText, out ufValue);


                        if (numUserfield.DecimalPlaces < 0)
                            numUserfield.DecimalPlaces = 0;

                        var format = "{0:";
                        if (numUserfield.IsSeparatorUsed)
                            format += "N";
                        else
                            format += "F";

                        format += numUserfield.DecimalPlaces + "}";
                        fieldValue.DisplayText = string.Format(format, ufValue);
                    }

                    if (pdsUserfield.UserField.Type == UserFieldType.Currency)
                    {
                        // Only Currency turns an empty value into "0", so with 2 places it shows
                        // "$ 0.00".
                        if (string.IsNullOrEmpty(fieldValue.DisplayText))
                            fieldValue.DisplayText = "0";

                        if (fieldValue.PrjDocSettingUserField.NumUserField == null)
                            fieldValue.PrjDocSettingUserField.NumUserField =
                                Ioc.Resolve<IUserfieldService>().GetNumericUserfieldById(fieldValue
                                    .PrjDocSettingUserField.UserFieldBaseId);

                        var numUserfield = fieldValue.PrjDocSettingUserField.NumUserField;

                        var ufValue = 0d;
                        double.TryParse(fieldValue.DisplayText, out ufValue);

                        if (numUserfield.DecimalPlaces < 0)
                            numUserfield.DecimalPlaces = 0;

                        var format = "{0:";
                        if (numUserfield.IsSeparatorUsed)
                            format += "N";
                        else
                            format += "F";

                        format += numUserfield.DecimalPlaces + "}";
                        fieldValue.DisplayText = string.Format(format, ufValue);
                        fieldValue.DisplayText = "$ " + fieldValue.DisplayText;
                    }

                    break;

                case UserFieldType.DateTime:
                case UserFieldType.Date:
                    if (string.IsNullOrEmpty(fieldValue.Value))
                        fieldValue.DisplayText = string.Empty;
                    else
                    {
                        // Dates are formatted with the en-US culture, then upper-cased and
                        // stripped of periods, so month names come out the same on every device.
                        var ufFormat = _userfieldService.GetDateUserFieldDisplayFormat(pdsUserfield.UserFieldBaseId);

                        DateTime date;
                        if (!DateTime.TryParse(fieldValue.Value, out date))
                            fieldValue.DisplayText = string.Empty;
                        else
                            fieldValue.DisplayText = date
                                .ToString(ufFormat, new CultureInfo("en-us")).ToUpper().Replace(".", "");
                    }

                    break;

                // Value holds a user code. CodeAndName shows "code:name", None shows only the
                // name, and any other display type keeps the raw code.
                case UserFieldType.User:
                    if (string.IsNullOrEmpty(fieldValue.Value))
                        fieldValue.DisplayText = string.Empty;
                    else
                        fieldValue.DisplayText = fieldValue.Value;
                    // The display type is fetched even when the value is null; the name lookup
                    // only runs for a non-null value.
                    var displayType = _userfieldService.GetContactUserFieldDisplayType(pdsUserfield.UserFieldBaseId);
                    if (fieldValue.Value != null)
                    {
                        var prjUser = ComDocumentManager.GetUserNameByUserCode(fieldValue.Value);
                        if (displayType == ContactDisplayType.None)
                            fieldValue.DisplayText = prjUser;
                        else if (displayType == ContactDisplayType.CodeAndName)
                            fieldValue.DisplayText = fieldValue.Value + ":" + prjUser;
                    }

                    break;

                case UserFieldType.Contact:
                    // Contact fields show TextValue in None mode and UFValue otherwise.
                    if (_userfieldService.GetContactUserFieldDisplayType(pdsUserfield.UserFieldBaseId) ==
                        ContactDisplayType.None)
                        fieldValue.DisplayText = fieldValue.TextValue;
                    else
                        fieldValue.DisplayText = fieldValue.UFValue;
                    break;

                case UserFieldType.Signature:
                    // Only the text after the first ':' is shown, so "id:Name" gives "Name";
                    // without a ':' IndexOf returns -1 and the whole value is shown.
                    fieldValue.DisplayText = string.IsNullOrEmpty(fieldValue.Value)
                        ? string.Empty
                        : fieldValue.Value.Substring(fieldValue.Value.IndexOf(':') + 1);
                    break;

                case UserFieldType.CheckBoxList:
                    fieldValue.DisplayText = fieldValue.TextValue;
                    break;

                case UserFieldType.CheckBox:
                    fieldValue.DisplayText = fieldValue.TextValue;
                    break;

                default:
                    // The remaining types use the option list. A null list leaves DisplayText and
                    // FieldOptions as they were, and the stored FieldOptions are what
                    // ValidateUserField later reads for cascading checks.
                    if (optionList != null)
                    {
                        fieldValue.FieldOptions = optionList;

                        if (pdsUserfield.UserField.Type == UserFieldType.Option ||
                            pdsUserfield.UserField.Type == UserFieldType.Select ||
                            pdsUserfield.UserField.Type == UserFieldType.LongText ||
                            pdsUserfield.UserField.Type == UserFieldType.OptionByCode)
                        {
                            if (string.IsNullOrEmpty(fieldValue.Value))
                                fieldValue.DisplayText = string.Empty;
                            else
                            {
                                // Codes are matched without regard to case, and an unknown code
                                // shows as empty. The codes must be unique, since SingleOrDefault
                                // throws on two matches.
                                var option = optionList.SingleOrDefault(x =>
                                    x.Code.ToLower() == fieldValue.Value.ToLower());
                                fieldValue.DisplayText = option != null ? option.DisplayText : string.Empty;
                            }
                        }

                        else if (pdsUserfield.UserField.Type == UserFieldType.RadioButton)
                        {
                            if (string.IsNullOrEmpty(fieldValue.Value))
                                fieldValue.DisplayText = string.Empty;
                            else
                            {
                                var option =
                                    optionList.SingleOrDefault(x => x.Code.ToLower() == fieldValue.Value.ToLower());
                                fieldValue.DisplayText = option != null ? option.DisplayText : string.Empty;
                            }
                        }

                        else if (pdsUserfield.UserField.Type == UserFieldType.Cascading)
                        {
                            // Only leaves are shown: options with no child among the loaded ones,
                            // taken level by level and sorted by DisplayText. For "/A/B,/C", A is
                            // skipped because B is its child, so C's text comes from level 0 and
                            // then B's from level 1.
                            var loadOptions =
                                GetSelectedUFOptions(optionList, fieldValue.Value);
                            if (loadOptions.Count > 0)
                            {
                                var casDisplayTextList = new List<string>();

                                for (var i = 0; i < loadOptions.Select(x => x.Level).Max() + 1; i++)
                                {
                                    var casDisplayText = loadOptions.Where(x => x.Level == i).OrderBy(x => x.DisplayText)
                                        .ToList()
                                        .Where(x => !loadOptions.Any(y => y.ParentId == x.Id)).Select(m =>
                                            m.GetCasDisplayText().GetDecodeHTMLString()).Distinct().ToList();

                                    if (casDisplayText.Any())
                                        casDisplayTextList.AddRange(casDisplayText);
                                }

                                fieldValue.DisplayText = casDisplayTextList.Any()
                                    ? string.Join(',', casDisplayTextList)
                                    : string.Empty;
                            }
                        }
                        else if (pdsUserfield.UserField.Type == UserFieldType.WorkFlow)
                        {
                            if (string.IsNullOrEmpty(fieldValue.Value))
                                fieldValue.DisplayText = string.Empty;
                            else
                            {
                                // Unknown codes leave empty slots. "a,x,b" with x unknown gives
                                // "A,,B", while TrimEnd removes only the trailing comma, so "a,x"
                                // gives "A".
                                var selecteds = fieldValue.Value.Split(',');
                                fieldValue.DisplayText = string.Empty;

                                foreach (var value in selecteds)
                                {
                                    var option = optionList.SingleOrDefault(x =>
                                        x.Code != null && x.Code.ToLower() == value.ToLower());
                                    var textValue = option != null ? option.DisplayText : string.Empty;
                                    fieldValue.DisplayText += string.Format("{0},", textValue);
                                }

                                fieldValue.DisplayText = fieldValue.DisplayText.TrimEnd(',');
                            }
                        }

                        else if (pdsUserfield.UserField.Type == UserFieldType.UserSignature)
                        {
                            // Only a non-zero signature id shows the fixed "Signature Added" text.
                            fieldValue.DisplayText = fieldValue.UserSignatureId == null || fieldValue.UserSignatureId == 0
                                ? string.Empty
                                : "Signature Added";
                        }
                    }
                    break;
            }

            // The decode runs for every type, so cascading text, which is already decoded per
            // option, is decoded a second time.
            fieldValue.DisplayText = fieldValue.DisplayText.GetDecodeHTMLString();
        }

        /// <summary>
        /// Joins the chosen options into one comma-separated value and assigns it through a saver.
        /// Cascading fields store the option paths, and other types store the codes, so codes "a"
        /// and "b" become "a,b". A null field or null settings does nothing, while options itself
        /// is read without a null check.
        /// </summary>
        public static void UFValueSave(UserfieldValue fieldValue, IList<UserFieldOption> options)
        {
            if (fieldValue == null || fieldValue.PrjDocSettingUserField == null)
                return;
            if (fieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Cascading)
            {
                var value = string.Join(",", options.Select(x => x.Path).ToArray());
                UserfieldValueSaverFactory.Create(fieldValue, value).TryAssignValue();
            }

            else if (fieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.WorkFlow ||
                     fieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.LongText ||
                     fieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.RadioButton ||
                     fieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Option)
            {
                string value = string.Join(",", options.Select(x => x.Code).ToArray()),
                    codes = string.Join(",", options.Select(x => x.DisplayText).ToArray());

                UserfieldValueSaverFactory.Create(fieldValue, value).TryAssignValue();
            }
            else
            {
                string value = string.Join(",", options.Select(x => x.Code).ToArray()),
                    codes = string.Join(",", options.Select(x => x.DisplayText).ToArray());

                UserfieldValueSaverFactory.Create(fieldValue, value).TryAssignValue();
            }
        }
    }
}
