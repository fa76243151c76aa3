/*
 * Feeds the document detail list. In normal mode it shows four fixed sections (title, status rows,
 * collaborator rows, new-comment box), then one header-only section for each history log whose Id
 * is positive. In contact-edit mode it shows a flat list instead: an optional spacer, then two
 * collaborator rows. UpdateDataSource loads the logs and flags and derives itemCount from
 * GetSections and GetRowsInSection. GetView then maps each flat position back to a section and row
 * through GetSectionForPosition and GetPositionForSection. Header lock switches write into the
 * shared document, and several cells read state from the owning fragment and its activity.
 */
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Mobile.Common.Manager;
using System;
using System.Collections.Generic;
using System.Linq;


namespace LORDAVIO.Client.Android
{
    partial class DocDetailEditorAdapter : DocDetailBaseAdapter
    {
        #region Variables
        /// <summary>
        /// The title section has two rows when the title is editable: the edit box, then a row with
        /// reference and issue date. Otherwise it has one combined row.
        /// </summary>
        private const int TITLE_SECTION_ROWS_FOR_DRAFTDOC = 2;
        private const int TITLE_SECTION_ROWS = 1;
        /// <summary>
        /// The status section has three rows: status, due date and author, matching the cell
        /// numbers below.
        /// </summary>
        private const int STATUS_SECTION_ROWS = 3;
        private const int COLLABORATORS_SECTION_ROWS = 2;
        private const int ADD_COMMENT_SECTION_ROWS = 1;


        /// <summary>
        /// Row indexes inside a section, counted from the first row after its header, compared
        /// against rowPosition in GetView. ACTION and INFO also serve as flat positions in
        /// contact-edit mode.
        /// </summary>
        private const int TITLE_CELL_NUMBER = 0;
        private const int REFRENCENUMBER_CELL_NUMBER = 1;
        internal const int STATUS_CELL_NUMBER = 0;
        internal const int DUEDATE_CELL_NUMBER = 1;
        private const int AUTHOR_CELL_NUMBER = 2;
        internal const int ACTION_CELL_NUMBER = 0;
        internal const int INFO_CELL_NUMBER = 1;
        private const int ADD_COMMENT_CELL_NUMBER = 0;
        /// <summary>
        /// Number of fixed sections before the history sections; history section i reads filtered
        /// log i minus this count.
        /// </summary>
        private const int SECTION_FIX_COUNT = 4;

        /// <summary>
        /// Pixel heights set in the constructor and applied to header views in GetView.
        /// </summary>
        private int wflabelTextHeight;
        private int normalHeadLabelHeight;

        private bool isTitleCanEdit;
        private bool isApplyWorkflow;
        /// <summary>
        /// Optional per-position enablement callback; a null result defers to the base rule in
        /// IsEnabled.
        /// </summary>
        internal Func<DocDetailEditorAdapter, int, bool?> ItemCanEditAction;
        internal Action<global::Android.Widget.EditText> TitleEditChangeAction;

        /// <summary>
        /// Adapter-owned copy of the logs; it is never null, only cleared and refilled by
        /// UpdateDataSource.
        /// </summary>
        List<CxDocumentLog> documentLogs = new List<CxDocumentLog>();

        #endregion

        public DocDetailEditorAdapter(DocDetailTabFragment fragment, CxDocument document, DocumentManager documentManager)
            : base(fragment, document, documentManager)
        {
            // Converts 32dp and 35dp to pixels for the device density; the title header adds the
            // first to the second when a workflow applies.
            wflabelTextHeight = Utility.dip2px(fragment.Context, 32);
            normalHeadLabelHeight = Utility.dip2px(fragment.Context, 35);
        }

        [AndroidX.Annotations.UiThread]
        public void UpdateDataSource(List<CxDocumentLog> documentlogs, CxDocument document, bool isEditContacts, bool isTitleCanEdit, bool isApplyWorkflow)
        {
            // Clears and then copies, so later changes to the caller's list leave the sections
            // alone until the next call. A null argument leaves no logs.
            documentLogs.Clear();
            if (documentlogs != null)
            {
                documentLogs.AddRange(documentlogs);

            }
            this.document = document;
            this.isEditContacts = isEditContacts;
            this.isTitleCanEdit = isTitleCanEdit;
            this.isApplyWorkflow = isApplyWorkflow;

            // Contact-edit mode is a flat list of the two collaborator rows, plus one leading
            // spacer row when a workflow applies, giving 3 or 2.
            if (isEditContacts)
            {
                this.itemCount = this.isApplyWorkflow ? ADD_COMMENT_SECTION_ROWS + COLLABORATORS_SECTION_ROWS : COLLABORATORS_SECTION_ROWS;
            }
            else
            {
                // Each section counts its header plus its rows. Assume the fixed sections take the
                // first four indexes, as the history offset implies, the title is not editable and
                // there are two logs with positive Id. That gives (1+1)+(3+1)+(2+1)+(1+1)+1+1 =
                // 13. With no document, GetSections is empty and the count stays 0.
                this.itemCount = 0;
                var sections = this.GetSections();
                for (int i = 0; i < sections.Length; ++i)
                {
                    this.itemCount += (this.GetRowsInSection(i) + 1);
                }
            }


            // Refreshes the list from the new count and flags, which is why the method is marked
            // for the UI thread.
            this.NotifyDataSetChanged();
        }

