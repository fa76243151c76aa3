/*
 * Fills the rows of a document detail list: status, due date, the Action (Attn) and Info (CC)
 * recipient rows, and a typed title for a draft. Each Get method is handed a cell, possibly a
 * recycled one, and sets its text, background and arrow from the document and from lock flags on
 * the fragment's activity. Count reports itemCount, which subclasses must fill in. The recipient
 * rows route taps to handlers that first set the fragment's AddresseeType and then start one of
 * the fragment's contact-adding flows, so the fragment and document are shared state for every
 * row.
 */
namespace LORDAVIO.Client.Android
{
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Util;
    using global::Android.Views;
    using global::Android.Widget;
    using LORDAVIO.Client.Android.UIHelper;
    using LORDAVIO.Client.Android.UIHelper.UIManagers;
    using LORDAVIO.Client.Android.Views;
    using LORDAVIO.Client.Connector;
    using LORDAVIO.Client.Connector.CXApi;
    using System;
    using System.Runtime;
    using Utilities = LORDAVIO.Client.Connector.Utilities;

    internal abstract class DocDetailBaseAdapter : IndexAdapter
    {
        /// <summary>
        /// Section indexes that subclasses use to tell the list's sections apart.
        /// </summary>
        internal const int TITLE_SECTION_NUMBER = 0;
        internal const int STATUS_SECTION_NUMBER = 1;
        internal const int COLLABORATORS_SECTION_NUMBER = 2;
        internal const int ADD_COMMENT_SECTION_NUMBER = 3;
        internal const int ATTACHMENT_SECTION_NUMBER = 3;
        internal const int CONTACT_EDIT_COUNT = 2;
        internal const string STATUS_LABLE_TEXT = "Status";
        internal const string DUEDATE_LABLE_TEXT = "Due Date";
        internal const string AUTHOR_LABLE_TEXT = "Author";
        internal const string ACTION_LABLE_TEXT = "Action";
        internal const string INFO_LABLE_TEXT = "Info";
        internal const string TITLE_SECTION_HEADER_TEXT = "TITLE";
        internal const string COLLABORATORS_SECTION_HEADER_TEXT = "COLLABORATORS";
        internal const string ADD_COMMENT_SECTION_HEADER_TEXT = "COMMENTS";

        internal const string ADD_COMMENT = "AddComment";

        protected DocDetailTabFragment fragment;
        protected DocumentManager documentManager;
        protected CxDocument document;
        protected bool isEditContacts;
        /// <summary>
        /// Count returns this value, so the list shows no rows until a subclass assigns it.
        /// </summary>
        protected int itemCount;
        /// <summary>
        /// The three spacing values are converted from dp (15, 2 and 1) for the fragment's activity
        /// once, then applied to every recipient row's line-feed view.
        /// </summary>
        protected readonly int autoLineFeedViewChildHeight;
        protected readonly int autoLineFeedViewChildHeightSpace;
        protected readonly int autoLineFeedViewChildWithSpace;

        private bool isNewDoc;

        public DocDetailBaseAdapter(DocDetailTabFragment fragment, CxDocument document, DocumentManager documentManager)
        {
            this.fragment = fragment;
            this.documentManager = documentManager;
            this.document = document;
            this.autoLineFeedViewChildHeight = Utility.dip2px(fragment._Activity, 15);
            this.autoLineFeedViewChildHeightSpace = Utility.dip2px(fragment._Activity, 2);
            this.autoLineFeedViewChildWithSpace = Utility.dip2px(fragment._Activity, 1);
            // True only when the runtime instance is a DocDetailCreateNewAdapter.
            this.isNewDoc = this is DocDetailCreateNewAdapter;
        }

        public override int Count { get { return this.itemCount; } }

