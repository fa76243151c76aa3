/*
 * Previews what a workflow status action will change and, once the user confirms, applies it.
 * StatusActionClick reads the action's status, attention, info and due-date criteria against the
 * current Document. It builds a confirmation text and shows an alert. On Yes it can push a chosen
 * userfield option into the grid or form page, then passes control to
 * Presenter.HandleStatusActionClick, whose callbacks write addressing back into DetailPage. The
 * remaining members wire the more button and its action sheets, route UI refreshes and tab
 * switches by tab index, handle save conflicts and report which row and document a split starts
 * from.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Mobile.Common.Manager;
using DocumentContract = LORDAVIO.Client.Android.Contract.DocumentContract;
using SearchContract = LORDAVIO.Client.Android.Contract.SearchContract;

namespace LORDAVIO.Client.Android
{
    public partial class DocumentDetailActivity : BaseActivity, View.IOnClickListener, DocumentContract.IView, ILocationListener, AdapterView.IOnItemClickListener, SearchContract.IView
    {

        /// <summary>
        /// selectedOptionValue is only forwarded to the presenter on confirmation. soption is used
        /// twice: its mapped codes are added to the previewed addressee lists, and on Yes it
        /// becomes the selected value of the matching userfield.
        /// </summary>
        private void StatusActionClick(StatusAction statusAction, string selectedOptionValue = "", UserFieldOption soption = null)
        {
            // The save type is set before the dialog appears, so it is already SaveAndClose
            // whether the user picks Yes or Cancel.
            _saveDocumentType = SaveDocumentType.SaveAndClose;
            string msg = "";
            msg = $"\r\nYou have clicked the {statusAction.DisplayText} button.\r\n\r\nThis will make the following changes.\r\n";
            // A status line is added only for a fixed-value status criterion whose target name
            // exists among the enabled entries of DocumentStatusList. It reads "current name >
            // target name".
            if (statusAction.HasStatusCri && statusAction.StatusCrterionType == QueryBuilderCriterionType.Value)
            {
                // selectedStatus is only checked for null. The text uses StatusValue, not the
                // matched entry.
                var selectedStatus = DocumentStatusList.FirstOrDefault(x => x.RowStatus == RowStatusType.Enabled && x.DocumentStatus.Name == statusAction.StatusValue);
                if (selectedStatus != null)
                {
                    msg = $"{msg}\r\n\r\nStatus\r\n{Document.PrjDocSettingDocStatus.DocumentStatus.Name} > {statusAction.StatusValue}";
                }
            }
            // attentionList holds the codes the action would address. The operator type picks its
            // source, and a type not handled below leaves it empty.
            List<string> attentionList = new List<string>();
            if (statusAction.HasAttentionCri && statusAction.AttentionCrterionType == QueryBuilderCriterionType.Value)
            {
                // The Users and UserMultiple branches replace the list by assignment, while the
                // others add to it.
                if (statusAction.OperatorType == OperatorType.BasedOnCombo)
                {
                    if (Document != null)
                        attentionList.Add(Document.GetPreAttentionUser());
                }
                else if (statusAction.OperatorType == OperatorType.AuthorUser)
                {
                    attentionList.Add(Document.AuthorPrjUserCode);
                }
                else if (statusAction.OperatorType == OperatorType.BasedOnUserfield)
                {
                    // TryParse leaves actionUFId at 0 when AttentionValue is not numeric, so the
                    // lookup then searches for a userfield with base id 0.
                    int actionUFId = 0;
                    int.TryParse(statusAction.AttentionValue, out actionUFId);
                    var uFValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == actionUFId);
                    if (uFValue != null)
                    {
                        foreach (var v in uFValue.UserfieldOptionValues)
                        {
                            // Each option maps to a comma-separated code string with an optional
                            // [AUTHOR] placeholder. For example, "[AUTHOR],U12" with author code
                            // "U07" becomes ["U07", "U12"].
                            attentionList.AddRange(v.UserfieldOption.MappingPrjEntityCode.Replace("[AUTHOR]", Document.AuthorPrjUserCode).Split(",").ToList());
                        }
                    }
                    // The chosen option is added on top of the userfield's current options, so the
                    // preview shows both the stored selection and the new one.
                    if (soption != null)
                    {
                        attentionList.AddRange(soption.MappingPrjEntityCode.Replace("[AUTHOR]", Document.AuthorPrjUserCode).Split(",").ToList());
                    }
                }
                else if (statusAction.OperatorType == OperatorType.Users)
                {
                    // For Users, AttentionValue is itself the comma-separated list of codes.
                    attentionList = statusAction.AttentionValue.Split(",").ToList();
                }
                else if (statusAction.OperatorType == OperatorType.UserMultiple)
                {
                    // For UserMultiple, the userfield's raw Value holds the codes. If the
                    // userfield is missing or empty, splitting "" yields a single empty entry,
                    // which later joins into an empty string.
                    string mapAttentionValue = "";
                    int actionUFId = 0;
                    int.TryParse(statusAction.AttentionValue, out actionUFId);
                    var uFValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == actionUFId);
                    if (uFValue != null && !string.IsNullOrEmpty(uFValue.Value))
                    {
                        mapAttentionValue = uFValue.Value;
                    }
                    attentionList = mapAttentionValue.Split(",").ToList();
                }

                // These are the current attention codes. Joined with the new ones, they give every
                // code that needs a contact lookup.
                var attUserCodes = Document.GetAttnList().Select(x => x.PrjUserCode);
                var allAttentionCodes = attUserCodes.Union(attentionList).Distinct().ToArray();

                // If both the current and the new lists are empty, no Addressing line is written.
                if (allAttentionCodes.Length != 0)
                {
                    // A single service call resolves all codes for the session's project.
                    var usersM = Ioc.Resolve<LORDAVIO.Client.Core.Contact.IPrjUserService>().GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, allAttentionCodes).ToList();
                    // The left side of the Addressing line lists resolved contacts who are already
                    // on the attention list.
                    var presentUsers = usersM.Where(y => attUserCodes.Contains(y.PrjUserCode));
                    string presentUserNames = "";
                    string absentUserNames = "";
                    foreach (var p in presentUsers)
                    {
                        // A contact shows as first and last name from GlobalUser when present,
                        // otherwise its Description, followed by its code in parentheses. Entries
                        // are comma-terminated, and the last comma is trimmed afterwards.
                        presentUserNames = $"{presentUserNames}{(p.GlobalUser != null ? p.GlobalUser.FirstName + " " + p.GlobalUser.LastName : p.Description)} ({p.PrjUserCode}),";
                    }
                    presentUserNames = presentUserNames.TrimEnd(',');

                    // The right side covers every new code. Codes with no matching contact are
                    // written first as raw codes, then the resolved contacts are appended as
                    // names.
                    var addUsers = usersM.Where(y => attentionList.Contains(y.PrjUserCode));

                    List<string> mapUserCode = addUsers.Select(x => x.PrjUserCode).ToList();
                    var otherUser = attentionList.Where(x => !mapUserCode.Contains(x)).ToArray();
                    absentUserNames = string.Join(',', otherUser);

                    foreach (var p in addUsers)
                    {
                        absentUserNames = $"{absentUserNames}{(p.GlobalUser != null ? p.GlobalUser.FirstName + " " + p.GlobalUser.LastName : p.Description)} ({p.PrjUserCode}),";
                    }
                    absentUserNames = absentUserNames.TrimEnd(',');

                    // The Addressing line reads "current > new".
                    msg = $"{msg}\r\n\r\nAddressing \r\n{presentUserNames} > {absentUserNames}";
                }
            }
            List<string> infoList = new List<string>();
            string infoUserValue = "";
            // The info (CC) preview repeats the attention logic using the Info* properties,
            // InfoValue, InfoOperatorType and the document's CC list.
            if (statusAction.HasInfoCri && statusAction.InfoCrterionType == QueryBuilderCriterionType.Value)
            {
                if (statusAction.InfoOperatorType == OperatorType.BasedOnCombo)
                {
                    if (Document != null)
                        infoList.Add(Document.GetPreAttentionUser());
                }
                else if (statusAction.InfoOperatorType == OperatorType.AuthorUser)
                {
                    infoList.Add(Document.AuthorPrjUserCode);
                }
                else if (statusAction.InfoOperatorType == OperatorType.BasedOnUserfield)
                {
                    int actionUFId = 0;
                    // As above, a non-numeric InfoValue gives 0 and searches for base id 0.
                    int.TryParse(statusAction.InfoValue, out actionUFId);
                    var uFValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == actionUFId);
                    if (uFValue != null)
                    {
                        foreach (var v in uFValue.UserfieldOptionValues)
                        {
                            // The [AUTHOR] placeholder is replaced with the author code before
                            // splitting, just as for attention.
                            infoList.AddRange(v.UserfieldOption.MappingPrjEntityCode.Replace("[AUTHOR]", Document.AuthorPrjUserCode).Split(",").ToList());
                        }
                    }
                    if (soption != null)
                    {
                        infoList.AddRange(soption.MappingPrjEntityCode.Replace("[AUTHOR]", Document.AuthorPrjUserCode).Split(",").ToList());
                    }
                }
                else if (statusAction.InfoOperatorType == OperatorType.Users)
                {
                    // For Users, InfoValue is the comma-separated list, and it replaces infoList.
                    infoList = statusAction.InfoValue.Split(",").ToList();
                }
                else if (statusAction.InfoOperatorType == OperatorType.UserMultiple)
                {
                    int actionUFId = 0;
                    int.TryParse(statusAction.InfoValue, out actionUFId);
                    var uFValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == actionUFId);
                    if (uFValue != null && !string.IsNullOrEmpty(uFValue.Value))
                    {
                        infoUserValue = uFValue.Value;
                    }
                    // If no userfield value was found, infoUserValue stays "" and splitting gives
                    // one empty entry.
                    infoList = infoUserValue.Split(",").ToList();
                }
                // The current CC codes form the left side of the Info line. Their union with
                // infoList gives the codes to resolve.
                var infoUserCodes = Document.GetCCList().Select(x => x.PrjUserCode);
                var allInfoCodes = infoUserCodes.Union(infoList).Distinct().ToArray();
                if (allInfoCodes.Length != 0)
                {
                    var usersC = Ioc.Resolve<LORDAVIO.Client.Core.Contact.IPrjUserService>().GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, allInfoCodes).ToList();
                    var presentInfoUsers = usersC.Where(y => infoUserCodes.Contains(y.PrjUserCode));
                    string infoPresentUsers = "";
                    string infoAbsentUsers = "";
                    foreach (var p in presentInfoUsers)
                    {
                        infoPresentUsers = $"{infoPresentUsers}{(p.GlobalUser != null ? p.GlobalUser.FirstName + " " + p.GlobalUser.LastName : p.Description)} ({p.PrjUserCode}),";
                    }
                    infoPresentUsers = infoPresentUsers.TrimEnd(',');

                    var addInfoUsers = usersC.Where(y => infoList.Contains(y.PrjUserCode));

                    var mapInfoCode = addInfoUsers.Select(x => x.PrjUserCode).ToList();
                    // Unresolved info codes are listed first as raw codes, followed by the
                    // resolved contact names.
                    var otherInfo = infoList.Where(x => !mapInfoCode.Contains(x));
                    infoAbsentUsers = string.Join(",", otherInfo);

                    foreach (var p in addInfoUsers)
                    {
                        infoAbsentUsers = $"{infoAbsentUsers}{(p.GlobalUser != null ? p.GlobalUser.FirstName + " " + p.GlobalUser.LastName : p.Description)} ({p.PrjUserCode}),";
                    }
                    infoAbsentUsers = infoAbsentUsers.TrimEnd(',');

                    // The Info line reads "current CC > new".
                    msg = $"{msg}\r\n\r\nInfo \r\n{infoPresentUsers} > {infoAbsentUsers}";
                }
            }
            // dueDateValue starts as the view model's due date and is changed only when the action
            // sets a delay.
            string dueDateKey = "";
            DateTime dueDateValue = ViewModel.DueDate;
            // A due-date change is previewed only for a fixed-value criterion and only when the
            // document setting's security allows editing the due date.
            if (statusAction.HasDueDateCri && statusAction.DueDateCrterionType == QueryBuilderCriterionType.Value && Document.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDate)
            {
                DateTime currId = ViewModel.DueDate;
                if (!string.IsNullOrEmpty(statusAction.DueDateValue))
                {
                    var api = Ioc.Resolve<IProjectService>().GetProject(CXApplication.Current.Session.ProjectId);
                    // The delay counts from the current due date. int.Parse throws on non-numeric
                    // DueDateValue, unlike the TryParse calls above. The weekend exclusion flag
                    // and the project's week start and end days are passed to AddDelayDays.
                    dueDateValue = ComDocumentManager.AddDelayDays(currId, int.Parse(statusAction.DueDateValue), Document.PrjDocSetting.DocumentSetting.DocumentSettingDetails.ExcludeWeekend, api.WeekStartDay, api.WeekEndDay);
                    // The Due Date line shows the old and new dates, both formatted with
                    // ToStringRT.
                    msg = $"{msg}\r\n\r\nDue Date\r\n{currId.ToStringRT()} > {dueDateValue.ToStringRT()}";
                    dueDateKey = dueDateValue.ToStringRT();
                }
            }

            // A line of spaces sits before the closing question in the dialog text.
            msg = $"{msg}\r\n                                                                                                                                \r\nWould you like to continue?\r\n\r\n\r\n";
            // The buttons are listed as Cancel then Yes, and the handler acts only when e is 1.
            RunOnUiThread(() => new LORDAVIO.Client.Android.Views.AlertView("Workflow Confirmation", msg, null, new string[] { "Cancel", "Yes" }, null, this, AlertViewStyle.Alert, (s, e) =>
            {
                if (e == 1)
                {
                    // With an option chosen, it is written into the userfield whose base id is
                    // AttentionValue before the presenter runs. This happens even when the option
                    // fed the info list.
                    if (soption != null)
                    {
                        int actionUFId = 0;
                        int.TryParse(statusAction.AttentionValue, out actionUFId);
                        var uFValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == actionUFId);
                        UserFieldOption moreValue = soption;
                        if (uFValue != null)
                        {
                            // IsModernModel selects the grid page, otherwise the form page. The
                            // two branches match apart from the page they use.
                            if (IsModernModel)
                            {
                                // The selected userfield value is assigned and AddPropertyChanged
                                // is called before the option lists are set.
                                GridPage.SeletedUserfieldValue = uFValue;

                                GridPage.AddPropertyChanged();

                                // The userfield type decides which list receives the option.
                                // PrjUser fills both single and multiple select, and types not
                                // listed here fall back to MyUserFieldSelect.
                                if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Cascading)
                                {
                                    GridPage.MyUserFieldCascading = new List<UserFieldOption>() { moreValue };
                                }
                                else if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.PrjUser)
                                {
                                    GridPage.MyUserFieldSelect = new List<UserFieldOption>() { moreValue };
                                    GridPage.MyUserFieldMultipleSelect = new List<UserFieldOption>() { moreValue };
                                }
                                else if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Checkbox)
                                {
                                    GridPage.MyUserFieldCheck = new List<UserFieldOption>() { moreValue };
                                }
                                else if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Radio)
                                {
                                    GridPage.MyUserFieldRadio = new List<UserFieldOption>() { moreValue };
                                }
                                else
                                {
                                    GridPage.MyUserFieldSelect = new List<UserFieldOption>() { moreValue };
                                }

                                // When the page is not attached, the display list and UI are
                                // refreshed here. Action buttons are rebuilt only if this
                                // userfield drives them.
                                if (!GridPage.IsAdded)
                                {
                                    Presenter?.LoadDisplayUserfieldList();

                                    UpdateUI();
                                    if (ViewModel.ActionButtonPrjUFIds.Contains(uFValue.PrjDocSettingUserFieldId))
                                    {
                                        Presenter?.RefreshActionButton();
                                    }
                                }
                            }
                            else
                            {
                                // Form page path, used when IsModernModel is false.
                                FormPage.SeletedUserfieldValue = uFValue;

                                FormPage.AddPropertyChanged();

                                if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Cascading)
                                {
                                    FormPage.MyUserFieldCascading = new List<UserFieldOption>() { moreValue };
                                }
                                else if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.PrjUser)
                                {
                                    FormPage.MyUserFieldSelect = new List<UserFieldOption>() { moreValue };
                                    FormPage.MyUserFieldMultipleSelect = new List<UserFieldOption>() { moreValue };
                                }
                                else if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Checkbox)
                                {
                                    FormPage.MyUserFieldCheck = new List<UserFieldOption>() { moreValue };
                                }
                                else if (uFValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Radio)
                                {
                                    FormPage.MyUserFieldRadio = new List<UserFieldOption>() { moreValue };
                                }
                                else
                                {
                                    FormPage.MyUserFieldSelect = new List<UserFieldOption>() { moreValue };
                                }

                                // Same detached-page refresh as the grid branch.
                                if (!FormPage.IsAdded)
                                {
                                    Presenter?.LoadDisplayUserfieldList();

                                    UpdateUI();
                                    if (ViewModel.ActionButtonPrjUFIds.Contains(uFValue.PrjDocSettingUserFieldId))
                                    {
                                        Presenter?.RefreshActionButton();
                                    }
                                }
                            }
                        }
                    }

                    // withAlert is cleared just before the presenter takes over the action.
                    withAlert = false;
                    // The first callback receives addressees for the attention (Ato) list and the
                    // second for the CC list. Each sets DetailPage's addressee type before
                    // SetAddressing.
                    Presenter.HandleStatusActionClick(statusAction, selectedOptionValue, (address) =>
                    {
                        DetailPage.AddresseeType = AddresseeType.Ato;
                        DetailPage.SetAddressing(address, true);
                    }, (address) =>
                    {
                        DetailPage.AddresseeType = AddresseeType.Cc;
                        DetailPage.SetAddressing(address, true);
                    });
                }
            }, false)
            .Show());

        }

        /// <summary>
        /// The status action sheet is used only after status display loading has completed and the
        /// sheet exists. Otherwise the save action sheet is built and shown.
        /// </summary>
        public void MoreButtonClick()
        {
            if (ViewModel.IsCompleteLoadDisplayStatus && _statusActionsheet != null)
            {
                // The sheet is rebuilt from the current StatusActionList each time, so it reflects
                // the latest actions.
                InitStatusActionSheet(ViewModel.StatusActionList);

                // The userfield whose base id matches LockedUFBaseId is captured as
                // SelectUserfieldValue before the sheet opens.
                SelectUserfieldValue = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == ViewModel.LockedUFBaseId);

                if (!_statusActionsheet.IsShowing)
                    _statusActionsheet.Show();
            }
            else
            {
                InitSaveActionSheet();
                saveActionsheet.Show();
            }


        }

        /// <summary>
        /// Turns the title bar's right image into a more button that opens MoreButtonClick. The
        /// tabIndex argument is not read.
        /// </summary>
        public void SetSaveForActionButton(int? tabIndex = null)
        {
            RunOnUiThread(() =>
            {
                // A document that cannot be replied to gets no action button, only a hidden
                // RightText.
                if (ViewModel.Document.IsCanNotReply)
                {
                    RightText.Visibility = ViewStates.Gone;
                    return;
                }

                // StateListDrawable uses the first state that matches. The selected tinted icon
                // must therefore come before the empty state set, which acts as the default.
                StateListDrawable statefullimageStateListDrawable = new StateListDrawable();
                statefullimageStateListDrawable.AddState(new int[] { global::Android.Resource.Attribute.StateSelected },
                            Common.TintDrawable(Resources.GetDrawable(Resource.Drawable.ico_more, null), Resources.GetColor(Resource.Color.selectedItem, null)));
                statefullimageStateListDrawable.AddState(new int[] { }, Resources.GetDrawable(Resource.Drawable.ico_more, null));

                Action saveAction = MoreButtonClick;

                // On tab 3 (the attachment tab in SelectTab's mapping), RightText and RightImg are
                // left as they are.
                if (RightText != null && curTab != 3)
                {
                    RightText.Visibility = ViewStates.Invisible;
                }
                // The Tag marker avoids replacing the image when the button is already set up.
                if (RightImg.Tag == null || RightImg.Tag.ToString() != "ShowAsActionButton")
                {
                    RightImg.Tag = "ShowAsActionButton";
                    RightImg.SetImageDrawable(statefullimageStateListDrawable);
                }

                if (curTab != 3)
                {
                    RightImg.Visibility = ViewStates.Visible;
                    RightImg.SetOnClickListener(new ClickListenerWrapper(saveAction));
                    // The detail page's common title bar receives the same drawable and action.
                    DetailPage.SetSaveButtonAsImageForCommonTitleBar(statefullimageStateListDrawable, saveAction);
                }

            });
        }

        /// <summary>
        /// The result comes entirely from the presenter.
        /// </summary>
        public bool IsApplyWorkflow()
        {
            return Presenter.IsApplyWorkflow();
        }

        /// <summary>
        /// The presenter supplies the view model through this setter.
        /// </summary>
        public void SetViewModel(DocumentContract.ViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// This applies only to new documents flagged with poor GPS accuracy. It resets the warning
        /// on the detail, form and grid pages together.
        /// </summary>
        public void ResetPoorGpsSignal()
        {
            if (Document.IsNewDocument && poorGpsAccuracyFlag)
            {
                RunOnUiThread(() =>
                {
                    DetailPage.ResetPoorGpsSignal(true);
                    FormPage.ResetPoorGpsSignal(true);
                    GridPage.ResetPoorGpsSignal(true);
                });
            }
        }

        /// <summary>
        /// Does nothing when DetailPage is null.
        /// </summary>
        public void ResetApproveButtons(bool isHasActionButton)
        {
            DetailPage?.ResetApproveButtons(isHasActionButton);
        }

        /// <summary>
        /// The switch runs only when a tab index is given and IsGotoAttachmentTab is set. The flag
        /// is then cleared, so each request moves the tab at most once.
        /// </summary>
        public void SelectTab(int? tabIndex = null)
        {
            if (tabIndex == null || tabIndex == null)
            {
                return;
            }

            if (!IsGotoAttachmentTab)
            {
                return;
            }

            IsGotoAttachmentTab = false;

            RunOnUiThread(() =>
            {
                // Tab mapping: 0 detail, 1 grid or form depending on IsModernModel, 2 list
                // control, 3 attachment, 4 related. Other values do nothing.
                switch (tabIndex.Value)
                {
                    case 0:
                        OnClick(DetailTab);
                        break;
                    case 1:
                        if (IsModernModel)
                        {
                            OnClick(GridTab);
                        }
                        else
                        {
                            OnClick(FormTab);
                        }
                        break;
                    case 2:
                        OnClick(ListControlTab);
                        break;
                    case 3:
                        OnClick(AttachmentTab);
                        break;
                    case 4:
                        OnClick(RelatedTab);
                        break;
                }
            });
        }

        /// <summary>
        /// The lock button is hidden whenever the setting disallows creating new documents,
        /// whatever the tab index.
        /// </summary>
        public void UpdateUI(int? tabIndex = null)
        {
            if (!Document.PrjDocSetting.IsAllowCreateNew)
            {
                RunOnUiThread(() =>
                {
                    lockBtn.Visibility = ViewStates.Gone;
                });
            }

            // A null index refreshes all child views through UpdateChildViewUI. Otherwise only the
            // page for that index is refreshed, using the same mapping as SelectTab.
            if (tabIndex == null)
            {
                UpdateChildViewUI();
                return;
            }

            if (tabIndex != null)
            {
                switch (tabIndex.Value)
                {
                    case 0:
                        DetailPage?.UpdateUI();
                        break;
                    case 1:
                        if (IsModernModel)
                        {
                            GridPage?.UpdateCell();
                        }
                        else
                        {
                            FormPage?.UpdateUI();
                        }

                        break;
                    case 2:
                        ListControlPage?.UpdateUI();
                        break;
                    case 3:
                        AttachmentPage?.UpdateUI();
                        break;
                    case 4:
                        // Related documents are reloaded before the related page's UI is updated.
                        RelatedPage?.LoadRelatedDocuments();
                        RelatedPage?.UpdateUI();
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing when RelatedPage is null.
        /// </summary>
        public void LoadRelatedRevDocuments(long revDocId)
        {
            RelatedPage?.LoadRelatedRevDocuments(revDocId);
        }

        /// <summary>
        /// Shows a single-button alert titled with CONFLICT_ALERT_TITLE, created on the UI thread.
        /// </summary>
        public void ShowConflictMessage(string message)
        {
            RunOnUiThread(() => new LORDAVIO.Client.Android.Views.AlertView(CONFLICT_ALERT_TITLE, message, null, new string[] { "Ok" }, null, this, AlertViewStyle.Alert, null, false)
                .Show());
        }

        /// <summary>
        /// The save type is set to ResloveConflict before the conflict window is dismissed, so the
        /// save that follows runs with that type.
        /// </summary>
        public void SaveDocumentAsConflict()
        {
            _saveDocumentType = SaveDocumentType.ResloveConflict;
            RunOnUiThread(() =>
            {
                conflictWindow.Dismiss();
                SaveDocumentAndUpdateUI();
            });
        }

        /// <summary>
        /// Returns the row index and document a split starts from, based on the fragment that
        /// requested it. For the list control it is EditRow. For the grid it is the selected
        /// userfield row, or 0 if none is selected. For the detail tab it is -1, which also sets
        /// IsSplitFromDoc. Any other source gives null.
        /// </summary>
        public Tuple<int, CxDocument> GetSplitDocument()
        {
            if (SourceFragment is DocControlListFragment doccontrolList)
            {
                return new Tuple<int, CxDocument>(doccontrolList.EditRow, doccontrolList._Activity.Document);
            }
            else if (SourceFragment is DocGridTabFragment docGridTabFragment)
            {
                return new Tuple<int, CxDocument>(docGridTabFragment.SeletedUserfieldValue != null ? docGridTabFragment.SeletedUserfieldValue.RowIndex : 0, docGridTabFragment._Activity.Document);
            }
            else if (SourceFragment is DocDetailTabFragment docDetailTabFragment)
            {
                ViewModel.IsSplitFromDoc = true;
                return new Tuple<int, CxDocument>(-1, docDetailTabFragment._Activity.Document);
            }
            return null;
        }

        /// <summary>
        /// Only shows the loading view, on the UI thread.
        /// </summary>
        public void StartLoading()
        {
            RunOnUiThread(() => { loadingView.Visibility = ViewStates.Visible; });
        }
    }
}