        public override global::Android.Views.View GetView(int position, global::Android.Views.View convertView, global::Android.Views.ViewGroup parent)
        {
            // Stores a header's switch state in the document's DetailsLocked or AddressingLocked,
            // chosen by the header's section; other sections ignore the event.
            void HeaderView_Locked(object sender, bool locked)
            {
                var lockHeader = sender as LockHeaderView;
                switch (lockHeader.Section)
                {
                    case (int)TableBegin.Title:
                        document.DetailsLocked = locked;
                        break;
                    case (int)AssignmentAndPermission.Permission:
                        document.AddressingLocked = locked;
                        break;
                    default:
                        break;
                }
            }

            // Normal mode: the flat position is turned into a section index and the position of
            // that section's header.
            if (!isEditContacts)
            {
                var sectionIndex = this.GetSectionForPosition(position);
                var sectionPosition = this.GetPositionForSection(sectionIndex);

                // The first position of each section is its header; every later position is a row.
                ViewType viewType = sectionPosition == position ? ViewType.Header : ViewType.Item;
                if (viewType == ViewType.Header)
                {
                    switch (sectionIndex)
                    {
                        case (int)TableBegin.Title:
                        case (int)TableBegin.CommentAndAttachment:
                        case (int)AssignmentAndPermission.Permission:
                        case (int)TableEnd.Collaborators:
                            // A recycled view is reused only when it is of the expected type;
                            // otherwise a new one is built, since the list may pass a view of
                            // another kind.
                            var headerView = convertView != null && convertView is LockHeaderView ? (LockHeaderView)convertView : new LockHeaderView(parent.Context);
                            headerView.Section = sectionIndex;
#pragma warning disable CS0612
#pragma warning disable CS0618
                            // Removing before adding keeps a recycled header from gathering one
                            // handler per bind. Delegates made from the same local function and
                            // target compare equal, so the removal matches.
                            headerView.Locked -= HeaderView_Locked;
                            headerView.Locked += HeaderView_Locked;
                            // The switch starts hidden. Only the title and permission headers show
                            // it, and only when the view model's ShowLock is set.
                            headerView.SwitchButton.Visibility = global::Android.Views.ViewStates.Gone;
                            switch (sectionIndex)
                            {
                                case (int)TableBegin.Title:
                                    headerView.ItemValue.Text = TITLE_SECTION_HEADER_TEXT;
                                    headerView.SwitchButtonState = document.DetailsLocked;
                                    headerView.SwitchButton.Enabled = true;
                                    headerView.SwitchButton.Visibility = fragment.viewModel.ShowLock ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
                                    break;
                                case (int)TableBegin.CommentAndAttachment:
                                    headerView.ItemValue.Text = string.Empty; break;
                                case (int)AssignmentAndPermission.Permission:
                                    headerView.ItemValue.Text = COLLABORATORS_SECTION_HEADER_TEXT;
                                    headerView.SwitchButtonState = document.AddressingLocked;
                                    headerView.SwitchButton.Visibility = fragment.viewModel.ShowLock ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
                                    break;
                                case (int)TableEnd.Collaborators:
                                    headerView.ItemValue.Text = ADD_COMMENT_SECTION_HEADER_TEXT; break;
                                default: break;
                            }
#pragma warning restore CS0612
#pragma warning restore CS0618
                            // The title header with a workflow is 35dp plus 32dp, i.e. 67dp in
                            // pixels; every other header is 35dp.
                            var vParamsForHeader = headerView.GetChildAt(0).LayoutParameters;
                            if (sectionIndex == (int)TableBegin.Title && isApplyWorkflow)
                            {
                                vParamsForHeader.Height = normalHeadLabelHeight + wflabelTextHeight;
                            }
                            else
                            {
                                vParamsForHeader.Height = normalHeadLabelHeight;
                            }
                            return headerView;
                        // Sections past the fixed ones have no rows, so their header cell is the
                        // history entry itself.
                        default://History item header.
                            var cell = convertView != null && convertView is DocDetailCommentItem ? (DocDetailCommentItem)convertView : new DocDetailCommentItem(parent.Context);
                            this.GetHistoryComment(cell, sectionIndex);
                            return cell;
                    }
                }
                // Row index inside the section: a header at position 5 and position 7 give row 1.
                int rowPosition = position - sectionPosition - 1;
                switch (sectionIndex)
                {
                    case (int)TableBegin.Title:
                        switch (rowPosition)
                        {
                            case TITLE_CELL_NUMBER:
                                if (isTitleCanEdit)
                                {
                                    var editCell = GetDraftDocTitle(convertView, parent.Context);
                                    return editCell;
                                }
                                else
                                {
                                    var titleCell = convertView != null && convertView is DocDetailTitleItemCell ? (DocDetailTitleItemCell)convertView : new DocDetailTitleItemCell(parent.Context);
                                    this.GetTitle(titleCell);
                                    this.GetRefrence(titleCell);
                                    this.GetIssuedDate(titleCell);

                                    return titleCell;
                                }

                            // Row 1 exists only when the title is editable; it shows reference and
                            // issue date under an empty title.
                            case 1:
                                var titleCell1 = convertView != null && convertView is DocDetailTitleItemCell ? (DocDetailTitleItemCell)convertView : new DocDetailTitleItemCell(parent.Context);
                                this.SetTitleForDraftDoc(titleCell1);

                                this.GetRefrence(titleCell1);
                                this.GetIssuedDate(titleCell1);

                                return titleCell1;

                            default: break;
                        }
                        // Falls through to the hidden header at the end of the mode branch.
                        break;

                    case (int)TableBegin.CommentAndAttachment:
                        var progressingCell = convertView != null && convertView is DocDetailItemCell ? (DocDetailItemCell)convertView : new DocDetailItemCell(parent.Context);
                        // A recycled cell is made visible before it is bound.
                        progressingCell.Visibility = global::Android.Views.ViewStates.Visible;
                        switch (rowPosition)
                        {
                            case STATUS_CELL_NUMBER:
#pragma warning disable CS0612
                                this.GetStatus(progressingCell); return progressingCell;

#pragma warning restore CS0612
                            case DUEDATE_CELL_NUMBER:
                                // The due date row becomes a blank view when the status is missing
                                // (the null case yields true) or closed.
                                if (document.PrjDocSettingDocStatus?.DocumentStatus.IsClose ?? true)
                                {
                                    return new global::Android.Views.View(parent.Context);
                                }
                                else
                                {
#pragma warning disable CS0612
                                    this.GetDueDate(progressingCell);
#pragma warning restore CS0612
                                    return progressingCell;
                                }
                            case AUTHOR_CELL_NUMBER:
#pragma warning disable CS0612
                                this.GetAuthor(progressingCell);

#pragma warning restore CS0612
                                return progressingCell;

                            default:
                                return progressingCell;
                        }
                    case (int)AssignmentAndPermission.Permission:
                        var contactCell = convertView != null && convertView is DocDetailCollaboratorItem ? (DocDetailCollaboratorItem)convertView : new DocDetailCollaboratorItem(parent.Context);
                        switch (rowPosition)
                        {
                            case ACTION_CELL_NUMBER:
#pragma warning disable CS0612
                                this.GetAction(contactCell); return contactCell;
#pragma warning restore CS0612
                            case INFO_CELL_NUMBER:
#pragma warning disable CS0612
                                this.GetInfo(contactCell); return contactCell;
#pragma warning restore CS0612
                            default:
                                break;
                        }
                        break;

                    case (int)TableEnd.Collaborators:
                        var newCommentCell = convertView != null && convertView is DocDetailAddCommentCell ? (DocDetailAddCommentCell)convertView : new DocDetailAddCommentCell(parent.Context);
                        if (rowPosition == ADD_COMMENT_CELL_NUMBER)
                        {
#pragma warning disable CS0612
                            this.GetNewComment(newCommentCell);//initial new comment.
                            // The comment indicator stays shown until the fragment reports its
                            // comments loaded.
                            if (!fragment.IsLoadedComment)
                            {
                                fragment.ShowCommentIndicator();
                            }
                            else
                            {
                                fragment.HideCommentIndicator();
                            }
#pragma warning restore CS0612
                        }

                        return newCommentCell;
                }

                // Any position no case handled gets an invisible header, so GetView never returns
                // null.
                var header = new LockHeaderView(parent.Context);
#pragma warning disable CS0612
                header.Visibility = global::Android.Views.ViewStates.Gone;
#pragma warning restore CS0612
                return header;
            }
            else
            {
                if (isApplyWorkflow)
                {
                    // With a workflow, position 0 becomes -1 for the spacer, and positions 1 and 2
                    // become the action and info rows.
                    position = position - ADD_COMMENT_SECTION_ROWS;
                }

                if (position < 0)//new comment.
                {
                    // Blank header used as a spacer above the collaborator rows.
                    var startRow = convertView != null && convertView is LockHeaderView ? (LockHeaderView)convertView : new LockHeaderView(parent.Context);
                    startRow.SwitchButton.Visibility = global::Android.Views.ViewStates.Gone;
                    startRow.ItemValue.Text = string.Empty;
                    var vParamsForHeader = startRow.GetChildAt(0).LayoutParameters;
                    vParamsForHeader.Height = normalHeadLabelHeight;

                    return startRow;
                }
                else
                {
                    var contactCell = convertView != null && convertView is DocDetailCollaboratorItem ? (DocDetailCollaboratorItem)convertView : new DocDetailCollaboratorItem(parent.Context);
                    switch (position)
                    {
                        case ACTION_CELL_NUMBER:
#pragma warning disable CS0612
                            this.GetAction(contactCell); return contactCell;
#pragma warning restore CS0612
                        case INFO_CELL_NUMBER:
#pragma warning disable CS0612
                            this.GetInfo(contactCell); return contactCell;
#pragma warning restore CS0612
                        default:
                            // Positions past the two collaborator rows get an empty view.
                            return new global::Android.Views.View(parent.Context);
                    }
                }
            }
        }

