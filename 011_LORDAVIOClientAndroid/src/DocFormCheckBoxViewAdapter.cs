/*
 * Fills the checkbox list of a DocFormCheckBoxViewFragment with user field options and reads all
 * of its state from that fragment. While no search text is set, the rows come from the full option
 * list; otherwise they come from the fragment's filtered list, so Count and GetView follow the
 * search state. A row is checked when its code matches a selected option, ignoring case. A tap on
 * a row's checkbox goes back to the fragment's SetSelectedValueList, which updates both the row
 * and the shared selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Connector.CXApi;
using AndroidX.Fragment.App;

namespace LORDAVIO.Client.Android
{
    class DocFormCheckBoxViewAdapter : BaseAdapter
    {

        DocFormCheckBoxViewFragment fragment;

        public DocFormCheckBoxViewAdapter(DocFormCheckBoxViewFragment fragment)
        {

            this.fragment = fragment;
           



        }

        public IList<UserFieldOption> OptionList
        {
            get
            {
                if (string.IsNullOrEmpty(fragment.ForSearchString))
                {
                    return fragment.UserFieldOptionList;
                }
                else
                {
                    return fragment.FilterOptionList;
                }
            }
        }

        /// <summary>
        /// The item is just the position boxed as a Java object. Row data is read by position from
        /// OptionList or from the fragment's lists.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {

            CheckBoxListViewItem cell;
            if (convertView == null)
            {

                cell = new CheckBoxListViewItem(fragment.Activity);
            }
            else
            {
                cell = (CheckBoxListViewItem)convertView;
            }

            UserFieldOption data = OptionList[position];
            cell.Text = data.DisplayText;
            cell.UserInteractionEnabled = true;
            // The check is cleared before matching because a recycled row may still show the
            // previous option's state.
            cell.IsSelectedCheckBox = false;
            foreach (var item in fragment.SelectedValueList)
            {
                if (data.Code.ToLower() == item.Code.ToLower())
                {
                    cell.IsSelectedCheckBox = true;
                }
            }

            // In folder mode, options with sub levels show an arrow, and a detail line lists the
            // selected options under each folder.
            if (fragment.IsCascadingForFolder)
            {
                cell.CheckBoxItemDetail.Visibility = ViewStates.Visible;

                if (data.HasSubLevel)
                {
                    cell.Accessory = ListViewItemAccessory.Arrow;
                }
                else
                {
                    cell.Accessory = ListViewItemAccessory.None;
                }
                // Selected options lying strictly under this folder's path, found by a
                // case-insensitive prefix match; the folder itself is left out. A folder without a
                // path has none.
                var otherSelectedOption = fragment.SelectedValueList.Where(x => data.Path != null && x.Path != null && x.Path.ToUpper().StartsWith(data.Path.ToUpper()) && !(x.Path.ToUpper().Equals(data.Path.ToUpper()))).ToList();
                if (otherSelectedOption.Any())
                {
                    // More than three selected descendants collapse into one summary text. Up to
                    // three are joined with commas, so two give "A,B".
                    if (otherSelectedOption.Count > 3)
                    {
                        cell.CheckBoxItemDetail.Text = "Multiple sub folders selected";
                    }
                    else
                    {
                        cell.CheckBoxItemDetail.Text = string.Join(",", otherSelectedOption.Select(x => x.DisplayText).ToArray());
                    }
                }
                else
                {
                    cell.CheckBoxItemDetail.Text = string.Empty;
                }

            }
            else
            {
                cell.Accessory = ListViewItemAccessory.None;
                cell.CheckBoxItemDetail.Visibility = ViewStates.Gone;
            }
            if (!string.IsNullOrEmpty(fragment.ForSearchString))
            {
                cell.HightLightText = Utility.HightLightTheKeyword(data.DisplayText, fragment.ForSearchString);
            }
            cell.ListView = (ListView)parent;
            cell.UFOption = data;
            // Detaching before attaching keeps a recycled row from holding the handler twice. A
            // doubled handler would toggle the selection twice per tap and undo it.
            cell.Checked -= cell_Checked;
            cell.Checked += cell_Checked;
            return cell;
        }

        public override int Count
        {
            get
            {
                return OptionList.Count;
            }
        }

        void cell_Checked(object sender, EventArgs e)
        {
           
            CheckBoxListViewItem cell = sender as CheckBoxListViewItem;

            UserFieldOption option = cell.UFOption;
            fragment.SetSelectedValueList(cell, option);
        }
    }
}