        /// <summary>
        /// With a document, a status picked in the fragment replaces the document's status before
        /// it is shown, and a null status shows as empty text. Without a document, the row reads
        /// "FOR APPROVAL by" followed by the current user's display name.
        /// </summary>
        protected virtual void GetStatus(DocDetailItemCell cell)
        {
            cell.ModuleItem_Title.Text = STATUS_LABLE_TEXT;
            var statusName = string.Empty;
            string approverName = string.Empty;
            // Runs on every bind, so the fragment's approver is reset to the current user whenever
            // the status row is drawn.
            this.fragment.approver = this.fragment.CurrentUser;
            if (this.document != null)
            {
                if (this.fragment.SelectProjectStatus != null)
                {
                    // Writing the pick into the document means later reads of the document, not
                    // just this row, see the selected status.
                    document.PrjDocSettingDocStatus = fragment.SelectProjectStatus;
                }
                var status = this.document.PrjDocSettingDocStatus;
                statusName = status != null ? status.DocumentStatus.Name : string.Empty;
                cell.Accessory = ListViewItemAccessory.Arrow;
            }
            else
            {
                approverName = this.fragment.CurrentUser.GlobalUser.DisplayName;
                statusName = $"FOR APPROVAL by {approverName}";
            }
            cell.ModuleItem_Value.Text = statusName;

            // Disabled wins: the locked branch below runs only when the status is not disabled.
            // Inside that branch IsStatusLocked is true, so the accessory always ends as None.
            if (this.fragment._Activity.IsStatusDisable)
            {
                cell.SetBackgroundColor(Color.Argb(10, 0, 0, 0));
                cell.SetLockedState(false);
                cell.Accessory = ListViewItemAccessory.None;
            }
            if (this.fragment._Activity.IsStatusLocked && !this.fragment._Activity.IsStatusDisable)
            {
                cell.Background = null;
                cell.SetLockedState(this.fragment._Activity.IsStatusLocked);
                cell.Accessory = this.fragment._Activity.IsStatusLocked ? ListViewItemAccessory.None : ListViewItemAccessory.Arrow;
            }

        }