        public override int ViewTypeCount
        {
            get
            {
                // Number of view kinds reported to the list for its recycling pools.
                return 6;
            }
        }

        public override bool IsEnabled(int position)
        {
            // A missing callback or a null result falls back to the base adapter's rule.
            var res = this.ItemCanEditAction?.Invoke(this, position);
            if (res.HasValue)
            {
                return res.Value;
            }
            return base.IsEnabled(position);
        }

        void SetTitleForDraftDoc(DocDetailTitleItemCell cell)
        {
            // The draft row shows an empty title and sets HasNoTitle on the cell.
            cell.HasNoTitle = true;
            cell.TitleText.Text = string.Empty;
        }
        void GetTitle(DocDetailTitleItemCell cell)
        {
            cell.HasNoTitle = false;
            cell.TitleText.Text = document.Title;
            // Long titles stay on one line, cut with a trailing ellipsis.
            cell.TitleText.SetSingleLine(true);
            cell.TitleText.Ellipsize = global::Android.Text.TextUtils.TruncateAt.End;
        }
        void GetRefrence(DocDetailTitleItemCell cell)
        {
            cell.ReferenceText.Text = document.Reference;
        }
        void GetIssuedDate(DocDetailTitleItemCell cell)
        {
            // The creation date is formatted by the ToStringD extension after the fixed prefix.
            cell.IssueText.Text = string.Format("Issued on {0}", document.CreatedDate.ToStringD());
        }

