/*
 * Builds the filter fields for a document list and keeps a saved favourite's criteria in line with
 * them. The Add methods each append one or two FilterValue entries to a list the caller supplies.
 * Most wrap synthetic UserfieldValue objects whose ids come from FilterTypeId, and each records
 * its own position in ObservableIndex. AddItemToFavoriteCriterions turns a filled-in FilterValue
 * into a FavouriteCriterion keyed by field id, and GeneraFilterName later renders those criteria
 * as readable text. UpdateBussinessFavouriteByTab builds status and addressing entries itself,
 * rewrites their values for the chosen tab and pushes them back through
 * AddItemToFavoriteCriterions. Several builders read the current user from
 * CXApplication.Current.Session, so a session must exist when they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Core.DocumentConfig;

namespace LORDAVIO.IOS.Common
{
    /// <summary>
    /// Holds no fields. The methods work on their arguments, the current session and, in
    /// AddUserfieldsFilters, a resolved service.
    /// </summary>
    public static class ComFilterManager
    {

        /// <summary>
        /// Mutates the passed favourite in place and returns that same instance. Its id, every
        /// criterion's Id and FavouriteId, and SyncTimestamp all become 0, and the view status
        /// becomes NotDefault. A null favourite or a null criterion list throws.
        /// </summary>
        public static Favourite ResetFavourite(Favourite fav)
        {
            fav.Id = 0;
            fav.Criterions.ForEach(x => {
                x.Id = 0;
                x.FavouriteId = 0;
            });
            fav.SyncTimestamp = 0;
            fav.ViewStatues = FavourityViewStatues.NotDefault;
            return fav;
        }

        /// <summary>
        /// Builds a synthetic field definition for a built-in filter. The field value, the setting
        /// field and the base field all take the numeric value of filterTypeId as their id, so a
        /// criterion later keyed by PrjDocSettingUserField.Id equals that enum value. Code is the
        /// enum name in upper case, and Description falls back to the enum name when description is
        /// null or empty. The security entry is view-only, with PrjDocSettingUFId -1, for the
        /// session's user.
        /// </summary>
        public static UserfieldValue FilterUserfieldValue(FilterTypeId filterTypeId, UserFieldType userFieldType, IList<UserFieldOption> optionList, string description = "")
        {
            return new UserfieldValue
            {
                PrjDocSettingUserFieldId = (int)filterTypeId,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = (int)filterTypeId,
                    UserFieldBaseId = (int)filterTypeId,
                    UserField = new UserFieldBase
                    {
                        Id = (int)filterTypeId,
                        Code = filterTypeId.ToString().ToUpper(),
                        Description = string.IsNullOrEmpty(description) ? filterTypeId.ToString() : description,
                        Type = userFieldType
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = -1,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = optionList
            };
        }

        /// <summary>
        /// Appends two entries, both typed KeyWordMood. The first is a free-text keyword field; the
        /// second is a label field whose two options choose where the keyword is searched. Unlike
        /// FilterUserfieldValue, these definitions keep the enum name's casing in Code and use the
        /// enum value, not -1, as PrjDocSettingUFId.
        /// </summary>
        public static void AddKeywordFilter(int docTypeId, IList<FilterValue> availableFilterFields)
        {
            var keywordFilter = new FilterValue();
            keywordFilter.FilterType = FilterType.KeyWordMood;
            keywordFilter.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = (int)FilterTypeId.KeyWord,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = (int)FilterTypeId.KeyWord,
                    UserFieldBaseId = (int)FilterTypeId.KeyWord,
                    UserField = new UserFieldBase
                    {
                        Id = (int)FilterTypeId.KeyWord,
                        Code = FilterTypeId.KeyWord.ToString(),
                        Description = FilterTypeId.KeyWord.ToString(),
                        Type = UserFieldType.Text
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = (int)FilterTypeId.KeyWord,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = new List<UserFieldOption>()
            };
            // The index is read only after the Add, so it reflects where the entry landed.
            // Appended to a list of three entries, with no earlier entry comparing equal, it is 3.
            availableFilterFields.Add(keywordFilter);
            keywordFilter.ObservableIndex = availableFilterFields.IndexOf(keywordFilter);

            var keyWrodSearchMood = new FilterValue();
            keyWrodSearchMood.FilterType = FilterType.KeyWordMood;
            IList<UserFieldOption> fieldOptions = new List<UserFieldOption>();
            // Title only is listed first and is the mode preselected further down.
            var tiltleOnly = new UserFieldOption { Id = -1, Code = "-1", Path = "/-1", Description = "Title only", DisplayText = "Title only (Default)" };
            fieldOptions.Add(tiltleOnly);
            var anyWhere = new UserFieldOption { Id = -2, Code = "-2", Path = "/-2", Description = "Anywhere", DisplayText = "Anywhere on the form" };
            fieldOptions.Add(anyWhere);
            keyWrodSearchMood.DocumentField = new UserfieldValue
            {
                PrjDocSettingUserFieldId = (int)FilterTypeId.KeyWordMood,
                PrjDocSettingUserField = new PrjDocSettingUserField
                {
                    Id = (int)FilterTypeId.KeyWordMood,
                    UserFieldBaseId = (int)FilterTypeId.KeyWordMood,
                    UserField = new UserFieldBase
                    {
                        Id = (int)FilterTypeId.KeyWordMood,
                        Code = FilterTypeId.KeyWordMood.ToString(),
                        Description = FilterTypeId.KeyWordMood.ToString(),
                        Type = UserFieldType.Label
                    },
                    PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                    {
                        IsEditable = false,
                        IsViewable = true,
                        PrjDocSettingUFId = (int)FilterTypeId.KeyWordMood,
                        PrjUserId = CXApplication.Current.Session.PrjUserId
                    }
                },
                FieldOptions = fieldOptions
            };
            // Preselects the title-only mode. The saver gets the option code "-1", and DisplayText
            // and UFValue are then set by hand to the same option, so the entry starts out showing
            // "Title only (Default)".
            var userFieldValueSaver = UserfieldValueSaverFactory.Create(keyWrodSearchMood.DocumentField, tiltleOnly.Code);
            userFieldValueSaver.TryAssignValue();
            keyWrodSearchMood.DocumentField.DisplayText = tiltleOnly.DisplayText;
            keyWrodSearchMood.DocumentField.UFValue = tiltleOnly.Code;
            // The mode entry goes in after the keyword entry, so the two sit side by side in that
            // order.
            availableFilterFields.Add(keyWrodSearchMood);
            keyWrodSearchMood.ObservableIndex = availableFilterFields.IndexOf(keyWrodSearchMood);
        }

        /// <summary>
        /// Offers one multi-value Status entry that lists each configured status by name, followed
        /// by two synthetic choices with codes "-1" and "-2".
        /// </summary>
        public static void AddStatusFilter(int docTypeId, IList<FilterValue> availableFilterFields, IList<PrjDocSettingDocStatus> docStatuses)
        {
            //Add status as custom filter.
            var tempStatusFilter = new FilterValue();
            tempStatusFilter.FilterType = FilterType.Multivalue;
            IList<UserFieldOption> options = new List<UserFieldOption>();
            // With a null status list the entry still appears, holding only the two synthetic
            // choices.
            if (docStatuses != null)
            {
                foreach (var status in docStatuses)
                {
                    // Code, Description and DisplayText all take the status name, so criteria
                    // built from this entry store names, not status ids.
                    options.Add(new UserFieldOption
                    {
                        Id = status.Id,
                        Code = status.DocumentStatus.Name,
                        Description = status.DocumentStatus.Name,
                        DisplayText = status.DocumentStatus.Name
                    });
                }
            }
            // GeneraFilterName turns the codes "-1" and "-2" back into "Outstanding" and
            // "Overdue". UpdateBussinessFavouriteByTab also forces "-1" into the status criterion.
            var editPendingOption = new UserFieldOption { Id = -1, Code = "-1", Description = "- Outstanding", DisplayText = "- Outstanding" };
            options.Add(editPendingOption);
            var overDueOption = new UserFieldOption { Id = -2, Code = "-2", Description = "- Overdue", DisplayText = "- Overdue" };
            options.Add(overDueOption);

            tempStatusFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.Status, UserFieldType.MultiValue, options);
                
            availableFilterFields.Add(tempStatusFilter);
            tempStatusFilter.ObservableIndex = availableFilterFields.IndexOf(tempStatusFilter);
        }

        /// <summary>
        /// Appends two Address-typed entries with empty option lists. Only the field id separates
        /// them: Address for the action recipients and Info for the info recipients.
        /// GeneraFilterName relies on that id to label them.
        /// </summary>
        public static void AddAddressFilter(int docTypeId, IList<FilterValue> availableFilterFields)
        {
            //Add address as custom filter.
            var tempAddressValFilter = new FilterValue();
            tempAddressValFilter.FilterType = FilterType.Address;
            tempAddressValFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.Address, UserFieldType.MultiValue, new List<UserFieldOption>(), "Addressing - Action");

            availableFilterFields.Add(tempAddressValFilter);
            tempAddressValFilter.ObservableIndex = availableFilterFields.IndexOf(tempAddressValFilter);

            //Add info as custom filter.
            tempAddressValFilter = new FilterValue();
            tempAddressValFilter.FilterType = FilterType.Address;
            tempAddressValFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.Info, UserFieldType.MultiValue, new List<UserFieldOption>(), "Addressing - Info");
            availableFilterFields.Add(tempAddressValFilter);
            tempAddressValFilter.ObservableIndex = availableFilterFields.IndexOf(tempAddressValFilter);
        }

        /// <summary>
        /// Appends a single free-text reference entry typed ReferenceSearch.
        /// AddItemToFavoriteCriterions stores its UFValue rather than Value and never retypes it as
        /// String.
        /// </summary>
        public static void AddReferenceFilter(int docTypeId, IList<FilterValue> availableFilterFields)
        {
            //Add data as custom filter.
            var tempReferenceFilter = new FilterValue();
            tempReferenceFilter.FilterType = FilterType.ReferenceSearch;
            tempReferenceFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.Reference, UserFieldType.Text, new List<UserFieldOption>());

            availableFilterFields.Add(tempReferenceFilter);
            tempReferenceFilter.ObservableIndex = availableFilterFields.IndexOf(tempReferenceFilter);
        }

        /// <summary>
        /// Appends a From date entry and then a To date entry. Both share FilterType.Date, so
        /// GeneraFilterName tells them apart by the DateFrom and DateTo field ids.
        /// </summary>
        public static void AddCreateDateFilter(int docTypeId, IList<FilterValue> availableFilterFields)
        {
            //Add createdate as custom filter.
            var tempDateFilter = new FilterValue();
            tempDateFilter.FilterType = FilterType.Date;
            tempDateFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.DateFrom, UserFieldType.Date, new List<UserFieldOption>());
            availableFilterFields.Add(tempDateFilter);
            tempDateFilter.ObservableIndex = availableFilterFields.IndexOf(tempDateFilter);

            //Add createdate as custom filter.
            tempDateFilter = new FilterValue();
            tempDateFilter.FilterType = FilterType.Date;
            tempDateFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.DateTo, UserFieldType.Date, new List<UserFieldOption>());
            availableFilterFields.Add(tempDateFilter);
            tempDateFilter.ObservableIndex = availableFilterFields.IndexOf(tempDateFilter);
        }

        /// <summary>
        /// Extension on the filter list that adds one form-type entry listing the given settings.
        /// Each option's Code is the setting id as text, and its label is the setting title. A null
        /// settings list still adds the entry, with no options.
        /// </summary>
        public static void AddPrjDocSettingFilter(this IList<FilterValue> availableFilterFields, IList<PrjDocSetting> prjDocSettings)
        {
            //Add prjDocSetting as custom filter.
            var tempStringFilter = new FilterValue();
            tempStringFilter.FilterType = FilterType.DocumentType;
            IList<UserFieldOption> options = new List<UserFieldOption>();
            if (prjDocSettings != null)
            {
                foreach (var setting in prjDocSettings)
                {
                    options.Add(new UserFieldOption
                    {
                        Id = setting.Id,
                        Code = setting.Id.ToString(),
                        Description = setting.DocumentSetting.Title,
                        DisplayText = setting.DocumentSetting.Title
                    });

                }
            }


            tempStringFilter.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.PrjDocSetting, UserFieldType.DocumentType, options, "Form Type");

            availableFilterFields.Add(tempStringFilter);
            tempStringFilter.ObservableIndex = availableFilterFields.IndexOf(tempStringFilter);
        }

        /// <summary>
        /// Returns true for the six field types that pick from a list of options. Every other type,
        /// Date and Text included, gives false. A null UserField throws.
        /// </summary>
        public static bool IsSelectableUserfield(this PrjDocSettingUserField userField)
        {

            return userField.UserField.Type == UserFieldType.DDList ||
                userField.UserField.Type == UserFieldType.DDListMultiValue ||
                userField.UserField.Type == UserFieldType.Label ||
                userField.UserField.Type == UserFieldType.MultiValue ||
                userField.UserField.Type == UserFieldType.DocumentType ||
                userField.UserField.Type == UserFieldType.DDUserList;
        }

        /// <summary>
        /// Turns configured user fields into filter entries, keeping their order. Selectable types
        /// plus Date, QRBarCode, Text and TextMultiLines qualify; any other type is skipped. With
        /// includeText false, Text and TextMultiLines fields are skipped as well.
        /// </summary>
        public static void AddUserfieldsFilters(int docTypeId, IList<FilterValue> availableFilterFields, IList<PrjDocSettingUserField> userFields, bool includeText = true)
        {
            //Add other userfields as custom filters.
            foreach (var userField in userFields)
            {
                if (IsSelectableUserfield(userField) || userField.UserField.Type == UserFieldType.Date ||
                    userField.UserField.Type == UserFieldType.QRBarCode || userField.UserField.Type == UserFieldType.Text ||
                    userField.UserField.Type == UserFieldType.TextMultiLines)
                {
                    if (!includeText)
                    {
                        if (userField.UserField.Type == UserFieldType.Text || userField.UserField.Type == UserFieldType.TextMultiLines)
                            continue;
                    }

                    // Only QRBarCode fields get QrCodeDropDown; every other qualifying field,
                    // dates and text included, is typed UserFieldDropDown. The passed field
                    // definition is reused, so its id and security come from that object rather
                    // than from FilterTypeId.
                    var valQrCodeScanFilter = new FilterValue
                    {
                        FilterType = userField.UserField.Type == UserFieldType.QRBarCode ? FilterType.QrCodeDropDown : FilterType.UserFieldDropDown,
                        DocumentField = new UserfieldValue
                        {
                            PrjDocSettingUserField = userField,
                            PrjDocSettingUserFieldId = userField.Id,
                            FieldOptions = new List<UserFieldOption>()
                        }
                    };
                    // Replaces the empty option list with options fetched from the resolved
                    // IUserfieldService for the base field id. The service is called once per
                    // qualifying field.
                    valQrCodeScanFilter.DocumentField.FieldOptions = Ioc.Resolve<IUserfieldService>().GetUserfieldOptionsByUserfieldId(userField.UserField.Id, true).ToList();

                    availableFilterFields.Add(valQrCodeScanFilter);
                    valQrCodeScanFilter.ObservableIndex = availableFilterFields.IndexOf(valQrCodeScanFilter);
                }
            }
        }

        /// <summary>
        /// Appends a readable summary of each criterion to favName in criterion order, each part
        /// starting with ", ". Types with no case here, such as DocumentType, KeyWordMood and
        /// QrCodeDropDown, add nothing. A null filter leaves favName unchanged apart from the final
        /// replacement.
        /// </summary>
        public static string GeneraFilterName(Favourite filter, string favName)
        {
            if (filter!=null && filter.Criterions.Any())
            {
                foreach (var cri in filter.Criterions)
                {
                    switch (cri.FilterType)
                    {
                        case FilterType.UserFieldDropDown:
                        case FilterType.String:
                            // Asterisks are stripped from the field description, while DisplayText
                            // is shown as stored.
                            favName += $", {cri.Description.Replace("*","")} [{cri.DisplayText}]";
                            break;
                        case FilterType.Multivalue:
                            // The stored value is a comma list of status names plus the synthetic
                            // codes. For example, "Open,-1,-2" becomes "Open,Outstanding,Overdue"
                            // and adds ", Status [Open,Outstanding,Overdue]". Only the first "-1"
                            // and the first "-2" are replaced, and each replacement moves to the
                            // end of the list.
                            List<string> statuses = cri.Value.Split(',').ToList();
                            if (statuses.Contains("-1"))
                            {
                                statuses.Remove("-1");
                                statuses.Add("Outstanding");
                            }
                            if (statuses.Contains("-2"))
                            {
                                statuses.Remove("-2");
                                statuses.Add("Overdue");
                            }
                            favName += ", Status [" + string.Join(",", statuses) + "]";
                            break;
                        case FilterType.Address:
                            // Both addressing entries share FilterType.Address, so the field id
                            // decides the label. The Address id gives Action, and any other id
                            // gives Info.
                            if (cri.PrjDocSettingUfId == (int)FilterTypeId.Address)
                                favName += ", Action [" + cri.Value + "]";
                            else
                                favName += ", Info [" + cri.Value + "]";
                            break;
                        case FilterType.ReferenceSearch:
                            favName += ", Reference [" + cri.Value + "]";
                            break;
                        case FilterType.Date:
                            // Dates follow the same rule: only the DateFrom id gives From, and
                            // every other Date criterion is labelled To.
                            if (cri.PrjDocSettingUfId == (int)FilterTypeId.DateFrom)
                                favName += ", From [" + cri.Value + "]";
                            else
                                favName += ", To [" + cri.Value + "]";
                            break;

                    }
                }
            }

            // Removes the comma left behind when favName ended in "- " before the first part was
            // appended. For example, "Week - " plus ", Reference [X1]" gives "Week - , Reference
            // [X1]", which is returned as "Week - Reference [X1]". A null favName throws here.
            return favName.Replace("- ,", "- ");

        }

        /// <summary>
        /// Writes one filter entry into the favourite, keeping at most one criterion per field id.
        /// It adds a criterion when none matches PrjDocSettingUserField.Id and otherwise overwrites
        /// the matching one. An empty or "Please select" DisplayText counts as no selection:
        /// nothing is added, or the existing criterion is removed.
        /// </summary>
        public static void AddItemToFavoriteCriterions(FilterValue filterValue, Favourite BizFavourite)
        {
            var values = filterValue.DocumentField.Value;
            // A value ending in ")-*" loses every "-*" it contains, so "Team (North)-*" is stored
            // as "Team (North)". Other values, including a unit pattern such as "ABC-*", pass
            // through unchanged.
            if (!string.IsNullOrEmpty(values) && values.EndsWith(")-*"))
            {
                values = values.Replace("-*", string.Empty);
            }
            // Three flags decide what is stored. QR fields store the display text as the value,
            // Address and ReferenceSearch entries store UFValue, and all others store the cleaned
            // Value. The QR check is applied first.
            var couldbeDisplayText = filterValue.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.QRBarCode;
            var isFilterStatus = filterValue.FilterType == FilterType.Address || filterValue.FilterType == FilterType.ReferenceSearch;
            // Text and multi-line text fields are saved with FilterType String, so
            // GeneraFilterName prints them with their description. Reference and keyword-mode
            // entries are the exception and keep their own type.
            var textFilterDisplayValue = filterValue.FilterType != FilterType.ReferenceSearch && filterValue.FilterType != FilterType.KeyWordMood 
                && (filterValue.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Text ||
                filterValue.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.TextMultiLines);
            // Matching uses the id alone, so two entries that share a field id overwrite each
            // other's criterion.
            if (!BizFavourite.Criterions.Select(x => x.PrjDocSettingUfId).Contains(filterValue.DocumentField.PrjDocSettingUserField.Id))
            {
                if (filterValue.DocumentField.DisplayText == "Please select" || string.IsNullOrEmpty(filterValue.DocumentField.DisplayText))
                    return;
                BizFavourite.Criterions.Add(new FavouriteCriterion
                {
                    FilterType = (textFilterDisplayValue) ? FilterType.String : filterValue.FilterType,
                    Name = filterValue.DocumentField.PrjDocSettingUserField.UserField.Code,
                    PrjDocSettingUfId = filterValue.DocumentField.PrjDocSettingUserField.Id,
                    Description = filterValue.DocumentField.PrjDocSettingUserField.UserField.Description,
                    DisplayText = filterValue.DocumentField.DisplayText,
                    Value = couldbeDisplayText ? filterValue.DocumentField.DisplayText : (isFilterStatus ? filterValue.DocumentField.UFValue : values)
                });
            }
            else
            {
                // The Contains check above guarantees that this lookup finds a criterion.
                var criterion = BizFavourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == filterValue.DocumentField.PrjDocSettingUserField.Id);

                if (filterValue.DocumentField.DisplayText == "Please select" || string.IsNullOrEmpty(filterValue.DocumentField.DisplayText))
                {
                    BizFavourite.Criterions.Remove(criterion);
                    return;
                }

                // The id is rewritten to the value it already matched. The other fields are
                // refreshed from the entry exactly as in the add branch.
                criterion.FilterType = (textFilterDisplayValue) ? FilterType.String : filterValue.FilterType;
                criterion.Name = filterValue.DocumentField.PrjDocSettingUserField.UserField.Code;
                criterion.PrjDocSettingUfId = filterValue.DocumentField.PrjDocSettingUserField.Id;
                criterion.Description = filterValue.DocumentField.PrjDocSettingUserField.UserField.Description;
                criterion.DisplayText = filterValue.DocumentField.DisplayText;
                criterion.Value = couldbeDisplayText ? filterValue.DocumentField.DisplayText : (isFilterStatus ? filterValue.DocumentField.UFValue : values);
            }
        }

        /// <summary>
        /// Rewrites the favourite's status and addressing criteria to suit the selected list tab
        /// and returns the same favourite, or null when it is null. The status criterion is
        /// narrowed to outstanding statuses, or set to Outstanding alone when absent. The
        /// addressing criterion then gets the user's code for AllList, the user's unit pattern for
        /// MyUnitList, or neither for RequestList. Any other tab returns after the status step and
        /// leaves addressing untouched.
        /// </summary>
        public static Favourite UpdateBussinessFavouriteByTab(DocListCurrentTab docListCurrentTab, Favourite BussinessFavourite, List<PrjDocSettingDocStatus> statusList)
        {
            if (BussinessFavourite != null)
            {
                // Built by hand rather than through FilterUserfieldValue, with Outstanding as its
                // only option. Its field id matches the Status entry from AddStatusFilter, so it
                // updates that same criterion.
                var fvStatus = new FilterValue();
                fvStatus.FilterType = FilterType.Multivalue;
                IList<UserFieldOption> statusOptions = new List<UserFieldOption>();
                var outStandingOption = new UserFieldOption { Id = -1, Code = "-1", Description = "- Outstanding", DisplayText = "- Outstanding" };
                statusOptions.Add(outStandingOption);
                fvStatus.DocumentField = new UserfieldValue
                {
                    PrjDocSettingUserFieldId = (int)FilterTypeId.Status,
                    PrjDocSettingUserField = new PrjDocSettingUserField
                    {
                        Id = (int)FilterTypeId.Status,
                        UserFieldBaseId = (int)FilterTypeId.Status,
                        UserField = new UserFieldBase
                        {
                            Id = (int)FilterTypeId.Status,
                            Code = "STATUS",
                            Description = FilterTypeId.Status.ToString(),
                            Type = UserFieldType.MultiValue
                        },
                        PrjDocSettingUfSecurity = new PrjDocSettingUFSecurity
                        {
                            IsEditable = false,
                            IsViewable = true,
                            PrjDocSettingUFId = (int)FilterTypeId.Status,
                            PrjUserId = CXApplication.Current.Session.PrjUserId
                        }
                    },
                    FieldOptions = statusOptions
                };

                // Shares its field id with the action entry from AddAddressFilter, so the
                // criterion it updates is the one labelled Action.
                var fvAddresss = new FilterValue();
                fvAddresss.FilterType = FilterType.Address;
                fvAddresss.DocumentField = ComFilterManager.FilterUserfieldValue(FilterTypeId.Address, UserFieldType.MultiValue, new List<UserFieldOption>(), "Addressing - Action");

                var userCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
                // The display name comes from the global user when one is linked, and otherwise
                // from the project user's description.
                var userDisplay = CXApplication.Current.Session.PrjUser.GlobalUser == null ? CXApplication.Current.Session.PrjUser.Description : CXApplication.Current.Session.PrjUser.GlobalUser.DisplayName;
                // The unit is the part of the account code before the first '-', or the whole code
                // when it has none. Example: "ABC-JSMITH" gives the unit pattern "ABC-*".
                var prjUserCode = CXApplication.Current.Session.PrjUser.PrjUserCode;
                var hyphenIndex = prjUserCode.IndexOf('-');
                var unitCode = prjUserCode.Substring(0, hyphenIndex < 0 ? prjUserCode.Length : hyphenIndex) + "-*";
                // The unit is shown by its pattern, so removing the unit display below relies on
                // it being identical to unitCode.
                var unitDisplay = unitCode;

                var editPendingCode = outStandingOption.Code;
                var editPendingDisplay = outStandingOption.DisplayText;

                //Update Edit pending in filter
                if(BussinessFavourite.Criterions.Select(x => x.PrjDocSettingUfId).Contains(fvStatus.DocumentField.PrjDocSettingUserField.Id))
                {
                    string negativeStatusValues = string.Empty;
                    string negativeStatusDisplays = string.Empty;
                    var fvTs = BussinessFavourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == fvStatus.DocumentField.PrjDocSettingUserField.Id);
                    if (fvTs != null)
                    {
                        // Value and DisplayText are split separately, and their items are matched
                        // by text, not by position.
                        List<string> statusValues = fvTs.Value.Split(",", StringSplitOptions.None).ToList();
                        List<string> statusDisplays = fvTs.DisplayText.Split(",", StringSplitOptions.None).ToList();

                        int index = -100;
                        // Each earlier value missing from the options is added as a synthetic
                        // option with ids -100, -101 and so on. This way every code handed to the
                        // saver below is among FieldOptions.
                        foreach (var status in statusValues)
                        {
                            if(fvStatus.DocumentField.FieldOptions.FirstOrDefault(x=> x.Code == status) == null)
                            {
                                fvStatus.DocumentField.FieldOptions.Add(new UserFieldOption { Id = index, Code = status, Description = status, DisplayText = status });
                                index--;
                            }
                        }

                        bool isAllInNotInDocList = statusValues.Contains(editPendingCode);
                        // Keeps only earlier values that name an outstanding status in statusList,
                        // in statusList order. For example, earlier "Open,Closed,-1" with Open
                        // outstanding and Closed not gives "Open" here, and the next step makes it
                        // "Open,-1".
                        statusValues = statusList.Where(x => (statusValues.Contains(x.DocumentStatus.Name) && x.DocumentStatus.IsOutStanding)).Select(x => x.DocumentStatus.Name).ToList();
                        // "-1" is restored when it was chosen before. It is also the fallback when
                        // no outstanding status survives, so the status value never ends up empty.
                        if (isAllInNotInDocList || !statusValues.Any())
                        {
                            statusValues.Add(editPendingCode);
                            statusDisplays.Add(editPendingDisplay);
                        }
                        negativeStatusValues = string.Join(",", statusValues);
                        // The display list keeps every earlier entry, with duplicates dropped.
                        negativeStatusDisplays = string.Join(",", statusDisplays.Distinct());
                    }
                    UserfieldValueSaverFactory.Create(fvStatus.DocumentField, negativeStatusValues).TryAssignValue();
                    fvStatus.DocumentField.DisplayText = negativeStatusDisplays;
                    ComFilterManager.AddItemToFavoriteCriterions(fvStatus, BussinessFavourite);
                }
                else
                {
                    // When there is no earlier status criterion, the favourite gets a new one set
                    // to Outstanding alone.
                    UserfieldValueSaverFactory.Create(fvStatus.DocumentField, editPendingCode).TryAssignValue();
                    fvStatus.DocumentField.DisplayText = editPendingDisplay;
                    ComFilterManager.AddItemToFavoriteCriterions(fvStatus, BussinessFavourite);
                }

                //Update To me/My User or My Unit in filter
                switch (docListCurrentTab)
                {
                    // On AllList, the unit pattern is dropped and the user's own code is added if
                    // missing; other codes stay. Without an earlier addressing criterion, the
                    // value is just the user's code.
                    case DocListCurrentTab.AllList:
                        if (BussinessFavourite.Criterions.Select(x => x.PrjDocSettingUfId).Contains(fvAddresss.DocumentField.PrjDocSettingUserField.Id))
                        {
                            var fvTs = BussinessFavourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == fvAddresss.DocumentField.PrjDocSettingUserField.Id);
                            if (fvTs != null)
                            {
                                List<string> criActions = fvTs.Value.Split(",", StringSplitOptions.None).ToList();
                                List<string> criActionDisplays = fvTs.DisplayText.Split(",", StringSplitOptions.None).ToList();
                                if (criActions.Contains(unitCode))
                                {
                                    criActions.Remove(unitCode);
                                    criActionDisplays.Remove(unitDisplay);
                                }
                                if (!criActions.Contains(userCode))
                                {
                                    criActions.Add(userCode);
                                    criActionDisplays.Add(userDisplay);
                                }
                                userCode = string.Join(",", criActions);
                                userDisplay = string.Join(",", criActionDisplays);
                            }
                        }
                        UserfieldValueSaverFactory.Create(fvAddresss.DocumentField, userCode).TryAssignValue();
                        // UFValue is set by hand because AddItemToFavoriteCriterions stores
                        // UFValue, not Value, for Address entries.
                        fvAddresss.DocumentField.UFValue = userCode;
                        fvAddresss.DocumentField.DisplayText = userDisplay;
                        break;
                    // MyUnitList mirrors AllList: the user's code is dropped and the unit pattern
                    // is added.
                    case DocListCurrentTab.MyUnitList:
                        if (BussinessFavourite.Criterions.Select(x => x.PrjDocSettingUfId).Contains(fvAddresss.DocumentField.PrjDocSettingUserField.Id))
                        {
                            var fvTs = BussinessFavourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == fvAddresss.DocumentField.PrjDocSettingUserField.Id);
                            if (fvTs != null)
                            {
                                List<string> criActions = fvTs.Value.Split(",", StringSplitOptions.None).ToList();
                                List<string> criActionDisplays = fvTs.DisplayText.Split(",", StringSplitOptions.None).ToList();
                                if (criActions.Contains(userCode))
                                {
                                    criActions.Remove(userCode);
                                    criActionDisplays.Remove(userDisplay);
                                }
                                if (!criActions.Contains(unitCode))
                                {
                                    criActions.Add(unitCode);
                                    criActionDisplays.Add(unitDisplay);
                                }
                                unitCode = string.Join(",", criActions);
                                unitDisplay = string.Join(",", criActionDisplays);
                            }
                        }
                        UserfieldValueSaverFactory.Create(fvAddresss.DocumentField, unitCode).TryAssignValue();
                        fvAddresss.DocumentField.UFValue = unitCode;
                        fvAddresss.DocumentField.DisplayText = unitDisplay;
                        break;
                    // RequestList removes both the user's code and the unit pattern and keeps any
                    // other recipients. If nothing remains, the empty display makes
                    // AddItemToFavoriteCriterions drop the addressing criterion.
                    case DocListCurrentTab.RequestList:
                        var remainingCodes = string.Empty;
                        var remainingDisplays = string.Empty;
                        if (BussinessFavourite.Criterions.Select(x => x.PrjDocSettingUfId).Contains(fvAddresss.DocumentField.PrjDocSettingUserField.Id))
                        {
                            var fvTs = BussinessFavourite.Criterions.FirstOrDefault(x => x.PrjDocSettingUfId == fvAddresss.DocumentField.PrjDocSettingUserField.Id);
                            if (fvTs != null)
                            {
                                List<string> criActions = fvTs.Value.Split(",", StringSplitOptions.None).ToList();
                                List<string> criActionDisplays = fvTs.DisplayText.Split(",", StringSplitOptions.None).ToList();
                                if (criActions.Contains(unitCode))
                                {
                                    criActions.Remove(unitCode);
                                    criActionDisplays.Remove(unitDisplay);
                                }
                                if (criActions.Contains(userCode))
                                {
                                    criActions.Remove(userCode);
                                    criActionDisplays.Remove(userDisplay);
                                }
                                remainingCodes = string.Join(",", criActions);
                                remainingDisplays = string.Join(",", criActionDisplays);
                            }
                        }
                        UserfieldValueSaverFactory.Create(fvAddresss.DocumentField, remainingCodes).TryAssignValue();
                        fvAddresss.DocumentField.UFValue = remainingCodes;
                        fvAddresss.DocumentField.DisplayText = remainingDisplays;
                        break;
                    default:
                        return BussinessFavourite;
                }


                // Runs only for the three handled tabs, since the default case has already
                // returned.
                ComFilterManager.AddItemToFavoriteCriterions(fvAddresss, BussinessFavourite);
            }
            return BussinessFavourite;
        }
    }
}
