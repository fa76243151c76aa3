/*
 * Builds and shows an action sheet of a record's status buttons, select options and save rows, and
 * reports each tap as an ActionButtonEventArg. A caller creates ActionsButton, may load rows with
 * SetmUFStatusInfo and switch on extra rows and panels with the Set methods, then calls Show. Show
 * reads all of that state when it builds the sheet, so later changes only appear on the next Show.
 * Every tap and a cancel go through Raise, which closes the sheet before OnItemClick fires.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// One row of the sheet. Show skips rows with isHeader set: they keep their index in the row
    /// list but get no item. SetmUFStatusInfo marks status buttons with isButtonAction, and options
    /// and headers with isSelectAction.
    /// </summary>
    class ActionButtonModel
    {
        public string StatusName { get; set; }
        public StyleThemeType StyleType { get; set; }
        public string DisplayText { get; set; }
        public bool isSelectAction { get; set; }
        public bool isHeader { get; set; }
        public string title { get; set; }
        public bool isButtonAction { get; set; }
    }

    /// <summary>
    /// Payload of OnItemClick. Position indexes the combined rows, the fixed rows past them, or the
    /// workflow names when IsFormWorkflow is set. A cancel leaves Position at 0, so handlers must
    /// test IsCancel and IsFormWorkflow before using Position.
    /// </summary>
    class ActionButtonEventArg : System.EventArgs
    {
        public int Position { get; set; }
        public ActionButtonModel Data { get; set; }
        public bool IsCancel { get; set; }
        public bool IsCreateNew { get; set; }
        public bool IsSplit { get; set; }
        public bool IsLayout { get; set; }
        public bool IsFormWorkflow { get; set; }
    }

    /// <summary>
    /// The document's action sheet: its status buttons, then the options of its select actions (a null option is a
    /// group header), then the main row (save, or the split sheet's own form type), then save and new, split and the
    /// layout toggle where set. A tap closes the sheet and raises OnItemClick with the row's position (the main row
    /// is one past the buttons and options). Where set, the form's workflows stand above the rows (a tap raises the
    /// workflow's position with IsFormWorkflow) and the users mapped to the select options below them.
    /// </summary>
    class ActionsButton
    {
        private readonly Context context;
        private readonly string title;
        private readonly string mainText;
        private List<ActionButtonModel> btnModels;
        private List<ActionButtonModel> selectModels;
        private bool showSaveAndCreateNew;
        private bool showSplit;
        private bool showFormlayout;
        private bool showSave = true;
        private string formLayoutTitle = "Modern Form Layout";
        private List<string> formWorkflowNames = new List<string>();
        private bool showFormWorkflow;
        private List<PrjUser> ufUsers = new List<PrjUser>();
        private bool showUFStatus;
        private ActionSheet sheet;

        public event EventHandler<ActionButtonEventArg> OnItemClick;

        /// <summary>The workflow's button actions and select-action options, as SetmUFStatusInfo gave them.</summary>
        public IList<StatusAction> ButtonActions { get; private set; } = new List<StatusAction>();
        /// <summary>
        /// Starts empty and is replaced, not filled, by SetmUFStatusInfo with the caller's list;
        /// null entries in it are the ones that became headers.
        /// </summary>
        public IList<UserFieldOption> Options { get; private set; } = new List<UserFieldOption>();

        /// <summary>
        /// Null model sequences become empty lists, so Show needs no null checks. ToList copies
        /// them, so later changes to the caller's sequences do not reach the sheet.
        /// </summary>
        public ActionsButton(Context context, string title, string mainText = "Save and Close", IEnumerable<ActionButtonModel> btnModels = null, IEnumerable<ActionButtonModel> selectModels = null, bool singleSelectedItem = false)
        {
            this.context = context;
            this.title = title;
            this.mainText = mainText;
            this.btnModels = (btnModels ?? Enumerable.Empty<ActionButtonModel>()).ToList();
            this.selectModels = (selectModels ?? Enumerable.Empty<ActionButtonModel>()).ToList();
        }

        public bool IsShowing => sheet != null && sheet.IsShowing;

        public void SetSaveAndCreateNewView(bool show) { showSaveAndCreateNew = show; }
        public void SetSplit(bool show) { showSplit = show; }
        public void SetFormlayoutView(bool show) { showFormlayout = show; }
        public void SetSaveView(bool show) { showSave = show; }
        public void SetFormLayoutViewTitle(string text) { formLayoutTitle = text; }
        public void SetmLstFWModels(List<string> workflowNames) { formWorkflowNames = workflowNames; }
        public void SetSpShowFormWorkflow(bool show) { showFormWorkflow = show; }
        public void SetmLstUFs(List<PrjUser> prjUsers) { ufUsers = prjUsers; }
        public void SetSpShowUFStatus(bool show) { showUFStatus = show; }

        /// <summary>The workflow's status buttons and the options of its select actions become the sheet's rows.</summary>
        public void SetmUFStatusInfo(List<UserFieldOption> options, List<StatusAction> buttonActions)
        {
            ButtonActions = buttonActions;
            Options = options;
            btnModels = buttonActions.Select(x => new ActionButtonModel { DisplayText = x.DisplayText, StatusName = x.StatusValue, StyleType = x.Theme, isButtonAction = true }).ToList();
            // A null option becomes a hidden header row. Otherwise the option's Name is the
            // visible text and its DisplayText is carried in StatusName.
            selectModels = options.Select(x => x == null ? new ActionButtonModel { isHeader = true, isSelectAction = true } : new ActionButtonModel { DisplayText = x.Name, StatusName = x.DisplayText, isSelectAction = true }).ToList();
        }

        public void Show()
        {
            sheet = new ActionSheet(context);
            if (!string.IsNullOrEmpty(title))
            {
                sheet.AddTitle(title);
            }
            // Positions are indices into this combined list, headers included. Example: two
            // buttons and options [null, A, B] give five rows. The buttons raise 0 and 1, index 2
            // gets no item, A and B raise 3 and 4, and the main row raises 5.
            var rows = btnModels.Concat(selectModels).ToList();
            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i].isHeader)
                {
                    continue;
                }
                // A per-iteration copy, so each handler keeps its own index instead of the loop
                // variable's final value.
                int position = i;
                sheet.AddItem(rows[i].DisplayText, (s, e) => Raise(new ActionButtonEventArg { Position = position, Data = rows[position] }));
            }
            if (showSave)
            {
                // The fixed rows use offsets from rows.Count that do not depend on which of them
                // are shown. With five rows, save and new raises 6, split 7 and layout 8, even
                // when the main row is hidden.
                sheet.AddItem(mainText, (s, e) => Raise(new ActionButtonEventArg { Position = rows.Count }));
            }
            if (showSaveAndCreateNew)
            {
                sheet.AddItem("Save and Create New", (s, e) => Raise(new ActionButtonEventArg { Position = rows.Count + 1, IsCreateNew = true }));
            }
            if (showSplit)
            {
                sheet.AddItem("Split", (s, e) => Raise(new ActionButtonEventArg { Position = rows.Count + 2, IsSplit = true }));
            }
            if (showFormlayout)
            {
                sheet.AddItem(formLayoutTitle, (s, e) => Raise(new ActionButtonEventArg { Position = rows.Count + 3, IsLayout = true }));
            }
            if (showFormWorkflow)
            {
                // The workflow panel is found inside the sheet by id and made visible here. Each
                // name's tap raises its index in formWorkflowNames, which overlaps the row
                // positions.
                var workflowContainer = sheet.FindViewById<LinearLayout>(Resource.Id.container_form_workflow);
                workflowContainer.Visibility = ViewStates.Visible;
                for (int i = 0; i < formWorkflowNames.Count; i++)
                {
                    int position = i;
                    var workflowView = new TextView(context) { Text = formWorkflowNames[i] };
                    workflowView.Click += (s, e) => Raise(new ActionButtonEventArg { Position = position, IsFormWorkflow = true });
                    workflowContainer.AddView(workflowView);
                }
            }
            if (showUFStatus)
            {
                var usersView = sheet.FindViewById<TextView>(Resource.Id.text_uf_status);
                // Each user is shown by its GlobalUser's DisplayName or, when it has none, by its
                // Description, joined with commas.
                usersView.Text = string.Join(", ", ufUsers.Select(x => x.GlobalUser != null ? x.GlobalUser.DisplayName : x.Description));
                usersView.Visibility = ViewStates.Visible;
            }
            sheet.OnCancel = (s, e) => Raise(new ActionButtonEventArg { IsCancel = true });
            sheet.Show();
        }

        private void Raise(ActionButtonEventArg e)
        {
            // Dismissed before handlers run; with no subscribers a tap only closes the sheet.
            sheet.Dismiss();
            OnItemClick?.Invoke(this, e);
        }
    }
}