        protected override void GetStatus(DocDetailItemCell cell)
        {
            cell.ModuleItem_Title.Text = STATUS_LABLE_TEXT;
            // A status picked in the fragment is written into the document, so later reads such as
            // the due date check see it.
            if (fragment.SelectProjectStatus != null)
            {
                this.document.PrjDocSettingDocStatus = fragment.SelectProjectStatus;
            }
            var status = this.document.PrjDocSettingDocStatus;
            cell.ModuleItem_Value.Text = status != null ? status.DocumentStatus.Name : string.Empty;


            // Disabled status: faint grey background (alpha 10 of 255), unlocked look, no
            // accessory.
            if (fragment._Activity.IsStatusDisable)
            {
                cell.SetBackgroundColor(global::Android.Graphics.Color.Argb(10, 0, 0, 0));
                cell.SetLockedState(false);
                cell.Accessory = ListViewItemAccessory.None;
            }
            // Locked styling applies only when the row is not disabled. Because IsStatusLocked is
            // true inside this branch, the accessory ends as None.
            if (fragment._Activity.IsStatusLocked && !fragment._Activity.IsStatusDisable)
            {
                cell.Background = null;
                cell.SetLockedState(fragment._Activity.IsStatusLocked);
                cell.Accessory = fragment._Activity.IsStatusLocked ? ListViewItemAccessory.None : ListViewItemAccessory.DisclosureIndicator;
            }

        }
        void GetAuthor(DocDetailItemCell cell)
        {
            // The author row is always read-only, so it resets state a recycled status cell may
            // carry.
            cell.SetLockedState(false);
            cell.Background = null;
            cell.ModuleItem_Title.Text = AUTHOR_LABLE_TEXT;
            cell.ModuleItem_Value.Text = this.documentManager.GetUserNameByUserCode(document.AuthorPrjUserCode);

            cell.Accessory = ListViewItemAccessory.None;
        }

