/*
 * Shows the options of one document user field as a list and records the user's choice. Flat
 * fields (combo, multi combo, traffic light) get a "Please select" row followed by every option.
 * Cascading fields are browsed one level at a time, and a back button climbs toward the root.
 * SelectedOption marks the node being browsed, and SelectedValueList, which the adapter reads when
 * it draws rows, holds the picks. Taps go through HandleItemSelected or the adapter's checkbox
 * handler, and SaveUserField hands the list to whichever known fragment opened the view.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using System;
using Android.Text;
using Android.Graphics;
using System.Linq;
using AndroidX.Fragment.App;
using Fragment = AndroidX.Fragment.App.Fragment;
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    /// <summary>
    /// Keeps the browsing state for a cascading field (SelectedOption and the rows built from it)
    /// alongside the inherited selection state that SelectViewAdapter draws from.
    /// </summary>
    internal class UserfieldSelectView : UserfieldBaseView
    {
        UserFieldOption _selectedOption;
        /// <summary>
        /// Cascading node whose children are listed. Null means the root level, where only level 0
        /// options are shown.
        /// </summary>
        public UserFieldOption SelectedOption
        {
            get
            {
                return _selectedOption;
            }   
            set
            {
                _selectedOption = value;
            }
        }

        int _maxLevel;
        public int MaxLevel
        {
            get
            {
                return _maxLevel;
            }
            set
            {
                _maxLevel = value;
            }
        }
        private SelectViewAdapter adapter;
        private ImageView _backButton;
        /// <summary>
        /// Set to true by PrepareCascadingUserfieldparameter and to false by
        /// PrepareSelectUserfieldParameter. Both HandleItemSelected and the adapter branch on it.
        /// </summary>
        public bool IsCascading { get; set; }
        public int SelectedOptionId { get; set; }
        /// <summary>
        /// Snapshot of every option of a cascading field, taken on each rebuild. It is used to test
        /// whether a row has children.
        /// </summary>
        public IList<UserFieldOption> AllUserFieldOptionList { get; set; }
        public IList<UserFieldOption> OriginUserFieldOptionList { get; set; }
        /// <summary>
        /// Rows currently listed when no search text is set. Taps and adapter positions index into
        /// it.
        /// </summary>
        public IList<UserFieldOption> UserFieldOptionList { get; set; }
        public bool IsMultiSelected { get; set; }
        /// <summary>
        /// Restricts cascading choices. In MultipleMainAndClassification mode, the adapter disables
        /// the checkbox of every node that has children.
        /// </summary>
        public CascadingMultipleMode CascMultiMode = CascadingMultipleMode.NoMultipleMode;
        /// <summary>
        /// Display text of the placeholder row that heads every flat option list. Its Code and Path
        /// are empty.
        /// </summary>
        public const string NO_SELECTION_DISPLAY_TEXT = "Please select";
        /// <summary>
        /// While select combo of user field should call this method
        /// </summary>        
        public UserfieldSelectView(Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true) : base(context, fragment, ufValue, includeSaveBtn)
        {
            // Used only for cascading fields, where it moves one level up the tree.
            _backButton = ContentView.FindViewById<ImageView>(Resource.Id.backbtn);
            UserFieldOptionList = new List<UserFieldOption>();
            // The document list filter and the publication space search allow several values,
            // which are matched by code against SelectedValueList.
            if (SourceFragment is DocumentListFilterViewFragment || SourceFragment is PublicationSpaceSearchFragment)
            {
                IsMultiSelected = true;
                if (IsCascading)
                {
                    CascMultiMode = CascadingMultipleMode.MultipleAllAndProcessInfluence;
                }
                if (!string.IsNullOrEmpty(SelectedValue))
                {
                    // Turns the stored value into option objects, so the filter opens with the
                    // current picks already marked.
                    var selectedOptions = DocumentManager.GetSelectedUFOptions(UserfieldValue.FieldOptions, SelectedValue);
                    SelectedValueList = selectedOptions.ToList();
                }
            }

            SelectedValue = UserfieldValue.Value;
            // The adapter reads this view's lists live on every draw, so later list changes only
            // need NotifyDataSetChanged.
            SelectViewAdapter selectViewAdapter = new SelectViewAdapter(this);
            ContentListView.Adapter = selectViewAdapter;
            ContentListView.ItemClick += HandleItemSelected;
            // Traffic light fields are listed and picked in the same flat way as combos.
            if ((UserfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.Combo) ||
                 (UserfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiCombo) ||
                 (UserfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.TrafficLight))
            {
                PrepareSelectUserfieldParameter();
            }
            else if ((UserfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.CascadingCombo))
            {
                PrepareCascadingUserfieldparameter();
                _backButton.SetOnClickListener(null);
                // Any earlier listener is cleared first, so only this handler runs on a tap.
                _backButton.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                    if (SelectedOption != null)
                    {
                        // Moves browsing to the parent of the current node. A root node has no
                        // parent in FieldOptions, so the result is null and the list goes back to
                        // level 0.
                        SelectedOption = UserfieldValue.FieldOptions.FirstOrDefault(x => x.Id == SelectedOption.ParentId);
                    }
                    ReloadData();
                }));
            }
        }

        /// <summary>
        /// Handles a tap on a row. Cascading leaves toggle their checkbox, and cascading parents
        /// are opened. Flat rows toggle a check mark in the filter fragments, and elsewhere they
        /// pick a single value, push it to the fragment and close the view.
        /// </summary>
        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Must use the same rule as the adapter's OptionList, so that e.Position points at the
            // row the user actually saw.
            bool hasFilter = !string.IsNullOrEmpty(ForSearchString);
            var cell = e.View as CheckBoxListViewItem;
            // Breadcrumb rows (Level -1) are drawn non-interactive by SetCellDisable, so tapping
            // them does nothing.
            if (!cell.UserInteractionEnabled)
            {
                return;
            }
            UserFieldOption data = hasFilter ?  FilterOptionList[e.Position] : UserFieldOptionList[e.Position];
            if (IsCascading)
            {
                // Set for leaves too. After a leaf tap, pressing back moves to the leaf's parent,
                // which is the level already shown.
                SelectedOption = data;
                // A node with no children is a leaf and can be picked. A node with children is
                // opened instead.
                if (!AllUserFieldOptionList.Any(x => x.ParentId == data.Id))
                {
                    if (cell.UserInteractionEnabled && cell.IsSelectedCheckBox)
                    {
                        cell.IsSelectedCheckBox = false;
                        SelectedValueList.Remove(data);
                    }
                    else if (cell.UserInteractionEnabled)
                    {
                        // GetChildAt counts only visible children. With first = 5 and last = 12,
                        // children 0 to 7 are cleared, and off-screen rows get their state again
                        // from SelectedValueList when they are drawn.
                        int firstVisiblePosition = e.Parent.FirstVisiblePosition;
                        int lastVisiblePosition = e.Parent.LastVisiblePosition;
                        if (!IsMultiSelected)
                        {
                            for (int i = firstVisiblePosition; i <= lastVisiblePosition; i++)
                            {
                                CheckBoxListViewItem clvItem = e.Parent.GetChildAt(i - firstVisiblePosition) as CheckBoxListViewItem;
                                if (clvItem is not null && clvItem.UserInteractionEnabled)
                                {
                                    clvItem.IsSelectedCheckBox = false;
                                }
                            }
                            // Single select. Emptying the list after clearing the boxes leaves the
                            // tapped option as the only pick.
                            SelectedValueList.Clear();
                        }
                        SelectedValueList.Add(data);
                        cell.IsSelectedCheckBox = true;

                    }
                    // With a search active, the result list is shown in a popup, so the popup is
                    // closed after a pick.
                    if (PopupWindow != null & hasFilter)
                    {
                        PopupWindow.Dismiss();
                    }
                }
                else
                {
                    if (PopupWindow != null & hasFilter)
                    {
                        PopupWindow.Dismiss();
                    }
                    // Rebuilds the rows around the tapped node, which is now SelectedOption, and
                    // shows its children.
                    ReloadData();
                }
            }          
            else
            {
                if (SourceFragment is DocumentListFilterViewFragment || SourceFragment is PublicationSpaceSearchFragment)
                {
                    // Matched by Code and not by object, so an option counts as picked even when
                    // the list holds a different instance.
                    if (SelectedValueList.Select(x => x.Code).Contains(data.Code))
                    {
                        SelectedValueList.Remove(SelectedValueList.FirstOrDefault(x => x.Code == data.Code));
                        cell.Accessory = ListViewItemAccessory.None;
                    }
                    else
                    {
                        SelectedValueList.Add(data);
                        cell.Accessory = ListViewItemAccessory.CheckMark;
                    }


                    if (PopupWindow != null & hasFilter)
                    {
                        PopupWindow.Dismiss();
                    }
                }
                else
                {
                    // Ordinary single-select form. The tapped option replaces any earlier pick.
                    SelectedValueList.Clear();
                    SelectedValueList.Add(data);
                    int firstVisiblePosition = e.Parent.FirstVisiblePosition;
                    int lastVisiblePosition = e.Parent.LastVisiblePosition;
                    // Removes the check mark from every visible row, so only the tapped cell shows
                    // one.
                    for (int i = firstVisiblePosition; i <= lastVisiblePosition; i++)
                    {
                        CheckBoxListViewItem clvItem = e.Parent.GetChildAt(i - firstVisiblePosition) as CheckBoxListViewItem;
                        if (clvItem is not null)
                        {
                            clvItem.IsAccessory = false;
                        }
                    }
                    cell.Accessory = ListViewItemAccessory.CheckMark;
                    // These fragments receive the pick at once, because the view closes right
                    // after without a save step.
                    if (SourceFragment is DocFormTabFragment)
                    {
                        (SourceFragment as DocFormTabFragment).MyUserFieldSelect = SelectedValueList;
                        (SourceFragment as DocFormTabFragment).MyUserFieldMultipleSelect = SelectedValueList;
                    }
                    
                    if (SourceFragment is DocControlListFragment)
                    {                  
                        (SourceFragment as DocControlListFragment).MyUserFieldSelect = SelectedValueList;                               
                    }
                  
                    if (SourceFragment is DocGridTabFragment)
                    {
                        (SourceFragment as DocGridTabFragment).MyUserFieldSelect = SelectedValueList;
                        (SourceFragment as DocGridTabFragment).MyUserFieldMultipleSelect = SelectedValueList;
                    }
                    Dismiss();
                }
            }
        }

        /// <summary>
        /// Rebuilds the cascading rows for the current SelectedOption, then updates the UI on the
        /// activity's UI thread. The back button shows only when breadcrumb rows with Level -1 are
        /// present, which means not at the root.
        /// </summary>
        public void ReloadData()
        {
            PrepareCascadingUserfieldparameter();
            (SourceFragment.Activity as Activity).RunOnUiThread(() =>
            {
                if (UserFieldOptionList.Any(x => x.Level == -1))
                {
                    _backButton.Visibility = ViewStates.Visible;
                }
                else
                {
                    _backButton.Visibility = ViewStates.Gone;
                }
                (ContentListView.Adapter as SelectViewAdapter).NotifyDataSetChanged();
            });
        }

        /// <summary>
        /// Fills UserFieldOptionList for cascading browsing. At the root it lists the level 0
        /// options. Below the root it lists the ancestors of SelectedOption, then SelectedOption
        /// itself (both as Level -1 breadcrumb copies), then its direct children.
        /// </summary>
        private void PrepareCascadingUserfieldparameter()
        {
            IList<UserFieldOption> allOptions = UserfieldValue.FieldOptions;
            // The multi-select settings are read from the SelectableUserField of the first option
            // only. With no options, or none attached, the earlier settings stay.
            if (allOptions.FirstOrDefault() != null && allOptions.FirstOrDefault().SelectableUserField != null)
            {
                SelectableUserField selUserField = allOptions.FirstOrDefault().SelectableUserField;
                IsMultiSelected = selUserField.IsMultipleAllowed;
                CascMultiMode = selUserField.MultipleMode.HasValue ? selUserField.MultipleMode.Value : CascadingMultipleMode.NoMultipleMode;
            }
            UserFieldOptionList.Clear();
            if (SelectedOption == null)
            {
                var zeroLevelOptions = allOptions.Where(x => x.Level == 0).ToList();
                foreach (var option in zeroLevelOptions)
                {
                    UserFieldOptionList.Add(option);
                }
                AllUserFieldOptionList = allOptions.ToList();
                // Each return to the root rebuilds SelectedValueList from the stored field value,
                // as long as that value is not empty.
                if (!string.IsNullOrEmpty(UserfieldValue.Value))
                {
                    var selectedOptions = DocumentManager.GetSelectedUFOptions(allOptions, UserfieldValue.Value);
                    SelectedValueList = selectedOptions.ToList();
                    
                }
            }
            else
            {
                foreach (var item in allOptions)
                {
                    // The trailing "/" keeps a sibling from matching by prefix. With
                    // SelectedOption path "1/4/9", "1" and "1/4" match, but "1/40" does not,
                    // because "1/4/9" does not start with "1/40/".
                    if (SelectedOption.Level > item.Level && SelectedOption.Path.StartsWith(item.Path + "/"))
                    {
                        UserFieldOptionList.Add(new UserFieldOption()
                        {
                            Id = item.Id,
                            SelectableUserFieldId = item.SelectableUserFieldId,
                            Code = item.Code,
                            Description = item.Description,
                            Level = -1,
                            ParentId = item.ParentId,
                            FullDescription = item.FullDescription,
                            Path = item.Path,
                            DisplayText = item.DisplayText
                        });
                    }
                }
                // The current node is also listed as a Level -1 copy, so it appears as a fixed
                // header above its children.
                UserFieldOptionList.Add(new UserFieldOption()
                {
                    Id = SelectedOption.Id,
                    SelectableUserFieldId = SelectedOption.SelectableUserFieldId,
                    Code = SelectedOption.Code,
                    Description = SelectedOption.Description,
                    Level = -1,
                    ParentId = SelectedOption.ParentId,
                    FullDescription = SelectedOption.FullDescription,
                    Path = SelectedOption.Path,
                    DisplayText = SelectedOption.DisplayText
                });

                // Children are added as the original objects with their real levels, so they can
                // be picked or opened.
                var childOptions = allOptions.Where(x => x.ParentId == SelectedOption.Id).ToList();
                foreach (var item in childOptions)
                {
                    UserFieldOptionList.Add(item);
                }
                AllUserFieldOptionList = allOptions.ToList();
            }
            // Set only after the list is built. From here on, the adapter draws the rows as
            // cascading cells.
            IsCascading = true;
        }
        /// <summary>
        /// Builds the flat list: the placeholder row first, then every option in FieldOptions
        /// order.
        /// </summary>
        private void PrepareSelectUserfieldParameter()
        {
            UserFieldOptionList.Add(new UserFieldOption()
            {
                Path = string.Empty,
                Code = string.Empty,
                Description = NO_SELECTION_DISPLAY_TEXT,
                DisplayText = NO_SELECTION_DISPLAY_TEXT,
            });
            foreach (var options in UserfieldValue.FieldOptions)
            {
                UserFieldOptionList.Add(options);
            }
            IsCascading = false;
            // Runs after the constructor's filter-fragment setting, so this line decides
            // multi-select for flat fields.
            IsMultiSelected = UserfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.MultiCombo;
        }

        /// <summary>
        /// Hands SelectedValueList to the opening fragment. Cascading fields go to
        /// MyUserFieldCascading. Otherwise MyUserFieldSelect is set, and for the form, control-list
        /// and grid fragments MyUserFieldMultipleSelect is set as well. Other fragment types
        /// receive nothing.
        /// </summary>
        public override void SaveUserField()
        {
            if (SourceFragment is DocFormTabFragment)
            {
                var fragment = SourceFragment as DocFormTabFragment;
                if (IsCascading)
                {
                    fragment.MyUserFieldCascading = SelectedValueList;
                }
                else
                {
                    fragment.MyUserFieldSelect = SelectedValueList;
                    fragment.MyUserFieldMultipleSelect = SelectedValueList;
                }
            }
            else if (SourceFragment is DocumentListFilterViewFragment)
            {
                var fragment = SourceFragment as DocumentListFilterViewFragment;
                if (IsCascading)
                {
                    fragment.MyUserFieldCascading = SelectedValueList;
                }
                else
                {
                    fragment.MyUserFieldSelect = SelectedValueList;
                }
            }
            else if (SourceFragment is PublicationSpaceSearchFragment)
            {
                var fragment = SourceFragment as PublicationSpaceSearchFragment;
                if (IsCascading)
                {
                    fragment.MyUserFieldCascading = SelectedValueList;
                }
                else
                {
                    fragment.MyUserFieldSelect = SelectedValueList;
                }
            }
            else if (SourceFragment is DocControlListFragment)
            {
                var fragment = SourceFragment as DocControlListFragment;
                if (IsCascading)
                {
                    fragment.MyUserFieldCascading = SelectedValueList;
                }
                else
                {
                    fragment.MyUserFieldSelect = SelectedValueList;
                    fragment.MyUserFieldMultipleSelect = SelectedValueList;
                }
            }
            else if (SourceFragment is DocGridTabFragment)
            {
                var fragment = SourceFragment as DocGridTabFragment;
                if (IsCascading)
                {
                    fragment.MyUserFieldCascading = SelectedValueList;
                }
                else
                {
                    fragment.MyUserFieldSelect = SelectedValueList;
                    fragment.MyUserFieldMultipleSelect = SelectedValueList;
                }
            }
        }

        /// <summary>
        /// The field's description, in upper case, is used as the view's title.
        /// </summary>
        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }
    }


    /// <summary>
    /// List adapter for UserfieldSelectView. It draws cascading rows as checkbox cells and flat
    /// rows as check-mark cells, reading the view's lists live on every call.
    /// </summary>
    class SelectViewAdapter : BaseAdapter
    {
        UserfieldSelectView _userfieldView;
        public SelectViewAdapter(UserfieldSelectView userfieldView)
        {
            _userfieldView = userfieldView;
            _pathsSet = new HashSet<UserFieldOption>();
        }

        /// <summary>
        /// Collects every option that DocumentManager.GetSelectedUFOptions resolves from the paths
        /// of the picked options. This lets ancestors of picked values show as checked and count
        /// toward the hints.
        /// </summary>
        private void RebuildPathsSet()
        {
            _pathsSet = new HashSet<UserFieldOption>();
            foreach (UserFieldOption item in _userfieldView.SelectedValueList)
            {
                var paths = DocumentManager.GetSelectedUFOptions(_userfieldView.AllUserFieldOptionList, item.Path);
                foreach (UserFieldOption opt in paths)
                {
                    _pathsSet.Add(opt);
                }
            }
        }

        /// <summary>
        /// Uses the filtered results while search text is present, and the full current list
        /// otherwise.
        /// </summary>
        public IList<UserFieldOption> OptionList
        {
            get
            {
                if (string.IsNullOrEmpty(_userfieldView.ForSearchString))
                {
                    return _userfieldView.UserFieldOptionList;
                }
                else
                {
                    return _userfieldView.FilterOptionList;
                }
            }
        }

        /// <summary>
        /// Row identity is only the position. Rows are looked up through OptionList, not through
        /// GetItem.
        /// </summary>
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
        private HashSet<UserFieldOption> _pathsSet;
        /// <summary>
        /// Recycled views are reset field by field, because a reused cell still carries the
        /// previous row's state.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            CheckBoxListViewItem cell;
            if (_userfieldView.IsCascading)
            {                
                // The tags keep the two cell layouts apart. A recycled flat cell ("ReuseItem1") is
                // not reused for a cascading row. Every cell built here gets a tag, so Tag is set
                // on any convertView this adapter produced.
                if ((convertView == null) || ("ReuseItem1".Equals(convertView.Tag.ToString())))
                {
                    cell = new CheckBoxListViewItem(_userfieldView.SourceFragment.Activity);
                }
                else
                {
                    cell = (CheckBoxListViewItem)convertView;
                }
                cell.Tag = "ReuseItem0";
                cell.UserInteractionEnabled = true;
                cell.IsSelectedCheckBox = false;
                cell.TextLableIsEnable = true;
                cell.Accessory = ListViewItemAccessory.Arrow;
                // Rebuilt on every row draw, so it always matches the current SelectedValueList.
                RebuildPathsSet();
                UserFieldOption data = OptionList[position];
                cell.Text = data.DisplayText;
                if (!string.IsNullOrEmpty(_userfieldView.ForSearchString))
                {
                    cell.HightLightText = Utility.HightLightTheKeyword(data.DisplayText, _userfieldView.ForSearchString);
                }

        
                // Checked when picked directly, or when it lies on the path of a picked value.
                if (_userfieldView.SelectedValueList.Contains(data) || _pathsSet.Contains(data))
                {
                    cell.IsSelectedCheckBox = true;
                }
                var dataChild = _userfieldView.AllUserFieldOptionList.Any(x => x.ParentId == data.Id);
                if (_userfieldView.CascMultiMode == CascadingMultipleMode.MultipleMainAndClassification & dataChild)
                {
                    cell.SetCheckBoxEnable(false);
                }
                // Only root-level nodes that have children show the hint.
                cell.ShowHint = data.Level == 0 & dataChild;
                // Counts the direct children of this row that lie on picked paths. For example,
                // two picked children under this node give "2 values selected".
                var count = _pathsSet.Where(x => x.ParentId == data.Id).Count();
                cell.Hint = count > 0 ? string.Format("{0} values selected", count) : string.Empty;
                SetCellDisable(data, cell);

                // Leaves lose the arrow that was set above, and only nodes with children keep it.
                if (_userfieldView.AllUserFieldOptionList.Where(x => x.ParentId == data.Id).Count() == 0)
                {
                    cell.Accessory = ListViewItemAccessory.None;
                }
                cell.ListView = (ListView)parent;
                cell.UFOption = data;
                // Removing the handler before adding it stops a reused cell from firing
                // cell_Checked more than once.
                cell.Checked -= cell_Checked;
                cell.Checked += cell_Checked;
            }
            else
            {
                // Mirror of the cascading case. A recycled cascading cell ("ReuseItem0") is not
                // reused for a flat row.
                if ((convertView == null) || ("ReuseItem0".Equals(convertView.Tag.ToString())))
                {
                    cell = new CheckBoxListViewItem(_userfieldView.SourceFragment.Activity);
                }
                else
                {
                    cell = (CheckBoxListViewItem)convertView;
                }
                cell.Tag = "ReuseItem1";
                cell.ShowCheckBox = false;
                UserFieldOption data = OptionList[position];
                cell.Text = data.DisplayText;
                cell.UserInteractionEnabled = true;
                cell.Accessory = ListViewItemAccessory.None;
                if (!string.IsNullOrEmpty(_userfieldView.ForSearchString))
                {
                    cell.HightLightText = Utility.HightLightTheKeyword(data.DisplayText, _userfieldView.ForSearchString);
                }
                // The filter fragments mark every code in SelectedValueList. Other fragments mark
                // the one option whose code equals SelectedValue without its leading '|'
                // characters, ignoring case, so "|abc" marks the code "ABC".
                if (_userfieldView.SourceFragment is DocumentListFilterViewFragment || _userfieldView.SourceFragment is PublicationSpaceSearchFragment)
                {
                    if (_userfieldView.SelectedValueList.Select(x => x.Code).Contains(data.Code))
                    {
                        cell.Accessory = ListViewItemAccessory.CheckMark;
                    }
                }
                else if (_userfieldView.SelectedValue is not null && !string.IsNullOrEmpty( _userfieldView.SelectedValue ) && data.Code.ToLower() == _userfieldView.SelectedValue.TrimStart('|').ToLower())
                {
                    cell.Accessory = ListViewItemAccessory.CheckMark;
                }
            }
            return cell;
        }

        /// <summary>
        /// A null list counts as empty, so the list view shows no rows instead of failing.
        /// </summary>
        public override int Count
        {
            get
            {
                if (OptionList == null)
                {
                    return 0;
                }
                else
                {
                    return OptionList.Count;
                }
            }
        }

        /// <summary>
        /// Toggles a cascading checkbox. It uses the option and list view stored on the cell by
        /// GetView, and follows the same single- and multi-select rules as the leaf branch of
        /// HandleItemSelected.
        /// </summary>
        void cell_Checked(object sender, EventArgs e)
        {
            var cell = sender as CheckBoxListViewItem;
            var data = cell.UFOption;
            var ListView = cell.ListView;            
            if (cell.IsSelectedCheckBox)
            {
                cell.IsSelectedCheckBox = false;
                _userfieldView.SelectedValueList.Remove(data);
            }
            else
            {
                int firstVisiblePosition = ListView.FirstVisiblePosition;
                int lastVisiblePosition = ListView.LastVisiblePosition;                
                // Single select. Only interactive cells are cleared, so breadcrumb rows keep their
                // checked look.
                if (!_userfieldView.IsMultiSelected)
                {
                    for (int i = firstVisiblePosition; i <= lastVisiblePosition; i++)
                    {
                        CheckBoxListViewItem clvItem = ListView.GetChildAt(i - firstVisiblePosition) as CheckBoxListViewItem;
                        if (clvItem is not null && clvItem.UserInteractionEnabled)
                        {
                            clvItem.IsSelectedCheckBox = false;
                        }
                    }
                    _userfieldView.SelectedValueList.Clear();
                }
                _userfieldView.SelectedValueList.Add(data);
                cell.IsSelectedCheckBox = true;
            }
        }

        /// <summary>
        /// Draws a Level -1 breadcrumb row as checked, greyed and not tappable, with no arrow.
        /// </summary>
        private void SetCellDisable(UserFieldOption data, CheckBoxListViewItem cell)
        {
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
