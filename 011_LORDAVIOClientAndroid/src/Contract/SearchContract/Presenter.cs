/*
 * Loads a saved search favourite into the search panel's filters and writes the user's filter
 * edits back into that favourite. InitData clears the filter list held in FilterHelper.Current and
 * stores a reset copy of the favourite. LoadData then rebuilds the filters on a background task,
 * applies the stored favourite's criteria through UpdateFilterListValues, and passes the filters
 * to the view grouped by type. The add and clear methods keep favourite.Criterions in step with
 * the filters, matching the two by PrjDocSettingUserField id. InitData has to run before LoadData,
 * because the later methods read the moduleItem and favourite fields it sets.
 */
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.Folders;
using LORDAVIO.IOS.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LORDAVIO.Client.Android.Contract.SearchContract
{
    /// <summary>
    /// Only the view, module item and current favourite are kept on the instance; every filter
    /// value lives in FilterHelper.Current.
    /// </summary>
    public class Presenter : IBasePresenter
    {
        protected IView view;
        protected ModuleItem moduleItem;
        protected Favourite favourite;

        protected DocListManager docListManager = new DocListManager();
        protected IUserfieldService userfieldService;
        protected IPrjUserService prjUserService;

        /// <summary>
        /// The presenter registers itself with the view before the services are resolved from Ioc.
        /// </summary>
        public Presenter(IView view)
        {
            this.view = view;
            this.view.SetPresenter(this);
            this.userfieldService = Ioc.Resolve<IUserfieldService>();
            this.prjUserService = Ioc.Resolve<IPrjUserService>();
        }

        public virtual Favourite InitData(Favourite favourite, ModuleItem moduleItem)
        {
            /* Because search panel is reused for each document settings.
               On save filter action -> search panel filter values are reseted.
               So, clear old filter values if exist */
            if (FilterHelper.Current.Filters.Any())
            {
                FilterHelper.Current.Filters.Clear();
            }

            this.moduleItem = moduleItem;
            // The reset favourite is both stored and returned, so the caller and this presenter's
            // later calls work on the same object.
            this.favourite = ComFilterManager.ResetFavourite(favourite);
            return this.favourite;
        }

        // update filter item UIelements
        public virtual async void LoadData(Favourite favourite)
        {
            // A null favourite returns before StartLoading, so the loading indicator is never
            // shown. The method is async void, so callers cannot await it or catch its exceptions.
            if (favourite == null) return;
            view.StartLoading();

            // All filter building, including view.SetData, runs inside Task.Run; UpdateUI and
            // StopLoading run only after that work finishes.
            await Task.Run(() =>
            {
                // Detail filters are added before userfield filters, so the lookups by userfield
                // id below can find either kind.
                docListManager.AddDetailsFilter(favourite.PrjDocSettingId, FilterHelper.Current.Filters, this.moduleItem);

                var userfields = userfieldService.GetUserfields(favourite.PrjDocSettingId, false);
                if (userfields.Any())
                {
                    ComFilterManager.AddUserfieldsFilters(favourite.PrjDocSettingId, FilterHelper.Current.Filters, userfields, true);
                }

                // For contact criteria, Value holds a user code. Each user found for those codes
                // gives its matching filter the global user's display name, or the user's
                // description when there is no global user.
                var contactCriterious = favourite.Criterions.Where(x => x.FilterType == FilterType.Contact);
                if (contactCriterious.Any())
                {
                    var contactCodes = contactCriterious.Select(x => x.Value).ToArray();
                    var prjUsers = this.prjUserService.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, contactCodes);
                    prjUsers.ForEach(u =>
                    {
                        var criteriou = contactCriterious.FirstOrDefault(x => x.Value == u.PrjUserCode);
                        var documentField = FilterHelper.Current.Filters.FirstOrDefault(x => x.DocumentField.PrjDocSettingUserField.Id == criteriou.PrjDocSettingUfId);
                        if (documentField != null)
                        {
                            documentField.DocumentField.DisplayText = u.GlobalUser == null ? u.Description : u.GlobalUser.DisplayName;
                        }
                    });
                }

                // This runs after the contact names above are set. For filters whose FilterType is
                // Contact, it overwrites that display text with the criterion's saved DisplayText.
                UpdateFilterListValues();

                // GroupBy keeps the order in which each FilterType first appears, so the view gets
                // one group per type in filter-list order.
                var items = FilterHelper.Current
                                        .Filters
                                        .GroupBy(x => x.FilterType).ToList();

                view?.SetData(items);
            });

            view?.UpdateUI();
            view?.StopLoading();
        }

        // Change filter item values depend on favourite filter values
        public virtual void UpdateFilterListValues()
        {
            // Each criterion is matched to a filter by userfield id. Criteria with no matching
            // filter are skipped without any change.
            if (favourite.Criterions == null) return;
            string userFieldSaverValue = String.Empty;
            UserfieldValueSaverBase userfieldSaver = null;

            foreach (var criterion in favourite.Criterions)
            {
                var filterValue = FilterHelper.Current.Filters.FirstOrDefault(x => x.DocumentField.PrjDocSettingUserField.Id == criterion.PrjDocSettingUfId);
                if (filterValue == null) continue;

                switch (filterValue.FilterType)
                {
                    case FilterType.InboxFatherDoc:
                        {
                            // The directory option is matched by Code. The saver receives the
                            // criterion value, with null turned into an empty string. A value with
                            // no matching option leaves the display text empty.
                            var selectedDirectory = filterValue.DocumentField.FieldOptions.FirstOrDefault(x => x.Code == criterion.Value);
                            filterValue.DocumentField.Id = criterion.Id;

                            userFieldSaverValue = criterion.Value == null ? String.Empty : criterion.Value;
                            userfieldSaver = UserfieldValueSaverFactory.Create(filterValue.DocumentField, userFieldSaverValue);
                            userfieldSaver.TryAssignValue();

                            filterValue.DocumentField.DisplayText = selectedDirectory == null ? String.Empty : selectedDirectory.DisplayText;
                            break;
                        }
                    case FilterType.Contact:
                        // Contact-type filters copy UFValue and DisplayText straight from the
                        // saved criterion instead of looking them up.
                        filterValue.DocumentField.Id = criterion.Id;

                        userFieldSaverValue = criterion.Value == null ? String.Empty : criterion.Value;
                        userfieldSaver = UserfieldValueSaverFactory.Create(filterValue.DocumentField, userFieldSaverValue);
                        userfieldSaver.TryAssignValue();

                        filterValue.DocumentField.UFValue = criterion.Value;
                        filterValue.DocumentField.DisplayText = criterion.DisplayText;
                        break;
                    case FilterType.Userfield:
                    case FilterType.Company:

                        // Userfield and Company filters branch on the userfield's own type. A
                        // Boolean field is left unchanged, and the saver is not called for it.
                        switch (filterValue.DocumentField.PrjDocSettingUserField.UserField.Type)
                        {
                            case UserFieldType.Boolean:
                                break;
                            case UserFieldType.Code:
                                // Code options are matched by Path, not by Code as in the Select
                                // case.
                                var fieldOption = filterValue.DocumentField.FieldOptions.FirstOrDefault(x => x.Path == criterion.Value);
                                // Line breaks in the option's full description become slashes and
                                // then newlines, so "A<br/>B/C" shows as three lines; a saved path
                                // that matches no option shows empty text.
                                filterValue.DocumentField.DisplayText = fieldOption == null ? String.Empty : string.Join(Environment.NewLine, fieldOption.FullDescription.Replace("<br/>", "/").Split('/'));
                                break;
                            case UserFieldType.Contact:
                            case UserFieldType.Company:
                            case UserFieldType.MemberAddressbook:
                                filterValue.DocumentField.Id = criterion.Id;

                                userFieldSaverValue = criterion.Value == null ? String.Empty : criterion.Value;
                                userfieldSaver = UserfieldValueSaverFactory.Create(filterValue.DocumentField, userFieldSaverValue);
                                userfieldSaver.TryAssignValue();

                                // After the saver has run, an empty value makes `continue` move to
                                // the next criterion, so the display text keeps its earlier value.
                                if (String.IsNullOrEmpty(criterion.Value)) continue;
                                // With id -4, the value is a comma-separated list of folder ids.
                                // Each id is parsed with int.Parse and looked up, so a piece that
                                // is not a number throws FormatException. For example, "12,7"
                                // makes two GetFolder calls and gives "<desc of 12>,<desc of 7>",
                                // with a folder's Name used when its Description is null.
                                if (filterValue.DocumentField.PrjDocSettingUserFieldId == -4)
                                {
                                    // List num of folders
                                    var folderIds = criterion.Value.Split(',').ToList();
                                    var displayTexts = new List<string>();
                                    folderIds.ForEach(x =>
                                    {
                                        var folder = Ioc.Resolve<IFolderService>().GetFolder(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, int.Parse(x));
                                        displayTexts.Add(folder.Description ?? folder.Name);
                                    });

                                    filterValue.DocumentField.DisplayText = string.Join(",", displayTexts);
                                }
                                else
                                {
                                    // List num of contacts
                                    var values = criterion.Value.Split(',').ToList();
                                    // Codes that match no option are dropped. Display order
                                    // follows FieldOptions, not the saved order, so "B,A" with
                                    // options A then B shows as "A,B".
                                    var fieldOptions = filterValue.DocumentField.FieldOptions.Where(x => values.Contains(x.Code));
                                    filterValue.DocumentField.DisplayText = string.Join(",", fieldOptions.Select(x => x.DisplayText));
                                }
                                break;
                            case UserFieldType.Text:
                            case UserFieldType.Integer:
                            case UserFieldType.Decimal:
                            case UserFieldType.Memo:
                                filterValue.DocumentField.Id = criterion.Id;

                                userFieldSaverValue = criterion.Value == null ? String.Empty : criterion.Value;
                                userfieldSaver = UserfieldValueSaverFactory.Create(filterValue.DocumentField, userFieldSaverValue);
                                userfieldSaver.TryAssignValue();

                                // The display text is read from DocumentField.Value after the
                                // saver has run, so it shows whatever value the saver assigned.
                                filterValue.DocumentField.DisplayText = filterValue.DocumentField.Value;
                                break;
                            case UserFieldType.Select:
                                // Select fields only update the display text from the option with
                                // the matching Code; the saver is not called for them.
                                var uo = filterValue.DocumentField.FieldOptions.FirstOrDefault(x => x.Code == criterion.Value);
                                filterValue.DocumentField.DisplayText = uo == null ? String.Empty : uo.DisplayText;
                                break;
                            case UserFieldType.Date:
                                filterValue.DocumentField.Id = criterion.Id;

                                userFieldSaverValue = criterion.Value == null ? String.Empty : criterion.Value;
                                userfieldSaver = UserfieldValueSaverFactory.Create(filterValue.DocumentField, userFieldSaverValue);
                                userfieldSaver.TryAssignValue();

                                if (!String.IsNullOrEmpty(criterion.Value))
                                {
                                    // The stored date is parsed with en-US rules whatever the
                                    // device culture is, so the month comes before the day. An
                                    // empty value leaves the display text unchanged.
                                    filterValue.DocumentField.DisplayText = DateTime.Parse(criterion.Value, new System.Globalization.CultureInfo("en-US"), DateTimeStyles.None).Todd_MMM_yyString();
                                }

                                break;
                        }

                        break;
                }

            }
        }

        /// <summary>
        /// Only the favourite's criteria are removed; the filter values in FilterHelper.Current
        /// keep their current contents.
        /// </summary>
        public virtual void ClearAllBizFavouriteCriterions()
        {
            favourite.Criterions.Clear();
        }

        /// <summary>
        /// Each given filter is reset on the shared filter with the same userfield id: DateRange
        /// filters get "0,0" and all other types get an empty string. Its display text is then
        /// cleared and its criterion is removed from the favourite.
        /// </summary>
        public virtual void ClearBizFavouriteCriterions(IList<FilterValue> filterValues)
        {
            if (filterValues == null || !filterValues.Any()) return;

            foreach (var value in filterValues)
            {
                var documentFilter = FilterHelper.Current.Filters.FirstOrDefault(x => x.DocumentField.PrjDocSettingUserField.Id == value.DocumentField.PrjDocSettingUserField.Id);
                var userfieldSaver = UserfieldValueSaverFactory.Create(documentFilter.DocumentField, documentFilter.FilterType == FilterType.DateRange ? "0,0" : String.Empty);
                userfieldSaver.TryAssignValue();

                documentFilter.DocumentField.DisplayText = String.Empty;

                // remove from favourite
                var fav = favourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == value.DocumentField.PrjDocSettingUserField.Id);
                favourite.Criterions.Remove(fav);
            }
        }

        public virtual void AddItemToFavoriteCriterions(FilterValue filterValue, Favourite favourite)
        {
            // A value ending in ")-*" is reassigned with every "-*" removed, so "(5)-*" becomes
            // "(5)", before the value is compared or stored.
            if (filterValue.DocumentField.Value != null && filterValue.DocumentField.Value.EndsWith(")-*"))
            {
                var userfieldSaver = UserfieldValueSaverFactory.Create(filterValue.DocumentField, filterValue.DocumentField.Value.Replace("-*", String.Empty));
                userfieldSaver.TryAssignValue();
            }

            // When no criterion exists for this userfield id, one is added unless the display text
            // is the "Please select" placeholder. An empty display text still adds a criterion
            // here.
            if (!favourite.Criterions.Select(x => x.PrjDocSettingUfId).Contains(filterValue.DocumentField.PrjDocSettingUserField.Id))
            {
                if (filterValue.DocumentField.DisplayText == "Please select") return;

                favourite.Criterions.Add(new FavouriteCriterion
                {
                    FilterType = GetCriterionFilterType(filterValue),
                    Name = filterValue.DocumentField.PrjDocSettingUserField.UserField.Code,
                    PrjDocSettingUfId = filterValue.DocumentField.PrjDocSettingUserField.Id,
                    Description = filterValue.DocumentField.PrjDocSettingUserField.UserField.Description,
                    DisplayText = filterValue.DocumentField.DisplayText,
                    Value = GetCriterionValue(filterValue)
                });
            }
            else
            {
                var criterion = favourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == filterValue.DocumentField.PrjDocSettingUserField.Id);
                // When a criterion already exists, a placeholder or empty display text removes it;
                // any other text updates it in place from the filter.
                if (filterValue.DocumentField.DisplayText == "Please select" || String.IsNullOrEmpty(filterValue.DocumentField.DisplayText))
                {
                    favourite.Criterions.Remove(criterion);
                }
                else
                {
                    criterion.FilterType = GetCriterionFilterType(filterValue);
                    criterion.Name = filterValue.DocumentField.PrjDocSettingUserField.UserField.Code;
                    criterion.PrjDocSettingUfId = filterValue.DocumentField.PrjDocSettingUserField.Id;
                    criterion.Description = filterValue.DocumentField.PrjDocSettingUserField.UserField.Description;
                    criterion.DisplayText = filterValue.DocumentField.DisplayText;
                    criterion.Value = GetCriterionValue(filterValue);
                }
            }
        }

        /// <summary>
        /// A null field value becomes an empty string, so this method never returns null as a
        /// criterion value.
        /// </summary>
        protected virtual string GetCriterionValue(FilterValue filterValue)
        {
            if (filterValue.DocumentField.Value != null)
            {
                return filterValue.DocumentField.Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// The filter's own type is used as is; subclasses can override this to store a different
        /// type.
        /// </summary>
        protected virtual FilterType GetCriterionFilterType(FilterValue filterValue)
        {
            return filterValue.FilterType;
        }
    }
}
