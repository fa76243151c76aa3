/*
 * Shows a user field's options as a multi-select checkbox list backed by SelectedValueList. The
 * constructor builds the first selection from the comma-separated stored value, and the adapter
 * checks each row whose code is in the selection. Row taps and a cell's own Checked event both go
 * through SetSelectedValueList, which toggles the cell and updates the list. SaveUserField passes
 * the list to the source fragment when it is one of the known fragment types. In folder-cascade
 * mode row taps do nothing, and rows show a sub-level arrow and a summary of selected sub-folders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;

using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    internal class UserfieldCheckboxView : UserfieldBaseView
    {

        /// <summary>
        /// When true, row taps do not toggle anything, and the adapter shows the detail text and
        /// the sub-level arrows.
        /// </summary>
        public bool IsCascadingForFolder { get; set; }

        public UserfieldCheckboxView(Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true)
            : base(context, fragment, ufValue, includeSaveBtn)
        {
            if (!string.IsNullOrEmpty(UserfieldValue.Value))
            {
                // Codes match options ignoring case: "A,b" selects options "a" and "B". Entries
                // are not trimmed, so in "A, B" the " B" matches nothing; unmatched codes are
                // dropped.
                var multipleCode = UserfieldValue.Value.Split(',');
                foreach (var code in multipleCode)

                {
                    var item = UserfieldValue.FieldOptions.FirstOrDefault(x => x.Code.ToLower() == code.ToLower());

                    if (item != null)
                        SelectedValueList.Add(item);

                }
            }

            SelectedValue = UserfieldValue.Value;
            var dataAdapter = new CheckboxFieldAdapter(this);
            ContentListView.Adapter = dataAdapter;
            ContentListView.ItemClick += HandleItemSelected;
        }

        void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // While searching, rows come from FilterOptionList, so e.Position must index that
            // list, matching the adapter's OptionList.
            bool forSearch = !string.IsNullOrEmpty(ForSearchString);
            var selectedItem = forSearch ? FilterOptionList[e.Position] : UserfieldValue.FieldOptions[e.Position];
            if (!IsCascadingForFolder)
            {
                var selectedCell = e.View as CheckBoxListViewItem;
                SetSelectedValueList(selectedCell, selectedItem);

                // The popup closes after a pick only in search mode.
                if (PopupWindow != null && forSearch)
                {
                    PopupWindow.Dismiss();
                }
            }
        }


        /// <summary>
        /// Toggles from the cell's current check state. Codes are compared exactly here, while the
        /// constructor and adapter ignore case. An option already present is not added again.
        /// </summary>
        public void SetSelectedValueList(CheckBoxListViewItem selectedCell, UserFieldOption data)
        {
            //get existing
            var itemExisting = SelectedValueList.FirstOrDefault(x => x.Code == data.Code);


            if (selectedCell.IsSelectedCheckBox)
            {
                selectedCell.IsSelectedCheckBox = false;
                //remove
                if (itemExisting != null)
                {
                    SelectedValueList.Remove(itemExisting);

                }
            }
            else
            {
                selectedCell.IsSelectedCheckBox = true;

                //add
                if (itemExisting == null)
                {
                    SelectedValueList.Add(data);
                }
            }
        }

        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }

        /// <summary>
        /// Passes the SelectedValueList reference itself to the fragment's MyUserFieldCheck rather
        /// than a string. Source fragments of other types receive nothing.
        /// </summary>
        public override void SaveUserField()
        {

            if (SourceFragment is DocFormTabFragment)
            {
                var detailFragment = SourceFragment as DocFormTabFragment;
                detailFragment.MyUserFieldCheck = SelectedValueList;

            }

            else if (SourceFragment is DocumentListFilterViewFragment)
            {
                var detailFragment = SourceFragment as DocumentListFilterViewFragment;
                detailFragment.MyUserFieldCheck = SelectedValueList;

            }
            else if (SourceFragment is PublicationSpaceSearchFragment)
            {
                var detailFragment = SourceFragment as PublicationSpaceSearchFragment;
                detailFragment.MyUserFieldCheck = SelectedValueList;

            }
            else if (SourceFragment is DocControlListFragment detailFragment)
            {
                detailFragment.MyUserFieldCheck = SelectedValueList;

            }
            else if (SourceFragment is DocGridTabFragment)
            {
                var gridFragment = SourceFragment as DocGridTabFragment;
                gridFragment.MyUserFieldCheck = SelectedValueList;
            }


        }
    }

    /// <summary>
    /// The constructor casts with as, so any view other than UserfieldCheckboxView leaves
    /// _userfieldView null.
    /// </summary>
    internal class CheckboxFieldAdapter : BaseAdapter
    {
        UserfieldCheckboxView _userfieldView;

        public CheckboxFieldAdapter(UserfieldBaseView userfieldView)
        {
            _userfieldView = userfieldView as UserfieldCheckboxView;
        }

        public IList<UserFieldOption> OptionList
        {
            get
            {
                // Uses the same rule as HandleItemSelected, so row positions agree between the
                // adapter and the click handler.
                return string.IsNullOrEmpty(_userfieldView.ForSearchString)
                    ? _userfieldView.UserfieldValue.FieldOptions
                    : _userfieldView.FilterOptionList;
            }
        }

        /// <summary>
        /// Returns the boxed position, not the option.
        /// </summary>
        public override Java.Lang.Object GetItem(int position) { return position; }

        public override long GetItemId(int position) { return position; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CheckBoxListViewItem checkboxcell;
            // Recycled cells keep their previous text, check state and accessory, so every field
            // below is set again for the new row.
            if (convertView == null)
            {
                checkboxcell = new CheckBoxListViewItem(_userfieldView.SourceFragment.Activity);
            }
            else
            {
                checkboxcell = (CheckBoxListViewItem)convertView;
            }

            var data = OptionList[position];
            checkboxcell.Text = data.DisplayText;
            checkboxcell.UserInteractionEnabled = true;
            // Cleared first, then set when any selected code matches this option's code, ignoring
            // case.
            checkboxcell.IsSelectedCheckBox = false;
            foreach (var item in _userfieldView.SelectedValueList)
            {
                if (data.Code.ToLower() == item.Code.ToLower())
                {
                    checkboxcell.IsSelectedCheckBox = true;
                }
            }

            if (_userfieldView.IsCascadingForFolder)
            {
                checkboxcell.CheckBoxItemDetail.Visibility = ViewStates.Visible;

                if (data.HasSubLevel)
                {
                    checkboxcell.Accessory = ListViewItemAccessory.Arrow;
                }
                else
                {
                    checkboxcell.Accessory = ListViewItemAccessory.None;
                }

                //获取子文件夹
                var SubOption = _userfieldView.SelectedValueList.Where(x => data.Path != null && x.Path != null && x.Path.ToUpper().StartsWith(data.Path.ToUpper()) &&
                 !(x.Path.ToUpper()).Equals(data.Path.ToUpper())).ToList();
                if (SubOption.Any())
                {
                    // Four or more selected sub-folders collapse to one fixed message instead of a
                    // joined list.
                    if (SubOption.Count > 3)
                    {
                        checkboxcell.CheckBoxItemDetail.Text = "Multiple sub folders selected";
                    }
                    else
                    {
                        checkboxcell.CheckBoxItemDetail.Text = string.Join(",", SubOption.Select(x => x.DisplayText).ToArray());

                    }
                }
                else
                {
                    checkboxcell.CheckBoxItemDetail.Text = string.Empty;

                }
            }

            else
            {
                checkboxcell.Accessory = ListViewItemAccessory.None;
                checkboxcell.CheckBoxItemDetail.Visibility = ViewStates.Gone;
            }

            // Highlighting applies only while a search string is set.
            if (!string.IsNullOrEmpty(_userfieldView.ForSearchString))
            {
                checkboxcell.HightLightText = Utility.HightLightTheKeyword(data.DisplayText, _userfieldView.ForSearchString);
            }

            checkboxcell.ListView = (ListView)parent;
            checkboxcell.UFOption = data;
            // Removing before adding keeps a recycled cell from calling cell_Checked more than
            // once.
            checkboxcell.Checked -= cell_Checked;
            checkboxcell.Checked += cell_Checked;

            return checkboxcell;
        }

        public override int Count { get { return OptionList.Count; } }

        /// <summary>
        /// Uses the option stored on the cell rather than a position, so it works the same in
        /// filtered and full lists.
        /// </summary>
        void cell_Checked(object sender, EventArgs e)
        {

            var cellSelected = sender as CheckBoxListViewItem;
            var data = cellSelected.UFOption;
            _userfieldView.SetSelectedValueList(cellSelected, data);
        }
    }
}
