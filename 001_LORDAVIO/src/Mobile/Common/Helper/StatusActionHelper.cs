/*
 * Works out which workflow status actions a mobile user may see for a document, and maps theme
 * colors, status-category colors and pin icons to one another. GetStatusActions picks the starting
 * status: a draft status for a new document, or the current status otherwise. It fetches that
 * status's actions from the resolved IDocumentSettingService and applies author-based visibility.
 * It then passes the list to CheckStatusActionCriterion, which tests each action's user-field
 * criterion string against the document's field values. GetCategoryColor turns the document's
 * status category and due dates into a hex color, and by default passes it to
 * CategoryColorToIconPath to get a pin image name; the text-color helpers choose black or white
 * foreground to contrast with a theme, hex color or pin icon. No state is kept between calls, but
 * GetStatusActions changes the fetched action objects and CheckStatusActionCriterion adds ids to
 * the caller's prjUFIds list.
 */
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;

namespace LORDAVIO.Mobile.Common.Helper
{
    /// <summary>
    /// Stateless helpers; the status-action methods change the objects they are given, while the
    /// color methods only look values up.
    /// </summary>
    public static class StatusActionHelper
    {
        /// <summary>
        /// Returns every action the service gives for the document's starting status and workflow,
        /// with IsViewable already combined from security settings and field criteria; hidden
        /// actions stay in the list with IsViewable set to false.
        /// </summary>
        public static IList<StatusAction> GetStatusActions(CxDocument document, int prjUserId, List<int> prjUFIds)
        {
            // Stays 0 when a new document's settings have no suitable draft status, and 0 is then
            // passed to the service as the status id.
            var lastStatusId = 0;

            if (document.IsNewDocument)
            {
                // Takes the first matching entry in list order, so reordering
                // PrjDocSettingDocStatusList can change the starting status of new documents.
                var lastDraftStatus = document.PrjDocSetting.PrjDocSettingDocStatusList.FirstOrDefault(x => x.DocumentStatus.IsDraft && !x.DocumentStatus.IsQuickCancel && !x.DocumentStatus.IsForApproval);
                if (lastDraftStatus != null)
                {
                    lastStatusId = lastDraftStatus.Id;
                }
            }
            else
            {
                lastStatusId = document.PrjDocSettingDocStatusId;
            }

            // The service lookup is keyed by status and user; the workflow is narrowed on the next
            // line, and ToList makes a List so that ForEach below can be used.
            var statusActions = Ioc.Resolve<IDocumentSettingService>().GetStatusActions(lastStatusId, prjUserId);
            statusActions = statusActions.Where(x => x.FormWorkflowId == document.FormWorkflowId).ToList();
            foreach (var sa in statusActions)
            {
                // Actions without a security object keep their own IsViewable, both here and in
                // the copy below.
                if (sa.statusActionSecurity != null)
                {
                    // Viewable if already viewable, or if author viewing is allowed and the
                    // current user is the author; in either case, when CanViewNotAuthor is set the
                    // author is refused. Example: IsViewable false, CanViewAuthor true, author
                    // true, CanViewNotAuthor false gives true. This writes back into the security
                    // object itself.
                    sa.statusActionSecurity.IsViewable = (sa.statusActionSecurity.IsViewable
                        || (sa.statusActionSecurity.CanViewAuthor
                        && document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode)))
                        && (!sa.statusActionSecurity.CanViewNotAuthor || !document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode));
                }
            }
            // Copies the security result onto the action so that the criterion check below can AND
            // its own outcome into the same flag.
            statusActions.ForEach(x => x.IsViewable = x.statusActionSecurity?.IsViewable ?? x.IsViewable);
            // Must run after the security step, because it only ever narrows IsViewable further.
            statusActions = CheckStatusActionCriterion(document, statusActions, prjUFIds);