        /// <summary>
        /// Resets locked state and background first because the cell may be recycled from another
        /// row. The row turns grey with no arrow when the due date is locked or the project
        /// settings forbid due-date edits. The settings are read from the activity's document
        /// rather than this.document.
        /// </summary>
        protected virtual void GetDueDate(DocDetailItemCell cell)
        {
            cell.SetLockedState(false);
            cell.Background = null;
            cell.ModuleItem_Title.Text = DUEDATE_LABLE_TEXT;
            cell.ModuleItem_Value.Text = this.document.DueDate.ToStringRT();
            cell.Accessory = ListViewItemAccessory.Arrow;

            if (this.fragment._Activity.IsDueDateLocked || !fragment._Activity.Document.PrjDocSetting.PrjDocSettingSecurity.CanEditDueDate)
            {
                cell.SetBackgroundColor(Color.Argb(10, 0, 0, 0));
                cell.Accessory = ListViewItemAccessory.None;
            }
            else
            {
                cell.Background = null;
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps one subscription, even when the same cell is
        /// bound again.
        /// </summary>
        protected virtual void GetAction(DocDetailCollaboratorItem cell)
        {
            cell.SetTitle(ACTION_LABLE_TEXT);
            cell.AutoLineFeedView.SetChildHeight(this.autoLineFeedViewChildHeight);
            cell.AutoLineFeedView.SetChildHeightSpace(this.autoLineFeedViewChildHeightSpace);
            cell.AutoLineFeedView.SetChildViewWidthSpace(this.autoLineFeedViewChildWithSpace);
            cell.HandIconClick -= this.ActionContactAddHandler;
            cell.HandIconClick += this.ActionContactAddHandler;

            // Cleared on every bind so rebinding does not pile up contact views. The first child
            // is then a text view reading "Add user" when the Attn list is empty and blank
            // otherwise, and the fragment appends the contacts after it.
            cell.AutoLineFeedView.RemoveAllViews();
            var attnList = this.document.GetAttnList();
            TextView textBox1 = new TextView(cell.Context);
            textBox1.SetTextColor(cell.Context.Resources.GetColor(Resource.Color.white));
            textBox1.Text = attnList.Count == 0 ? "Add user" : string.Empty;
            textBox1.SetTextSize(ComplexUnitType.Sp, 12f);
            cell.AutoLineFeedView.AddView(textBox1);
            // The fragment returns the line-feed view it filled, and that view is assigned back to
            // the cell.
            cell.AutoLineFeedView = this.fragment.AddContactToLineFeedView(attnList, cell.AutoLineFeedView);
            if (fragment._Activity.IsAddressLocked)
            {
                cell.SetBackgroundColor(Color.Argb(10, 0, 0, 0));
            }
            else
            {
                cell.Background = null;
            }
        }

        /// <summary>
        /// Same as the Action row but for the CC list, with its own handler and lock flag.
        /// </summary>
        protected virtual void GetInfo(DocDetailCollaboratorItem cell)
        {
            cell.SetTitle(INFO_LABLE_TEXT);
            cell.HandIconClick -= this.InfoContactAddHandler;
            cell.HandIconClick += this.InfoContactAddHandler;

            var autoLineFeedView = cell.AutoLineFeedView;
            autoLineFeedView.SetChildHeight(this.autoLineFeedViewChildHeight);
            autoLineFeedView.SetChildHeightSpace(this.autoLineFeedViewChildHeightSpace);
            autoLineFeedView.SetChildViewWidthSpace(this.autoLineFeedViewChildWithSpace);
            autoLineFeedView.RemoveAllViews();
            var ccList = this.document.GetCCList();
            TextView textBox2 = new TextView(cell.Context);
            textBox2.SetTextColor(cell.Context.Resources.GetColor(Resource.Color.white));
            textBox2.Text = ccList.Count == 0 ? "Add user" : string.Empty;
            textBox2.SetTextSize(ComplexUnitType.Sp, 12f);
            cell.AutoLineFeedView.AddView(textBox2);
            cell.AutoLineFeedView = this.fragment.AddContactToLineFeedView(ccList, cell.AutoLineFeedView);

            if (this.fragment._Activity.IsInfoLocked)
            {
                cell.SetBackgroundColor(Color.Argb(10, 0, 0, 0));
            }
            else
            {
                cell.Background = null;
            }
        }

        /// <summary>The title of a document not yet issued, typed in; each change goes to the document.</summary>
        protected View GetDraftDocTitle(View convertView, Context context)
        {
            // A new cell gets the change handler only when it is created, so a reused cell never
            // reports each edit twice.
            var cell = convertView as InputTitleCell;
            if (cell == null)
            {
                cell = new InputTitleCell(context);
                cell.HintString = "Title";
                cell.AfterTextChanged += (s, text) => this.fragment.EditingChanged(cell.inputText);
            }
            // Assigning Text fires AfterTextChanged, and through it EditingChanged. Comparing
            // first skips that call when the text already matches, and a null title counts as
            // empty.
            if (cell.inputText.Text != (this.document.Title ?? string.Empty))
            {
                cell.inputText.Text = this.document.Title ?? string.Empty;
            }
            return cell;
        }

        /// <summary>
        /// Ignores the tap when the activity, or its address row, is locked, or when the document
        /// cannot be replied to. AddresseeType is set before the fragment is called so it knows
        /// which list to edit. An empty Attn list starts HandleConatctAdd; otherwise
        /// HandleActionInfoAdd runs.
        /// </summary>
        protected void ActionContactAddHandler(object sender, EventArgs e)
        {
            if (this.fragment._Activity.IsLocked || this.fragment._Activity.IsAddressLocked
                || this.fragment._Activity.Document.IsCanNotReply)
            {
                return;
            }

            this.fragment.AddresseeType = AddresseeType.Attn;
            if (fragment._Activity.Document.GetAttnList().Count == 0)
            {
                this.fragment.HandleConatctAdd();
            }
            else
            {
                this.fragment.HandleActionInfoAdd();
            }
        }

        /// <summary>
        /// Mirrors the Attn handler for the CC list, checked against the Info lock.
        /// </summary>
        protected void InfoContactAddHandler(object sender, EventArgs e)
        {
            if (this.fragment._Activity.IsLocked || this.fragment._Activity.IsInfoLocked
                || this.fragment._Activity.Document.IsCanNotReply)
            {
                return;
            }

            this.fragment.AddresseeType = AddresseeType.CC;
            if (fragment._Activity.Document.GetCCList().Count == 0)
            {
                this.fragment.HandleConatctAdd();
            }
            else
            {
                this.fragment.HandleActionInfoAdd();
            }
        }
    }
}
