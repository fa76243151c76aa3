/*
 * Binds document rows for a list in three modes, read from the fragment on every call: search
 * results grouped in FilterListGroupDocument, normal grouped lists in ListGroupDocument, and an
 * ungrouped list held entirely in ListGroupDocument[0]. In the two grouped modes each section
 * takes a header row followed by its documents, and Count adds that header row to each section's
 * count from GetRowsInSection. GetView maps a flat position to a section and an item with
 * GetSectionForPosition, GetItemForPosition and IsEnabled. It reuses a recycled view only when the
 * view's exact type matches the row kind. It then fills title, reference, assignee, due date,
 * status and icon flags from the CxDocument.
 */
using System;
using System.Linq;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.UIHelper;
using Android.Views;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.CXApi;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Content.Res;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android
{
    class DocumentListAdapter : IndexAdapter
    {
        /// <summary>
        /// Owning fragment; every call reads its mode flags and document lists live, so the adapter
        /// keeps no copy of the data.
        /// </summary>
        DocumentListFragment fragment;
        const string MULTIPLE_USERS_TEXT = "Multiple Users";
        /// <summary>
        /// Used only to look up a user name from a user code when the first assignee has no
        /// description.
        /// </summary>
        DocumentManager _documentManager;
        /// <summary>
        /// Only the array's length carries meaning: one slot per search group in search mode, one
        /// per group in grouped mode, and none when ungrouped or when the source list is null. The
        /// elements are left null, and Count in search mode iterates over this length.
        /// </summary>
        public override Java.Lang.Object[] GetSections()
        {
            if (fragment.IsSearch)
            {
                if (fragment.FilterListGroupDocument == null)
                {
                    return new Java.Lang.Object[0];
                }

                return new Java.Lang.Object[fragment.FilterListGroupDocument.Count];
            }
            else
            {
                if (fragment.IsDisplayGrouping)
                {
                    if (fragment.ListGroupDocument == null)
                    {
                        return new Java.Lang.Object[0];
                    }

                    return new Java.Lang.Object[fragment.ListGroupDocument.Count];
                }
                else
                {
                    return new Java.Lang.Object[0];
                }
            }
        }

        /// <summary>
        /// Row count for one section, not counting its header. Ungrouped mode keeps every document
        /// in the first group, so sectionIndex is ignored there and the first group's size is
        /// returned.
        /// </summary>
        public override int GetRowsInSection(int sectionIndex)
        {
            if (fragment.IsSearch)
            {
                if (fragment.FilterListGroupDocument == null)
                {
                    return 0;
                }
                return fragment.FilterListGroupDocument[sectionIndex].Count;
            }

            if (fragment.IsDisplayGrouping)
            {
                if (fragment.ListGroupDocument == null)
                {
                    return 0;
                }
                return fragment.ListGroupDocument[sectionIndex].Count;
            }
            else
            {
                if (fragment.ListGroupDocument == null)
                {
                    return 0;
                }

                return fragment.ListGroupDocument[0].Count;
            }
        }

        /// <summary>
        /// Creates its own DocumentManager for user-name lookups.
        /// </summary>
        public DocumentListAdapter(DocumentListFragment fragment)
        {
            this.fragment = fragment;
            _documentManager = new DocumentManager();
        }

        /// <summary>
        /// Returns either a header TextView or a DocumentListItem. In the grouped modes IsEnabled
        /// decides which: a position that is not enabled is a section header showing the group
        /// title and its document count.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CxDocument document;
            DocumentListItem item;

            if (fragment.IsSearch)
            {
                // Section and in-section index come from the flat list position, which counts
                // header rows.
                var section = GetSectionForPosition(position);

                if (IsEnabled(position))
                {
                    var itemPosition = GetItemForPosition(position);
                    document = fragment.FilterListGroupDocument[section][itemPosition];

                    // A recycled view is reused only when its exact type is DocumentListItem; a
                    // header TextView passed back here is replaced with a new item.
                    if (convertView != null && convertView.GetType() == typeof(DocumentListItem))
                    {
                        item = (DocumentListItem)convertView;
                    }
                    else
                    {
                        item = new DocumentListItem(fragment.Activity);
                    }

                    //draw bottom line
                    if (itemPosition == fragment.FilterListGroupDocument[section].Count - 1)
                    {
                        // The last document in a section hides its separator and every other row
                        // shows it. Both cases are set explicitly because the view may be recycled
                        // from another position.
                        item.UnderLine.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        item.UnderLine.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    TextView textView;
                    if (convertView != null && convertView.GetType() == typeof(TextView))
                    {
                        textView = (TextView)convertView;
                    }
                    else
                    {
                        textView = (TextView)LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.DocumentHeaderLayout, null);
                    }

                    // A null title list gives an empty header, and a non-null but empty title list
                    // also gives empty text instead of being indexed.
                    if (fragment.FilterListGroupDocumentTitle == null)
                    {
                        textView.Text = String.Empty;
                    }
                    else if (fragment.FilterListGroupDocumentTitle.Count > 0)
                    {
                        // Header text is the group title followed by the group's document count,
                        // e.g. a group of 3 documents becomes "Title (3)".
                        textView.Text = String.Format("{0} ({1})", fragment.FilterListGroupDocumentTitle[section].ToString(), fragment.FilterListGroupDocument[section].Count.ToString());
                    }
                    else
                    {
                        textView.Text = string.Empty;
                    }
                    return textView;
                }

                // Search rows use the inverse foreground colour on every label.
                item.IsSearchingDocuments = true;

                item.Title.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColorInverse, null));

                item.DUE.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColorInverse, null));

                item.STATUS.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColorInverse, null));

                item.REF.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColorInverse, null));

                item.ACTION.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColorInverse, null));
            }
            else
            {
                // Outside search, grouped mode uses ListGroupDocument with the same
                // header-plus-rows layout, while ungrouped mode maps the position straight into
                // the first group with no header rows.
                if (fragment.IsDisplayGrouping)
                {
                    var section = GetSectionForPosition(position);

                    if (IsEnabled(position))
                    {
                        var itemPosition = GetItemForPosition(position);
                        document = fragment.ListGroupDocument[section][itemPosition];

                        if (convertView != null && convertView.GetType() == typeof(DocumentListItem))
                        {
                            item = (DocumentListItem)convertView;
                        }
                        else
                        {
                            item = new DocumentListItem(fragment.Activity);
                        }

                        //draw bottom line
                        if (itemPosition == fragment.ListGroupDocument[section].Count - 1)
                        {
                            item.UnderLine.Visibility = ViewStates.Gone;
                        }
                        else
                        {
                            item.UnderLine.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        TextView textView;
                        if (convertView != null && convertView.GetType() == typeof(TextView))
                        {
                            textView = (TextView)convertView;
                        }
                        else
                        {
                            textView = (TextView)LayoutInflater.From(fragment.Activity).Inflate(Resource.Layout.DocumentHeaderLayout, null);
                        }

                        // Unlike the search branch, a non-null title list is indexed directly by
                        // section.
                        if (fragment.ListGroupDocumentTitle == null)
                        {
                            textView.Text = String.Empty;
                        }
                        else
                        {
                            textView.Text = String.Format("{0} ({1})", fragment.ListGroupDocumentTitle[section].ToString(), fragment.ListGroupDocument[section].Count.ToString());
                        }

                        return textView;
                    }
                }
                else
                {
                    // Without grouping there are no header rows, so position is the document's
                    // index in the first group.
                    document = fragment.ListGroupDocument[0][position];

                    if (convertView != null && convertView.GetType() == typeof(DocumentListItem))
                    {
                        item = (DocumentListItem)convertView;
                    }
                    else
                    {
                        item = new DocumentListItem(fragment.Activity);
                    }

                    // Only the very last row of the single group hides its separator.
                    if (position == fragment.ListGroupDocument[0].Count - 1)
                    {
                        item.UnderLine.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        item.UnderLine.Visibility = ViewStates.Visible;
                    }
                }

                // Normal rows use the regular foreground colour, except STATUS and ACTION, which
                // take ViewBackColorInverse.
                item.IsSearchingDocuments = false;
                item.Title.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColor, null));
                item.DUE.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColor, null));
                item.STATUS.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewBackColorInverse, null));
                item.REF.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewForeColor, null));
                item.ACTION.SetTextColor(fragment.Activity.Resources.GetColor(Resource.Color.ViewBackColorInverse, null));
            }

            //draw highlight text
            if (!string.IsNullOrEmpty(fragment.ForSearchString))
            {
                // With a search string the title is always highlighted. The reference is
                // highlighted only when the fragment's spinner has lastSelectIndex 1; otherwise an
                // empty keyword is passed.
                item.Title.SetText(Utility.HightLightTheKeyword(document.Title, fragment.ForSearchString), TextView.BufferType.Spannable);

                item.REF.SetText(Utility.HightLightTheKeyword(document.Reference, fragment.Spinner.lastSelectIndex == 1 ? fragment.ForSearchString : string.Empty), TextView.BufferType.Spannable);
            }
            else
            {
                // Without a search string, plain text is assigned, replacing whatever a recycled
                // view showed.
                item.Title.Text = document.Title;
                item.REF.Text = document.Reference;
            }

            // If the first assignee has no description, it is filled from its user code before the
            // action text below is chosen, so a single assignee shows a name.
            var list = document.GetAttnList();
            if (list.Count > 0)
            {
                if (string.IsNullOrEmpty(list.FirstOrDefault().Description))
                {
                    list.FirstOrDefault().Description = _documentManager.GetUserNameByUserCode(list.FirstOrDefault().PrjUserCode);
                }
            }

            // Two or more assignees show a fixed placeholder; with none, the action text is
            // cleared.
            if (list.Count > 1)
            {
                item.ACTION.Text = MULTIPLE_USERS_TEXT;
            }
            else if (list.Count == 1)
            {
                item.ACTION.Text = list.FirstOrDefault().Description;
            }
            else
            {
                item.ACTION.Text = string.Empty;
            }

            //set document status is closed
            item.IsDocumentStatusClosed = false;
            // The closed flag is reset to false just above because the item may be recycled; only
            // the All and Created tabs set it from the document's status.
            if (fragment.DocumentGroupType == DocumentTabType.All || fragment.DocumentGroupType == DocumentTabType.Created)
            {
                if (document.PrjDocSettingDocStatus.DocumentStatus.IsClose)
                {
                    item.IsDocumentStatusClosed = true;
                }
            }

            // Due date uses the friendly format from Utilities, upper-cased.
            item.DUE.Text = Utilities.FriendlyDateFormat(document.DueDate).ToUpper();

            item.STATUS.Text = document.PrjDocSettingDocStatus.DocumentStatus.Name;

            // A conflicting document never shows as uploading. Otherwise the flag is set when the
            // network is connected and the Id is negative, e.g. Id -5 while online shows uploading
            // and Id 12 does not.
            if (document.IsConflict)
            {
                item.IsDocumentUploading = false;
            }
            else
            {
                item.IsDocumentUploading = SyncConnectionManager.NetworkConnected && document.Id < 0;
            }


            item.IsConflict = document.IsConflict;

            // The attachment icon becomes Invisible rather than Gone, so it keeps its space when
            // the attachment list is null or empty.
            item.ATTACHMENT_ICON.Visibility = document.Attachments == null || document.Attachments.Count == 0 ? ViewStates.Invisible : ViewStates.Visible;

            // UpdateUI runs last, after every flag and text on the item has been set.
            item.UpdateUI();

            return item;
        }

        /// <summary>
        /// Total rows in the list. In search and grouped modes each section adds one header row to
        /// its documents, e.g. groups of 3 and 2 give (3+1)+(2+1) = 7. Ungrouped mode returns only
        /// the first group's size.
        /// </summary>
        public override int Count
        {
            get
            {
                if (fragment.IsSearch)
                {
                    int count = 0;

                    // Search mode counts through GetSections and GetRowsInSection, so it follows
                    // the same null checks as those methods.
                    var sectionCount = GetSections().Length;
                    for (int i = 0; i < sectionCount; i++)
                    {
                        count += GetRowsInSection(i) + 1;
                    }
                    return count;
                }
                else
                {
                    if (!fragment.IsDisplayGrouping)
                    {
                        if (fragment.ListGroupDocument != null && fragment.ListGroupDocument.Count > 0)
                        {
                            return fragment.ListGroupDocument[0].Count();
                        }
                        else
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        // A null list gives zero rows. Otherwise every group is counted, and an
                        // empty group still takes one header row.
                        if (fragment.ListGroupDocument == null)
                        {
                            return 0;
                        }
                        else
                        {
                            int count = 0;
                            foreach (var item in fragment.ListGroupDocument)
                            {
                                count += item.Count + 1;
                            }

                            return count;
                        }
                    }
                }
            }
        }
    }
}
