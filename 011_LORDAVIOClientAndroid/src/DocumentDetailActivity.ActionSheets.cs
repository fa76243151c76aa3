/*
 * Builds the document detail screen's action sheets: form-workflow choices, custom split targets
 * and status actions. Each Init method prepares its data on the calling thread, then hands the
 * result to StatusSheet or SplitSheet inside RunOnUiThread, or sets SplitSheet or StatusSheet to
 * null when nothing is left to show. InitStatusActionSheet also resets and sets lock flags on
 * ViewModel before it filters the actions. The workflow and status methods call setters on
 * StatusSheet without creating it, so StatusSheet must already exist when they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.Android.Contract.SearchContract;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.DocumentConfig;
using Square.OkHttp3;

using static Android.Views.ViewGroup;
using static LORDAVIO.Client.Core.CXApplication;

namespace LORDAVIO.Client.Android
{
    public partial class DocumentDetailActivity
    {
        public void InitFormWorkflowSheet(IList<FormWorkflow> formWorkflows)
        {
            if (formWorkflows.Any())
            {
                var workflowNames = new List<string>();
                if (!ProjectDocSetting.DocumentSetting.SpecialSetting.IsWorkflowRequired)
                {
                    // When a workflow is optional, a system entry with Id 0 goes first and changes
                    // the caller's list. For example, workflows A and B give the names [system, A,
                    // B], so index 0 means no form workflow.
                    formWorkflows.Insert(0, new FormWorkflow { Id = 0, Name = "Status Based Workflow (System Generated)" });
                }
                workflowNames = formWorkflows.Select(x => x.Name).ToList();
                // The stored list includes the inserted entry, so an index picked in the sheet
                // maps straight back to a FormWorkflow.
                this.formWorkflows = formWorkflows;

                RunOnUiThread(() =>
                {
                    StatusSheet.SetmLstFWModels(workflowNames);
                    StatusSheet.SetSpShowFormWorkflow(true);
                });
            }
        }

        public void InitCustomSplitSheet()
        {
            IDocumentSettingService documentSettingService = Ioc.Resolve<IDocumentSettingService>();
            var prjDocSettingSplitList = new List<PrjDocSetting>();
            // Split targets depend on the document's current status, so the list can differ after
            // each status change.
            var customSplitCategoryIds = Document.PrjDocSetting.GetCustomSplitByPrjStatusId(Document.PrjDocSettingDocStatusId);
            prjDocSettingSplitList = documentSettingService.GetPrjDocSettings(customSplitCategoryIds).ToList();
            if (!prjDocSettingSplitList.Any())
            {
                // A null SplitSheet tells other code that splitting has no targets for this
                // status.
                RunOnUiThread(() => { SplitSheet = null; });
                return;
            }
            RunOnUiThread(() =>
         {
             // Each button reads "Title(Code)". For example, Title "Invoice" and Code "INV" give
             // "Invoice(INV)".
             IEnumerable<ActionButtonModel> btnModels = prjDocSettingSplitList.Select(x => new ActionButtonModel { DisplayText = x.DocumentSetting.Title + "(" + x.DocumentSetting.Code + ")", isButtonAction = false });
             // The select list stays empty, so positions 0 to n-1 are exactly the split buttons.
             IEnumerable<ActionButtonModel> selectModels = new List<ActionButtonModel>();

             string titleForAutoReference = string.Empty;
             SplitSheet = new ActionsButton(this, titleForAutoReference, "Split", btnModels, selectModels, false);
             SplitSheet.SetSaveAndCreateNewView(true);
             SplitSheet.SetSplit(true);
             SplitSheet.SetFormlayoutView(true);
             // The plain save view shows only when the setting's ShowSplitButton is false.
             SplitSheet.SetSaveView(!ViewModel.Document.PrjDocSetting.DocumentSetting.DocumentSettingDetails.ShowSplitButton);

             SplitSheet.OnItemClick += (s, e) =>
             {
                 if (!e.IsCancel)
                 {
                     // The position just past the last button is the auto-reference entry. With
                     // three split targets, position 3 splits into the document's own setting.
                     if (e.Position == selectModels.Count() + btnModels.Count()) // Autoreference button
                     {
                         SplitDoc(Document.PrjDocSettingId);
                         return;
                     }
                     // The position indexes prjDocSettingSplitList directly because btnModels was
                     // built from it in the same order.
                     SplitDoc(prjDocSettingSplitList[e.Position].Id);
                 }
             };
         });
        }

        public void InitStatusActionSheet(IList<StatusAction> statusActions)
        {
            // These flags are reset on each call, and LockedUFBaseId ends up as the user field of
            // the last select action that is not skipped.
            ViewModel.LockedUFBaseId = 0;
            ViewModel.IsStatusLocked = true;

            // A field is locked if any action fixes its criterion, even when that action is later
            // filtered out.
            ViewModel.IsAddressLocked = statusActions.Any(x => x.HasAttentionCri && x.AttentionCrterionType == QueryBuilderCriterionType.Fixed);
            ViewModel.IsInfoLocked = statusActions.Any(x => x.HasInfoCri && x.InfoCrterionType == QueryBuilderCriterionType.Fixed);
            ViewModel.IsDueDateLocked = statusActions.Any(x => x.HasDueDateCri && x.DueDateCrterionType == QueryBuilderCriterionType.Fixed);


            // A closed document whose user may not close or reopen loses every action that leads
            // to an open status.
            if (this.Document.PrjDocSettingDocStatus.DocumentStatus.IsClose && !this.Document.PrjDocSetting.PrjDocSettingSecurity.CanCloseReopen)
            {
                var openStatusNames = this.Document.PrjDocSetting.PrjDocSettingDocStatusList.Where(x => x.RowStatus == RowStatusType.Active && x.DocumentStatus.IsOpen).Select(x => x.DocumentStatus.Name);
                statusActions = statusActions.Where(x => !openStatusNames.Contains(x.StatusValue)).ToList();
            }

            IEnumerable<string> statusNames = DocumentStatusList.Select(x => x.DocumentStatus.Name);
            // Only actions whose target status appears in DocumentStatusList are kept.
            statusActions = statusActions.Where(x => statusNames.Contains(x.StatusValue)).ToList();
            if (!statusActions.Any())
            {
                ViewModel.IsStatusDisable = true;
                this.RunOnUiThread(() => { StatusSheet = null; });
                return;
            }

            var buttonActions = statusActions.Where(x => x.Type == ActionType.ButtonCriterion).ToList();
            var selectActions = statusActions.Where(x => x.Type == ActionType.SelectCriterion).ToList();

            var userFieldOptions = new List<UserFieldOption>();
            var mapPrjUsers = new List<PrjUser>();

            var pos_headerNumDic = new Dictionary<int, int>();

            if (selectActions.Any())
            {
                var headerNum = 0;
                foreach (var selectAction in selectActions)
                {
                    var attentionValue = selectAction.AttentionValue;
                    int ufId;
                    // A value that fails to parse leaves ufId at 0.
                    int.TryParse(attentionValue, out ufId);

                    var ufOnPrjDoc = Document.PrjDocSetting.PrjDocSettingUserFieldList.FirstOrDefault(x => x.UserFieldBaseId == ufId);
                    // A user field that is missing from the setting is still processed. Only one
                    // that is present and disabled on mobile or inactive is skipped.
                    if(ufOnPrjDoc != null)
                    {
                        if (ufOnPrjDoc.IsDisabledOnMobile || ufOnPrjDoc.UserField.Status != RowStatusType.Active)
                            continue;
                    }

                    ViewModel.LockedUFBaseId = ufId;

                    // only add group header when there are more than 1 select action or buttonActions exists
                    if (selectActions.Count != 1 || buttonActions.Any())
                        userFieldOptions.Add(null);

                    var userfieldOption = Ioc.Resolve<IUserfieldService>().GetUserfieldOptionsByUserfieldId(ufId, false);
                    for (var i = 0; i < userfieldOption.Count(); i++)
                    {
                        // Keys are offsets into the combined list and count the null header just
                        // added. With an empty list plus one header and three options, the keys
                        // are 1, 2 and 3.
                        pos_headerNumDic.Add(i + userFieldOptions.Count, headerNum);
                    }

                    // Option names are trimmed in place before they are merged, so the sheet shows
                    // the cleaned text.
                    userfieldOption.ForEach(userFieldOption => userFieldOption.Name = $"{userFieldOption.Name.TrimMarkupRecordType()}");

                    userFieldOptions = userFieldOptions.Concat(userfieldOption).ToList();

                    // Distinct mapping codes fetch the linked project users, and Union gathers
                    // them across all select actions.
                    var mapPrjNumbers = userfieldOption.Select(x => x.MappingPrjEntityCode).Distinct().ToArray();
                    if (mapPrjNumbers.Length > 0)
                    {
                        mapPrjUsers = mapPrjUsers.Union(Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, mapPrjNumbers)).ToList();
                    } 
                }
                headerNum++;
            }

            if (!buttonActions.Any())
            {
                // Without button actions, status is disabled even though the user-field options
                // may still be shown.
                ViewModel.IsStatusDisable = true;
            }


            RunOnUiThread(() =>
            {
                StatusSheet.SetmLstUFs(mapPrjUsers);
                StatusSheet.SetmUFStatusInfo(userFieldOptions, buttonActions);
                if (userFieldOptions.Any())
                    StatusSheet.SetSpShowUFStatus(true);

            });
        }

        /// <summary>
        /// Returns the matching active status name only for a fixed status criterion. Otherwise it
        /// returns an empty string, including when no active status has that name.
        /// </summary>
        private string GetStatusName(StatusAction statusAction)
        {
            if (statusAction.HasStatusCri && statusAction.StatusCrterionType == QueryBuilderCriterionType.Fixed)
            {
                var prjStatus = this.Document.PrjDocSetting.PrjDocSettingDocStatusList.FirstOrDefault(x => x.RowStatus == RowStatusType.Active && x.DocumentStatus.Name == statusAction.StatusValue);
                if (prjStatus != null)
                {
                    return prjStatus.DocumentStatus.Name;
                }
            }
            return string.Empty;
        }
    }
}
