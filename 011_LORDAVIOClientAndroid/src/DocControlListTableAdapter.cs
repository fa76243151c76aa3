/*
 * Binds a document's list-control table in which each cell wraps a userfield value and the last
 * three columns are fixed copy, comment and delete icon columns. Cell text comes from
 * GetUserfieldDisplayText, which formats the value by field type, while option-list and status
 * cells are colored when not validated. Attachment and document cells get icons plus click
 * listeners that write the row, value and type onto the fragment before raising ActionEvent or
 * calling the fragment's PerformanceUserfield. Column positions are compared against
 * fragment.cols, so that count must match the table's real column count.
 */
using Android.Graphics;
using Android.Views;
using Android.Text;
using Com.Evrencoskun.Tableview.Adapter;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview.Holder;
using Newtonsoft.Json.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using Android.Widget;
using System.Linq;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using System.Collections.Generic;
using System;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.Android.UIHelper;
using Android.App;
using Android.Content;
using LORDAVIO.Mobile.Common.Manager;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Mobile.Common.Helper;

namespace LORDAVIO.Client.Android
{
    internal class DocControlListTableAdapter : BaseTableViewAdapter
    {
        private Contract.DocumentContract.ViewModel viewModel;
        private DocControlListFragment fragment;
        /// <summary>
        /// Raised with the bound value when the action icon of an attachment or document cell is
        /// tapped, after the fragment's EditRow is set to that value's row; with no handler
        /// attached the tap only sets EditRow.
        /// </summary>
        public Action<UserfieldValue> ActionEvent;
        public DocControlListTableAdapter(global::Android.Content.Context context, Contract.DocumentContract.ViewModel viewModel, DocControlListFragment fragment) : base(context)
        {
            this.viewModel = viewModel;
            this.fragment = fragment;
        }
        /// <summary>
        /// Decides the layout type for a whole column from its last item: ACTION if that Cell is
        /// flagged as an actions cell, else NORMAL; expects the column to be non-empty and its last
        /// item to be a Cell.
        /// </summary>
        public override int GetCellItemViewType(int position)
        {
            Cell cell = GetCellColumnItems(position).Last() as Cell;
            if (cell.IsActionsCell)
            {
                return CellItemType.ACTION;
            }
            return CellItemType.NORMAL;
        }
        public override void OnBindCellViewHolder(AbstractViewHolder holder, ICell cellItemModel, int columnPosition, int rowPosition)
        {
            // The cell data object
            Cell cell = cellItemModel as Cell;
            UserfieldValue uf = cell.GetData() as UserfieldValue;

            // The cell xml adapter layout
            MyCellViewHolder viewHolder = holder as MyCellViewHolder;

            // Holders are recycled, so text, transparent background, disabled flag, width and
            // clickability are reset on every bind before the branches below adjust them for this
            // column and field type.
            viewHolder.cell_textView.Text = GetUserfieldDisplayText(uf);
            viewHolder.cell_textView.SetBackgroundColor(Color.ParseColor("#00FFFFFF"));
            viewHolder.Disable = cell.Disable;
            viewHolder.container.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
            viewHolder.CanClick = true;
            // The icon columns are found by position from the end: with cols = 10, columns 7, 8
            // and 9 show the copy, comment and delete icons and hide the text.
            if (columnPosition == fragment.cols - 3)//copy
            {
                viewHolder.cell_icon.Visibility = ViewStates.Visible;
                viewHolder.cell_icon.SetImageResource(Resource.Drawable.icon_copy);
                viewHolder.cell_textView.Visibility = ViewStates.Gone;
                viewHolder.cell_icon_action.Visibility = ViewStates.Gone;
            }
            else if(columnPosition == fragment.cols - 2)//comment
            {
                viewHolder.cell_icon.Visibility = ViewStates.Visible;
                viewHolder.cell_icon.SetImageResource(Resource.Drawable.icon_comment);
                viewHolder.cell_textView.Visibility = ViewStates.Gone;
                viewHolder.cell_icon_action.Visibility = ViewStates.Gone;
            }
            else if (columnPosition == fragment.cols - 1)//delete
            {
                viewHolder.cell_icon.Visibility = ViewStates.Visible;
                viewHolder.cell_icon.SetImageResource(Resource.Drawable.icon_delete);
                viewHolder.cell_textView.Visibility = ViewStates.Gone;
                viewHolder.cell_icon_action.Visibility = ViewStates.Gone;
            }
            else if (uf.PrjDocSettingUserField != null)
            {
                // A cell counts as validated only when validation is on in the activity, the
                // fragment lets this value be edited, and the userfield manager accepts it; option
                // and status colors are applied only when it does not.
                viewHolder.IsValidat = fragment._Activity.IsValidatUserfield && fragment.CanEditUF(uf) && ComUserFieldManager.ValidateUserField(uf);
                if (!viewHolder.IsValidat)
                {
                    // Option lists take their color from the first selected option, and
                    // StatusActionHelper derives a readable text color from that background; a
                    // null or empty color keeps the transparent reset.
                    if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.OpList && uf.UserfieldOptionValues.Any() && !string.IsNullOrEmpty(uf.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color))
                    {
                        viewHolder.cell_textView.SetBackgroundColor(Color.ParseColor(uf.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color));
                        viewHolder.cell_textView.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(uf.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color)));
                    }
                    else if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.Status && !string.IsNullOrEmpty(uf.Color))
                    {
                        viewHolder.cell_textView.SetBackgroundColor(Color.ParseColor(uf.Color));
                        viewHolder.cell_textView.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(uf.Color)));
                    }
                }

                // Attachment and document cells show a type icon; the holder's own click is turned
                // off and the text and icon get their own listeners instead.
                if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment || uf.PrjDocSettingUserField.UserField.Type == UserFieldType.Document)//加icon
                {
                    viewHolder.CanClick = false;
                    viewHolder.cell_icon.Visibility = ViewStates.Visible;
                    if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.Attachment)
                    {
                        viewHolder.cell_icon.SetImageResource(Resource.Drawable.attachment_file);
                    }
                    else
                    {
                        viewHolder.cell_icon.SetImageResource(Resource.Drawable.icon_markup);
                    }
                    // The action icon appears only when the fragment allows this value to be
                    // edited.
                    if (fragment.CanEditUF(uf))
                    {
                        viewHolder.cell_icon_action.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        viewHolder.cell_icon_action.Visibility = ViewStates.Gone;
                    }
                    // Each bind installs fresh listeners that close over the current value, so a
                    // recycled view acts on the row it now shows.
                    viewHolder.cell_icon_action.SetOnClickListener(null);
                    viewHolder.cell_icon_action.SetOnClickListener(new ClickListenerWrapper(new Action(() =>
                    {
                        fragment.EditRow = uf.RowIndex;
                        ActionEvent?.Invoke(uf);
                    })));
                    viewHolder.cell_textView.SetOnClickListener(null);
                    // Tapping the count text or the type icon does the same thing: records the
                    // row, value and field type on the fragment, then hands the value to
                    // PerformanceUserfield.
                    viewHolder.cell_textView.SetOnClickListener(new ClickListenerWrapper(new Action(() =>
                    {
                        fragment.EditRow = uf.RowIndex;
                        fragment.SeletedUserfieldValue = uf;
                        fragment.SelectedUserfieldType = uf.PrjDocSettingUserField.UserField.Type;
                        fragment.PerformanceUserfield(uf);
                    })));
                    viewHolder.cell_icon.SetOnClickListener(null);
                    viewHolder.cell_icon.SetOnClickListener(new ClickListenerWrapper(new Action(() =>
                    {
                        fragment.EditRow = uf.RowIndex;
                        fragment.SeletedUserfieldValue = uf;
                        fragment.SelectedUserfieldType = uf.PrjDocSettingUserField.UserField.Type;
                        fragment.PerformanceUserfield(uf);
                    })));
                    viewHolder.cell_textView.Visibility = ViewStates.Visible;
                }
                else
                {
                    // Other field types hide both icons and show only the text.
                    viewHolder.cell_icon.Visibility = ViewStates.Gone;
                    viewHolder.cell_icon_action.Visibility = ViewStates.Gone;

                    viewHolder.cell_textView.Visibility = ViewStates.Visible;
                    viewHolder.cell_textView.RequestLayout();

                    // Read-only hyperlinks turn the text already set above into HTML links via
                    // Utility.GetHyperLinkString, and LinkMovementMethod lets taps on the link be
                    // handled by the text view while the holder's cell click stays off.
                    if (uf.PrjDocSettingUserField?.UserField.Type == UserFieldType.Hyperlink && !fragment.CanEditUF(uf))
                    {
                        viewHolder.CanClick = false;
                        viewHolder.cell_textView.Clickable = true;
                        viewHolder.cell_textView.TextFormatted = Html.FromHtml(Utility.GetHyperLinkString(viewHolder.cell_textView.Text));
                        viewHolder.cell_textView.MovementMethod = global::Android.Text.Method.LinkMovementMethod.Instance;
                    }
                }
            }
        }
        public override void OnBindColumnHeaderViewHolder(AbstractViewHolder holder, IColumnHeader columnHeaderItemModel, int columnPosition)
        {
            // The cell data object
            ColumnHeader columnHeader = columnHeaderItemModel as ColumnHeader;
            // The cell xml adapter_linksheet layout
            MyColumnHeaderViewHolder viewHolder = holder as MyColumnHeaderViewHolder;

            // Header text is the header's data as a string; disabled and enabled headers each get
            // their own fixed background color.
            viewHolder.cell_textView.Text = columnHeader.GetData().ToString();
            viewHolder.Disable = columnHeader.Disable;
            viewHolder.SetBackgroundColor((columnHeader.Disable) ? Color.Rgb(229, 211, 175) : Color.Rgb(224, 243, 251));
            viewHolder.container.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
            viewHolder.cell_textView.RequestLayout();
        }
        public override void OnBindRowHeaderViewHolder(AbstractViewHolder holder, IRowHeader rowHeaderItemModel, int rowPosition)
        {
            // Row Header Cell data that hold the rowHeader object data
            RowHeader rowHeader = rowHeaderItemModel as RowHeader;
            // The cell xml adapter_linksheet layout
            MyRowHeaderViewHolder viewHolder = holder as MyRowHeaderViewHolder;

            // Row headers follow the same rule as column headers: data as text and a background
            // chosen by the Disable flag.
            viewHolder.cell_textView.Text = rowHeader.GetData().ToString();
            viewHolder.Disable = rowHeader.Disable;
            viewHolder.SetBackgroundColor(rowHeader.Disable ? Color.Rgb(229, 211, 175) : Color.Rgb(224, 243, 251));
            viewHolder.container.LayoutParameters.Width = ViewGroup.LayoutParams.WrapContent;
            viewHolder.cell_textView.RequestLayout();
        }

        /// <summary>
        /// Inflated without attaching to the parent, since the table's recycler view attaches
        /// holder views itself.
        /// </summary>
        public override AbstractViewHolder OnCreateCellViewHolder(ViewGroup parent, int viewType)
        {
            // Get cell xml adapter_linksheet
            View layout = LayoutInflater.From(Context).Inflate(Resource.Layout.listcontrol_tablecellitem, parent, false);
            return new MyCellViewHolder(layout);
        }
        public override AbstractViewHolder OnCreateColumnHeaderViewHolder(ViewGroup parent, int viewType)
        {
            // Get Column Header xml adapter_linksheet
            View layout = LayoutInflater.From(Context).Inflate(Resource.Layout.listcontrol_tablecolumnheadercell, parent, false);
            return new MyColumnHeaderViewHolder(layout);
        }
        public override AbstractViewHolder OnCreateRowHeaderViewHolder(ViewGroup parent, int viewType)
        {
            return null;
        }

        /// <summary>
        /// Builds a cell's text: values without a document field setting return DisplayText
        /// unchanged, and the rest are formatted by field type.
        /// </summary>
        public string GetUserfieldDisplayText(UserfieldValue data)
        {
            string title = "";
            if (data.PrjDocSettingUserField == null)
            {
                return data.DisplayText;
            }
            switch (data.PrjDocSettingUserField.UserField.Type)
            {
                case UserFieldType.MultiLevelChkList:
                    var list = DocumentManager.GetSelectedUFOptions(data.FieldOptions, data.Value);
                    if (list.Count > 0)
                    {
                        // Levels are counted from 0, so with a deepest selected level of 2 the
                        // loop visits levels 0, 1 and 2, each sorted by display text.
                        var level = list.Select(x => x.Level).Max() + 1;
                        List<string> stringsBigger = new List<string>();
                        var selectedItems = new List<UserFieldOption>();
                        for (int i = 0; i < level; i++)
                        {
                            selectedItems = list.Where(x => x.Level == i).OrderBy(x => x.DisplayText).ToList();

                            // Only leaf selections are shown: an option is dropped when another
                            // selected option names it as ParentId; for a selected parent A with
                            // selected child B, only B's cascade text appears, wrapped in
                            // parentheses, decoded and deduplicated.
                            var casStringsForLevel = selectedItems.Where(x => !list.Any(y => y.ParentId == x.Id))
                                .Select(m => string.Format("({0})", m.GetCasDisplayText().GetDecodeHTMLString())).Distinct().ToList();
                            
                            if (casStringsForLevel.Any())
                            {
                                stringsBigger.AddRange(casStringsForLevel);
                            }
                        }
                        // Levels are joined in order with commas; if nothing is selected, the text
                        // stays empty.
                        title = string.Join(", ", stringsBigger.ToArray());
                    }
                    break;
                case UserFieldType.Location:
                    // A fixed message replaces the location only when the view model needs GPS,
                    // the sync connection reports no network, and the value has no stored UFValue.
                    if (viewModel.NeedGpsLocation && !SyncConnectionManager.NetworkConnected && data.UFValue == null)
                    {
                        title = "Can not get Location";
                    }
                    else
                    {
                        title = data.DisplayText;
                    }
                    break;
                case UserFieldType.Document:
                    // With exactly one document record and a non-null UFValue, the count is the
                    // number of comma-separated entries in UFValue, so "a,b,c" gives 3; otherwise
                    // it is the number of records.
                    title = $"{((data == null) ? 0 : (data.UserfieldDocumentValues.Count == 1 && data.UFValue != null ? data.UFValue.Split(',').ToList().Count() : data.UserfieldDocumentValues.Count))}       ";
                    break;
                case UserFieldType.Attachment:
                    // Attachments use the same counting rule as documents, based on their
                    // attachment records.
                    title = $"{((data == null) ? 0 : (data.UserfieldAttachmentValues.Count == 1 && data.UFValue != null ? data.UFValue.Split(',').ToList().Count() : data.UserfieldAttachmentValues.Count()))}       ";
                    break;
                default:
                    // Any other type shows its display text with HTML entities decoded.
                    title = data.DisplayText.GetDecodeHTMLString();
                    break;
            }
            return title;
        }
    }
}
