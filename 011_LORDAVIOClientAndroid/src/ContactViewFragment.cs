/*
 * Shows a full-screen dialog for picking a contact by name, company, group or distribution list,
 * and hands the chosen user back to the fragment that opened it. The presenter loads the four
 * lists and calls SetData, which stores them and calls UpdateUI to refresh the shared adapter and
 * the letter side bar. Tapping the list's header row slides the title bar up; when that animation
 * ends, a popup with a live search bar opens, and the presenter writes each search result into the
 * matching filter list. While searchString is non-empty, every lookup reads the filter lists
 * instead of the full ones. Picking a row copies the user to the source fragment according to
 * SourceViewType and AddressType, then dismisses the dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Fragments;
using LORDAVIO.Client.Android.UIHelper;
using System.Collections.Generic;
using Java.Lang;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Core;
using Android.Graphics.Drawables;
using LORDAVIO.Client.Connector.CXApi;
using ContactContract = LORDAVIO.Client.Android.Contract.ContactContract;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Acts as the view half of ContactContract; the presenter reads and writes the public lists
    /// and calls SetData, ShowSearchResult and UpdateUI.
    /// </summary>
    public class ContactViewFragment : MvpBaseFragment<ContactContract.Presenter>, ContactContract.IView
    {
        #region Properties
        public override string TagTitle => string.Empty;

        /// <summary>
        /// Full lists: ListUser, ListCompany, ListGroup and ListDistribution each hold one
        /// segment's data grouped into index sections.
        /// </summary>
        public IList<ContactsModel> ListUser;
        public IList<ContactsModel> ListCompany { get; set; }
        public IList<ContactsModel> ListGroup { get; set; }
        public IList<DistributionModel> ListDistribution { get; set; }
        /// <summary>
        /// Filter lists are plain fields rather than properties because SearchProcess takes them by
        /// ref and writes its search result into them.
        /// </summary>
        public IList<ContactsModel> ListFilterCompany;
        public IList<ContactsModel> ListFilterUser;
        public IList<ContactsModel> ListFilterGroup;
        public IList<DistributionModel> ListFilterDistribution;

        /// <summary>
        /// Decides which list pair GetModelList, GetSideBarIndex and the item click handler use;
        /// set from the action sheet index.
        /// </summary>
        public SelectedSegment SelectedSegment { get; set; }
        public BaseFragment SourceViewController { get; set; }
        public SourceFragmentType SourceViewType { get; set; }
        public AddresseeType AddressType { get; set; }
        public long DocumentId { get; set; }
        public string UserCode { get; set; }
        public PrjDocSetting DocumentType { get; set; }
        public CxAddressee AddressItem { get; set; }
        /// <summary>
        /// This one flag switches GetModelList, GetSideBarIndex and item selection between the
        /// filter lists and the full lists.
        /// </summary>
        public bool IsSearching
        {
            get
            {
                if (string.IsNullOrEmpty(searchString))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        #region singal module        

        /// <summary>
        /// Set by the popup search bar on each search and reset to empty when the popup is
        /// dismissed.
        /// </summary>
        string searchString = string.Empty;
        View contentView;
        ListView contactListView;
        ContactViewAdapter adapter;

        TextView groupHeaderView;
        CXSearchBar readySearchBar;
        SideBar sideBar;

        /// <summary>
        /// Both animations shift the title bar's parent by 40 dp, the same height used to offset
        /// the search popup.
        /// </summary>
        TranslateAnimation upAnimation;
        TranslateAnimation downAnimation;

        View commonTitleBar;

        AlertView groupActionSheet;
        /// <summary>
        /// These strings serve as both action sheet button titles and the dialog title, and their
        /// array order gives the indexes 0 to 3 handled in ContactsType_ValueChanged.
        /// </summary>
        const string ACTIONSHEET_SELECT_NAME_BUTTON_TITLE = "Name";
        const string ACTIONSHEET_SELECT_COMPANY_BUTTON_TITLE = "Company";
        const string ACTIONSHEET_SELECT_GROUP_BUTTON_TITLE = "Group";
        const string ACTIONSHEET_SELECT_LIST_BUTTON_TITLE = "List";

        PopupWindow popupWindow;
        View searchBadge;
        TextView searchNoResultText;
        ListView searchResultListView;

        #endregion
        #endregion

        /// <summary>
        /// Every list starts empty and non-null, so the first UpdateUI before SetData works on
        /// empty data. AddressItem is allocated once here and reused by every selection.
        /// </summary>
        public ContactViewFragment()
        {
            this.ListUser = new List<ContactsModel>();
            this.ListCompany = new List<ContactsModel>();
            this.ListFilterCompany = new List<ContactsModel>();
            this.ListFilterUser = new List<ContactsModel>();
            this.ListGroup = new List<ContactsModel>();
            this.ListFilterGroup = new List<ContactsModel>();
            this.ListDistribution = new List<DistributionModel>();
            this.ListFilterDistribution = new List<DistributionModel>();
            this.AddressItem = new CxAddressee();
        }

        #region overrides
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A normal style with a no-title light theme gives a full-screen dialog; Cancelable
            // lets Back or an outside touch close it.
            SetStyle(StyleNormal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            this.Cancelable = true;
            this.SelectedSegment = SelectedSegment.Name;
            // The constructed presenter is not stored here; later code reaches it through the
            // inherited presenter member.
            new ContactContract.Presenter(this);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.Dialog.Window.SetWindowAnimations(Resource.Style.ActionSheetDialogAnimation);
            contentView = inflater.Inflate(Resource.Layout.FilterContacts, container, false);

            return contentView;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Contacts load only after the view exists, because the resulting UpdateUI touches the
            // adapter and side bar built in InitView.
            LoadContacts();
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            this.CommonTitle.Text = ACTIONSHEET_SELECT_NAME_BUTTON_TITLE;
            RightImg.SetImageResource(Resource.Drawable.KeyboardHide);
            RightImg.Visibility = ViewStates.Visible;

            // Filter and form sources get only three options, so index 3 (List) can only be chosen
            // when opened from other sources.
            if (this.SourceViewType == SourceFragmentType.FilterView || this.SourceViewType == SourceFragmentType.FormView)
            {
                groupActionSheet = new AlertView("select", null, "Cancel", new string[] { ACTIONSHEET_SELECT_NAME_BUTTON_TITLE, ACTIONSHEET_SELECT_COMPANY_BUTTON_TITLE, ACTIONSHEET_SELECT_GROUP_BUTTON_TITLE }, null, Activity, AlertViewStyle.ActionSheet, ContactsType_ValueChanged, false);
            }
            else
            {
                groupActionSheet = new AlertView("select", null, "Cancel", new string[] { ACTIONSHEET_SELECT_NAME_BUTTON_TITLE, ACTIONSHEET_SELECT_COMPANY_BUTTON_TITLE, ACTIONSHEET_SELECT_GROUP_BUTTON_TITLE, ACTIONSHEET_SELECT_LIST_BUTTON_TITLE }, null, Activity, AlertViewStyle.ActionSheet, ContactsType_ValueChanged, false);
            }

            // The IsShowing check keeps repeated taps from stacking a second action sheet.
            this.RightImg.Click += (s, e) =>
            {
                if (!groupActionSheet.IsShowing)
                {
                    groupActionSheet.Show();
                }
            };
        }

        /// <summary>
        /// The side bar stays hidden until UpdateUI has index letters to show.
        /// </summary>
        public override void InitView()
        {

            commonTitleBar = contentView.FindViewById(Resource.Id.commonTitleBar);
            InitCommonTitle(commonTitleBar);

            contactListView = contentView.FindViewById<ListView>(Resource.Id.contact_list);
            groupHeaderView = contentView.FindViewById<TextView>(Resource.Id.contact_header);
            sideBar = contentView.FindViewById<SideBar>(Resource.Id.contact_sidebar);
            sideBar.Visibility = ViewStates.Gone;

            // The search bar is added as a list header, so list position 0 is this bar and every
            // data row is shifted by one; the click, scroll and side bar handlers all account for
            // that offset.
            readySearchBar = new CXSearchBar(Activity);
            contactListView.AddHeaderView(readySearchBar);

            adapter = new ContactViewAdapter(this);
            contactListView.ItemClick += HandleContactsItemSelected;
            contactListView.Scroll += HandleListViewScroll;
            contactListView.Adapter = adapter;

            // FillAfter keeps the title bar shifted up after the animation ends. Only upAnimation
            // has an end handler, so the search popup opens once the slide-up finishes.
            upAnimation = new TranslateAnimation(0, 0, 0, -Utility.dip2px(Activity, 40));
            upAnimation.Duration = 200;
            upAnimation.FillAfter = true;

            downAnimation = new TranslateAnimation(0, 0, -Utility.dip2px(Activity, 40), 0);
            downAnimation.Duration = 200;
            downAnimation.FillAfter = true;

            upAnimation.AnimationEnd += HandleAnimationEnd;
            sideBar.HandleTouchLetterChanged += HandleTouchLetterChange;
        }

        /// <summary>
        /// Builds a new popup each time the slide-up ends. Its result list shares the fragment's
        /// adapter and click handler with the main list.
        /// </summary>
        private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
        {
            View popupView = LayoutInflater.From(Activity).Inflate(Resource.Layout.FilterContacts_SearchBar, null);
            searchResultListView = (ListView)popupView.FindViewById(Resource.Id.contact_result_list);
            searchBadge = popupView.FindViewById(Resource.Id.searchBar_badge);
            searchNoResultText = (TextView)popupView.FindViewById(Resource.Id.contact_no_result_text);

            CXSearchBar searchBar = (CXSearchBar)popupView.FindViewById(Resource.Id.contact_searchbar);
            searchBar.EnableSearch(true);

            searchResultListView.ItemClick += HandleContactsItemSelected;
            searchResultListView.Adapter = adapter;

            popupWindow = new PopupWindow(popupView, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent, true);

            // Seeds the current segment's filter list with a copy of the full list; the final
            // branch covers every segment other than Name and Company.
            if (SelectedSegment == SelectedSegment.Name)
            {
                ListFilterUser = ListUser.Clone();
            }
            else if (SelectedSegment == SelectedSegment.Company)
            {
                ListFilterCompany = ListCompany.Clone();
            }
            else
            {
                ListFilterGroup = ListGroup.Clone();
            }

            searchBadge.Click += (s, ev) =>
            {
                popupWindow.Dismiss();
            };

            searchBar.OnCancleHandler += (s, ev) =>
            {
                popupWindow.Dismiss();
            };
            // searchString is stored before posting to the UI thread, so IsSearching turns true as
            // soon as the text is non-empty.
            searchBar.OnSearchHandler += (s, ev) => {
                searchString = ev;

                Activity.RunOnUiThread(() =>
                {
                    // Empty text brings the badge back and hides both the result list and the
                    // no-result text, and the filter list is left as it was.
                    if (string.IsNullOrEmpty(ev))
                    {
                        searchBadge.Visibility = ViewStates.Visible;
                        searchNoResultText.Visibility = ViewStates.Gone;
                        searchResultListView.Visibility = ViewStates.Gone;
                        return;
                    }

                    // Matching is given lowercase text, for example "Ab" is passed as "ab".
                    string filterString = ev.ToLower();

                    if (SelectedSegment == SelectedSegment.Name)
                    {
                        // Each branch passes its full list and the matching filter field by ref;
                        // ShowSearchResult is the view method that toggles the result and
                        // no-result views.
                        presenter.SearchProcess(ListUser, filterString, SelectedSegment, ref ListFilterUser);
                    }
                    else if (SelectedSegment == SelectedSegment.Company)
                    {
                        presenter.SearchProcess(ListCompany, filterString, SelectedSegment, ref ListFilterCompany);
                    }
                    else if (SelectedSegment == SelectedSegment.List)
                    {
                        presenter.SearchProcess(ListDistribution, filterString, ref ListFilterDistribution);
                    }
                    else
                    {
                        presenter.SearchProcess(ListGroup, filterString, SelectedSegment, ref ListFilterGroup);
                    }
                });
            };

            // On dismiss, the title bar slides back down and the search state is cleared first, so
            // the final adapter refresh gets the full list for the segment.
            popupWindow.DismissEvent += (s, o) =>
            {
                ((ViewGroup)commonTitleBar.Parent).StartAnimation(downAnimation);
                searchString = string.Empty;

                if (SelectedSegment == SelectedSegment.Name)
                {
                    // The current filter list is nulled here; the next popup refills it with a
                    // copy before any search reads it.
                    ListFilterUser = null;
                }
                else if (SelectedSegment == SelectedSegment.Company)
                {
                    ListFilterCompany = null;
                }
                else if (SelectedSegment == SelectedSegment.List)
                {
                    ListFilterDistribution = null;
                }
                else
                {
                    ListFilterGroup = null;
                }

                //clear search view
                searchResultListView.Adapter = null;
                // Nulling popupWindow means SetSourceViewControllerProperty will not try to
                // dismiss an already closed popup.
                searchResultListView = null;
                popupWindow = null;

                adapter.UpdateDataSource(searchString, SelectedSegment, GetModelList());
            };

            popupWindow.Touchable = true;
            popupWindow.SetBackgroundDrawable(null);
            // A -40 dp offset places the popup over the slid-up title area; the keyboard is then
            // raised for the search bar.
            popupWindow.ShowAsDropDown(commonTitleBar, 0, -Utility.dip2px(Activity, 40));
            searchBar.ShowInputMethond();
        }

       /// <summary>
       /// The badge is hidden either way; a non-empty result shows the list and refreshes the
       /// adapter with the current filter list.
       /// </summary>
       public void ShowSearchResult(bool isEmpty)
        {
            if (isEmpty)
            {
                searchBadge.Visibility = ViewStates.Gone;
                searchNoResultText.Visibility = ViewStates.Visible;
                searchResultListView.Visibility = ViewStates.Gone;
            }
            else
            {
                searchBadge.Visibility = ViewStates.Gone;
                searchNoResultText.Visibility = ViewStates.Gone;
                searchResultListView.Visibility = ViewStates.Visible;
                adapter.UpdateDataSource(searchString, SelectedSegment, GetModelList());
            }
        }

        /// <summary>
        /// The side bar's letter index maps to the adapter's first position of that section, plus
        /// one for the search bar header.
        /// </summary>
        private void HandleTouchLetterChange(object sender, string s)
        {
            int selectedIndex = sideBar.SelectedIndex;
            int position = adapter.GetPositionForSection(selectedIndex);
            contactListView.SetSelection(position + 1);
        }

        /// <summary>
        /// Position 0 is the search bar header, so the floating section header shows only once a
        /// data row is at the top.
        /// </summary>
        private void HandleListViewScroll(object sender, AbsListView.ScrollEventArgs e)
        {
            if (e.FirstVisibleItem >= 1)
            {
                // The first visible position minus one gives the adapter position. For example,
                // position 5 maps to adapter row 4, and its section indexes the current model list
                // for IndexName.
                int section = adapter.GetSectionForPosition(e.FirstVisibleItem - 1);

                var list = GetModelList();
                if (list != null)
                {
                    // The model list is either a ContactsModel list or a DistributionModel list,
                    // depending on the segment, so the header text is read through whichever type
                    // matches.
                    if (list is IList<ContactsModel> modelList)
                    {
                        groupHeaderView.Text = modelList[section].IndexName;
                    }
                    else
                    {
                        groupHeaderView.Text = (list as IList<DistributionModel>)[section].IndexName;
                    }
                    groupHeaderView.Visibility = ViewStates.Visible;
                }
            }
            else
            {
                groupHeaderView.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// An index of -1 returns without changes; 0 to 3 follow the button order of the action
        /// sheet, and any other value keeps the segment but still refreshes.
        /// </summary>
        private void ContactsType_ValueChanged(object sender, int e)
        {
            if (e == -1)
            {
                return;
            }

            switch (e)
            {
                case 0:
                    this.SelectedSegment = SelectedSegment.Name;
                    this.CommonTitle.Text = ACTIONSHEET_SELECT_NAME_BUTTON_TITLE;
                    break;
                case 1:
                    this.SelectedSegment = SelectedSegment.Company;
                    this.CommonTitle.Text = ACTIONSHEET_SELECT_COMPANY_BUTTON_TITLE;
                    break;
                case 2:
                    this.SelectedSegment = SelectedSegment.Group;
                    this.CommonTitle.Text = ACTIONSHEET_SELECT_GROUP_BUTTON_TITLE;
                    break;
                case 3:
                    this.SelectedSegment = SelectedSegment.List;
                    this.CommonTitle.Text = ACTIONSHEET_SELECT_LIST_BUTTON_TITLE;
                    break;
                default:
                    break;
            }

            this.UpdateUI();
        }

        /// <summary>
        /// Shared by the main list and the search result list. Each row's Tag holds an IndexTag
        /// whose Section and Row index into the chosen list's Users.
        /// </summary>
        private void HandleContactsItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            PrjUser user = null;

            if (!this.IsSearching)
            {
                // Outside search, position 0 is the search bar header, and a tap there starts the
                // slide-up that opens the search popup.
                if (e.Position == 0)
                {
                    ((ViewGroup)commonTitleBar.Parent).StartAnimation(upAnimation);
                    return;
                }
                var view = e.View as ContactListItem;
                var index = view.Tag as IndexTag;

                // No branch handles the List segment, so tapping a distribution row selects
                // nothing.
                if (SelectedSegment == SelectedSegment.Name)
                {
                    user = ListUser[index.Section].Users[index.Row];
                    SetSourceViewControllerProperty(user);
                }
                else if (SelectedSegment == SelectedSegment.Company)
                {
                    user = ListCompany[index.Section].Users[index.Row];
                    SetSourceViewControllerProperty(user);
                }
                else if (SelectedSegment == SelectedSegment.Group)
                {
                    user = ListGroup[index.Section].Users[index.Row];
                    // Group rows are passed with isGroup set so the resulting addressee is marked
                    // as a group.
                    SetSourceViewControllerProperty(user, true);
                }
            }
            else
            {
                var view = e.View as ContactListItem;
                var index = view.Tag as IndexTag;

                if (SelectedSegment == SelectedSegment.Name)
                {
                    // During a search, rows come from the filter lists the adapter is showing.
                    user = ListFilterUser[index.Section].Users[index.Row];
                    SetSourceViewControllerProperty(user);
                }
                else if (SelectedSegment == SelectedSegment.Company)
                {
                    user = ListFilterCompany[index.Section].Users[index.Row];
                    SetSourceViewControllerProperty(user);
                }
                else if (SelectedSegment == SelectedSegment.Group)
                {
                    user = ListFilterGroup[index.Section].Users[index.Row];
                    SetSourceViewControllerProperty(user, true);
                }
            }
        }


        /// <summary>
        /// Restores the host activity's footer with different flags depending on the kind of
        /// fragment that opened the dialog.
        /// </summary>
        public override void OnDismiss(IDialogInterface dialog)
        {
            if (this.SourceViewController is DocFormTabFragment || this.SourceViewController is DocDetailTabFragment || this.SourceViewController is DocControlListFragment)
            {
                ((BaseActivity)this.Activity).ManageFooterView(false, true, false);
            }
            else if (this.SourceViewController is DocumentListFilterViewFragment)
            {
                ((BaseActivity)this.Activity).ManageFooterView(true, true, true);
            }
            base.OnDismiss(dialog);
        }

        /// <summary>
        /// The open search popup is dismissed first; its handler clears the search state, but the
        /// user has already been read. Each handler below ends by dismissing this dialog, while a
        /// source type that matches no case leaves it open.
        /// </summary>
        private void SetSourceViewControllerProperty(PrjUser data, bool isGroup = false)
        {
            if (popupWindow != null && IsSearching)
            {
                popupWindow.Dismiss();
            }
            switch (this.SourceViewType)
            {
                case SourceFragmentType.FilterView:
                    SetFilterItem(data);
                    break;
                case SourceFragmentType.ActionInfoView:
                    SetActionInfoItem(data, isGroup);
                    break;
                case SourceFragmentType.FormView:
                    SetFormItem(data, isGroup);
                    break;
                case SourceFragmentType.DetailView:
                    SetDetailItem(data, isGroup);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Filter sources receive the PrjUser itself, stored as MyAction or MyInfo by AddressType;
        /// any other AddressType stores nothing, but the dialog still closes.
        /// </summary>
        private void SetFilterItem(PrjUser data)
        {
            if (this.SourceViewController is DocumentListFilterViewFragment)
            {
                var controller = this.SourceViewController as DocumentListFilterViewFragment;
                if (AddressType == AddresseeType.MyAction)
                {
                    controller.MyAction = data;
                }
                else if (AddressType == AddresseeType.MyInfo)
                {
                    controller.MyInfo = data;
                }
            }

            if (this.SourceViewController is PublicationSpaceSearchFragment)
            {
                var controller = this.SourceViewController as PublicationSpaceSearchFragment;
                if (AddressType == AddresseeType.MyAction)
                {
                    controller.MyAction = data;
                }
                else if (AddressType == AddresseeType.MyInfo)
                {
                    controller.MyInfo = data;
                }
            }
            this.Dismiss();
        }

        /// <summary>
        /// Action-info, form and detail sources all receive the shared AddressItem after
        /// SetAddressItem has filled it from the chosen user.
        /// </summary>
        private void SetActionInfoItem(PrjUser User, bool isGroup)
        {
            this.SetAddressItem(User, isGroup);
            if (this.SourceViewController is DocDetailEditActionFragment)
            {
                var controller = this.SourceViewController as DocDetailEditActionFragment;
                controller.MyAddressItem = this.AddressItem;
            }

            this.Dismiss();
        }

        private void SetFormItem(PrjUser User, bool isGroup)
        {
            SetAddressItem(User, isGroup);
            if (this.SourceViewController is DocFormTabFragment)
            {
                var controller = this.SourceViewController as DocFormTabFragment;
                controller.MyUserFieldContact = this.AddressItem;
            }

            if (this.SourceViewController is DocControlListFragment)
            {
                var controller = this.SourceViewController as DocControlListFragment;
                controller.MyUserFieldContact = this.AddressItem;
            }

            this.Dismiss();
        }

        private void SetDetailItem(PrjUser User, bool isGroup)
        {
            SetAddressItem(User, isGroup);
            if (this.SourceViewController is DocDetailTabFragment)
            {
                var controller = this.SourceViewController as DocDetailTabFragment;
                controller.MyContacts = this.AddressItem;
            }
            this.Dismiss();
        }

        /// <summary>
        /// The description prefers the global user's display name and falls back to the project
        /// user's Description when GlobalUser is null. The same AddressItem object is overwritten
        /// on every selection.
        /// </summary>
        private void SetAddressItem(PrjUser User, bool isGroup)
        {
            this.AddressItem.PrjUserCode = User.PrjUserCode;
            this.AddressItem.Description = User.GlobalUser != null ? User.GlobalUser.DisplayName : User.Description;
            this.AddressItem.DocumentId = this.DocumentId;
            this.AddressItem.IsGroup = isGroup;
        }


        /// <summary>
        /// Back closes the dialog without handing anything to the source fragment.
        /// </summary>
        protected override void HandleBackPress(object sender, System.EventArgs e)
        {
            this.Dismiss();
        }
        #endregion

        #region Service
        private void LoadContacts()
        {
            var projectId = CXApplication.Current.Session.ProjectId;
            var prjUserId = CXApplication.Current.Session.PrjUserId;
            // A null DocumentType passes a null document setting code to the presenter.
            presenter.LoadContacts(projectId, prjUserId, DocumentType?.DocumentSetting.Code);
        }
        #endregion

        #region Display UI
        /// <summary>
        /// Any exception from index building returns an empty array, which makes UpdateUI hide the
        /// side bar. The default branches cover the List segment.
        /// </summary>
        private string[] GetSideBarIndex()
        {
            try
            {
                if (IsSearching)
                {
                    switch (SelectedSegment)
                    {
                        case SelectedSegment.Name:
                            return presenter.GetIndexNames(ListFilterUser, SelectedSegment);
                        case SelectedSegment.Company:
                            return presenter.GetIndexNames(ListFilterCompany, SelectedSegment);
                        case SelectedSegment.Group:
                            return presenter.GetIndexNames(ListFilterGroup, SelectedSegment);
                        default:
                            return presenter.GetIndexNames(ListFilterDistribution, SelectedSegment);
                    }
                }
                else
                {
                    switch (SelectedSegment)
                    {
                        case SelectedSegment.Name:
                            return presenter.GetIndexNames(ListUser, SelectedSegment);
                        case SelectedSegment.Company:
                            return presenter.GetIndexNames(ListCompany, SelectedSegment);
                        case SelectedSegment.Group:
                            return presenter.GetIndexNames(ListGroup, SelectedSegment);
                        default:
                            return presenter.GetIndexNames(ListDistribution, SelectedSegment);
                    }
                }
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Index letters are computed on the calling thread; the adapter refresh, side bar and
        /// loading indicator are then updated through the posted UI handler.
        /// </summary>
        public override void UpdateUI()
        {
            var indexLetters = this.GetSideBarIndex();
            this.UIHandler.Post(() =>
            {
                adapter.UpdateDataSource(searchString, SelectedSegment, GetModelList());

                if (indexLetters.Length != 0)
                {
                    this.sideBar.IndexLetters = indexLetters;
                    this.sideBar.Visibility = ViewStates.Visible;
                }
                else
                {
                    this.sideBar.Visibility = ViewStates.Gone;
                }
                this.sideBar.Invalidate();

                if (this.Indicator.Visibility == ViewStates.Visible)
                {
                    this.StopLoading();
                }
            });

        }

        /// <summary>
        /// Users, companies and groups are replaced as given, but a null distributions argument
        /// keeps the previous distribution list.
        /// </summary>
        public void SetData(IList<ContactsModel> prjUsers, IList<ContactsModel> prjCompanies, IList<ContactsModel> groups, IList<DistributionModel> distributions)
        {
            ListUser = prjUsers;
            ListCompany = prjCompanies;
            ListGroup = groups;
            if (distributions != null)
            {
                ListDistribution = distributions;
            }

            UpdateUI();
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Returns a non-generic IEnumerable because the Name, Company and Group segments hold
        /// ContactsModel while List holds DistributionModel. The default case covers List.
        /// </summary>
        private System.Collections.IEnumerable GetModelList()
        {
            if (IsSearching)
            {
                switch (this.SelectedSegment)
                {
                    case SelectedSegment.Name:
                        return ListFilterUser;
                    case SelectedSegment.Company:
                        return ListFilterCompany;
                    case SelectedSegment.Group:
                        return ListFilterGroup;
                    default:
                        return ListFilterDistribution;
                }
            }
            else
            {
                switch (this.SelectedSegment)
                {
                    case SelectedSegment.Name:
                        return ListUser;
                    case SelectedSegment.Company:
                        return ListCompany;
                    case SelectedSegment.Group:
                        return ListGroup;
                    default:
                        return ListDistribution;
                }
            }
        }
        #endregion
    }
}
