/*
 * Shows a full-screen dialog that lists the document statuses a user may pick, and writes the
 * chosen status back to the calling detail fragment. The status list is taken from the source
 * fragment's activity, filtered by approval rules and cached, and StatusChangAdapter renders
 * either that list or a search-filtered copy, depending on ForSearchString. Tapping the search-bar
 * header row slides the title area up. When that slide ends, a search popup opens over the list.
 * Closing the popup slides the title back, clears the search state and refreshes the adapter.
 * SourceFragment must be set before the view is built, because almost every property reads through
 * it.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Android.Content;
using System.Collections.Generic;
using LORDAVIO.Client.Android;
using System;
using LORDAVIO.Client.Connector.CXApi;
using System.Linq;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android
{
    public class DocDetailSelectStatusFragment : BaseFragment
    {
        private CXSearchBar _searchBar;
        private PopupWindow _popupWindow;
        public string ForSearchString;
        private TranslateAnimation _upAnimation;
        private TranslateAnimation _downAnimation;
        /// <summary>
        /// Returns an empty title. The visible heading comes from InitCommonTitle instead.
        /// </summary>
        public override string TagTitle
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Search matches, rebuilt on each non-empty query and set to null when the search popup
        /// closes. The adapter only reads it while ForSearchString is non-empty.
        /// </summary>
        public IList<PrjDocSettingDocStatus> FilterDocumentStatusList { get; set; }

        private IList<PrjDocSettingDocStatus> _documentStatusList;
        private View contentView;

        private ListView StatusListView;
        private StatusChangAdapter adapter;

        private View commonTitleBar;
        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = "Select Status" ;
        }

        protected override void HandleBackPress(object sender, EventArgs e)
        {
            this.Dismiss();
        }
        public int SelectedStatusId { get; set; }
        public DocDetailTabFragment SourceFragment { get; set; }

        /// <summary>
        /// Reads the document from the source fragment's activity, so SourceFragment must be
        /// assigned first.
        /// </summary>
        public CxDocument CurrentDocument
        {
            get { return SourceFragment._Activity.Document; }
        }

        public long DocumentId { get; set; }
        public CxAddressee AddressItem { get; set; }

        /// <summary>
        /// True only when the document setting has at least one approval user and the activity's
        /// status list holds at least one approval status.
        /// </summary>
        public bool IsForApproval
        {
            get
            {
                if (CurrentDocument.PrjDocSetting.ForApprovalUsers.Any())
                    return SourceFragment._Activity.DocumentStatusList.FirstOrDefault(x=>x.DocumentStatus.IsForApproval)!=null;
                return false;
            }
        }

        public PrjDocSettingDocStatus CurrentDocSettingDocStatus
        {
            get
            {
                return CurrentDocument.PrjDocSetting.CurrentDocSettingDocStatus;
            }
            set
            {
                CurrentDocument.PrjDocSetting.CurrentDocSettingDocStatus = value;
            }
        }

        /// <summary>
        /// Built lazily once and cached. Whether or not the document is new, approval statuses are
        /// kept only when IsForApproval holds. If the source is null or empty the cache stays null,
        /// so the list is rebuilt on the next read and the adapter shows zero rows.
        /// </summary>
        public IList<PrjDocSettingDocStatus> DocumentStatusList
        {
            get
            {
                if (_documentStatusList == null)
                {
                    IEnumerable<PrjDocSettingDocStatus> docsets;

                    if (SourceFragment.IsNewDoc)
                    {
                        if (this.IsForApproval)
                        {
                            docsets = SourceFragment._Activity.DocumentStatusList;
                        }
                        else
                        {
                            docsets = SourceFragment._Activity.DocumentStatusList.Where(x => !x.DocumentStatus.IsForApproval);
                        }
                    }
                    else
                    {
                        if (IsForApproval)
                        {
                            docsets = SourceFragment._Activity.DocumentStatusList;
                        }
                        else
                        {
                            docsets = SourceFragment._Activity.DocumentStatusList.Where(x => !x.DocumentStatus.IsForApproval);
                        }
                    }

                    if (docsets != null && docsets.Any())
                    {
                        // Approval statuses survive only with an approver whose Id is non-zero.
                        // For example, a plain status A, approval B with approver Id 5 and
                        // approval C with approver Id 0 yield A and B.
                        _documentStatusList = docsets.Where(x => x.DocumentStatus.IsForApproval ? x.ForApprovalUser != null && x.ForApprovalUser.Id != 0 : true).ToList();
                    }
                }
                return _documentStatusList;
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Uses a normal dialog style with a light, title-less theme, so the dialog fills the
            // screen.
            this.SetStyle((int)global::Android.App.DialogFragmentStyle.Normal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            Cancelable = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            contentView = inflater.Inflate(Resource.Layout.DocDetailSelectStatus, container, false);
            commonTitleBar = contentView.FindViewById(Resource.Id.select_status_title);

            StatusListView = contentView.FindViewById<ListView>(Resource.Id.select_status_list);
            StatusListView.ItemClick += HandleStatusItemSelect;

            this.InitCommonTitle(commonTitleBar);

            adapter = new StatusChangAdapter(this);
            // 添加HeaderView
            _searchBar = new CXSearchBar(this.Activity);
            // The search bar becomes row 0 of the main list, which shifts every status row down by
            // one. HandleStatusItemSelect relies on this offset.
            StatusListView.AddHeaderView(_searchBar);

            // Slides from 0 to -40dp over 200 ms, and FillAfter keeps the title area shifted after
            // the animation ends. The down animation below is its exact reverse.
            _upAnimation = new TranslateAnimation(0, 0, 0, -Utility.dip2px(this.Activity, 40));
            _upAnimation.Duration = 200;
            _upAnimation.FillAfter = true;

            _downAnimation = new TranslateAnimation(0, 0, -Utility.dip2px(this.Activity, 40), 0);
            _downAnimation.Duration = 200;
            _downAnimation.FillAfter = true;

            // Only the upward slide opens the search popup. The downward slide just restores the
            // layout.
            _upAnimation.AnimationEnd += HandleAnimationEnd;
            return contentView;
        }

        public override void OnResume()
        {
            base.OnResume();
      
            // The adapter is attached here rather than in OnCreateView, so it is set again each
            // time the dialog resumes.
            StatusListView.Adapter = adapter;
        }

        /// <summary>
        /// Builds a new search popup each time the upward slide ends. Its result list shares the
        /// main adapter, so which rows appear depends only on ForSearchString and
        /// FilterDocumentStatusList.
        /// </summary>
        private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            View view = LayoutInflater.From(this.Activity).Inflate(Resource.Layout.CommonSearchLayout, null);

            ListView searchResultListView = (ListView)view.FindViewById(Resource.Id.search_result_listView);
            View searchBadge = view.FindViewById(Resource.Id.search_badgeView1);
            TextView searchNoResultText = (TextView)view.FindViewById(Resource.Id.search_noResult_text);

            CXSearchBar searchBar = (CXSearchBar)view.FindViewById(Resource.Id.search_search_bar);
            searchBar.EnableSearch(true);

            // This list has no header row, so HandleStatusItemSelect reads
            // FilterDocumentStatusList at the raw position.
            searchResultListView.ItemClick += HandleStatusItemSelect;

            searchResultListView.Divider = null;
            searchResultListView.Adapter = adapter;

            _popupWindow = new PopupWindow(view, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, true);

            searchBadge.Click += (s, ev) =>
            {
                _popupWindow.Dismiss();
            };

            searchBar.OnCancleHandler += (s, ev) =>
            {
                _popupWindow.Dismiss();
            };

            // Clearing the search string first makes the shared adapter show the full list until a
            // query is typed.
            this.ForSearchString = string.Empty;
            searchBar.OnSearchHandler += (s, ev) =>
            {
                // Both the query and the status names are upper-cased before Contains is called,
                // which makes matching case-insensitive. For example, "app" becomes "APP" and
                // matches "Approved".
                this.ForSearchString = ev.ToUpper();
                this.Activity.RunOnUiThread(() =>
                {
                    // An empty query shows the badge and hides the result list. The adapter then
                    // falls back to the full list because ForSearchString is empty.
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

                        this.FilterDocumentStatusList=DocumentStatusList.Where(x => x.DocumentStatus.Name.ToUpper().Contains(this.ForSearchString)).ToList();
                    }
                    this.adapter.NotifyDataSetChanged();
                });
            };
            // On close, the title area slides back down and the search string and filter are
            // cleared. The shared adapter is then notified, so the main list shows every status
            // again.
            _popupWindow.DismissEvent += (s, o) =>
            {
                (this.commonTitleBar.Parent as ViewGroup).StartAnimation(_downAnimation);
                this.ForSearchString = string.Empty;
                searchResultListView.Adapter = null;
                searchResultListView = null;
                _popupWindow = null;

                FilterDocumentStatusList = null;
                adapter.NotifyDataSetChanged();
                var activity = this.Activity as BaseActivity;
                activity.ManageFooterView(true, true, false);
            };

            _popupWindow.Touchable = true;
            _popupWindow.SetBackgroundDrawable(null);
            // The -40dp vertical offset matches the upward slide, so the popup sits where the
            // title bar was before it moved.
            _popupWindow.ShowAsDropDown(this.commonTitleBar, 0, -Utility.dip2px(this.Activity, 40));
            searchBar.ShowInputMethond();
        }

        private void HandleStatusItemSelect(object sender, AdapterView.ItemClickEventArgs e)
        {
            // A non-empty search string means the tap came from the popup's result list, not from
            // the main list.
            var IsNeedHidenEditText = !string.IsNullOrEmpty(this.ForSearchString);

            // Position 0 of the main list is the search-bar header. Tapping it starts the search
            // flow instead of choosing a status.
            if (e.Position == 0&& !IsNeedHidenEditText)
            {
                (commonTitleBar.Parent as ViewGroup).StartAnimation(_upAnimation);
                return;
            }
            var index=e.Position;
            // For example, with no search active, tapping position 3 in the main list picks
            // DocumentStatusList[2]. During a search, position 3 picks
            // FilterDocumentStatusList[3].
            var status = IsNeedHidenEditText?this.FilterDocumentStatusList[index]: this.DocumentStatusList[index - 1];

            CurrentDocSettingDocStatus = status;
            
            // For approval statuses, the chosen approver is copied to the source fragment. The
            // first for-approval addressee is overwritten with Id -1 and the approver's code and
            // description, but only when that code is non-empty.
            if (IsForApproval)
            {
                SourceFragment.approver = status.ForApprovalUser;

                var addressItem = CurrentDocument.GetForApproval().FirstOrDefault();
                if (addressItem != null && status.ForApprovalUser != null && !string.IsNullOrEmpty(status.ForApprovalUser.PrjUserCode))
                {
                    addressItem.Id = -1;
                    addressItem.PrjUserCode = status.ForApprovalUser.PrjUserCode;
                    addressItem.Description = status.ForApprovalUser.Description;
                }
            }
            // The chosen status id is handed back to the source fragment before the dialog closes.
            SourceFragment.MyStatusId = status.Id;
            Dismiss();
        }

        public override void OnStart()
        {
            base.OnStart();
        }
    }

    /// <summary>
    /// Renders rows for the dialog and reads all of its state from the owning fragment, so the same
    /// instance serves both the main list and the search popup.
    /// </summary>
    class StatusChangAdapter : BaseAdapter
    {
        DocDetailSelectStatusFragment fragment;
        public StatusChangAdapter(DocDetailSelectStatusFragment fragment)
        {
            this.fragment = fragment;
        }

        /// <summary>
        /// Switches between the full cached list and the search matches, based solely on whether
        /// ForSearchString is empty.
        /// </summary>
        public IList<PrjDocSettingDocStatus> DocumentStatusList
        {
            get
            {
                if (string.IsNullOrEmpty(fragment.ForSearchString))
                {
                    return fragment.DocumentStatusList;
                }
                else
                {
                    return fragment.FilterDocumentStatusList;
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

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            SelectStatusItem convertedView;

            // Recycled views are cast directly, so every view passed back to this adapter must be
            // a SelectStatusItem.
            if (convertView != null)
                convertedView = (SelectStatusItem)convertView;
            else
                convertedView = new SelectStatusItem(global::Android.App.Application.Context);

            if (this.DocumentStatusList != null)
            {
                // The check mark is reset before it is evaluated, so a recycled row never keeps a
                // previous row's check.
                convertedView.IsChecked = false;

                var status = DocumentStatusList[position];
                convertedView.StatusText.Text = status.DocumentStatus.Name;
                if (!string.IsNullOrEmpty(fragment.ForSearchString))
                {
                    // During a search, the plain name is replaced with a spannable version in
                    // which the query is highlighted.
                    convertedView.StatusText.SetText(Utility.HightLightTheKeyword(status.DocumentStatus.Name, fragment.ForSearchString), TextView.BufferType.Spannable);
                }
                if (!status.DocumentStatus.IsForApproval)
                {
                    // A plain status is checked only when its id equals SelectedStatusId.
                    if (status.Id == fragment.SelectedStatusId)
                    {
                        convertedView.IsChecked = true;
                    }
                }
                else
                {
                    if (fragment.IsForApproval || status.DocumentStatus.IsForApproval)
                    {
       
                        // The approver id to match defaults to the current user. It is replaced by
                        // the approver of the document's current status when one is set.
                        var currentId = fragment.CurrentUser.Id;
                        var statusId = status.ForApprovalUser.Id;

                        if (fragment.CurrentDocSettingDocStatus != null && fragment.CurrentDocSettingDocStatus.ForApprovalUser != null)
                        {
                            currentId = fragment.CurrentDocSettingDocStatus.ForApprovalUser.Id;
                        }

                        if (currentId == statusId && statusId != 0 && status.Id==fragment.SelectedStatusId)//Id==0的是Required
                        {
                            convertedView.IsChecked = true;
                        }
                    }
                }
            }
            return convertedView;
        }

        public override int Count
        {
            get
            {
                // A null list, such as an empty status source or a cleared filter during a search,
                // gives zero rows.
                if (this.DocumentStatusList != null)
                    return this.DocumentStatusList.Count;
                else
                    return 0;
            }
        }
    }
}
