/*
 * Checks a document before submission and compares a local copy of a document with the server's
 * copy. ValidateDocumentOnSubmit collects every missing or invalid item into one message. It
 * covers the title, the action addressees and each required, editable user field. It fetches the
 * server copy only when one edit type needs it. GetDocumentConflicts compares status, due date,
 * title, body text, addressing and user field values, and returns ConflictItem entries with
 * display texts looked up through the project user, user field and company services. The contact
 * lookups read CXApplication.Current.Session, so a missing session changes what these lookups
 * return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DocumentConfig;

namespace LORDAVIO.Client.Core.Document
{
    /// <summary>
    /// Holds four services that are resolved once when the helper is built and then shared by every
    /// call on that instance.
    /// </summary>
    public class DocumentServiceHelper
    {
        #region Variable Declaration

        #region Private Members

        private readonly IDocumentSettingService _docTypeService;
        private readonly IPrjUserService _prjUserService;
        private readonly IUserfieldService _userfieldService;
        private readonly IDocumentService _documentService;

        #endregion

        #region Public Members

        /// <summary>
        /// Shown in place of an empty free-text value, such as title, body text or contact, while
        /// the raw empty value stays in the ConflictData.
        /// </summary>
        public const string EMPTY_TEXT = "Blank";
        /// <summary>
        /// Shown in place of an empty selection field or date, as opposed to EMPTY_TEXT for free
        /// text.
        /// </summary>
        public const string EMPTY_SELECTFIELD = "Nothing selected";

        #endregion

        #endregion


        #region public method

        /// <summary>
        /// Resolves each service from the Ioc container. The company service is not held here;
        /// GetContactUserFieldText resolves it per call.
        /// </summary>
        public DocumentServiceHelper()
        {
            _docTypeService = Ioc.Resolve<IDocumentSettingService>();
            _prjUserService = Ioc.Resolve<IPrjUserService>();
            _userfieldService = Ioc.Resolve<IUserfieldService>();
            _documentService = Ioc.Resolve<IDocumentService>();

        }

        /// <summary>
        /// Keeps checking after a failure so that the returned message lists every problem at once,
        /// with a blank line after each, and isValid is false if any check failed. docType is read
        /// only for IsMultiActionAllowed; the title rule and the user field definitions come from
        /// document.PrjDocSetting.
        /// </summary>
        public DocumentValidateMessage ValidateDocumentOnSubmit(CxDocument document, PrjDocSetting docType)
        {
            var isValid = true;
            var message = new DocumentValidateMessage();

            message.Message.AppendLine("These item(s) need to be completed:");
            message.Message.AppendLine();

            // The title is required only when the document's security settings let the user edit
            // it.
            if (document.PrjDocSetting.PrjDocSettingSecurity.CanEditTitle && string.IsNullOrEmpty(document.Title))
            {
                isValid = false;
                message.Message.AppendLine("Enter a title in Details");
                message.Message.AppendLine();
            }

            // Counts addressees whose code maps to AddresseeType.To, meaning code "A", and whose
            // Sequence is -1. Codes other than "A", "C" and "O" map to Cc, so they never count
            // here.
            int addresseeCount = document.Addresses.Where(x => GetAddresseeTypeByAddresseeCodeString(x.Code) == AddresseeType.To && x.Sequence == -1).Count();
            if (addresseeCount == 0)
            {
                isValid = false;
                message.Message.AppendLine("Add a contact for Action in Addressing");
                message.Message.AppendLine();
            }

            // Zero action contacts and more than one are reported separately. For example, two
            // action contacts on a type with IsMultiActionAllowed false fail only this check.
            if (addresseeCount > 1 && !docType.IsMultiActionAllowed)
            {
                isValid = false;
                message.Message.AppendLine("Document is configured for single person attention.");
                message.Message.AppendLine();
            }

            var prjDocSetting = document.PrjDocSetting;
            // Only definitions that are enabled, shown on mobile, used in the user form, editable
            // under a non-null security record and active are validated. All others are ignored
            // even when required.
            var userFieldDefList = prjDocSetting.PrjDocSettingUserFieldList.Where(x => !x.UserField.IsDisabled && !x.IsDisabledOnMobile &&
                                                                        x.IsUsedInUserForm &&
                                                                        x.PrjDocSettingUfSecurity != null &&
                                                                       x.PrjDocSettingUfSecurity.IsEditable &&
                                                                        x.UserField.Status == RowStatusType.Active).ToList();


            // For CA forms the list is emptied so no user field is checked. The title and
            // addressing checks above still apply.
            if (prjDocSetting.IsCAForm) // skip validation for CA forms
                userFieldDefList.Clear();

            // Filled on first need by the SameContactContinueException branch and reused for later
            // fields. If GetDocument returns null, it is requested again the next time the branch
            // is reached.
            CxDocument serverDoc = null;
            foreach (PrjDocSettingUserField userFieldDef in userFieldDefList)
            {
                List<UserfieldValue> fieldValueList;
                // For a table field, only active values on rows with RowIndex above 0 count. A
                // non-table field takes every value linked to the definition.
                if (!string.IsNullOrEmpty(userFieldDef.TableName))
                    fieldValueList = document.UserFieldValues.Where(x => x.PrjDocSettingUserFieldId == userFieldDef.Id &&
                                                                x.RowIndex > 0 && x.RowStatus == RowStatusType.Active).ToList();
                else
                    fieldValueList = document.UserFieldValues.Where(x => x.PrjDocSettingUserFieldId == userFieldDef.Id).ToList();

                // Fields that are not required are skipped completely, so, for example, a
                // non-numeric number in an optional field is never reported.
                if (userFieldDef.CheckIsRequired())
                {
                    // These flags are reset for each definition, so a level or number problem from
                    // one field never changes the message chosen for the next.
                    var IsMissRequirement = false;
                    var isMissAllLevelSelection = false;
                    bool isMissLevelSelectRequirement = false;
                    bool hasInvalidValue = false;
                    int missRequirementLevel = 0;

                    // A non-table field with no value is missing at once. A table field with no
                    // value falls through to the row check below, where the empty list also marks
                    // it missing.
                    if (!fieldValueList.Any() && string.IsNullOrEmpty(userFieldDef.TableName))
                        IsMissRequirement = true;
                    else
                    {
                        // Takes the highest RowIndex among active values whose TableName matches
                        // the definition's GetTableName(), or 0 if there are none. For example,
                        // active rows up to 3 but only two values for this field gives 3 > 2, so a
                        // row lacks the field and it is missing.
                        int tableMaxIndex = document.UserFieldValues.Where(x => x.RowStatus == RowStatusType.Active && x.TableName == userFieldDef.GetTableName()).Select(x => x.RowIndex).DefaultIfEmpty(0).Max();
                        if (tableMaxIndex > fieldValueList.Count || !fieldValueList.Any())
                            IsMissRequirement = true;
                        else
                        {
                            // Checks values in order and leaves the loop at the first missing one
                            // (see the break after the switch), so at most one message is written
                            // per field.
                            foreach (UserfieldValue fieldValue in fieldValueList)
                            {
                                // A value not used in the user form ends checking of the remaining
                                // values, not just this one, and keeps the result found so far.
                                if (!fieldValue.IsUsedInUserForm)
                                    break;
                                // Values whose own definition is not editable are passed over
                                // without any check.
                                if (fieldValue.PrjDocSettingUserField.PrjDocSettingUfSecurity.IsEditable)
                                {
                                    // Read-only exemptions apply only to documents that already
                                    // exist. A new document always has its required values
                                    // checked.
                                    if (!document.IsNewDocument)
                                    {
                                        if (userFieldDef.UserField.EditType == EditType.NotAllowed)
                                        {
                                            // A field that cannot be edited is exempt once the
                                            // document has a reference and its status is not a
                                            // draft.
                                            if (document.Reference != null && !string.IsNullOrEmpty(document.Reference) && !document.PrjDocSettingDocStatus.DocumentStatus.IsDraft)
                                            {
                                                continue; // -> required field is read only, skip validation for it
                                            }
                                        }
                                        else if (userFieldDef.UserField.EditType == EditType.SameContactContinueException)
                                        {
                                            // For this edit type a value is exempt when the server
                                            // copy already holds a non-empty value with the same
                                            // Id.
                                            if (serverDoc == null)
                                            {
                                                serverDoc = _documentService.GetDocument(document.Id, false);
                                            }
                                            if (serverDoc != null && serverDoc.UserFieldValues != null)
                                            {
                                                UserfieldValue existservererField = serverDoc.UserFieldValues.FirstOrDefault(x => x.Id == fieldValue.Id);
                                                if (existservererField != null && !string.IsNullOrEmpty(existservererField.Value))
                                                    continue;
                                            }
                                        }
                                    }
                                        
                                    // Types not listed here leave IsMissRequirement unchanged. It
                                    // is still false at this point, because a true value ends the
                                    // loop, so such types pass whenever a value row exists.
                                    switch (userFieldDef.UserField.Type)
                                    {
                                        case UserFieldType.Label://Label - 1
                                        case UserFieldType.Date://Date - 5
                                        case UserFieldType.Contact://Contact - 10
                                        case UserFieldType.GroupAndUser:// Group&User - 19;
                                        case UserFieldType.MultipleGroupAndUser:// MultipleGroup&User - 20;
                                            IsMissRequirement = string.IsNullOrEmpty(fieldValue.Value) ? true : false;
                                            break;
                                        // Signature and attachment values are checked for
                                        // emptiness only inside tables. Outside a table, the
                                        // existence of a value row is enough.
                                        case UserFieldType.Signature:// Signature_Binary - 11
                                        case UserFieldType.Attachment://Attachment - 13
                                            if (!string.IsNullOrEmpty(userFieldDef.TableName))
                                                IsMissRequirement = string.IsNullOrEmpty(fieldValue.Value) ? true : false;
                                            break;
                                        // An empty value is missing. A non-empty value that
                                        // float.TryParse rejects in the current culture, such as
                                        // "12a", is also treated as missing and sets
                                        // hasInvalidValue, which selects the "only numbers"
                                        // message.
                                        case UserFieldType.Number://Number - 3
                                        case UserFieldType.Money://Money - 4
                                            IsMissRequirement = string.IsNullOrEmpty(fieldValue.Value) ? true : false;

                                            {
                                                float number = 0;
                                                if (fieldValue != null && !string.IsNullOrEmpty(fieldValue.Value)
                                                    && !float.TryParse(fieldValue.Value, out number)
                                                    )
                                                {
                                                    hasInvalidValue = true;
                                                    IsMissRequirement = true; // invalid value should be regarded as empty
                                                }
                                            }
                                            break;
                                        // The value of a multiple-choice listbox holds
                                        // comma-separated entries, and an empty value counts as
                                        // missing.
                                        case UserFieldType.UserCheckList://Multiple Choice Listbox - 9
                                            IsMissRequirement = string.IsNullOrEmpty(fieldValue.Value) ? true : false;
                                            if (!IsMissRequirement)
                                                IsMissRequirement = fieldValue.Value.Split(',').Count() < 1;
                                            break;

                                        case UserFieldType.UserList://Single Choice Listbox - 8
                                            IsMissRequirement = string.IsNullOrEmpty(fieldValue.Value) ? true : false;
                                            break;
                                        // An empty value, or one containing the "Choose Option"
                                        // placeholder text, is missing. A value holding a "/" path
                                        // then goes through the level rules, but only when option
                                        // values are attached.
                                        case UserFieldType.Organiser:
                                        case UserFieldType.CascadingOption:
                                        case UserFieldType.TreeListOption://Organiser - 6, Cascading Listbox - 7, Tree List Option - 21
                                            IsMissRequirement = string.IsNullOrEmpty(fieldValue.Value) ? true : false;
                                            if (!IsMissRequirement)
                                                IsMissRequirement = fieldValue.Value.Contains("Choose Option") ? true : false;

                                            if (!IsMissRequirement && fieldValue.Value.Contains("/"))
                                            {
                                                if (fieldValue.UserfieldOptionValues != null && fieldValue.UserfieldOptionValues.Any() && fieldValue.UserfieldOptionValues.Count > 0)
                                                {
                                                    // Resolves every level prefix of the selected path
                                                    // or paths to options, so the list length is the
                                                    // number of distinct levels found.
                                                    IList<UserFieldOption> loadOptions = GetSelectedUFOptions(fieldValue.FieldOptions, fieldValue.Value);
                                                    if (loadOptions.Any())
                                                    {
                                                        // The level rule is read from the first resolved
                                                        // option's SelectableUserField, which is taken to
                                                        // govern the whole selection.
                                                        SelectableUserField userfield = loadOptions.FirstOrDefault().SelectableUserField;

                                                        if (userfield.RequiredLevelType == RequiredLevelType.All)
                                                        {
                                                            // This counts the child options of the deepest
                                                            // selected path, those whose path starts with it and
                                                            // "/". Any child means the last level was not
                                                            // reached. For example, "/A/B" with options "/A/B"
                                                            // and "/A/B/C" gives 1, so it is missing.
                                                            int leafNodeCount = fieldValue.FieldOptions.Count(x => x.Path.StartsWith(loadOptions.LastOrDefault().Path + "/"));
                                                            isMissAllLevelSelection = leafNodeCount > 0;
                                                            IsMissRequirement = isMissAllLevelSelection;
                                                        }
                                                        else if (userfield.RequiredLevelType == RequiredLevelType.Level)
                                                        {
                                                            // In Level mode with MultipleMode set to None, this
                                                            // break leaves the switch with the field counted as
                                                            // complete.
                                                            if (userfield.MultipleMode != null && userfield.MultipleMode == CascadingMultipleMode.None)
                                                                break;

                                                            missRequirementLevel = userfield.RequiredLevelValue;
                                                            // For example, a RequiredLevelValue of 3 and the
                                                            // path "/A/B" resolve to 2 options, and 2 < 3 marks
                                                            // the field missing. With comma-separated paths,
                                                            // distinct options from all paths are counted
                                                            // together.
                                                            IsMissRequirement = isMissLevelSelectRequirement = (loadOptions.Count < missRequirementLevel);
                                                        }
                                                    }
                                                }
                                            }

                                            break;

                                    }
                                    // Stops at the first missing value of this definition, so the
                                    // flags describe that value when the message is chosen.
                                    if (IsMissRequirement)
                                    {
                                        break;
                                    }
                                }

                            }
                        }
                    }
                    if (IsMissRequirement)
                    {
                        isValid = false;
                        // The message is chosen in this order: all-level, minimum-level, invalid
                        // number, then plain required. Only one message is written per field.
                        if (isMissAllLevelSelection)
                            message.Message.AppendLine(string.Format("'{0}' is a required all level field in Form", userFieldDef.UserField.Description));
                        else if (isMissLevelSelectRequirement)
                            message.Message.AppendLine(string.Format("'{0}' is a required at least {1} level field in Form", userFieldDef.UserField.Description, missRequirementLevel));
                        else if (hasInvalidValue)
                            message.Message.AppendLine(string.Format("'{0}' should contain only numbers", userFieldDef.UserField.Description));
                        else
                            message.Message.AppendLine(string.Format("'{0}' is a required field in Form", userFieldDef.UserField.Description));

                        message.Message.AppendLine();
                    }
                }
            }
            message.isValid = isValid;
            return message;
        }

        /// <summary>
        /// Splits the selection on commas into paths and each path on "/" into segments, skipping
        /// empty parts. It looks up every prefix of each path, matching case-insensitively. For
        /// example, "/A/B,/A/C" looks up /A, /A/B, /A and /A/C and returns /A, /A/B and /A/C in
        /// that order. If allOptions is null or empty, an empty list is returned.
        /// </summary>
        public IList<UserFieldOption> GetSelectedUFOptions(IList<UserFieldOption> allOptions, string selectedOptionPath)
        {
            List<UserFieldOption> options = new List<UserFieldOption>();
            if (allOptions == null || allOptions.Count == 0)
                return options;

            List<string> fullPathList = selectedOptionPath.Split(new char[] { ',' }).Where(x => !String.IsNullOrEmpty(x)).ToList();
            for (int m = 0; m < fullPathList.Count; m++)
            {
                List<string> pathArray = fullPathList[m].Split(new char[] { '/' }).Where(x => !String.IsNullOrEmpty(x)).ToList();
                for (int i = 0; i < pathArray.Count; i++)
                {
                    // Builds the prefix for depth i from the first i+1 segments, always with a
                    // leading "/". For example, at i = 1 with segments A and B it gives "/A/B".
                    string optionPath = string.Empty;
                    if (i > 0)
                    {
                        optionPath = string.Format("/{0}", pathArray[0]);
                        for (int j = 1; j <= i; j++)
                        {
                            optionPath = string.Format(optionPath + "/{0}", pathArray[j]);
                        }
                    }
                    else
                        optionPath = string.Format("/{0}", pathArray[i]);

                    UserFieldOption option;
                    // The first option whose Path matches, ignoring case, is taken. A prefix with
                    // no matching option is left out, so the result can be shorter than the path
                    // depth.
                    option = allOptions.FirstOrDefault(x => x.Path.ToUpper() == optionPath.ToUpper());


                    if (option != null)
                        options.Add(option);

                }
            }

            // Distinct removes the same option found through a shared prefix, like /A above,
            // keeping the order in which options were first found.
            return options.Distinct().ToList();
        }

        /// <summary>
        /// Builds conflicts in a fixed order: status, due date, title, body text and addressing,
        /// then one item per differing user field. The first detail item is headed DETAILS and the
        /// first user field item is headed FORM. Null for either document gives an empty list.
        /// </summary>
        public IList<ConflictItem> GetDocumentConflicts(CxDocument localDoc, CxDocument serverDoc)
        {
            IList<ConflictItem> conflictList = new List<ConflictItem>();

            if (localDoc == null || serverDoc == null)
                return conflictList;

            // Status is compared by DocumentStatusId, but no item is added if either side's
            // DocumentStatus object is null.
            if (localDoc.PrjDocSettingDocStatus.DocumentStatusId != serverDoc.PrjDocSettingDocStatus.DocumentStatusId)
            {
                DocumentStatus localDocStatus = localDoc.PrjDocSettingDocStatus.DocumentStatus;
                DocumentStatus serverDocStatus = serverDoc.PrjDocSettingDocStatus.DocumentStatus;

                if (localDocStatus != null && serverDocStatus != null)
                {
                    // Forcing the server value is allowed only when the local status is a draft
                    // and the server status is not. Every other combination disables it.
                    conflictList.Add(new ConflictItem()
                    {
                        ClientValue = new ConflictData(localDoc.PrjDocSettingDocStatusId.ToString(), localDocStatus.Name),
                        ServerValue = new ConflictData(serverDoc.PrjDocSettingDocStatusId.ToString(), serverDocStatus.Name),
                        Type = ConflictType.Status,
                        DisableForceServer = !localDocStatus.IsDraft || serverDocStatus.IsDraft,
                        Title = "STATUS"
                    });
                }
            }

            // Only the date part is compared, so copies that differ only in time of day do not
            // conflict.
            if (localDoc.DueDate.Date != serverDoc.DueDate.Date)
            {
                conflictList.Add(new ConflictItem()
                {
                    ClientValue = new ConflictData(localDoc.DueDate.LocalDateToUTCDateString(), localDoc.DueDate.ToShortDateString()),
                    ServerValue = new ConflictData(serverDoc.DueDate.LocalDateToUTCDateString(), serverDoc.DueDate.ToShortDateString()),
                    Type = ConflictType.DueDate,
                    DisableForceServer = true,
                    Title = "DUE DATE"
                });
            }

            // Empty text is shown as EMPTY_TEXT for display, while the raw title or body text is
            // kept as the value.
            if (!localDoc.Title.AreSameStrings(serverDoc.Title))
            {
                conflictList.Add(new ConflictItem()
                {
                    ClientValue = new ConflictData(localDoc.Title, string.IsNullOrEmpty(localDoc.Title) ? EMPTY_TEXT : localDoc.Title),
                    ServerValue = new ConflictData(serverDoc.Title, string.IsNullOrEmpty(serverDoc.Title) ? EMPTY_TEXT : serverDoc.Title),
                    Type = ConflictType.Subject,
                    DisableForceServer = true,
                    Title = "TITLE"
                });

            }

            if (!localDoc.BodyText.AreSameStrings(serverDoc.BodyText))
            {
                conflictList.Add(new ConflictItem()
                {
                    ClientValue = new ConflictData(localDoc.BodyText, string.IsNullOrEmpty(localDoc.BodyText) ? EMPTY_TEXT : localDoc.BodyText),
                    ServerValue = new ConflictData(serverDoc.BodyText, string.IsNullOrEmpty(serverDoc.BodyText) ? EMPTY_TEXT : serverDoc.BodyText),
                    Type = ConflictType.Details,
                    DisableForceServer = true,
                    Title = "BODY TEXT"
                });
            }


            // Each addressing string is a comma-joined list of distinct user codes sorted by code,
            // so the same contacts in another order do not create a conflict.
            string localAttnUserCodesString = GetAddresseeStringFromList(AddresseeType.To, localDoc);
            string serverAttnUserCodesString = GetAddresseeStringFromList(AddresseeType.To, serverDoc);

            string localInfoUserCodesString = GetAddresseeStringFromList(AddresseeType.Cc, localDoc);
            string serverInfoUserCodesString = GetAddresseeStringFromList(AddresseeType.Cc, serverDoc);


            if (localAttnUserCodesString != serverAttnUserCodesString || localInfoUserCodesString != serverInfoUserCodesString)
            {
                // Passed as the extra value on the client side only. The server side carries its
                // own info codes instead.
                string serverInfoString = GetInfoStringList(localAttnUserCodesString, localInfoUserCodesString, serverAttnUserCodesString, serverInfoUserCodesString);

                // Without a session the contact names cannot be looked up. The method then returns
                // a new empty list and drops any conflicts already found above.
                if (CXApplication.Current.Session == null)
                    return new List<ConflictItem>();

                // Each code is shown by the contact's display name, or by its project user code
                // when the name is empty. An empty code string still splits into one empty code
                // that is passed to the lookup.
                string clientAttn = string.Join(", ", _prjUserService.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, localAttnUserCodesString.Split(new char[] { ',' })).Select(x => string.IsNullOrEmpty(x.GlobalUser.DisplayName) ? x.PrjUserCode : x.GlobalUser.DisplayName).ToArray());
                string clientInfo = string.Join(", ", _prjUserService.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, localInfoUserCodesString.Split(new char[] { ',' })).Select(x => string.IsNullOrEmpty(x.GlobalUser.DisplayName) ? x.PrjUserCode : x.GlobalUser.DisplayName).ToArray());

                string serverAttn = string.Join(", ", _prjUserService.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, serverAttnUserCodesString.Split(new char[] { ',' })).Select(x => string.IsNullOrEmpty(x.GlobalUser.DisplayName) ? x.PrjUserCode : x.GlobalUser.DisplayName).ToArray());
                string serverInfo = string.Join(", ", _prjUserService.GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, serverInfoUserCodesString.Split(new char[] { ',' })).Select(x => string.IsNullOrEmpty(x.GlobalUser.DisplayName) ? x.PrjUserCode : x.GlobalUser.DisplayName).ToArray());

                conflictList.Add(new ConflictItem()
                {
                    ClientValue = new ConflictData(localAttnUserCodesString, "ACTION:" + clientAttn, serverInfoString, @"INFO:" + clientInfo),
                    ServerValue = new ConflictData(serverAttnUserCodesString, "ACTION:" + serverAttn, serverInfoUserCodesString, @"INFO:" + serverInfo),
                    Type = ConflictType.Distribution,
                    DisableForceServer = true,
                    Title = "ADDRESSING"
                });
            }

            // Marks the first item found so far, whatever its type, as the start of the DETAILS
            // group. This must run before user field items are added, or one of them could take
            // this heading.
            if (conflictList.Count > 0)
            {
                conflictList[0].IsFirstInGroup = true;
                conflictList[0].GroupTitle = "DETAILS";
            }

            // Comparison is driven by the local values only. A value present only on the server is
            // never reported.
            bool IsFirstUserfield = false;
            for (int i = 0; i < localDoc.UserFieldValues.Count(); i++)
            {
                // Matches by definition id and takes the first server value found. For a table
                // field with several rows, each local row is compared with that same first server
                // value.
                UserfieldValue serverdocUserFields = serverDoc.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserFieldId == localDoc.UserFieldValues[i].PrjDocSettingUserFieldId);
                string serverValue = serverdocUserFields != null ? serverdocUserFields.Value : string.Empty;

                // Equal values are skipped before the definition is checked, so a value with no
                // definition is ignored either way.
                if (localDoc.UserFieldValues[i].Value.AreSameStrings(serverValue))
                    continue;

                if (localDoc.UserFieldValues[i].PrjDocSettingUserField == null)
                    continue;

                UserFieldBase userfield = localDoc.UserFieldValues[i].PrjDocSettingUserField.UserField;
                // if userfield description is empty, then use prompt instead
                string userfieldDesc = string.IsNullOrEmpty(userfield.Description) ? userfield.Prompt : userfield.Description;

                string clientValue;
                string clientValueText;
                string serverValueT;
                string serverValueText;
                ConflictItem conflict;

                UserfieldValue clientUF1 = localDoc.UserFieldValues[i];
                UserfieldValue serverUF1 = serverdocUserFields;

                // Dates that fail to parse become DateTime.MinValue, so two unparseable or empty
                // values compare equal and are skipped. Dates that differ are shown as dd/MM/yyyy,
                // and an empty one as EMPTY_SELECTFIELD.
                if (userfield.Type == UserFieldType.Date)
                {
                    DateTime clientDate;
                    DateTime.TryParse(clientUF1.Value, out clientDate);
                    DateTime serverDate;
                    DateTime.TryParse(serverValue, out serverDate);

                    if (clientDate.Date == serverDate.Date)
                        continue;

                    if (string.IsNullOrEmpty(clientUF1.Value))
                    {
                        clientValue = string.Empty;
                        clientValueText = EMPTY_SELECTFIELD;
                    }
                    else
                    {
                        clientValue = clientUF1.Value;
                        clientValueText = clientDate.ToString("dd/MM/yyyy");
                    }

                    if (string.IsNullOrEmpty(serverValue))
                    {
                        serverValueT = string.Empty;
                        serverValueText = EMPTY_SELECTFIELD;
                    }
                    else
                    {
                        serverValueT = serverValue;
                        serverValueText = serverDate.ToString("dd/MM/yyyy");
                    }

                }
                else if (userfield.Type == UserFieldType.Contact)
                {
                    // Contact values are shown as names or codes according to the field's display
                    // type.
                    clientValue = clientUF1.Value;
                    clientValueText = GetContactUserFieldText(userfield, clientUF1);
                    serverValueT = serverValue;
                    serverValueText = GetContactUserFieldText(userfield, serverUF1);
                }
                else if (userfield.Type == UserFieldType.MultipleUserList)
                {
                    clientValue = clientUF1.Value;
                    clientValueText = GetUserFieldOptionText(userfield, clientUF1);
                    serverValueT = serverValue;
                    serverValueText = GetUserFieldOptionText(userfield, serverUF1);
                }
                else
                {
                    clientValue = clientUF1.Value;
                    clientValueText = GetUserFieldOptionText(userfield, clientUF1);
                    serverValueT = serverValue;
                    serverValueText = GetUserFieldOptionText(userfield, serverUF1);
                }


                // Both sides carry the client value's definition id, because the server value can
                // be missing.
                conflict = new ConflictItem()
                {
                    ClientValue = new ConflictData(clientUF1.PrjDocSettingUserFieldId, clientValue, clientValueText),
                    ServerValue = new ConflictData(clientUF1.PrjDocSettingUserFieldId, serverValueT, serverValueText),
                    Type = ConflictType.Userfield,
                    DisableForceServer = true,
                    Title = string.Format("{0}", userfieldDesc).ToUpper()
                };
                // Only the first user field conflict opens the FORM group. Later ones carry no
                // group title.
                if (!IsFirstUserfield)
                {
                    IsFirstUserfield = true;
                    conflict.GroupTitle = "FORM";
                    conflict.IsFirstInGroup = true;
                }

                conflictList.Add(conflict);
            }

            return conflictList;
        }

        /// <summary>
        /// Returns EMPTY_TEXT when there is no value or no session. Otherwise it removes "-*" from
        /// the value and looks the code up first as a project user, then as a project company. If
        /// neither matches, the raw value is used as the name.
        /// </summary>
        private string GetContactUserFieldText(UserFieldBase userfield, UserfieldValue userfieldValue)
        {
            if (userfieldValue == null || string.IsNullOrEmpty(userfieldValue.Value) || CXApplication.Current.Session == null)
                return EMPTY_TEXT;

            int projectId = CXApplication.Current.Session.ProjectId;
            string value = string.Empty;
            ContactDisplayType displayType;

            // The display type is read before the lookup, but the lookup result is used only when
            // the type is not ContactCode.
            displayType = _userfieldService.GetContactUserFieldDisplayType(userfield.Id);


            var contactValue = userfieldValue.Value.Replace("-*", string.Empty);
            var user = _prjUserService.GetPrjUserByCode(projectId, contactValue);
            if (user != null)
            {
                value = user.GlobalUser.DisplayName;
            }
            else
            {
                var prjCompanySrv = Ioc.Resolve<Core.Contact.IPrjCompanyService>();
                PrjCompany prjCompany = prjCompanySrv.GetPrjCompanyByCompanyCode(projectId, contactValue);

                if (prjCompany != null)
                    value = prjCompany.GlobalCompany.CompanyName;
                else
                    value = userfieldValue.Value;
            }

            // CodeAndContact gives "code:name" and ContactCode gives the code alone. Both use the
            // unstripped value, which can still contain "-*"; any other type gives just the name.
            if (displayType == ContactDisplayType.CodeAndContact)
            {
                var str = userfieldValue.Value + @":" + value;
                return str;
            }
            else if (displayType == ContactDisplayType.ContactCode)
            {
                return userfieldValue.Value;
            }

            return value;
        }

        /// <summary>
        /// Loads every option of the field, then maps the value to options. Checklists split on
        /// ",", multiple lists split on "|", and other types are resolved by the user field
        /// service. The display texts of the matched options are joined with a delimiter that
        /// depends on the type.
        /// </summary>
        private string GetUserFieldOptionText(UserFieldBase userfield, UserfieldValue userfieldValue)
        {
            IList<UserFieldOption> options = null;

            if (userfieldValue != null)
            {
                IList<UserFieldOption> allUserfieldoptions = _userfieldService.GetUserfieldOptionsByUserfieldId(userfield.Id, true);

                if (userfield.Type == UserFieldType.UserCheckList)
                {
                    if (!string.IsNullOrEmpty(userfieldValue.Value))
                        options = SplitUfValueToOption(allUserfieldoptions, userfieldValue, ',');
                }
                else if (userfield.Type == UserFieldType.MultipleUserList)
                {
                    if (!string.IsNullOrEmpty(userfieldValue.Value))
                        options = SplitUfValueToOption(allUserfieldoptions, userfieldValue, '|');
                }
                else
                    options = _userfieldService.GetUserfieldOptionsByCode(allUserfieldoptions, userfieldValue.Value, userfield.Type);
            }

            // When nothing matches, selection types and dates show EMPTY_SELECTFIELD. Other types
            // show the raw value, or EMPTY_TEXT when it is empty.
            if (options == null || options.Count == 0)
            {
                if (userfield.Type == UserFieldType.Organiser || userfield.Type == UserFieldType.CascadingOption || userfield.Type == UserFieldType.MultipleUserList ||
                    userfield.Type == UserFieldType.UserList || userfield.Type == UserFieldType.UserCheckList ||
                    userfield.Type == UserFieldType.TreeListOption || userfield.Type == UserFieldType.Date)
                    return EMPTY_SELECTFIELD;
                else
                {
                    if (userfieldValue == null || string.IsNullOrEmpty(userfieldValue.Value))
                        return EMPTY_TEXT;
                    else
                        return userfieldValue.Value;
                }
            }

            // Checklists join with ",", cascading options with "/", and multiple lists with "|".
            // Any other type joins with no delimiter. For example, checklist codes "A,B" whose
            // options display "Alpha" and "Beta" give "Alpha,Beta".
            string splitDelimiter = string.Empty;
            if (userfield.Type == UserFieldType.UserCheckList)
                splitDelimiter = ",";

            if (userfield.Type == UserFieldType.CascadingOption)
                splitDelimiter = "/";

            if (userfield.Type == UserFieldType.MultipleUserList)
                splitDelimiter = "|";
            return string.Join(splitDelimiter, options.Select(x => x.DisplayText).ToArray());
        }

        /// <summary>
        /// Maps each non-empty code in the value to the first option whose Code matches, ignoring
        /// case. Unknown codes are dropped, repeated codes give repeated options, and the value's
        /// order is kept.
        /// </summary>
        private List<UserFieldOption> SplitUfValueToOption(IList<UserFieldOption> allUserfieldoptions, UserfieldValue userfieldValue, Char splitChar)
        {
            List<UserFieldOption> options = new List<UserFieldOption>();
            string[] optionCodes = userfieldValue.Value.Split(splitChar);
            for (int j = 0; j < optionCodes.Length; j++)
            {
                string value = optionCodes[j];

                if (!string.IsNullOrEmpty(value))
                {
                    UserFieldOption option = allUserfieldoptions.FirstOrDefault(x => x.Code.ToUpper() == value.ToUpper());
                    if (option != null)
                        options.Add(option);
                }
            }
            return options;
        }

        /// <summary>
        /// Returns an empty string when the document has no addresses, so an empty address list and
        /// no addressees of the given type compare the same.
        /// </summary>
        string GetAddresseeStringFromList(AddresseeType addressType, CxDocument document)
        {
            if (document.Addresses == null || document.Addresses.Count() == 0)
                return string.Empty;

            if (addressType == AddresseeType.To)
                return string.Join(",", document.GetAttnList().OrderBy(x => x.PrjUserCode).Select(x => x.PrjUserCode).ToArray().Distinct());
            else
                return string.Join(",", document.GetCCList().OrderBy(x => x.PrjUserCode).Select(x => x.PrjUserCode).ToArray().Distinct());
        }

        /// <summary>
        /// Takes the server's action and info codes, removes every code found in the local action
        /// or info lists, and puts the local info codes in front. For example, local "A" and "B"
        /// with server "A" and "C" gives "C" from the server, so the result is "B,C". Except and
        /// Union also drop repeated codes.
        /// </summary>
        string GetInfoStringList(string localAttnList, string localInfoList, string serverAttnList, string serverInfoList)
        {
            string serverInfoString = serverAttnList;
            if (serverInfoList != string.Empty)
                serverInfoString = string.Format("{0},{1}", serverAttnList, serverInfoList);

            string localInfoString = localAttnList;
            if (localInfoList != string.Empty)
                localInfoString = string.Format("{0},{1}", localAttnList, localInfoList);

            var result = serverInfoString.Split(new char[] { ',' }).Except(localInfoString.Split(new char[] { ',' }));
            if (localInfoList != string.Empty)
                result = localInfoList.Split(new char[] { ',' }).Union(result);

            return string.Join(",", result.ToArray());
        }

        /// <summary>
        /// Maps "A" to To, "C" to Cc and "O" to Other. Any other code, including null, becomes Cc,
        /// so it never counts as an action addressee in ValidateDocumentOnSubmit.
        /// </summary>
        private static AddresseeType GetAddresseeTypeByAddresseeCodeString(string typeCode)
        {
            AddresseeType addType;
            switch (typeCode)
            {
                case "A":
                    addType = AddresseeType.To;
                    break;
                case "C":
                    addType = AddresseeType.Cc;
                    break;
                case "O":
                    addType = AddresseeType.Other;
                    break;
                default:
                    addType = AddresseeType.Cc;
                    break;
            }
            return addType;
        }


        #endregion
    }
}