        void GetNewComment(DocDetailAddCommentCell cell)
        {
            var inputText = cell.InputText;
            // Input is disabled when the activity's document cannot be replied to.
            inputText.Enabled = !fragment._Activity.Document.IsCanNotReply;
            // Removing before adding keeps a recycled cell from firing the fragment's click
            // handler more than once.
            inputText.Click -= fragment.HandleEditCommentClick;
            inputText.Click += fragment.HandleEditCommentClick;
            // When offline with a saved comment, shows it stripped of HTML; otherwise the box is
            // emptied.
            if (!SyncConnectionManager.NetworkConnected && fragment.MyComment != null)
            {
                inputText.Text = Utility.GetNoHTMLString(fragment.MyComment);
            }
            else
            {
                inputText.Text = "";
            }
        }

        void GetHistoryComment(DocDetailCommentItem cell, int sectionIndex)
        {
            // Uses the same Id filter as GetSections, so section indexes line up with this list.
            var currentDocLogs = (from x in this.documentLogs
                                  where x.Id > 0
                                  select x).ToList();

            int historyIndex = sectionIndex - SECTION_FIX_COUNT;
            var userCode = currentDocLogs[historyIndex].PrjUserCode;
            // Shown as the user's name followed by the user code in parentheses.
            var user = string.Format("{0} ({1})", this.documentManager.GetUserNameByUserCode(userCode), userCode);
            cell.CommentItemUserCode.Text = user;
            cell.CommentItemStatu.Text = currentDocLogs[historyIndex].StatusName;
            cell.CommentItemDueDate.Text = Utilities.FriendlyDateFormat(currentDocLogs[historyIndex].AddedDate);
            cell.CommentItemDescription.Text = Utility.GetNoHTMLString(ComDocumentManager.ReplaceLogInfo(currentDocLogs[historyIndex].Note));

            // The offline badge appears only with no network connection and a log whose ViewInfo
            // equals ADD_COMMENT.
            if (!SyncConnectionManager.NetworkConnected && currentDocLogs[historyIndex].ViewInfo == ADD_COMMENT)
            {
#pragma warning disable CS0612
                cell.CommentItemOffline.Visibility = global::Android.Views.ViewStates.Visible;
#pragma warning restore CS0612
            }
            else
            {
#pragma warning disable CS0612
                cell.CommentItemOffline.Visibility = global::Android.Views.ViewStates.Gone;
#pragma warning restore CS0612
            }

        }


        /// <summary>
        /// The section objects are left null; this adapter only reads the array's Length to count
        /// sections.
        /// </summary>
        public override Java.Lang.Object[] GetSections()
        {
            if (!isEditContacts)
            {
                // With no logs, only the four fixed sections exist.
                if (document != null && documentLogs.Count == 0)
                {
                    var dummArr = new Java.Lang.Object[SECTION_FIX_COUNT];
                    return dummArr;
                }
                else if (document != null && documentLogs != null)
                {
                    var currentDocLogs = (from x in this.documentLogs
                                          where x.Id > 0
                                          select x).ToList();
                    var dummArr = new Java.Lang.Object[SECTION_FIX_COUNT + currentDocLogs.Count];
                    return dummArr;
                }
                else
                {
                    // Reached only when the document is null, since documentLogs is never null;
                    // there are then no sections.
                    return new Java.Lang.Object[0];
                }
            }
            else
            {
                // Contact-edit mode has no sections; GetView indexes its positions directly.
                return new Java.Lang.Object[0];
            }
        }

        /// <summary>
        /// Rows after the header, not counting it. History sections and unknown indexes have none.
        /// </summary>
        public override int GetRowsInSection(int sectionIndex)
        {
            switch (sectionIndex)
            {
                case (int)TableBegin.Title:
                    if (isTitleCanEdit)
                    {
                        return TITLE_SECTION_ROWS_FOR_DRAFTDOC;
                    }
                    else
                    {
                        return TITLE_SECTION_ROWS;
                    }
                case (int)TableBegin.CommentAndAttachment:
                    return STATUS_SECTION_ROWS;
                case (int)AssignmentAndPermission.Permission:
                    return COLLABORATORS_SECTION_ROWS;
                case (int)TableEnd.Collaborators:
                    return ADD_COMMENT_SECTION_ROWS;
                default:
                    return 0;
            }
        }
    }
}
