/*
 * Lays out the detail list of a new document in sections numbered by TableBegin and
 * AssignmentAndPermission: Title with one row, CommentAndAttachment with the status and due-date
 * rows, and Permission with the Action and Info rows, each section led by a header position.
 * UpdateDataSource must run before the list is shown, because it sets isEditContacts and
 * itemCount. In contact-editing mode the list holds only the two Permission rows, with no headers.
 * The base class's GetDraftDocTitle, GetStatus, GetDueDate, GetAction and GetInfo fill the
 * individual cells.
 */
namespace LORDAVIO.Client.Android
{
    using global::Android.Views;
    using LORDAVIO.Client.Android.UIHelper.UIManagers;
    using LORDAVIO.Client.Android.Views;
    using LORDAVIO.Client.Connector.CXApi;

    /// <summary>
    /// The detail list of a document being created: its title (typed in), status and due date, and the Action
    /// and Info addressees; with contacts being edited only the two addressee rows.
    /// </summary>
    internal class DocDetailCreateNewAdapter : DocDetailBaseAdapter
    {
        /// <summary>
        /// The title section holds only the typed-in title.
        /// </summary>
        private const int TITLE_SECTION_ROWS = 1;
        /// <summary>
        /// Row 0 holds the status and row 1 the due date.
        /// </summary>
        private const int STATUS_SECTION_ROWS = 2;
        /// <summary>
        /// Row 0 holds Action and row 1 holds Info.
        /// </summary>
        private const int COLLABORATORS_SECTION_ROWS = 2;
        /// <summary>
        /// Covers section indices 0 to 2, that is Title, CommentAndAttachment and Permission.
        /// </summary>
        private const int SECTION_COUNT = 3;
        private const int STATUS_CELL_NUMBER = 0;
        private const int ACTION_CELL_NUMBER = 0;

        public DocDetailCreateNewAdapter(DocDetailTabFragment fragment, CxDocument document, DocumentManager documentManager)
            : base(fragment, document, documentManager)
        {
        }

        public void UpdateDataSource(CxDocument document, bool isEditContacts, bool isTitleCanEdit)
        {
            this.document = document;
            this.isEditContacts = isEditContacts;
            if (isEditContacts)
            {
                // Only the Action and Info rows are counted, with no header positions.
                this.itemCount = COLLABORATORS_SECTION_ROWS;
            }
            else
            {
                this.itemCount = 0;
                // Each section adds its rows plus one header: (1+1)+(2+1)+(2+1) gives 8.
                for (int i = 0; i < SECTION_COUNT; ++i)
                {
                    this.itemCount += this.GetRowsInSection(i) + 1;
                }
            }
            this.NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // In contact-editing mode the section is fixed to Permission and the position is the
            // row itself, so rowPosition is never negative and no header is built.
            int sectionIndex = isEditContacts ? (int)AssignmentAndPermission.Permission : this.GetSectionForPosition(position);
            int rowPosition = isEditContacts ? position : position - this.GetPositionForSection(sectionIndex) - 1;
            // A rowPosition of -1 marks the section's own header position.
            if (rowPosition < 0)
            {
                var headerView = convertView as LockHeaderView ?? new LockHeaderView(parent.Context);
                headerView.Section = sectionIndex;
                headerView.SwitchButton.Visibility = ViewStates.Gone;
                // The CommentAndAttachment header gets empty text.
                headerView.ItemValue.Text = sectionIndex == (int)TableBegin.Title ? TITLE_SECTION_HEADER_TEXT
                    : sectionIndex == (int)AssignmentAndPermission.Permission ? COLLABORATORS_SECTION_HEADER_TEXT : string.Empty;
                return headerView;
            }
            switch (sectionIndex)
            {
                case (int)TableBegin.Title:
                    return this.GetDraftDocTitle(convertView, parent.Context);
                case (int)TableBegin.CommentAndAttachment:
                    var cell = convertView as DocDetailItemCell ?? new DocDetailItemCell(parent.Context);
                    // If that section starts at position 2, position 3 gives row 0 (status) and
                    // position 4 gives row 1 (due date).
                    if (rowPosition == STATUS_CELL_NUMBER)
                    {
                        this.GetStatus(cell);
                    }
                    else
                    {
                        this.GetDueDate(cell);
                    }
                    return cell;
                default:
                    // Every other section index, in practice Permission, is shown as a
                    // collaborator cell.
                    var contactCell = convertView as DocDetailCollaboratorItem ?? new DocDetailCollaboratorItem(parent.Context);
                    if (rowPosition == ACTION_CELL_NUMBER)
                    {
                        this.GetAction(contactCell);
                    }
                    else
                    {
                        this.GetInfo(contactCell);
                    }
                    return contactCell;
            }
        }

        public override int ViewTypeCount => 4;

        public override Java.Lang.Object[] GetSections()
        {
            // Without a document, or while contacts are being edited, there are no sections to
            // index.
            return isEditContacts || document == null ? new Java.Lang.Object[0] : new Java.Lang.Object[SECTION_COUNT];
        }

        public override int GetRowsInSection(int sectionIndex)
        {
            switch (sectionIndex)
            {
                case (int)TableBegin.Title:
                    return TITLE_SECTION_ROWS;
                case (int)TableBegin.CommentAndAttachment:
                    return STATUS_SECTION_ROWS;
                case (int)AssignmentAndPermission.Permission:
                    return COLLABORATORS_SECTION_ROWS;
                // Any index outside the three sections has no rows.
                default:
                    return 0;
            }
        }
    }
}