            return statusActions;
        }

        /// <summary>
        /// Parses each action's UFCriterion into tab-separated clauses of code, operator, value and
        /// an optional AND/OR separator, joined by semicolons, and evaluates them against the
        /// document's user-field values. Every action is returned; failing actions only get
        /// IsViewable cleared. Ids of the field settings it looks at are added to prjUFIds.
        /// </summary>
        private static List<StatusAction> CheckStatusActionCriterion(CxDocument document, IList<StatusAction> statusActionList, List<int> prjUFIds)
        {
            var filteredActionList = new List<StatusAction>();

            // A null document yields an empty list rather than the unfiltered input.
            if (document == null)
            {
                return filteredActionList;
            }

            var conditionMet = true;
            var result = true;
            foreach (var statusAction in statusActionList)
            {
                // Each action starts as passing; an empty or null criterion leaves it passing.
                conditionMet = true;
                if (!string.IsNullOrEmpty(statusAction.UFCriterion))
                {
                    foreach (var ufPair in statusAction.UFCriterion.Split(";").ToList())
                    {
                        result = true;
                        var ufCriterionSet = ufPair.Split("\t").ToList();
                        // A clause with fewer than three parts stops evaluation of this action's
                        // remaining clauses, keeping whatever conditionMet held so far.
                        if (ufCriterionSet.Count < 3)
                        {
                            break;
                        }

                        var ufCode = ufCriterionSet[0];
                        var operatorType = ufCriterionSet[1];
                        var value = ufCriterionSet[2];
                        // The separator belongs to this clause and decides how its result
                        // combines; any text other than OR, in any case, acts as AND.
                        var separator = ufCriterionSet.Count == 4 ? ufCriterionSet[3].ToUpper() : "AND";

                        // A clause naming a field that is missing from the document's settings, or
                        // disabled on mobile, is skipped and has no effect.
                        if (document.PrjDocSetting.PrjDocSettingUserFieldList.Any(x => x.UserField.Code == ufCode && !x.IsDisabledOnMobile))
                        {
                            var docSettingUF = document.PrjDocSetting.PrjDocSettingUserFieldList.FirstOrDefault(x => x.UserField.Code == ufCode && !x.IsDisabledOnMobile);

                            if (docSettingUF == null)
                            {
                                conditionMet = false;
                                continue;
                            }

                            // Records each field setting id that is consulted, without duplicates,
                            // in the caller's list.
                            if (!prjUFIds.Contains(docSettingUF.Id))
                            {
                                prjUFIds.Add(docSettingUF.Id);
                            }

                            var ufValue = document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserFieldId == docSettingUF.Id);
                            // A missing or empty document value fails the whole action and moves
                            // on to the next clause, bypassing the OR handling below.
                            if (ufValue == null || string.IsNullOrEmpty(ufValue.Value))
                            {
                                conditionMet = false;
                                continue;
                            }

                            // Option-based fields are compared as sets of option ids; other fields
                            // fall through to the string and number branches.
                            if (ufValue.IsSelectableUserField())
                            {
                                // The clause value is a comma-separated list of codes, matched
                                // case-insensitively; listed codes that match no option are
                                // dropped silently.
                                var values = value.ToUpper().Split(",").ToList();
                                List<UserFieldOption> compareOptions;
                                // Document-type and quote-template options are matched by Path,
                                // all others by Code.
                                if (ufValue.PrjDocSettingUserField.UserField.Type == UserFieldType.DocumentType || ufValue.PrjDocSettingUserField.UserField.Type == UserFieldType.QuoteTemplate)
                                {
                                    compareOptions = ufValue.FieldOptions.Where(x => values.Contains(x.Path.ToUpper())).ToList();
                                }
                                else
                                {
                                    compareOptions = ufValue.FieldOptions.Where(x => values.Contains(x.Code.ToUpper())).ToList();
                                }

                                // Ids of the options currently selected in the document.
                                var ufValuesIds = ufValue.UserfieldOptionValues.Select(x => x.UserfieldOptionId);
                                // Contains passes only when every listed option is selected;
                                // NotContains passes only when none are. An operator this block
                                // does not handle leaves result true.
                                if (operatorType == OperatorType.Contains.ToString())
                                {
                                    if (compareOptions.Any(x => !ufValuesIds.Contains(x.Id)))
                                    {
                                        result = false;
                                    }
                                }
                                else if (operatorType == OperatorType.NotContains.ToString())
                                {
                                    if (compareOptions.Any(x => ufValuesIds.Contains(x.Id)))
                                    {
                                        result = false;
                                    }
                                }
                                else if (operatorType == OperatorType.Equal.ToString() ||
                                            operatorType == OperatorType.NotEqual.ToString())
                                {
                                    // Computes "differs": true when some listed option is not
                                    // selected, or when no selected option is listed. Equal takes
                                    // the negation, so listed A,B with selected A,B,C passes
                                    // Equal, because extra selections are not checked.
                                    result = compareOptions.Any(x => !ufValuesIds.Any(y => y == x.Id)) ||
                                                                         !ufValuesIds.Any(y => compareOptions.Any(x => x.Id == y));
                                    if (operatorType == OperatorType.Equal.ToString())
                                    {
                                        result = !result;
                                    }
                                }
                            }
                            else if (operatorType == OperatorType.Equal.ToString())
                            {
                                // Plain string comparison is exact and case-sensitive.
                                if (ufValue.Value != value)
                                {
                                    result = false;
                                }
                            }
                            else if (operatorType == OperatorType.NotEqual.ToString())
                            {
                                if (ufValue.Value == value)
                                {
                                    result = false;
                                }
                            }
                            else if (operatorType == OperatorType.Contains.ToString())
                            {
                                // Substring test on the raw value, also case-sensitive.
                                if (!ufValue.Value.Contains(value))
                                {
                                    result = false;
                                }
                            }
                            else if (operatorType == OperatorType.NotContains.ToString())
                            {
                                if (ufValue.Value.Contains(value))
                                {
                                    result = false;
                                }
                            }
                            else if (operatorType == OperatorType.LEq.ToString() || operatorType == OperatorType.Less.ToString() || operatorType == OperatorType.GtEq.ToString() || operatorType == OperatorType.Greater.ToString())
                            {
                                // A value that fails to parse becomes 0, so text "abc" compared
                                // with Less against "5" passes, since 0 < 5. Example: LEq 10 with
                                // document value 12 fails because 12 > 10.
                                float.TryParse(value, out var ufSettingValue);
                                float.TryParse(ufValue.Value, out var ufDocumentValue);
                                if (operatorType == OperatorType.LEq.ToString() && ufDocumentValue > ufSettingValue)
                                {
                                    result = false;
                                }
                                if (operatorType == OperatorType.Less.ToString() && ufDocumentValue >= ufSettingValue)
                                {
                                    result = false;
                                }
                                if (operatorType == OperatorType.GtEq.ToString() && ufDocumentValue < ufSettingValue)
                                {
                                    result = false;
                                }
                                if (operatorType == OperatorType.Greater.ToString() && ufDocumentValue <= ufSettingValue)
                                {
                                    result = false;
                                }
                            }

                            // An OR clause that passes makes the action pass and skips the rest,
                            // even if an earlier AND clause had failed; an OR clause that fails is
                            // ignored and the next clause decides.
                            if (separator == "OR")
                            {
                                if (!result)
                                {
                                    continue;
                                }

                                conditionMet = result;
                                break;
                            }

                            // AND clauses accumulate, so one failing AND clause fails the action
                            // unless a later passing OR clause overrides it.
                            conditionMet = result && conditionMet;
                        }
                    }
                }

                // Can only hide an action; it never makes a hidden one visible.
                statusAction.IsViewable = statusAction.IsViewable && conditionMet;
                filteredActionList.Add(statusAction);
            }

            return filteredActionList;
        }

        /// <summary>
        /// Background hex color for a theme; dark variants share the base color, and unlisted
        /// themes fall back to the green value set first.
        /// </summary>
        public static string GetHexCodeByThemeType(StyleThemeType colorType)
        {
            var color = "#7ac943";
            switch (colorType)
            {
                case StyleThemeType.Blue:
                case StyleThemeType.DarkBlue:
                    color = "#0067b1";
                    break;
                case StyleThemeType.Gray:
                    color = "#666666";
                    break;
                case StyleThemeType.Red:
                case StyleThemeType.DarkRed:
                    color = "#e51300";
                    break;
                case StyleThemeType.Orange:
                case StyleThemeType.DarkOrange:
                    color = "#ff931e";
                    break;
                case StyleThemeType.Green:
                case StyleThemeType.DarkGreen:
                    color = "#7ac943";
                    break;
                case StyleThemeType.Black:
                    color = "#000000";
                    break;
                case StyleThemeType.Crimson:
                    color = "#880015";
                    break;
                case StyleThemeType.Yellow:
                    color = "#fff200";
                    break;
                case StyleThemeType.Loden:
                    color = "#3f7522";
                    break;
                case StyleThemeType.Turquoise:
                case StyleThemeType.DarkTurq:
                    color = "#4cb3fe";
                    break;
                case StyleThemeType.Purple:
                    color = "#a349a4";
                    break;
                case StyleThemeType.White:
                    color = "#ffffff";
                    break;
                case StyleThemeType.Gray3:
                    color = "#c3c3c3";
                    break;
                case StyleThemeType.Brown:
                    color = "#b97a57";
                    break;
                case StyleThemeType.Pink:
                    color = "#ffaec9";
                    break;
                case StyleThemeType.Gold:
                    color = "#ffc90e";
                    break;
                case StyleThemeType.Beige:
                    color = "#efe4b0";
                    break;
                case StyleThemeType.Azure:
                    color = "#99d9ea";
                    break;
                case StyleThemeType.Pewter:
                    color = "#7092be";
                    break;
                case StyleThemeType.Lavender:
                    color = "#c8bfe7";
                    break;
                default:
                    break;
            }

            return color;
        }

        /// <summary>
        /// Foreground color that contrasts with GetHexCodeByThemeType's background: white on dark
        /// themes, black on light ones, and black for unlisted themes.
        /// </summary>
        public static string GetTextHexCodeByThemeType(StyleThemeType colorType)
        {
            var color = "#000000";
            switch (colorType)
            {
                case StyleThemeType.Green:
                case StyleThemeType.Red:
                case StyleThemeType.Blue:
                case StyleThemeType.Orange:
                case StyleThemeType.DarkBlue:
                case StyleThemeType.DarkGreen:
                case StyleThemeType.DarkOrange:
                case StyleThemeType.DarkRed:
                case StyleThemeType.Gray:
                case StyleThemeType.Black:
                case StyleThemeType.Purple:
                case StyleThemeType.Loden:
                case StyleThemeType.Crimson:
                case StyleThemeType.Turquoise:
                case StyleThemeType.DarkTurq:
                case StyleThemeType.Pink:
                    color = "#ffffff";
                    break;
                case StyleThemeType.Yellow:
                case StyleThemeType.Gold:
                case StyleThemeType.Brown:
                case StyleThemeType.Gray3:
                case StyleThemeType.White:
                case StyleThemeType.Pewter:
                case StyleThemeType.Beige:
                case StyleThemeType.Azure:
                case StyleThemeType.Lavender:
                    color = "#000000";
                    break;
                default:
                    break;
            }

            return color;
        }

        /// <summary>
        /// Same contrast rule keyed by hex string instead of theme, matched case-insensitively; the
        /// listed hexes are the light theme colors, and any other string, including unknown ones,
        /// gets white. A null color throws on ToLower.
        /// </summary>
        public static string GetTextColor(string color)
        {
            var textColor = "#ffffff";

            switch (color.ToLower())
            {
                case "#fff200":
                case "#ffffff":
                case "#c3c3c3":
                case "#ffc90e":
                case "#b97a57":
                case "#efe4b0":
                case "#99d9ea":
                case "#7092be":
                case "#c8bfe7":
                    textColor = "#000000";
                    break;
                default:
                    textColor = "#ffffff";
                    break;
            }

            return textColor;
        }

        /// <summary>
        /// Picks a status-category color for the document, adjusted for due or late state, and
        /// returns either the hex or, by default, the pin image name from CategoryColorToIconPath.
        /// </summary>
        public static string GetCategoryColor(CxDocument document, DocumentStatusGroup category, bool isIconPath = true)
        {
            // This fallback hex has no entry in CategoryColorToIconPath, so as an icon it becomes
            // pin_noCategory.png.
            var color = "#333333";
            if (document.PrjDocSettingDocStatus == null || document.PrjDocSettingDocStatus.DocumentStatus == null)
            {
                if (!isIconPath)
                {
                    return color;
                }

                return CategoryColorToIconPath(color);
            }

            // When the caller gives no category and the status has no group, a built-in category
            // is made from the status flags, checked in the order shown; a status with none of
            // these flags leaves category null.
            if (category == null && document.PrjDocSettingDocStatus.DocumentStatus.DocumentStatusGroupId == 0)
            {
                var status = document.PrjDocSettingDocStatus.DocumentStatus;
                if (status.Draft)
                {
                    category = new DocumentStatusGroup { Color = "#c3c3c3", CategoryType = CategoryType.Draft };
                }
                else if (status.ForApproval)
                {
                    category = new DocumentStatusGroup { Color = "#4cd3fe", CategoryType = CategoryType.ForApproval };
                }
                else if (status.IsOpen)
                {
                    category = new DocumentStatusGroup { Color = "#0067b1", CategoryType = CategoryType.Open, LateColor = "#e51300", DueInDayColor = "#ff931e", DueInDays = 7 };
                }
                else if (status.IsGoodClose)
                {
                    category = new DocumentStatusGroup { Color = "#7ac943", CategoryType = CategoryType.GoodClose, LateColor = "#3f7522" };
                }
                else if (status.IsBadClose || status.IsCancelled)
                {
                    category = new DocumentStatusGroup { Color = "#666666", CategoryType = CategoryType.BadClose };
                }
            }

            // A null category can still reach here when the status has a group id but no category
            // was passed.
            if (category == null)
            {
                if (!isIconPath)
                {
                    return color;
                }

                return CategoryColorToIconPath(color);
            }

            var numberOfLateDays = 0;

            DateTime? documentLastClosedDate = document.LastClosedDate;
            DateTime? documentDueDate = document.DueDate;

            // Lateness is only counted for open, not closed statuses with a set due date;
            // otherwise it stays 0.
            if (!document.PrjDocSettingDocStatus.DocumentStatus.IsClose && document.PrjDocSettingDocStatus.DocumentStatus.IsOpen && document.DueDate > DateTime.MinValue)
            {
                var currentDateTime = DateTime.Now.ToUniversalTime();
                var daysDifferent = currentDateTime.Subtract(document.DueDate);
                // TimeSpan.Days truncates toward zero, so 30 hours overdue gives 1, while 20 hours
                // overdue or 20 hours before due gives 0.
                numberOfLateDays = daysDifferent.Days;
            }

            switch (category.CategoryType)
            {
                case CategoryType.Open:
                    // Positive means overdue. With DueInDays 7: due 10 days ahead gives -10, which
                    // is below -7, so the normal color; due 3 days ahead gives -3, so
                    // DueInDayColor; a count of 0, including when none was computed, also gives
                    // DueInDayColor.
                    if (numberOfLateDays > 0)
                    {
                        color = category.LateColor;
                    }
                    else if (numberOfLateDays < -category.DueInDays)
                    {
                        color = category.Color;
                    }
                    else
                    {
                        color = category.DueInDayColor;
                    }

                    break;
                case CategoryType.GoodClose:
                    // Closed on or before the due date keeps the normal color, later uses
                    // LateColor; if either date is missing the normal color is used.
                    if (documentLastClosedDate != null && documentDueDate != null)
                    {
                        if (documentLastClosedDate.Value <= documentDueDate.Value)
                        {
                            color = category.Color;
                        }
                        else
                        {
                            color = category.LateColor;
                        }
                    }
                    else
                    {
                        color = category.Color;
                    }

                    break;
                case CategoryType.Draft:
                case CategoryType.ForApproval:
                case CategoryType.BadClose:
                    color = category.Color;
                    break;
                default:
                    color = category.Color;
                    break;
            }

            if (!isIconPath)
            {
                return color;
            }

            return CategoryColorToIconPath(color);
        }

        /// <summary>
        /// Maps a hex color, case-insensitively, to a pin image file name; any unlisted color, such
        /// as the #333333 fallback, gives pin_noCategory.png. A null color throws on ToLower.
        /// </summary>
        public static string CategoryColorToIconPath(string color)
        {
            var path = "pin_noCategory";
            switch (color.ToLower())
            {
                case "#0067b1":
                    path = "pin_main";
                    break;
                case "#666666":
                    path = "pin_secondary";
                    break;
                case "#e51300":
                    path = "pin_warning";
                    break;
                case "#ff931e":
                    path = "pin_orange";
                    break;
                case "#7ac943":
                    path = "pin_green";
                    break;
                case "#000000":
                    path = "pin_black";
                    break;
                case "#880015":
                    path = "pin_crimson";
                    break;
                case "#fff200":
                    path = "pin_yellow";
                    break;
                case "#3f7522":
                    path = "pin_loden";
                    break;
                case "#4cb3fe":
                    path = "pin_turq";
                    break;
                case "#a349a4":
                    path = "pin_purple";
                    break;
                case "#ffffff":
                    path = "pin_white";
                    break;
                case "#c3c3c3":
                    path = "pin_grey";
                    break;
                case "#b97a57":
                    path = "pin_brown";
                    break;
                case "#ffaec9":
                    path = "pin_pink";
                    break;
                case "#ffc90e":
                    path = "pin_gold";
                    break;
                case "#efe4b0":
                    path = "pin_beige";
                    break;
                case "#99d9ea":
                    path = "pin_azure";
                    break;
                case "#7092be":
                    path = "pin_pewter";
                    break;
                case "#c8bfe7":
                    path = "pin_lavender";
                    break;
                default:
                    path = "pin_noCategory";
                    break;
            }

            // Every result carries the .png suffix, matching the names GetTextColorByIcon expects.
            return path + ".png";
        }

        /// <summary>
        /// Foreground color for text drawn on a pin image, keyed by exact file name and
        /// case-sensitive: white on dark pins, including pin_noCategory.png, black on light pins,
        /// and black for any name not listed.
        /// </summary>
        public static string GetTextColorByIcon(string iconPath)
        {
            var textColor = "#000000";
            switch (iconPath)
            {
                case "pin_main.png":
                case "pin_blue.png":
                case "pin_turq.png":
                case "pin_pink.png":
                case "pin_secondary.png":
                case "pin_warning.png":
                case "pin_crimson.png":
                case "pin_red.png":
                case "pin_orange.png":
                case "pin_purple.png":
                case "pin_green.png":
                case "pin_black.png":
                case "pin_loden.png":
                case "pin_noCategory.png":
                    textColor = "#ffffff";
                    break;
                case "pin_grey.png":
                case "pin_gold.png":
                case "pin_yellow.png":
                case "pin_pewter.png":
                case "pin_brown.png":
                case "pin_white.png":
                case "pin_beige.png":
                case "pin_azure.png":
                case "pin_lavender.png":
                    textColor = "#000000";
                    break;
            }

            return textColor;
        }
    }
}
