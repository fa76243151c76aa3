/*
 * Supplies rows for a DocFormSelectViewFragment's option list in two layouts: checkbox rows for
 * cascading options and plain rows with a check mark otherwise. Rows come from the full list, or
 * from the filtered list while a search string is set. pathsSet collects every option that
 * DocumentManager.GetSelectedUFOptions returns for the paths of the selected options. It is built
 * in the constructor and rebuilt after each checkbox toggle, and rows use it for checks and a
 * hint. Toggles edit the fragment's selectedOptions directly and clear the other selections first
 * unless multiple selection is on.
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
    class DocFormSelectViewAdapter : BaseAdapter
    {

        DocFormSelectViewFragment fragment;

        public DocFormSelectViewAdapter(DocFormSelectViewFragment fragment)
        {

            this.fragment = fragment;

            // fragment.selectedOptions and AllUserFieldOptionList must already be set when the
            // adapter is built.
            pathsSet = new HashSet<UserFieldOption>();

            foreach (var ufOption in fragment.selectedOptions)
            {

                var selection = UIHelper.UIManagers.DocumentManager.GetSelectedUFOptions(fragment.AllUserFieldOptionList, ufOption.Path);

                foreach (var path in selection)
                {

                    pathsSet.Add(path);
                }
            }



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


        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override bool IsEnabled(int position)
        {
            return base.IsEnabled(position);
        }
        HashSet<UserFieldOption> pathsSet;
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CheckBoxListViewItem reuseItem;
            if (fragment.IsCascading)
            {
                // Rows are tagged by layout, and a recycled row from the other layout is replaced,
                // because the plain layout hides the checkbox and this branch never shows it
                // again.
                if (convertView == null || convertView.Tag.ToString().Equals("ReuseItem1"))
                {
                    reuseItem = new CheckBoxListViewItem((Context)fragment.Activity);
                }
                else
                {
                    reuseItem = (CheckBoxListViewItem)convertView;
                }


                reuseItem.Tag = "ReuseItem0";
                // Every property is reset first, since a reused row keeps the last option's
                // settings.
                reuseItem.IsSelectedCheckBox = false;
                reuseItem.TextLableIsEnable = true;
                reuseItem.SetCheckBoxEnable(true);
                reuseItem.Accessory = ListViewItemAccessory.Arrow;
                reuseItem.UserInteractionEnabled = true;
                UserFieldOption data = OptionList[position];
                reuseItem.Text = data.DisplayText;

                if (!string.IsNullOrEmpty(fragment.ForSearchString))
                {
                    reuseItem.HightLightText = Utility.HightLightTheKeyword(data.DisplayText, fragment.ForSearchString);
                }

                // A row is checked when it is selected itself or lies on a selected option's path.
                // A checked row also enables Done.
                if (fragment.selectedOptions.Contains(data) || pathsSet.Contains(data))
                {

                    reuseItem.IsSelectedCheckBox = true;
                    fragment.SetDoneButtonEnable(reuseItem.IsSelectedCheckBox);
                }

                bool isContaining = fragment.AllUserFieldOptionList.Any(x => x.ParentId == data.Id);
                // In recursive mode, options that have children cannot be checked directly.
                if (fragment.cascMultiMode == CascadingMultipleMode.Recursive && isContaining)
                {
                    reuseItem.SetCheckBoxEnable(false);
                }

                // Only top-level options with children show the hint. It counts their direct
                // children in pathsSet, so two give "2 values selected".
                reuseItem.ShowHint = (data.Level == 0) && isContaining;
                int ct = pathsSet.Count(x => x.ParentId == data.Id);

                reuseItem.Hint = ct > 0 ? string.Format("{0} values selected", ct) : string.Empty;
                // This runs after the general setup so level -1 options override it.
                SetCellDisable(data, reuseItem);

                // Options without children lose the arrow set above.
                int count = fragment.AllUserFieldOptionList.Count(x => x.ParentId == data.Id);
                if (count == 0)
                {
                    reuseItem.Accessory = ListViewItemAccessory.None;
                }

                reuseItem.ListView = (ListView)parent;
                reuseItem.UFOption = data;
                reuseItem.Checked -= cell_Checked;
                reuseItem.Checked += cell_Checked;

            }
            else
            {
                if (convertView == null || convertView.Tag.ToString().Equals("ReuseItem0"))
                {
                    reuseItem = new CheckBoxListViewItem((Context)fragment.Activity);
                }
                else
                {
                    reuseItem = (CheckBoxListViewItem)convertView;
                }

                reuseItem.Tag = "ReuseItem1";

                reuseItem.ShowCheckBox = false;
                UserFieldOption data = OptionList[position];
                reuseItem.Text = data.DisplayText;
                reuseItem.UserInteractionEnabled = true;
                reuseItem.Accessory = ListViewItemAccessory.None;
                if (!string.IsNullOrEmpty(fragment.ForSearchString))
                {
                    reuseItem.HightLightText = Utility.HightLightTheKeyword(data.DisplayText, fragment.ForSearchString);

                }
                // Filter and publication search sources mark every selected code. Other sources
                // mark the single SelectedValue, compared without its leading '|' and ignoring
                // case, so "|Abc" matches code "ABC".
                if (fragment.SourceFragment is DocumentListFilterViewFragment || fragment.SourceFragment is PublicationSpaceSearchFragment)
                {
                    string[] codes = fragment.selectedOptions.Select(x => x.Code).ToArray();
                    if (codes.Contains(data.Code))
                    {
                        reuseItem.Accessory = ListViewItemAccessory.CheckMark;
                    }
                }
                else
                {

                    if (fragment.SelectedValue != null)
                    {

                        if (data.Code.ToLower() == (fragment.SelectedValue.TrimStart('|').ToLower()))
                        {
                            reuseItem.Accessory = ListViewItemAccessory.CheckMark;
                        }
                    }
                }

            }




            return reuseItem;
        }

        public override int Count
        {
            get
            {
                // Zero when the list in use is null.
                if (OptionList != null)
                {

                    return OptionList.Count;
                }

                return 0;
            }
        }

        void cell_Checked(object sender, EventArgs e)
        {
            CheckBoxListViewItem cell = sender as CheckBoxListViewItem;

            UserFieldOption option = cell.UFOption;
            ListView listView = cell.ListView;
            if (cell.IsSelectedCheckBox)
            {
                cell.IsSelectedCheckBox = false;
                fragment.selectedOptions.Remove(option);
               
            }
            else
            {
                // Child views are indexed from the first visible row, so position i is child i
                // minus firstVisibleIndex.
                int firstVisibleIndex = listView.FirstVisiblePosition;
                int lastVisibleIndex = listView.LastVisiblePosition;

                if (!fragment.IsMultiSelected)
                {
                    for (int i = firstVisibleIndex; i <= lastVisibleIndex; i++)
                    {
                        var item = listView.GetChildAt(i - firstVisibleIndex) as CheckBoxListViewItem;
                        // Non-interactive rows, such as level -1 options, keep their check.
                        if (item != null && item.UserInteractionEnabled)
                        {
                            item.IsSelectedCheckBox = false;

                        }
                    }
                    fragment.selectedOptions.Clear();
                }

                fragment.selectedOptions.Add(option);
                cell.IsSelectedCheckBox = true;
            }

            // The set is rebuilt after every toggle so hints and path checks follow the new
            // selection on the next redraw.
            RebuildPathsSet();
        }

        internal void RebuildPathsSet()
        {
            pathsSet.Clear();
            foreach (var ufOption in fragment.selectedOptions)
            {
                foreach (var path in UIHelper.UIManagers.DocumentManager.GetSelectedUFOptions(fragment.AllUserFieldOptionList, ufOption.Path))
                {
                    pathsSet.Add(path);
                }
            }
        }

        void SetCellDisable(UserFieldOption data, CheckBoxListViewItem cell)
        {
            // Options at level -1 are shown checked, with interaction, label and arrow turned off.
            if (data.Level == -1)
            {
                cell.IsSelectedCheckBox = true;
                cell.UserInteractionEnabled = false;
                cell.TextLableIsEnable = false;
                cell.Accessory = ListViewItemAccessory.None;


            }
        }
    }
}
