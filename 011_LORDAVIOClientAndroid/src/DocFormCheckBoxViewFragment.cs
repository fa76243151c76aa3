/*
 * Shows user field options as a searchable multi-select dialog and returns the selection to the
 * fragment that opened it. The opener sets UserFieldOptionList, SelectedValueList and
 * SourceFragment, plus StrTitle and IsCascadingForFolder if needed, before showing it; the adapter
 * reads these same members. Tapping the search header slides the title bar up, then a popup
 * filters options into FilterOptionList, and closing the popup clears the search. In folder mode,
 * a folder with sub levels opens a nested copy of this dialog. Done writes SelectedValueList to
 * the source fragment and closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using Android.Views.Animations;
using AndroidX.Fragment.App;

namespace LORDAVIO.Client.Android
{
    public class DocFormCheckBoxViewFragment : BaseFragment
    {
        private string _tagTitle;
        private View commonTitleBar;
        private CXSearchBar _searchBar;
        private PopupWindow _popupWindow;
        /// <summary>
        /// Holds the search text in upper case. Null or empty means no search is active, which
        /// switches the adapter and item taps back to the full list.
        /// </summary>
        public string ForSearchString;
        private TranslateAnimation _upAnimation;
        private TranslateAnimation _downAnimation;
        private DocFormCheckBoxViewAdapter adapter;
        public override string TagTitle
        {
            get
            {
                return _tagTitle;
            }
        }

        public IList<UserFieldOption> UserFieldOptionList
        {
            get;
            set;
        }
        public BaseFragment SourceFragment
        {
            get;
            set;
        }
        public List<UserFieldOption> SelectedValueList
        {
            get;
            set;
        }
        public string StrTitle
        {
            get;
            set;
        }
        public bool IsCascadingForFolder
        {
            get;
            set;
        }
        public IList<UserFieldOption> FilterOptionList
        {
            get;
            set;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(DialogFragment.StyleNormal, 16973837);
            Cancelable = true;
            // The tag title is copied here, so StrTitle must be set before the dialog is created.
            _tagTitle = StrTitle;

        }

        ListView userFieldListView;
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.DocSearch, container, false);
            commonTitleBar = view.FindViewById(Resource.Id.docSearch_Header);
            // InitCommonTitle assigns userFieldListView, so it has to run before the header view
            // is added below.
            InitCommonTitle(view);
            _searchBar = new CXSearchBar(Activity);
            // The search bar becomes list position 0, which shifts every option in the unfiltered
            // list down by one.
            userFieldListView.AddHeaderView(_searchBar);
            // Both animations move the title bar's parent by 40 dp over 200 ms. FillAfter keeps it
            // in the moved position afterwards.
            _upAnimation = new TranslateAnimation(0, 0, 0, -Utility.dip2px(Activity, 40));
            _upAnimation.Duration = 200;
            _upAnimation.FillAfter = true;
            _downAnimation = new TranslateAnimation(0, 0, -Utility.dip2px(Activity, 40), 0);
            _downAnimation.Duration = 200;
            _downAnimation.FillAfter = true;
            // Only the upward slide opens the search popup, and only after it has finished.
            _upAnimation.AnimationEnd += HandleAnimationEnd;
            return view;

        }


        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = StrTitle;
            RightText.Text = "Done";

            RightText.Visibility = ViewStates.Visible;
            RightText.Click += HandleDoneClick;

            userFieldListView = view.FindViewById<ListView>(Resource.Id.common_listview);
            adapter = new DocFormCheckBoxViewAdapter(this);
            userFieldListView.Adapter = adapter;
            userFieldListView.ItemClick += HandleItemSelected;
        }



        void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.DocSearchList, null);
            ListView searchResultListView = (ListView)view.FindViewById(Resource.Id.docSearchListBox);
            View searchBadge = view.FindViewById(Resource.Id.search_badge);
            TextView searchNoResultText = (TextView)view.FindViewById(Resource.Id.searchNoResultText);
            CXSearchBar cx_searchBar = (CXSearchBar)(view.FindViewById(Resource.Id.clipment_SearchBar));
            cx_searchBar.EnableSearch(true);
            searchResultListView.ItemClick += HandleItemSelected;
            searchResultListView.Divider = null;
            // The popup list shares this adapter, so it shows filtered rows while ForSearchString
            // is set.
            searchResultListView.Adapter = adapter;
            _popupWindow = new PopupWindow(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, true);

            searchBadge.Click += (s, ev) =>
            {
                _popupWindow.Dismiss();
            };
            cx_searchBar.OnCancleHandler += (s, ev) =>
            {
                _popupWindow.Dismiss();
            };

            cx_searchBar.OnSearchHandler += (s, ev) =>
            {
                // The text is stored in upper case so the Contains check below ignores case;
                // typing "abc" matches "ABC Report".
                ForSearchString = ev.ToUpper();
                Activity.RunOnUiThread(() =>
                {
                    // With empty text, the result list is hidden and the adapter falls back to the
                    // full list, even though FilterOptionList keeps its last value.
                    if (string.IsNullOrEmpty(ev))
                    {
                        searchBadge.Visibility = ViewStates.Visible;
                        searchNoResultText.Visibility = ViewStates.Gone;
                        searchResultListView.Visibility = ViewStates.Gone;

                    }
                    else
                    {
                        searchBadge.Visibility = ViewStates.Gone;
                        searchNoResultText.Visibility = ViewStates.Gone;
                        searchResultListView.Visibility = ViewStates.Visible;
                        FilterOptionList = this.UserFieldOptionList.Where(x => x.DisplayText.ToUpper().Contains(this.ForSearchString)).ToList();
                    }
                    adapter.NotifyDataSetChanged();

                });

            };
            // However the popup is closed, the search and the filter are cleared, so the main list
            // shows the full options again. The title bar then slides back and the footer is
            // restored.
            _popupWindow.DismissEvent += (s, o) =>
            {
                ((View)commonTitleBar.Parent).StartAnimation(_downAnimation);
                ForSearchString = string.Empty;
                searchResultListView.Adapter = null;
                searchResultListView = null;
                this._popupWindow = null;
                this.FilterOptionList = null;
                adapter.NotifyDataSetChanged();
                ((LORDAVIO.Client.Android.BaseActivity)(this.Activity)).ManageFooterView(true, true, false);
            };
            _popupWindow.Touchable = true;
            _popupWindow.SetBackgroundDrawable(null);
            // The negative 40 dp offset puts the popup where the title bar was before it slid up.
            _popupWindow.ShowAsDropDown(commonTitleBar, 0, -Utility.dip2px(Activity, 40));
            cx_searchBar.ShowInputMethond();

        }


        protected override void HandleBackPress(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void HandleDoneClick(object sender, EventArgs e)
        {
            // Each type check below runs on its own. The selection list reference is handed over,
            // not a copy of it.
            if (this.SourceFragment is DocFormTabFragment)
            {
                DocFormTabFragment sf = (this.SourceFragment as DocFormTabFragment);
                sf.MyUserFieldCheck = this.SelectedValueList;

            }
            if (this.SourceFragment is DocumentListFilterViewFragment)
            {
                DocumentListFilterViewFragment sf = (this.SourceFragment as DocumentListFilterViewFragment);
                sf.MyUserFieldCheck = this.SelectedValueList;

            }
            if (this.SourceFragment is PublicationSpaceSearchFragment)
            {
                PublicationSpaceSearchFragment sf = (this.SourceFragment as PublicationSpaceSearchFragment);
                sf.MyUserFieldCheck = this.SelectedValueList;

            }
            // A nested folder dialog replaces its parent's selection with its own and redraws the
            // parent's list.
            if (this.SourceFragment is DocFormCheckBoxViewFragment)
            {
                DocFormCheckBoxViewFragment sf = (this.SourceFragment as DocFormCheckBoxViewFragment);
                sf.SelectedValueList = this.SelectedValueList;
                sf.adapter.NotifyDataSetChanged();

            }
            DocControlListFragment f = this.SourceFragment as DocControlListFragment;
            if (f != null)
            {

                f.MyUserFieldCheck = this.SelectedValueList;

            }


            Dismiss();
        }


        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {

            bool isSearching = !string.IsNullOrEmpty(ForSearchString);
            // Outside a search, position 0 is the search bar header, so tapping it starts the
            // slide that opens the popup instead of selecting an option.
            if (e.Position == 0 && !isSearching)
            {
                ((View)commonTitleBar.Parent).StartAnimation(_upAnimation);
                return;
            }

            // Filtered rows have no header, so their index is used as it is. The full list
            // subtracts one for the header, so position 3 reads UserFieldOptionList[2].
            UserFieldOption data = isSearching ? FilterOptionList[e.Position] : UserFieldOptionList[e.Position - 1];
            if (!IsCascadingForFolder)
            {
                CheckBoxListViewItem cell = e.View as CheckBoxListViewItem;
                SetSelectedValueList(cell, data);
                // After a pick made during a search, the popup closes, which also clears the
                // search.
                if (_popupWindow != null && isSearching)
                {
                    _popupWindow.Dismiss();
                }
            }
            else
            {
                CheckBoxListViewItem cell = e.View as CheckBoxListViewItem;
                if (!data.HasSubLevel)
                {
                   
                    SetSelectedValueList(cell, data);
                    if (_popupWindow != null && isSearching)
                    {
                        _popupWindow.Dismiss();
                    }

                }
                else
                {

                    // Tapping a folder with sub levels opens a nested dialog of its children
                    // instead of toggling it. The nested dialog starts from a separate copy of the
                    // current selection and becomes the source that Done reports back to.
                    DocListManager dm = new DocListManager();
                    DocFormCheckBoxViewFragment sub_docFieldsPickCheckBox = new DocFormCheckBoxViewFragment();
                    sub_docFieldsPickCheckBox.UserFieldOptionList = dm.GetFolderUFOption(data.Id);
                    sub_docFieldsPickCheckBox.SelectedValueList = new List<UserFieldOption>();
                    sub_docFieldsPickCheckBox.SelectedValueList.AddRange(SelectedValueList);
                    sub_docFieldsPickCheckBox.SourceFragment = this;
                    sub_docFieldsPickCheckBox.IsCascadingForFolder = true;
                    sub_docFieldsPickCheckBox.Show(this.FragmentManager, "CheckBoxView");
                }


            }

        }

        public void SetSelectedValueList(CheckBoxListViewItem selectedCell, UserFieldOption data)
        {
            // The option is found by exact, case-sensitive code. The toggle follows the cell's
            // checkbox state, and an add is skipped when the code is already listed, so no
            // duplicates appear.
            UserFieldOption oldData = SelectedValueList.FirstOrDefault(x => x.Code == data.Code);
            if (selectedCell.IsSelectedCheckBox)
            {
                selectedCell.IsSelectedCheckBox = false;
                if (oldData != null)
                {
                    SelectedValueList.Remove(oldData);
                }
            }
            else
            {
                selectedCell.IsSelectedCheckBox = true;

                if (oldData == null)
                {
                    SelectedValueList.Add(data);
                }

            }
        }


        public override void OnDismiss(IDialogInterface dialog)
        {

            // When the dialog was opened from the status filter view, the footer is restored
            // instead of running the base dismiss handling.
            if (this.SourceFragment is DocumentListFilterStatusViewFragment)
            {
                ((BaseActivity)(this.Activity)).ManageFooterView(true, true, true);
            }
            else
            {
                base.OnDismiss(dialog);
            }
        }

    }
}
