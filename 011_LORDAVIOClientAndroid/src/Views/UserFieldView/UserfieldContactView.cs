/*
 * Shows a contact picker inside a user-field popup and writes the chosen person, company or group
 * into the hosting form fragment as an addressee. The view asks the shared
 * ContactsPageBindRepository for contacts. When they arrive it groups users by the first letter of
 * their display name and users by company, refreshes the list and then requests groups. Groups are
 * turned into sections once the user and company codes are known, because group visibility is
 * checked against them. ContactAdapter flattens the section lists into one scrolling list with a
 * header row per section. A tap maps the row's section and row back to a PrjUser and hands it to
 * the fragment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;

using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using Object = Java.Lang.Object;

namespace LORDAVIO.Client.Android.Views.UserFieldView
    {
    /// <summary>
    /// Picker popup whose list content depends on SelectedSegment (Name, Company, Group, List) and
    /// on whether a search string is active; every list read goes through GetModelList or
    /// GetSideBarIndex so both cases stay consistent.
    /// </summary>
    internal class UserfieldContactView : UserfieldBaseView
        {
        /// <summary>
        /// Action sheet for switching segments; its button order fixes the indexes handled in
        /// ContactsType_ValueChanged.
        /// </summary>
        private AlertView groupActionSheet;
        private TextView groupHeaderView;
        private const string ACTIONSHEET_SELECT_NAME_BUTTON_TITLE = "Name";
        private const string ACTIONSHEET_SELECT_COMPANY_BUTTON_TITLE = "Company";
        private const string ACTIONSHEET_SELECT_GROUP_BUTTON_TITLE = "Group";
        private const string ACTIONSHEET_SELECT_LIST_BUTTON_TITLE = "List";

        /// <summary>
        /// One ContactsModel per initial letter, ordered A to Z, each holding the users whose
        /// upper-cased display name starts with that letter.
        /// </summary>
        public IList<ContactsModel> ListUser;

        public IList<ContactsModel> ListCompany
            { get; set; }

        public IList<ContactsModel> ListGroup
            { get; set; }

        public IList<DistributionModel> ListDistribution
            { get; set; }

        /// <summary>
        /// The ListFilter* lists are read in place of their unfiltered counterparts whenever
        /// IsSearching is true.
        /// </summary>
        public IList<ContactsModel> ListFilterCompany;
        public IList<ContactsModel> ListFilterUser;
        public IList<ContactsModel> ListFilterGroup;
        public IList<DistributionModel> ListFilterDistribution;
        public SelectedSegment SelectedSegment { get; set; }
        public Connector.AddresseeType AddressType { get; set; }
        public CxAddressee AddressItem
            { get; set; }

        public long DocumentId { get; set; }
        /// <summary>
        /// Project user codes from the last contacts load; passed to IsUserGroupVisible so groups
        /// are filtered against the loaded contacts.
        /// </summary>
        IList<string> AllUsersCode { get; set; } = new List<string>();
        /// <summary>
        /// Project company codes from the last contacts load, used alongside AllUsersCode when
        /// deciding group visibility.
        /// </summary>
        IList<string> AllCompanyCode { get; set; } = new List<string>();


        private ListView contactListView;
        private SideBar sideBar;

        private ContactAdapter adapter;
        private ContactsPageBindRepository _contactsPageBindRepository;

        /// <summary>
        /// Swaps the base view's plain list for the contact frame, prepares empty lists so the
        /// adapter and side bar never see null, and starts loading.
        /// </summary>
        public UserfieldContactView(Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true) : base(context, fragment, ufValue,includeSaveBtn)
            {
            ContentListView.Visibility = ViewStates.Gone;
            var contactView = ContentView.FindViewById<FrameLayout>(Resource.Id.userFieldContactView);
            contactView.Visibility = ViewStates.Visible;
            ListUser = new List<ContactsModel>();
            ListCompany = new List<ContactsModel>();
            ListFilterCompany = new List<ContactsModel>();
            ListFilterUser = new List<ContactsModel>();
            ListGroup = new List<ContactsModel>();
            ListFilterGroup = new List<ContactsModel>();
            ListDistribution = new List<DistributionModel>();
            ListFilterDistribution = new List<DistributionModel>();
            AddressItem = new CxAddressee();
            this.SelectedSegment = SelectedSegment.Name;
            groupActionSheet = new AlertView(
                "select", null, "Cancel",
                new[] {
                    ACTIONSHEET_SELECT_NAME_BUTTON_TITLE,
                    ACTIONSHEET_SELECT_COMPANY_BUTTON_TITLE,
                    ACTIONSHEET_SELECT_GROUP_BUTTON_TITLE,
                },
                null, SourceFragment.Activity,
                AlertViewStyle.ActionSheet, ContactsType_ValueChanged, false);
            // The repository comes from a shared factory, so its events may already hold this
            // view's handlers; removing them before adding keeps each handler attached once for
            // this instance.
            _contactsPageBindRepository = RunTimeBindRepositoryFactory.Currnet.ContactsPageBindRepository;
            _contactsPageBindRepository.LoadContactsCompleted  -= HandleLoadContactsCompleted;
            _contactsPageBindRepository.LoadGroupsCompleted -= HandleLoadGroupsCompleted;
            _contactsPageBindRepository.LoadContactsCompleted += HandleLoadContactsCompleted;
            _contactsPageBindRepository.LoadGroupsCompleted += HandleLoadGroupsCompleted;
            // InitView has to run before LoadContacts, because the completion handler calls
            // UpdateUI, which uses adapter and sideBar.
            InitView();
            LoadContacts();
            }

        private void LoadContacts()
            {
            var projectId = CXApplication.Current.Session.ProjectId;
            var prjUserID = CXApplication.Current.Session.PrjUserId;
            _contactsPageBindRepository.LoadContactsAsync(projectId, prjUserID);
            }

        /// <summary>
        /// Flattens every company's PrjUsers into one user list, rebuilds the Name and Company
        /// sections and refreshes the list. Only then does it request groups, because group
        /// visibility needs the codes set during this conversion.
        /// </summary>
        private void HandleLoadContactsCompleted(object sender, ParameterEventArgs<IList<PrjCompany>> e)
            {
            var lstData = e.Parameter1;
            List<PrjUser> listUser = new List<PrjUser>();
            lstData.ForEach(x =>
            {
                x.PrjUsers.ForEach(y => { listUser.Add(y); });
            });
            ConvertBusinessDataToUIData(lstData, listUser);
            UpdateUI();
            var projectId = CXApplication.Current.Session.ProjectId;
            var prjUserID = CXApplication.Current.Session.PrjUserId;
            _contactsPageBindRepository.LoadGroupsAsync(projectId, prjUserID);
            }

        /// <summary>
        /// Rebuilds ListGroup only; the list is not refreshed here, so the Group segment shows the
        /// new sections on the next UpdateUI, such as a segment change.
        /// </summary>
        private void HandleLoadGroupsCompleted(object sender, ParameterEventArgs<IList<PrjEntity>> e)
            {
            var lstData = e.Parameter1;
            ConvertGroupDataToUIData(lstData);
            }



        /// <summary>
        /// Builds the Name and Company sections. Example: users "anna", "Alex" and "Ben" give the
        /// letters 'A' and 'B'; section "A" holds anna and Alex because both names are compared
        /// upper-cased. Users with an empty display name add no letter, and companies with an empty
        /// name are left out.
        /// </summary>
        public void ConvertBusinessDataToUIData(IList<PrjCompany> companies, IList<PrjUser> users)
            {
            ListUser.Clear();
            AllUsersCode = users.Select(x => x.PrjUserCode).ToList();
            AllCompanyCode = companies.Select(x => x.PrjCompanyCode).ToList();
            var distinctLetters = users.Where(x => !string.IsNullOrEmpty(x.GlobalUser.DisplayName)).Select(x => x.GlobalUser.DisplayName.ToUpper()[0])
                .Distinct().OrderBy(x => x);
            foreach (var letter in distinctLetters)
                {
                ContactsModel contactModel = new ContactsModel();
                contactModel.IndexName = letter.ToString().ToUpper();
                contactModel.Users = users.Where(x => x.GlobalUser.DisplayName.ToUpper().StartsWith(contactModel.IndexName)).ToList();
                ListUser.Add(contactModel);
                }
            ListCompany.Clear();
            foreach (var company in companies)
                {
                if (!string.IsNullOrEmpty(company.GlobalCompany.CompanyName))
                    {
                    ContactsModel contactModel = new ContactsModel();
                    contactModel.IndexName = company.GlobalCompany.CompanyName;
                    contactModel.Users = company.PrjUsers.ToList();
                    contactModel.Users.Insert(0, new PrjUser() { PrjUserCode = company.PrjCompanyCode + "-*", Description = company.GlobalCompany.CompanyName,Id=company.Id,Status= RowStatusType.Saved });
                    ListCompany.Add(contactModel);
                    // Re-sorting after each add keeps ListCompany ordered by company name once the
                    // loop ends.
                    ListCompany = ListCompany.OrderBy(x => x.IndexName).ToList();
                    }
                }
            }
        /// <summary>
        /// Turns each group that has member codes and passes IsUserGroupVisible into a section,
        /// then orders the sections by description.
        /// </summary>
        public void ConvertGroupDataToUIData(IList<PrjEntity> groups)
            {
                var prjEntityManager = new PrjEntityManager();
                ListGroup.Clear();
                foreach (var group in groups)
                    {
                    if (!string.IsNullOrEmpty(group.MembersCode) && prjEntityManager.IsUserGroupVisible(AllUsersCode.ToList(), AllCompanyCode.ToList(), group))
                        {
                        ContactsModel contactModel = new ContactsModel();
                        contactModel.IndexName = group.Description;
                        contactModel.Users = group.PrjUsers;
                        // Member codes listed in MembersCode that have no matching PrjUser become
                        // placeholder rows with Id 0. Their code is used as both code and
                        // description, so the adapter shows the raw code.
                        var deletedUserCode = group.MembersCode.Split(',').Where(x => !group.PrjUsers.Any(y => y.PrjUserCode == x)).ToList();
                        foreach(var user in deletedUserCode)
                        contactModel.Users.Insert(0, new PrjUser() { PrjUserCode = user, Description = user, Id = 0, Status = RowStatusType.Saved });
                        // Inserted last at index 0, so the "<groupCode>-*" entry carrying the
                        // group Id always ends up as row 0, above the placeholders and the real
                        // members.
                        contactModel.Users.Insert(0, new PrjUser() { PrjUserCode = group.Code + "-*", Description = "(" + group.Description + ")", Id = group.Id, Status = RowStatusType.Saved });
                        ListGroup.Add(contactModel);
                        }
                    }
            ListGroup = ListGroup.OrderBy(x => x.IndexName).ToList();
            }
        /// <summary>
        /// Maps the action-sheet index to a segment in the order the button titles were passed: 0
        /// is Name, 1 is Company, 2 is Group. An index of -1 returns early, so the segment and the
        /// list stay as they are.
        /// </summary>
        private void ContactsType_ValueChanged(object sender, int e)
            {
            if (e == -1) { return; }

            switch (e)
                {
                case 0:
                    this.SelectedSegment = SelectedSegment.Name;
                    break;
                case 1:
                    this.SelectedSegment = SelectedSegment.Company;
                    break;
                case 2:
                    this.SelectedSegment = SelectedSegment.Group;
                    break;
                case 3:
                    this.SelectedSegment = SelectedSegment.List;
                    break;
                }
            UpdateUI();
            }
        /// <summary>
        /// Wires the list, the floating section header and the side bar. The side bar stays hidden
        /// until UpdateUI has index letters to show.
        /// </summary>
        public void InitView()
            {
            contactListView = ContentView.FindViewById<ListView>(Resource.Id.contactListView);
            groupHeaderView = ContentView.FindViewById<TextView>(Resource.Id.textHeader);
            sideBar = ContentView.FindViewById<SideBar>(Resource.Id.sideBar);
            sideBar.Visibility = ViewStates.Gone;
            adapter = new ContactAdapter(this);
            contactListView.ItemClick += HandleContactsItemSelected;
            contactListView.Scroll += HandleListViewScroll;
            contactListView.Adapter = adapter;
            sideBar.HandleTouchLetterChanged += HandleTouchLetterChange;
            }

        /// <summary>
        /// Produces one side-bar label per section. Name sections already use a single letter and
        /// are used whole. Other sections are cut to their first character, so company "Acme Ltd"
        /// becomes "A". An empty IndexName would throw in Substring, and GetSideBarIndex catches
        /// that.
        /// </summary>
        public string[] GetIndexNames<T>(IList<T> models, SelectedSegment selectedSegment)
            {
            string[] indexLetters = new string[models.Count];
            for (int i = 0; i < models.Count; i++)
                {

                if (models[i] is ContactsModel contactModel)
                    {
                    indexLetters[i] = (int)selectedSegment == (int)SelectedSegment.Name ? contactModel.IndexName : contactModel.IndexName.Substring(0, 1);
                    }
                else
                    {
                    var distributionModel = models[i] as DistributionModel;
                    indexLetters[i] = distributionModel.IndexName.Substring(0, 1);
                    }
                }
            return indexLetters;

            }
        /// <summary>
        /// Picks the same list GetModelList would show for the current segment and search state.
        /// Any exception gives an empty array, which makes UpdateUI hide the side bar.
        /// </summary>
        private string[] GetSideBarIndex()
            {
            try
                {
                if (IsSearching)
                    {
                    switch (this.SelectedSegment)
                        {
                        case SelectedSegment.Name:

                            return GetIndexNames(ListFilterUser, this.SelectedSegment);
                        case SelectedSegment.Company:

                            return GetIndexNames(ListFilterCompany, this.SelectedSegment);
                        case SelectedSegment.Group:
                            return GetIndexNames(ListFilterGroup, this.SelectedSegment);

                        default:
                            return GetIndexNames(ListFilterDistribution, this.SelectedSegment);

                        }
                    }
                switch (this.SelectedSegment)
                    {
                    case SelectedSegment.Name:
                        return GetIndexNames(ListUser, this.SelectedSegment);
                    case SelectedSegment.Company:
                        return GetIndexNames(ListCompany, this.SelectedSegment);
                    case SelectedSegment.Group:
                        return GetIndexNames(ListGroup, this.SelectedSegment);
                    default:
                        return GetIndexNames(ListFilterDistribution, this.SelectedSegment);
                    }
                }
            catch
                {
                return new string[0];
                }
            }


        /// <summary>
        /// Computes the side-bar letters first, then posts the adapter refresh and the side-bar
        /// changes through the fragment's UI handler. The list and the side bar therefore change
        /// together in one UI step.
        /// </summary>
        public void UpdateUI()
            {
            var indexLetters = GetSideBarIndex();
            this.SourceFragment.UIHandler.Post(() =>
            {
                adapter.UpdateDataSource(this.ForSearchString, this.SelectedSegment, GetModelList());
                if (indexLetters.Length > 0)
                    {
                    sideBar.IndexLetters = indexLetters;
                    sideBar.Visibility = ViewStates.Visible;

                    }
                else
                    {
                    sideBar.Visibility = ViewStates.Gone;
                    }

                sideBar.Invalidate();
            });
            }

        /// <summary>
        /// Jumps to the section picked on the side bar. The +1 skips the section's header row and
        /// lands on its first entry.
        /// </summary>
        private void HandleTouchLetterChange(object sender, string s)
            {
            var letterIndex = sideBar.SelectedIndex;
            var position = adapter.GetPositionForSection(letterIndex);
            contactListView.SetSelection(position + 1);
            }

        /// <summary>
        /// Returns the section list backing the adapter. The adapter and the click handler must
        /// both use this choice, because the tag's Section and Row index into it.
        /// </summary>
        private IEnumerable GetModelList()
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

        /// <summary>
        /// Keeps the pinned header text in step with scrolling. Position 0 is the first section's
        /// own header, so the pinned header is hidden there. Further down, the item just above the
        /// first visible one decides which section name is shown.
        /// </summary>
        private void HandleListViewScroll(object sender, AbsListView.ScrollEventArgs e)
            {
            if (e.FirstVisibleItem >= 1)
                {
                var sectionIndex = adapter.GetSectionForPosition(e.FirstVisibleItem - 1);
                var dataModel = GetModelList();
                if (dataModel != null)
                    {
                    if (dataModel is IList<ContactsModel> source1)
                        {
                        groupHeaderView.Text = source1[sectionIndex].IndexName;
                        }
                    else
                        {
                        var source2 = dataModel as IList<DistributionModel>;
                        groupHeaderView.Text = source2[sectionIndex].IndexName;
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
        /// Fills AddressItem, gives it to whichever document fragment type opened the popup, then
        /// closes the popup. Each fragment receives the same AddressItem instance.
        /// </summary>
        private void SetFormItem(PrjUser User, bool isGroup)
            {
            SetAddressItem(User, isGroup);
            if (SourceFragment is DocFormTabFragment)
                {
                var formTabFg = SourceFragment as DocFormTabFragment;
                formTabFg.MyUserFieldContact = AddressItem;
                }
            else if (SourceFragment is DocControlListFragment)
                {
                var controlListFg = SourceFragment as DocControlListFragment;
                controlListFg.MyUserFieldContact = AddressItem;
                }
            else if (SourceFragment is DocGridTabFragment)
                {
                var gridTabFg = SourceFragment as DocGridTabFragment;
                gridTabFg.MyUserFieldContact = AddressItem;
                }

            Dismiss();
            }

        /// <summary>
        /// Entries without a GlobalUser, such as "Select all" rows and group placeholders, fall
        /// back to Description for the visible text.
        /// </summary>
        private void SetAddressItem(PrjUser User, bool isGroup)
            {
            AddressItem.PrjUserCode = User.PrjUserCode;
            AddressItem.Description = User.GlobalUser != null ? User.GlobalUser.DisplayName : User.Description;
            AddressItem.DocumentId = DocumentId;
            AddressItem.IsGroup = isGroup;

            }

        /// <summary>
        /// The search popup is closed only while a search is active, before the selection is
        /// applied.
        /// </summary>
        private void SetSourceViewControllerProperty(PrjUser data, bool isGroup =false)
            {
            if (PopupWindow != null && IsSearching)
                {
                PopupWindow.Dismiss();
                }
            SetFormItem(data,isGroup);
            }

        /// <summary>
        /// Header rows carry a null tag and are ignored. Every other row's IndexTag is resolved
        /// against the list matching the current segment and search state. Any row picked from the
        /// Group segment, member or "Select all", is passed with isGroup set to true. The List
        /// segment does not pick an entry here.
        /// </summary>
        private void HandleContactsItemSelected(object sender, AdapterView.ItemClickEventArgs e)
            {
            PrjUser prjUser = null;
            if (!IsSearching)
                {
                var itemView = e.View as ContactListItem;
                var tag = itemView.Tag as IndexTag;
                if (tag == null)
                    return;
                if ((int)this.SelectedSegment == (int)SelectedSegment.Name)
                    {
                    prjUser = ListUser[tag.Section].Users[tag.Row];
                    SetSourceViewControllerProperty(prjUser);
                    }
                else if (this.SelectedSegment == SelectedSegment.Company)
                    {
                    prjUser = ListCompany[tag.Section].Users[tag.Row];
                    SetSourceViewControllerProperty(prjUser);
                    }
                else if (this.SelectedSegment == SelectedSegment.Group)
                    {
                    prjUser = ListGroup[tag.Section].Users[tag.Row];
                    SetSourceViewControllerProperty(prjUser,true);
                    }
                }
            else
                {
                var itemView = e.View as ContactListItem;
                var tag = itemView.Tag as IndexTag;
                if (tag == null)
                    return;
                if ((int)this.SelectedSegment == (int)SelectedSegment.Name)
                    {
                    prjUser = ListFilterUser[tag.Section].Users[tag.Row];
                    SetSourceViewControllerProperty(prjUser);
                    }
                else if (this.SelectedSegment == SelectedSegment.Company)
                    {
                    prjUser = ListFilterCompany[tag.Section].Users[tag.Row];
                    SetSourceViewControllerProperty(prjUser);
                    }
                else if (this.SelectedSegment == SelectedSegment.Group)
                    {
                    prjUser = ListFilterGroup[tag.Section].Users[tag.Row];
                    SetSourceViewControllerProperty(prjUser,true);
                    }
                }
            }



        /// <summary>
        /// The title is the user field's description, upper-cased.
        /// </summary>
        public override string GetValueForTitle()
            {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
            }

        public override void SaveUserField()
            {
            }
        }

    /// <summary>
    /// Flattens a list of sections into positions for the ListView, with each section taking one
    /// header position followed by its rows. The section list, segment and search string are
    /// replaced together in UpdateDataSource, and GetView, Count and the section lookups all read
    /// that same state.
    /// </summary>
    class ContactAdapter : IndexAdapter
        {
        string searchString;
        bool isSearching;
        int count;
         SelectedSegment selectedSegment;
        /// <summary>
        /// Holds either an IList&lt;ContactsModel&gt; or an IList&lt;DistributionModel&gt;; each
        /// reader checks for the ContactsModel form and treats anything else as distributions.
        /// </summary>
        IEnumerable modles;
        UserfieldContactView _contactView;
        public ContactAdapter(UserfieldContactView contactView)
            {
            _contactView = contactView;
            }
        /// <summary>
        /// Recomputes the row total as rows plus one header per section. Example: sections with 2
        /// and 3 entries give 3 + 4 = 7 positions. A null or empty search string counts as not
        /// searching.
        /// </summary>
        public void UpdateDataSource(string searchString, SelectedSegment selectedSegment, IEnumerable models)
            {
            this.searchString = searchString;
            this.selectedSegment = selectedSegment;
            this.modles = models;
            this.isSearching = !string.IsNullOrEmpty(searchString);
            var number = this.GetSections().Length;
            count = 0;
            for (int i = 0; i < number; i++)
                {
                count += (GetRowsInSection(i) + 1);
                }
            NotifyDataSetChanged();
            }

        /// <summary>
        /// Rows are identified through the IndexTag set in GetView rather than through GetItem,
        /// which always returns null.
        /// </summary>
        public override Object GetItem(int position)
            {
            return null;
            }

        public override long GetItemId(int position)
            {
            return position;
            }

        /// <summary>
        /// Recycled views may last have shown a header or a row, so every field that differs
        /// between the two, including visibility, text, handlers and tag, is set again on each
        /// call.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
            {
            ContactListItem itemView;
            if (convertView != null)
                itemView = (ContactListItem)convertView;
            else
                {
                itemView = new ContactListItem(parent.Context);

                }
            itemView.AddBtn.Visibility = ViewStates.Gone;
            itemView.ViewBtn.Visibility = ViewStates.Gone;

            var section = GetSectionForPosition(position);
            var sectionPosition = GetPositionForSection(section);
            // A position is a header exactly when it equals its section's start position. Example:
            // with sections of 2 and 3 rows the headers sit at 0 and 3, and position 5 is row 5 -
            // 3 - 1 = 1 of the second section.
            var type = (sectionPosition == position) ? ViewType.Head : ViewType.Normal;
            if (type == ViewType.Head)
                {
                ((View)itemView.ItemValue.Parent).Visibility = ViewStates.Gone;
                itemView.HeadItem.Visibility = ViewStates.Visible;
                itemView.IsShowUnderLine = false;
                itemView.HeadItem.Text = this.TitleForHeader(section);
                itemView.AddDistributionHandler = null;
                itemView.ViewDistributionHandler = null;
                // A null tag is how HandleContactsItemSelected recognises a header tap and ignores
                // it.
                itemView.Tag = null;
                }
            else
                {
                ((View)itemView.ItemValue.Parent).Visibility = ViewStates.Visible;
                itemView.HeadItem.Visibility = ViewStates.Gone;
                var actualRow = position - sectionPosition - 1;

                if (isSearching)
                    {
                    if (selectedSegment != SelectedSegment.List)
                        {                    
                        var userProfile = (((IList<ContactsModel>)modles))[section].Users[actualRow];
                        if (this.selectedSegment == (SelectedSegment)SelectedSegment.Name)
                            {
                            // In search mode on the Name segment, the matched keyword is
                            // highlighted in the display name, so the text is set as a spannable
                            // buffer.
                            itemView.ItemValue.SetText(Utility.HightLightTheKeyword(userProfile.GlobalUser.DisplayName, this.searchString), TextView.BufferType.Spannable);
                            }
                        else if (this.selectedSegment == SelectedSegment.Company)
                            {
                            itemView.ItemValue.Text = userProfile.GlobalUser == null ?"Select all": userProfile.GlobalUser.DisplayName;
                            }

                        else if (this.selectedSegment == SelectedSegment.Group)
                            {
                                // While searching, row 0 reads "Select all" only if it has no
                                // GlobalUser and a non-zero Id, which is the group entry.
                                // Placeholder members have Id 0 and show their code.
                                itemView.ItemValue.Text = actualRow == 0 && userProfile.GlobalUser == null && userProfile.Id != 0? "Select all" : userProfile.GlobalUser == null ? userProfile.PrjUserCode : userProfile.GlobalUser.DisplayName;
                            
                            }
                        }
                    else
                        {
                        var distribution = ((IList<DistributionModel>)(modles))[section].Distributions[actualRow];
                        itemView.ItemValue.Text = distribution.Name;
                        }
                    }
                else
                    {
                    if (selectedSegment != SelectedSegment.List)
                        {
                        var userProfile = (((IList<ContactsModel>)modles))[section].Users[actualRow];
                        if (this.selectedSegment == (SelectedSegment)SelectedSegment.Name)
                            {
                            itemView.ItemValue.Text = userProfile.GlobalUser.DisplayName;
                            }
                        else if (this.selectedSegment == SelectedSegment.Company)
                            {
                            itemView.ItemValue.Text = userProfile.GlobalUser == null ?"Select all" : userProfile.GlobalUser.DisplayName;
                            }

                        else if (this.selectedSegment == SelectedSegment.Group)
                            {
                            // Outside a search, row 0 of a group section is always the
                            // "<groupCode>-*" entry, so it is labelled "Select all" directly.
                            itemView.ItemValue.Text = actualRow == 0 ? "Select all" : (userProfile.GlobalUser == null ? userProfile.PrjUserCode : userProfile.GlobalUser.DisplayName);
                            }
                        }
                    else
                        {
                        var distribution = ((IList<DistributionModel>)modles)[section].Distributions[actualRow];
                        itemView.ItemValue.Text = distribution.Name;
                        }
                    }
                // Section and Row are what the click handler uses to find the same PrjUser in the
                // matching list.
                itemView.Tag = new IndexTag()
                    {
                    Section = section,
                    Row = actualRow
                    };

                }
            return itemView;
            }

        /// <summary>
        /// Count is the total worked out in UpdateDataSource and stays 0 until the first update.
        /// </summary>
        public override int Count
            {
            get
                {
                return count;
                }
            }

        /// <summary>
        /// Header text is the section's IndexName: a letter for Name, the company name, or the
        /// group description.
        /// </summary>
        private string TitleForHeader(int sectionIndex)
            {
            if (modles is IList<ContactsModel> source1)
                {
                return source1[sectionIndex].IndexName;
                }
            else
                {
                var source2 = modles as IList<DistributionModel>;
                return source2[sectionIndex].IndexName;
                }
            }

        /// <summary>
        /// Only the length of this array is read here. It equals the number of sections, or 0
        /// before any data has been set.
        /// </summary>
        public override Object[] GetSections()
            {
            if (modles == null)
                {
                return new Object[0];
                }
            var sectionNumber = 0;

            if (modles is IList<ContactsModel> source1)
                {
                sectionNumber = source1.Count;
                }
            else
                {
                var source2 = modles as IList<DistributionModel>;
                sectionNumber = source2.Count;
                }
            return new Object[sectionNumber];
            }

        /// <summary>
        /// Counts Users for contact sections and Distributions for distribution sections;
        /// UpdateDataSource relies on this to size the list.
        /// </summary>
        public override int GetRowsInSection(int sectionIndex)
            {
            if (modles is IList<ContactsModel> source1)
                {
                return source1[sectionIndex].Users.Count;
                }
            else
                {
                var source2 = modles as IList<DistributionModel>;
                return source2[sectionIndex].Distributions.Count;
                }
            }
        }

}
