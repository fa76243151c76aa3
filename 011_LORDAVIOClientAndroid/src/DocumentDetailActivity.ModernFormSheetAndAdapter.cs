/*
 * Builds the status and field-action sheet for a document detail screen and renders the selectable
 * list rows for related documents. ShowActionSheetByModernForm filters the page's document actions
 * into status buttons and set-field select actions. It turns them and the current user field's
 * dropdown options into ActionButtonModel rows, then maps a clicked row position back to the
 * action to run, or to save, split, create-new or layout switching. RelatedDocumentAdapter draws
 * each document row from a shared selection array and a list of document ids shown in gray.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using NLog;
using System;
using System.Collections.Generic;

using System.Linq;


using static Android.Views.View;
using static Android.Widget.AdapterView;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using ONView = Syncfusion.Maui.PdfViewer.SfPdfViewer;
using DocumentContract = LORDAVIO.Client.Android.Contract.DocumentContract;
using SearchContract = LORDAVIO.Client.Android.Contract.SearchContract;
using Android.Content.Res;
using Label = Android.Widget.TextView;
using External = Android.Manifest.Permission;
using Android.Runtime;
using System.Collections;

namespace LORDAVIO.Client.Android
{
    public partial class DocumentDetailActivity : BaseActivity, IOnClickListener, DocumentContract.IView, global::Android.Locations.ILocationListener, IOnItemClickListener,
        SearchContract.IView
    {
        /// <summary>
        /// Builds an ActionsButton sheet whose rows are the status buttons first, then the select
        /// rows, then one extra save-and-close position. The click handler depends on that order to
        /// turn a position back into an action.
        /// </summary>
        private void ShowActionSheetByModernForm(bool showStatusAction, bool showSelectAction)
        {
            // Status buttons are native actions that set a status value. This list is used when
            // the sheet is built and again when a clicked position below the button count is
            // resolved.
            var buttonActions = DetailPage.DocAction.Where(y => y.DocumentActionType == DocumentActionType.StatusValue
            && y.ActionType == DocumentActionType.NativeAction).ToList();

            IList<UserFieldOption> userFieldOptions = new List<UserFieldOption>();
            var selectActions = new List<StatusAction>();
            IList<PrjUser> mapPrjUsers = new List<PrjUser>();
            Dictionary<int, int> pos_headerNumDic = new Dictionary<int, int>();

            if (showSelectAction)
            {
                // Select actions are native set-field actions with either no action criterion or
                // an Option criterion that targets the document itself.
                selectActions = DetailPage.DocAction.Where(y => y.DocumentActionType == DocumentActionType.SetFieldAction
            && y.ActionType == DocumentActionType.NativeAction && (!y.HasActionCri || (y.HasActionCri && y.ActionCrterionType == QueryBuilderCriterionType.Option && y.ActionTarget == ActionTargetType.Document))).ToList();

                // Options and mapped project users are taken over only when they are non-empty, so
                // the empty lists created above remain the fallback.
                if (_currentDocumentUserfieldDropDownValuePair != null)
                {
                    if (_currentDocumentUserfieldDropDownValuePair.FromDropDownItems != null &&
                        _currentDocumentUserfieldDropDownValuePair.FromDropDownItems.Any())
                    {
                        userFieldOptions = _currentDocumentUserfieldDropDownValuePair.FromDropDownItems;
                    }

                    if (_currentDocumentUserfieldDropDownValuePair.MapPrjUsers != null &&
                        _currentDocumentUserfieldDropDownValuePair.MapPrjUsers.Any())
                    {
                        mapPrjUsers = _currentDocumentUserfieldDropDownValuePair.MapPrjUsers;
                    }
                }

                // Maps a row index in the option list to the index of the select action that owns
                // it. The offset grows by one for each Option-type action while options exist. For
                // example, two Option actions give keys 0→0 and 2→1.
                var AggregateHeaderNum = 0;
                for (int pos = 0; pos < selectActions.Count; pos++)
                {
                    pos_headerNumDic[pos + AggregateHeaderNum] = pos;

                    if (selectActions[pos].StatusCrterionType == QueryBuilderCriterionType.Option)
                    {
                        if (userFieldOptions.Count > 0)
                        {
                            AggregateHeaderNum++;
                        }
                    }
                }
            }
            else
            {
                buttonActions = DetailPage.DocAction.Where(y => y.DocumentActionType == DocumentActionType.StatusValue
                && y.ActionType == DocumentActionType.NativeAction).ToList();
            }

            // The models and the sheet are built on the UI thread because the sheet is a view and
            // the handler changes view visibility.
            RunOnUiThread(() =>
            {
                // Display text is HTML-decoded only when present; null or empty text passes
                // through unchanged.
                var btnModels = buttonActions.Select(x => new ActionButtonModel()
                {
                    DisplayText = string.IsNullOrEmpty(x.DisplayText) ? x.DisplayText :
                        x.DisplayText.GetDecodeHTMLString(),
                    StatusName = GetStatusName(x),
                    StyleType = x.Theme,
                    isButtonAction = true
                });
                IEnumerable<ActionButtonModel> selectModels = new List<ActionButtonModel>();
                var pos = 0;
                // The projection is deferred, so it runs again each time selectModels is
                // enumerated, including the Count() calls in the click handler. pos is reset on
                // every run.
                selectModels = userFieldOptions.Select((x, index) =>
                {
                    pos = index;
                    if (x != null)
                    {
                        // A non-null option becomes a selectable row labelled "Name (code)". The
                        // name is the global user's first and last name, or else the project
                        // user's description. If no project user matches the mapping code, the
                        // code is shown alone.
                        var prjUser = mapPrjUsers.FirstOrDefault(y => y.PrjUserCode == x.MappingPrjEntityCode);
                        return new ActionButtonModel()
                        {
                            StatusName = string.IsNullOrEmpty(x.DisplayText) ? x.DisplayText :
                                    x.DisplayText.GetDecodeHTMLString(),
                            DisplayText = prjUser == null ? x.MappingPrjEntityCode : string.Format("{0} ({1})", prjUser.GlobalUser != null ? (prjUser.GlobalUser.FirstName + " " + prjUser.GlobalUser.LastName) : prjUser.Description, x.MappingPrjEntityCode),
                            isSelectAction = true
                        };
                    }
                    else
                    {
                        // A null entry in the options marks a header row. Its title comes from the
                        // select action that pos_headerNumDic maps to this index, falling back to
                        // the first select action.
                        return new ActionButtonModel()
                        {
                            isHeader = true,
                            title = pos_headerNumDic.ContainsKey(pos) ? selectActions.ElementAt(pos_headerNumDic[pos]).StatusValue : selectActions.ElementAt(0).StatusValue,
                            isSelectAction = true
                        };
                    }
                });

                // Stays empty unless the sheet has no status buttons and exactly one select action
                // with an Option status criterion. In that case, that action's status value is
                // passed to the sheet.
                string singleStatus = string.Empty;

                if (!btnModels.Any() && selectActions.Count() == 1)
                {
                    var selectAction = selectActions.First();
                    if (selectAction.HasStatusCri && selectAction.StatusCrterionType == QueryBuilderCriterionType.Option)
                    {
                        singleStatus = selectAction.StatusValue;
                    }
                }

                _statusActionsheet = new ActionsButton(this, singleStatus, btnModels: btnModels,
                    selectModels: selectModels, singleSelectedItem: selectActions.Count == 1);
                // Save-and-create-new is offered only when the view is not locked and the document
                // already exists.
                _statusActionsheet.SetSaveAndCreateNewView(!ViewModel.ShowLock && !ViewModel.Document.IsNewDocument);
                // Split is offered for an existing document when its settings enable the split
                // button or a split sheet is already present.
                _statusActionsheet.SetSplit(Document != null && !Document.IsNewDocument && (Document.PrjDocSetting.DocumentSetting.DocumentSettingDetails.ShowSplitButton || SplitSheet != null));
                _statusActionsheet.SetFormlayoutView(Document != null && Document.PrjDocSetting.DocumentSetting.Version == FormLayoutVersion.Version);
                // The label names the other layout, since choosing it switches away from the one
                // currently in use.
                _statusActionsheet.SetFormLayoutViewTitle(CXApplication.Current.FormLayoutVersion == FormLayoutVersion.Version
                    ? "Classic Layout" : "Modern Form Layout");
                _statusActionsheet.OnItemClick += (s, e) =>
                {
                    // Create-new reloads the list as a new document, hides the lock and workflow
                    // text, and clears the address, info and due-date locks before validating the
                    // save.
                    if (e.IsCreateNew)
                    {
                        _saveDocumentType = SaveDocumentType.SaveAndCreateNew;
                        DocumentEditType = DocumentEditType.CreateNew;
                        lockBtn.Visibility = ViewStates.Gone;
                        DetailPage.SetListViewAdapter(reload: true);
                        DetailPage.SetWorkflowApplyTextView(hidden: true);
                        RightImg.Visibility = ViewStates.Visible;
                        RightText.Visibility = ViewStates.Gone;
                        ViewModel.IsAddressLocked = false;
                        ViewModel.IsInfoLocked = false;
                        ViewModel.IsDueDateLocked = false;
                        ValidateSaveDocument();
                    }
                    else if (e.IsSplit)
                    {
                        HandleSplitDoc();
                    }
                    else if (e.IsLayout)
                    {
                        // Saves the opposite of the current layout version and then re-checks
                        // which form layout to show.
                        SaveLayoutSetting(CXApplication.Current.FormLayoutVersion == FormLayoutVersion.Version
                        ? FormLayoutVersion.Legacy
                        : FormLayoutVersion.Version);
                        CheckIsModernForm();
                    }
                    else if (!e.IsCancel)
                    {
                        // The position one past the last model is the save-and-close entry. For
                        // example, with 2 buttons and 3 select rows, positions 0–1 are buttons,
                        // 2–4 are select rows and 5 saves and closes.
                        if (e.Position == selectModels.Count() + btnModels.Count())
                        {
                            _saveDocumentType = SaveDocumentType.SaveAndClose;
                            SaveDocument(isAfterAllValidation: false);
                            return;
                        }
                        else if (e.Position >= btnModels.Count())
                        {
                            var selectedItem = Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null &&
                                        x.PrjDocSettingUserField.UserFieldBaseId == LockedUFBaseId);

                            // The offset past the buttons picks the option and, through
                            // pos_headerNumDic, the select action it belongs to. The option's code
                            // is passed as the value to set.
                            var selectedOption = userFieldOptions[e.Position - btnModels.Count()];

                            StatusActionClick(selectActions.ElementAt(pos_headerNumDic[e.Position - btnModels.Count()]), selectedOption.Code, selectedOption);
                        }
                        else
                        {
                            // Button positions index buttonActions directly, with no option value.
                            StatusActionClick(buttonActions[e.Position], "", null);
                        }
                    }
                };
            });
        }
    }
    /// <summary>
    /// List adapter for choosing related documents. Each row reflects the selection flag at its
    /// position and is grayed out when the document is already related.
    /// </summary>
    internal class RelatedDocumentAdapter : RelatedDocumentFragmentAdapter
    {
        /// <summary>
        /// Layout resource id that ViewHolder inflates for each row.
        /// </summary>
        private int itemViewId;
        /// <summary>
        /// Selection flag per row position, indexed directly by position in GetView, so it must
        /// hold at least Count entries.
        /// </summary>
        public bool[] selectedItem;
        /// <summary>
        /// When true, rows use radio-style icons; otherwise they use checkmark icons.
        /// </summary>
        private bool singleSelect;
        private IList<long> relatedDocIds;

        public RelatedDocumentAdapter(PrjUser prjUser, int itemViewId, List<CxDocument> documents, bool[] selectedItem, IList<long> relatedDocIds = null, bool singleSelect = false)
            : base(prjUser)
        {
            this.singleSelect = singleSelect;
            this.itemViewId = itemViewId;
            this.selectedItem = selectedItem;
            // A null list becomes empty, so the Contains check in GetView needs no null test.
            this.relatedDocIds = relatedDocIds ?? new List<long>();
        }

        /// <summary>
        /// Row count comes from the documents list held by the base adapter.
        /// </summary>
        public override int Count => documents.Count;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // ViewHolder reuses convertView when one is given and otherwise inflates itemViewId.
            // The returned convert view is what GetView hands back.
            ViewHolder viewHolder = ViewHolder.get(parent.Context, convertView, parent, itemViewId, position);

            var view = new
            {
                REF = viewHolder.getView<TextView>(Resource.Id.REF),
                Title = viewHolder.getView<TextView>(Resource.Id.TITLE),
                ACTION = viewHolder.getView<TextView>(Resource.Id.ACTION),
                STATUS = viewHolder.getView<TextView>(Resource.Id.STATUS),
                DUE = viewHolder.getView<TextView>(Resource.Id.DUE),
                UnderLine = viewHolder.getView<View>(Resource.Id.underLine),
                RADIO = viewHolder.getView<ImageView>(Resource.Id.RADIO),
                arrow = viewHolder.getView<ImageView>(Resource.Id.arrowRight),
                ThumbnailLayout = viewHolder.getView<ImageView>(Resource.Id.thumbnailLayout)
            };

            // Invisible rather than Gone, so the arrow still takes up its space and row layout
            // stays aligned.
            view.arrow.Visibility = ViewStates.Invisible;
            if (singleSelect)
            {
                view.RADIO.SetImageResource(selectedItem[position] ? Resource.Drawable.radiople : Resource.Drawable.Ellipse);
            }
            else
            {
                view.RADIO.SetImageResource(selectedItem[position] ? Resource.Drawable.ic_checkmark_green : Resource.Drawable.ic_select_radio);
            }

            // Documents whose id is already in relatedDocIds have all their text fields drawn in
            // gray.
            if (relatedDocIds.Contains(documents[position].Id))
            {
                view.Title.SetTextColor(global::Android.Graphics.Color.Gray);
                view.STATUS.SetTextColor(global::Android.Graphics.Color.Gray);
                view.ACTION.SetTextColor(global::Android.Graphics.Color.Gray);
                view.REF.SetTextColor(global::Android.Graphics.Color.Gray);
                view.DUE.SetTextColor(global::Android.Graphics.Color.Gray);
            }

            var doc = this.documents[position];
            view.Title.Text = doc.Title.FixBankString();
            // Documents without a setting, or whose type defaults to the Correspondence search
            // layout, show only a reference, with dashes for due date, action and status.
            if (doc.PrjDocSetting is null ||
                    doc.PrjDocSetting.DocumentSetting.DocumentType.DefaultSearchLayoutType == SearchLayoutType.Correspondence)
            {

                view.REF.Text = doc.Reference.FixBankString();
                view.DUE.Text = "-";
                view.ACTION.Text = "-";
                view.STATUS.Text = "-";
            }
            else
            {
                view.REF.Text = doc.Reference.FixBankString();
                // The due date is formatted by the connector's friendly date formatter and shown
                // in upper case.
                view.DUE.Text = LORDAVIO.Client.Connector.Utilities.FriendlyDateFormat(doc.DueDate).ToUpper();
                // The action column shows the first attention addressee's description, falling
                // back to the user name looked up from its user code. With no addressee, it shows
                // the current user's display name.
                var docAttnAddressee = doc.GetAttnList().FirstOrDefault();
                var lastAction = string.Empty;
                if (docAttnAddressee != null)
                {
                    lastAction = docAttnAddressee.Description;
                    if (string.IsNullOrEmpty(lastAction))
                    {
                        lastAction = documentManager.GetUserNameByUserCode(docAttnAddressee.PrjUserCode);
                    }
                }
                else lastAction = currentUser.GlobalUser.DisplayName;

                // The divider is hidden on the last row only. This is set only in this branch, so
                // correspondence rows keep whatever visibility the recycled view had.
                if (position == documents.Count - 1)
                {

                    view.UnderLine.Visibility = ViewStates.Gone;
                }
                else
                {
                    view.UnderLine.Visibility = ViewStates.Visible;
                }

                view.ACTION.Text = lastAction;
                view.STATUS.Text = doc.PrjDocSettingDocStatus.DocumentStatus.Name;

            }

            // Returns the holder's convert view, which is the inflated or reused row just filled
            // in.
            return viewHolder.getConvertView();
        }
    }
}
