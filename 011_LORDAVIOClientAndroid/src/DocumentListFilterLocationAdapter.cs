/*
 * Supplies the rows of a location filter list: each row stands for one group of documents and
 * shows the address of the group's first document, the number of documents, a count of late
 * documents and a selection mark. UpdateDataList replaces the groups and the selected addresses
 * together and then redraws the list. Until UpdateDataList is called, the list passed to the
 * constructor is used.
 */
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper.DisplayObjects;
using LORDAVIO.Client.Connector.CXApi;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORDAVIO.Client.Android
{
    public class DocumentListFilterLocationAdapter: BaseAdapter
    {
        /// <summary>
        /// There are zero rows until a non-null group list has been supplied, so the list can be
        /// bound before any data arrives.
        /// </summary>
        public override int Count {
            get {
                if (_GroupDocument != null)
                {
                    return _GroupDocument.Count;
                }
                return 0;
            }
        }
        private IList<UIHelper.DisplayObjects.Group<CxDocument>> _GroupDocument;
        private List<string> _selectedItem;
        public DocumentListFilterLocationAdapter(IList<UIHelper.DisplayObjects.Group<CxDocument>> groupDocuemnt) : base()
        {
            this._GroupDocument = groupDocuemnt;
        }

        /// <summary>
        /// A null group list is ignored, and both the previous groups and the previous selection
        /// are kept. The selection list is stored by reference, so later changes to it show on the
        /// next redraw.
        /// </summary>
        public void UpdateDataList(IList<UIHelper.DisplayObjects.Group<CxDocument>> groupDocuemnt, List<string> selectedItem)
        {
            if (groupDocuemnt != null)
            {
                this._GroupDocument = groupDocuemnt;
                _selectedItem = selectedItem;
                NotifyDataSetChanged();
            }
        }

        public override Java.Lang.Object GetItem(int position) { return position; }
        public override long GetItemId(int position) { return position; }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Every group needs at least one item, because the row is labelled from Items[0].
            // Groups built with GroupBy always have one.
            var group = _GroupDocument[position];
            var viewHolder = LORDAVIO.Client.Android.ViewHolder.get(parent.Context, convertView, parent,
                     Resource.Layout.document_list_filter_list_item, position);

            viewHolder.setText(Resource.Id.document_list_filter_user_common_title, group.Items[0].LocationAddress);
            viewHolder.setText(Resource.Id.document_list_filter_user_common_summary, group.Items.Count().ToString() + " Documents");
            var lateText = viewHolder.getView<TextView>(Resource.Id.document_list_filter_user_common_num);
            // Counts documents that have a status, are neither closed nor drafts, and are past
            // due. For example, a group of 5 with 2 such documents reads "5 Documents" and "2
            // Late"; with none, the late label is hidden.
            var canLate = group.Items.Where(x => x.PrjDocSettingDocStatus != null && !x.PrjDocSettingDocStatus.DocumentStatus.IsClose && !x.PrjDocSettingDocStatus.DocumentStatus.IsDraft && x.DueDate < DateTime.Now).Count();
            if (canLate <= 0)
            {
                lateText.Visibility = ViewStates.Gone;
            }
            else
            {
                lateText.Visibility = ViewStates.Visible;
                lateText.Text = canLate.ToString() + " Late";
            }
            // The divider is set back to visible on each call because a recycled row view may
            // still carry the hidden state of a former last row. Only the last row hides it.
            var divider = viewHolder.getView<View>(Resource.Id.document_list_filter_user_divider);
            divider.Visibility = ViewStates.Visible;
            if (position == (_GroupDocument.Count() - 1))
            {
                divider.Visibility = ViewStates.Invisible;
            }
            var checkImage = viewHolder.getView<ImageView>(Resource.Id.public_space_doc_publisher_image_save);
            // The selection list is assigned only through UpdateDataList; until then no row is
            // shown as selected.
            checkImage.SetImageResource(_selectedItem != null && _selectedItem.Contains(group.Items[0].LocationAddress) ? Resource.Drawable.comment_selected : Resource.Drawable.saved_search_checkbox_default);
            return viewHolder.getConvertView();
        }
    }
}
