/*
 * Shows a full-screen multi-select list of status options from the current multivalue filter and
 * passes the chosen options back to the calling filter view when Done is tapped. The fragment
 * holds the option list, the selection and the search text, and the adapter reads all three from
 * it, so changing them and calling NotifyDataSetChanged redraws the list. Tapping the search bar
 * header slides the title area up. When that animation ends, a popup with its own list, bound to
 * the same adapter, takes over for searching. Picking an item in either list toggles it in the
 * selection, and closing the popup clears the search state and slides the title back down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.IOS.Common;
using Java.Lang;

namespace LORDAVIO.Client.Android
{
    public class DocumentListFilterStatusViewFragment : BaseFragment
    {
        public override string TagTitle
        {
            get { return string.Empty; }
        }
        private IList<UserFieldOption> _optionList;
        public IList<UserFieldOption> OptionList
        {
            get { return _optionList; }
            set { _optionList = value; }
        }
        public DocumentListFilterViewFragment SourceViewController { get; set; }
        private ListView documentListFilterStatusList;
        private DocumentListFilterStatusAdapter mAdapter;
        private View commonTitleBar;
        private CXSearchBar _searchBar;
        private PopupWindow _popupWindow;

        public List<UserFieldOption> SelectedValueList { get; set; }

        public string ForSearchString;

        public IList<UserFieldOption> FilterOptionList { get; set; }

        /// <summary>
        /// Both animations move the title bar's parent by 40dp vertically, the same offset the
        /// popup uses when it is shown.
        /// </summary>
        private TranslateAnimation _upAnimation;
        private TranslateAnimation _downAnimation;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(DialogFragment.StyleNormal, 16973837);
            this.Cancelable = true;

            // SelectedValueList is built from the status filter's comma-separated codes (none before
            // a first pick). Codes not found in FieldOptions are dropped. If there are several status
            // filters, the last one wins.
            foreach (FilterValue x in FilterHelper.Current.Filters)
            {
                if (x.FilterType == Client.Connector.FilterType.Multivalue)
                {
                    this.OptionList = x.DocumentField.FieldOptions;
                    var selected = (x.DocumentField.Value ?? string.Empty).Split(',').ToList();
                    // Options are matched by Code. For example, a value of "A,C" with options A, B
                    // and C selects A and C.
                    SelectedValueList = this.OptionList.Where(x => selected.Contains(x.Code)).ToList();
                }
            }
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            commonTitleBar = view.FindViewById(Resource.Id.common_titlebar);
            CommonTitle.Text = "Status";
            RightText.Text = "Done";
            RightText.Visibility = ViewStates.Visible;
            this.RightText.Click += this.HandleDoneClick;

            documentListFilterStatusList = view.FindViewById<ListView>(Resource.Id.document_list_filter_status_list);
            mAdapter = new DocumentListFilterStatusAdapter(this);
            this.documentListFilterStatusList.ItemClick += this.HandleItemSelected;
            this.documentListFilterStatusList.Adapter = this.mAdapter;

            this._searchBar = new CXSearchBar(this.Activity);
            // The search bar becomes row 0 of the list, so every option row in this list is offset
            // by one position.
            this.documentListFilterStatusList.AddHeaderView(this._searchBar);

            // Slides from 0 to -40dp over 200ms. FillAfter keeps the view at the end position
            // instead of snapping back.
            this._upAnimation = new TranslateAnimation(0F, 0F, 0F, -Client.Android.UIHelper.Utility.dip2px(this.Activity, 40));
            this._upAnimation.Duration = 200;
            this._upAnimation.FillAfter = true;

            this._downAnimation = new TranslateAnimation(0F, 0F, -Client.Android.UIHelper.Utility.dip2px(this.Activity, 40), 0F);
            this._downAnimation.Duration = 200;
            this._downAnimation.FillAfter = true;

            // Only the up animation has an end handler, so the search popup opens only after the
            // title bar has finished sliding up.
            this._upAnimation.AnimationEnd += this.HandleAnimationEnd;
        }

        protected override void HandleBackPress(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.document_list_filter_statuses_layout, container, false);

            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            this.InitCommonTitle(this.View);
        }

        void HandleDoneClick(object sender, EventArgs e)
        {
            //call DocumentListFilterView to change the value for the button;
            this.SourceViewController.MyStatus = this.SelectedValueList;
            this.Dismiss();
        }

        /// <summary>
        /// Builds a new search popup each time the up animation ends. Its list uses the shared
        /// adapter, which switches to the filtered options once a search string is set.
        /// </summary>
        private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.CXSearchResultLayout, null);
            var searchResultListView = (ListView)view.FindViewById(Resource.Id.searchresult_listview);
            var searchBadge = view.FindViewById(Resource.Id.searchbadge);
            var searchNoResultText = (TextView)view.FindViewById(Resource.Id.searchresult_textview);
            var searchBar = (CXSearchBar)view.FindViewById(Resource.Id.search_bar);
            searchBar.EnableSearch(true);
            searchResultListView.ItemClick += this.HandleItemSelected;
            searchResultListView.Divider = null;
            searchResultListView.Adapter = mAdapter;

            _popupWindow = new PopupWindow(view, FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent, true);
            searchBadge.Click += (s, ev) =>
            {
                this._popupWindow.Dismiss();
            };

            searchBar.OnCancleHandler += (s, ev) =>
            {
                this._popupWindow.Dismiss();
            };

            // The query is stored upper-cased, and DisplayText is upper-cased before comparing, so
            // matching ignores case. For example, "pen" becomes "PEN" and matches "Pending". An
            // empty query sets ForSearchString back to empty, so the adapter falls back to the
            // full OptionList.
            searchBar.OnSearchHandler += (s, ev) =>
            {
                this.ForSearchString = ev.ToUpper();
                this.Activity.RunOnUiThread(() =>
                {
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

                        this.FilterOptionList = this.OptionList.Where(x => x.DisplayText.ToUpper().Contains(this.ForSearchString)).ToList();
                    }

                    this.mAdapter.NotifyDataSetChanged();
                });
            };

            // Closing the popup by badge, cancel or a pick resets the search state. Clearing
            // ForSearchString before NotifyDataSetChanged makes the main list redraw from the full
            // OptionList with current check marks.
            _popupWindow.DismissEvent += (s, o) =>
            {
                ((View)this.commonTitleBar.Parent).StartAnimation(this._downAnimation);
                this.ForSearchString = string.Empty;
                searchResultListView.Adapter = null;
                searchResultListView = null;
                this._popupWindow = null;
                FilterOptionList = null;
                this.mAdapter.NotifyDataSetChanged();
                var activity = this.Activity as BaseActivity;
                activity.ManageFooterView(true, true, false);

            };

            _popupWindow.Touchable = true;
            _popupWindow.SetBackgroundDrawable(null);
            // Anchored below the title bar and shifted up 40dp, the same distance the title bar's
            // parent was just moved.
            _popupWindow.ShowAsDropDown(this.commonTitleBar, 0, -Client.Android.UIHelper.Utility.dip2px(this.Activity, 40));

            searchBar.ShowInputMethond();
        }

        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // A non-empty search string means the tap came from the popup list, which has no
            // header row.
            var bool_for_serach = !string.IsNullOrEmpty(this.ForSearchString);
            // Row 0 of the main list is the search bar header, so tapping it starts the search
            // flow instead of toggling an option.
            if (e.Position == 0 && !bool_for_serach)
            {
                ((View)this.commonTitleBar.Parent).StartAnimation(this._upAnimation);
                return;
            }
            // In the main list, position 3 maps to OptionList[2] because of the header. In the
            // popup, position 3 maps straight to FilterOptionList[3].
            UserFieldOption data = bool_for_serach == true ? this.FilterOptionList[e.Position] : OptionList[e.Position - 1];
            var itemView = e.View as SelectStatusItem;
            // Selection is compared by Code, so an option counts as selected whenever any entry
            // shares its code. The same test decides the check mark in the adapter.
            if (this.SelectedValueList.Select(x => x.Code).Contains(data.Code))
            {
                this.SelectedValueList.Remove(this.SelectedValueList.FirstOrDefault(x => x.Code == data.Code));
                itemView.IsChecked = false;
            }
            else
            {
                this.SelectedValueList.Add(data);
                itemView.IsChecked = true;
            }

            // One pick during a search closes the popup, and its dismiss handler restores the full
            // list.
            if (this._popupWindow != null && bool_for_serach)
            {
                this._popupWindow.Dismiss();
            }
        }
    }

    /// <summary>
    /// Lists either all options or the search matches, reading the data and the selection from the
    /// fragment on every call.
    /// </summary>
    public class DocumentListFilterStatusAdapter : BaseAdapter
    {
        private DocumentListFilterStatusViewFragment fragment;
        public DocumentListFilterStatusAdapter(DocumentListFilterStatusViewFragment fragment)
        {
            this.fragment = fragment;
        }

        public IList<UserFieldOption> OptionList
        {
            // Switches on the fragment's search string: empty means the full list, otherwise the
            // filtered list built by the search handler.
            get
            {
                if (string.IsNullOrEmpty(this.fragment.ForSearchString))
                {
                    return this.fragment.OptionList;
                }
                return this.fragment.FilterOptionList;
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Items are identified only by position. Row data is read through OptionList.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Views are reused only when they are SelectStatusItem rows, and any other view is
            // replaced.
            if (!(convertView is SelectStatusItem))
            {
                convertView = new SelectStatusItem(this.fragment.Activity);
            }
            var itemView = convertView as SelectStatusItem;
            var code = this.OptionList[position];
            itemView.StatusText.Text = code.DisplayText;

            // The checked state is reset before testing, because a recycled row may still show the
            // check from another option.
            itemView.IsChecked = false;
            if (this.fragment.SelectedValueList.Select(x => x.Code).Contains(code.Code))
            {
                itemView.IsChecked = true;
            }

            // While searching, the plain text set above is replaced with a spannable that
            // highlights the query.
            if (!string.IsNullOrEmpty(this.fragment.ForSearchString))
            {
                itemView.StatusText.SetText(Client.Android.UIHelper.Utility.HightLightTheKeyword(code.DisplayText, this.fragment.ForSearchString), TextView.BufferType.Spannable);
            }
            return itemView;
        }

        public override int Count
        {
            get
            {
                // Returns 0 when the active list is null, for example when the popup has just
                // cleared FilterOptionList.
                if (this.OptionList == null)
                {
                    return 0;
                }
                return this.OptionList.Count;
            }
        }
    }
}
