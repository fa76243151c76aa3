/*
 * Lets the user edit either the Action (attention) or the Info (CC) addressees of a document,
 * working on a document taken through Utilities.Clone and written back to the source activity's
 * document only when Done is pressed. OnCreate builds ListAddressees from the cloned document.
 * OnResume starts an asynchronous contacts load whose completion fills the searchable contact list
 * and the per-company lists used for permission checks. Edit mode, chosen with the title bar's
 * right button and a Move/Remove segment, collects tapped list positions in SelectedItems, and the
 * bottom button's current text decides which action runs. Contacts chosen from search, another
 * fragment or a distribution arrive through SetAddressingAndUpdateUI, which applies the
 * single-action, group and forced-list rules before changing the address list.
 */
namespace LORDAVIO.Client.Android;

using global::Android.Content;
using global::Android.Graphics.Drawables;
using global::Android.Views;
using global::Android.Views.Animations;
using global::Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using Java.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Console = System.Console;

public class DocDetailEditActionFragment : BaseFragment
{
    /// <summary>
    /// Shared source of contact data; its LoadContactsCompleted event is subscribed in OnCreate and
    /// unsubscribed in OnDestroy.
    /// </summary>
    private ContactsPageBindRepository _contactsPageBindRepository;

    private CxAddressee _myaddressitem;

    private Distribution _mydistribution;

    /// <summary>
    /// Root view inflated in OnCreateView; InitView finds the list and the bottom button inside it.
    /// </summary>
    private View contentView;

    /// <summary>
    /// Bottom action button whose text ("Done", "Move to Info", "Move to Action", "Remove") is also
    /// what HandleDoneTextClick switches on, so the text strings and that switch must stay in step.
    /// </summary>
    private TextView doneText;

    /// <summary>
    /// Flat list of every loaded contact, one addressee per project user, rebuilt on each contacts
    /// load and filtered by the search popup.
    /// </summary>
    private IList<CxAddressee> _listBackgroundAddress = new List<CxAddressee>();

    /// <summary>
    /// Contacts grouped by company name, used by IsAddressAllowedToAdd to decide whether a code
    /// belongs to a loaded contact.
    /// </summary>
    private IList<ContactsModel> _listCompany = new List<ContactsModel>();

    /// <summary>
    /// Result of the last search filter; the search branch of HandleItemSelect indexes it directly
    /// by the clicked position.
    /// </summary>
    private IList<CxAddressee> _listFilterAddress = new List<CxAddressee>();

    public ListView actionInfoListView;

    /// <summary>
    /// Holds raw ListView positions, which include the two header rows, so position 2 is
    /// ListAddressees[0]; the move and remove methods subtract 2 before indexing.
    /// </summary>
    public IList<int> SelectedItems = new List<int>();

    private SegmentHeaderView segmentHeader;

    private CXSearchBar searchBar;

    /// <summary>
    /// True while the title bar shows "Cancel"; HandleItemSelect only toggles selections in this
    /// state.
    /// </summary>
    public bool isEditing;

    private ActionInfoListAdapter adapter;

    private PopupWindow popupWindow;

    /// <summary>
    /// Slides the title bar's parent up by 40 dp when search starts; its AnimationEnd opens the
    /// search popup.
    /// </summary>
    private TranslateAnimation upAnimation;

    /// <summary>
    /// Slides the title bar back down by 40 dp when the search popup is dismissed.
    /// </summary>
    private TranslateAnimation downAnimation;

    private View commonTitleBar;

    public override string TagTitle => string.Empty;

    public AlertView AlertView { get; set; }

    /// <summary>
    /// Move (segment 0) or Remove (segment 1); it decides whether tapping a row first has to pass
    /// UserForActionCanBeAdded.
    /// </summary>
    public AddressEditType AddressEditType { get; set; }

    /// <summary>
    /// Edited copy of the source activity's document; its Addresses are replaced with new lists
    /// rather than changed in place.
    /// </summary>
    public CxDocument Document { get; set; }

    public PrjDocSetting DocumentType { get; set; }

    /// <summary>
    /// Rows shown in the main list for the current AddressType; in single-action Attention mode its
    /// first entry is the displayed action, which may not yet be in Document.Addresses until
    /// SaveDisplayAddressToBussinessAddress runs.
    /// </summary>
    public List<CxAddressee> ListAddressees { get; set; }

    public IList<CxAddressee> ListBackgroundAddress
    {
        get { return _listBackgroundAddress; }
        set { _listBackgroundAddress = value; }
    }

    public IList<ContactsModel> ListCompany
    {
        get { return _listCompany; }
        set { _listCompany = value; }
    }

    public IList<CxAddressee> ListFilterAddress
    {
        get { return _listFilterAddress; }
        set { _listFilterAddress = value; }
    }

    /// <summary>
    /// Chooses which half of the addressing is edited; OnCreate, SetButtonDoneTitle and the add
    /// paths only handle Attention and Cc.
    /// </summary>
    public AddresseeType AddressType { get; set; }

    public string StringTitle { get; set; }

    public DocDetailTabFragment SourceFragment { get; set; }

    /// <summary>
    /// Assigning raises PropertyChanged, and HandlePropertyChanged then adds the addressee straight
    /// away through SetAddressingAndUpdateUI.
    /// </summary>
    public CxAddressee MyAddressItem
    {
        get { return _myaddressitem; }
        set
        {
            _myaddressitem = value;
            OnPropertyChanged("MyAddressItem");
        }
    }

    /// <summary>
    /// Assigning a distribution likewise triggers SetAddressingAndUpdateUI, which applies its
    /// attention and CC code lists to the document.
    /// </summary>
    public Distribution MyDistribution
    {
        get { return _mydistribution; }
        set
        {
            _mydistribution = value;
            OnPropertyChanged("MyDistribution");
        }
    }

    /// <summary>
    /// Current search text; a non-empty value makes HandleItemSelect treat clicks as picks from
    /// ListFilterAddress.
    /// </summary>
    public string ForSearchString { get; set; }

    public bool IsSearching => !string.IsNullOrEmpty(ForSearchString);

    public bool HightLightKeyWord { get; set; }

    public DocDetailEditActionFragment()
    {
    }

    /// <summary>
    /// SourceFragment and AddressType must be assigned before this runs: the document is read from
    /// SourceFragment, and ListAddressees stays null unless AddressType is Attention or Cc.
    /// </summary>
    public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        // Full-screen light theme without a title bar, so the fragment supplies its own title bar
        // in OnCreateView.
        SetStyle(StyleNormal, global::Android.Resource.Style.ThemeLightNoTitleBar);
        Cancelable = true;
        // Subscribed here and removed in OnDestroy, so MyAddressItem and MyDistribution
        // assignments act only during the fragment's life.
        PropertyChanged += HandlePropertyChanged;
        if (SourceFragment._Activity.Document != null)
            Document = Utilities.Clone(SourceFragment._Activity.Document);
        if (SourceFragment._Activity.ProjectDocSetting != null)
            DocumentType = SourceFragment._Activity.ProjectDocSetting;
        _contactsPageBindRepository = RunTimeBindRepositoryFactory.Currnet.ContactsPageBindRepository;
        _contactsPageBindRepository.LoadContactsCompleted += HandleLoadContactsCompleted;

        if (AddressType == AddresseeType.Attention)
        {
            // Taken with ToList, so later adds and removes on ListAddressees leave the list
            // returned by the document untouched.
            ListAddressees = Document.GetAttnList().ToList();
        }
        else if (AddressType == AddresseeType.Cc)
            ListAddressees = Document.GetCCList().ToList();
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, global::Android.OS.Bundle savedInstanceState)
    {
        // Dialog is only available once the fragment runs as a dialog, which SetStyle in OnCreate
        // prepares.
        Dialog.Window.SetWindowAnimations(Resource.Style.DialogWindowAnim);
        contentView = inflater.Inflate(Resource.Layout.DocDetailEditAction, container, false);

        commonTitleBar = contentView.FindViewById(Resource.Id.ActionInfoCommonTitle);
        // The title bar must be set up before InitView, since both read and change RightText,
        // BackText and the header views used later.
        InitCommonTitle(commonTitleBar);
        InitView();
        return contentView;
    }


    public override void OnResume()
    {
        base.OnResume();
        // Contacts are requested again on every resume; HandleLoadContactsCompleted replaces the
        // lists each time instead of adding to them.
        LoadContacts();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        PropertyChanged -= HandlePropertyChanged;
        // Unsubscribing stops the repository from calling into this fragment after it is
        // destroyed.
        _contactsPageBindRepository.LoadContactsCompleted -= HandleLoadContactsCompleted;
    }

    protected override void HandleBackPress(object sender, EventArgs e)
    {
        Dismiss();
    }

    /// <summary>
    /// Routes the two bindable properties to the overloads of SetAddressingAndUpdateUI for a single
    /// addressee or a distribution.
    /// </summary>
    private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "MyAddressItem")
            SetAddressingAndUpdateUI(MyAddressItem);
        if (e.PropertyName == "MyDistribution")
            SetAddressingAndUpdateUI(MyDistribution);
    }

    protected override void InitCommonTitle(View view)
    {
        base.InitCommonTitle(view);
        CommonTitle.Text = StringTitle;
        RightText.Text = "Edit";
        RightText.Visibility = ViewStates.Visible;
        RightText.Click += HandleRightTextClick;
    }

    /// <summary>
    /// Toggles between browse mode (search bar shown, back button visible) and edit mode (segment
    /// header shown, back hidden); leaving edit mode also resets to Move and clears the selection.
    /// </summary>
    private void HandleRightTextClick(object sender, EventArgs e)
    {
        if (RightText.Text == "Edit")
        {
            BackText.Visibility = ViewStates.Gone;
            BackArrow.Visibility = ViewStates.Gone;
            RightText.Text = "Cancel";
            doneText.Text = "Move to Info";
            segmentHeader.Visibility = ViewStates.Visible;
            searchBar.Visibility = ViewStates.Gone;
            BackText.Text = "Details";
            isEditing = true;
        }
        else if (RightText.Text == "Cancel")
        {
            BackText.Visibility = ViewStates.Visible;
            BackArrow.Visibility = ViewStates.Visible;
            RightText.Text = "Edit";
            doneText.Text = "Done";
            segmentHeader.Visibility = ViewStates.Gone;
            searchBar.Visibility = ViewStates.Visible;
            isEditing = false;
            AddressEditType = AddressEditType.Move;
            SelectedItems.Clear();
            segmentHeader.SelectSegment = 0;
        }
        // Recomputes the bottom button text from AddressType and the segment, replacing the fixed
        // "Move to Info" set above.
        SetButtonDoneTitle();
        UpdateUI();
    }

    /// <summary>
    /// Adds the search bar and segment header as the list's two header rows, which is why list
    /// positions are offset by 2 everywhere else.
    /// </summary>
    private void InitView()
    {
        doneText = contentView.FindViewById<TextView>(Resource.Id.abportActionContacts);
        actionInfoListView = contentView.FindViewById<ListView>(Resource.Id.abportDocContacts);
        searchBar = new CXSearchBar(Activity);
        if (StringTitle == "Action")
            searchBar.SearchHinText = "Type in user Action";
        else
            searchBar.SearchHinText = "Type in user Info";
        searchBar.EnableAddImgOrCancelText(false);
        searchBar.Visibility = ViewStates.Visible;
        segmentHeader = new SegmentHeaderView(Activity);
        segmentHeader.Visibility = ViewStates.Gone;
        segmentHeader.SegmentValueChange += segmentEdit_ValueChanged;
        // Search bar header is selectable so a tap reaches HandleItemSelect as position 0; the
        // segment header below is added as not selectable.
        actionInfoListView.AddHeaderView(searchBar, null, true);
        actionInfoListView.AddHeaderView(segmentHeader, null, false);
        adapter = new ActionInfoListAdapter(this);
        actionInfoListView.Adapter = adapter;
        actionInfoListView.ItemClick += HandleItemSelect;
        doneText.Click += HandleDoneTextClick;
        searchBar.OnAddEdithandler += btnAddContact_TouchUpInside;
        // Both animations use FillAfter so the title bar stays in its moved position until the
        // opposite animation runs.
        upAnimation = new TranslateAnimation(0f, 0f, 0f, -Utility.dip2px(Activity, 40f));
        upAnimation.Duration = 200L;
        upAnimation.FillAfter = true;

        downAnimation = new TranslateAnimation(0f, 0f, -Utility.dip2px(Activity, 40f), 0f);
        downAnimation.Duration = 200L;
        downAnimation.FillAfter = true;
        // Only the upward animation has an end handler, so the search popup opens after the title
        // bar has finished sliding away.
        upAnimation.AnimationEnd += HandleAnimationEnd;
    }

    /// <summary>
    /// Builds a new full-screen search popup each time search opens, reusing the main list's
    /// adapter for the result list, and wires its cancel, search and dismiss behaviour.
    /// </summary>
    private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
    {
        View view = LayoutInflater.From(Activity).Inflate(Resource.Layout.SearchPopupWindow, null);
        ListView searchResultListView = (ListView)view.FindViewById(Resource.Id.ContactsSearch);
        View searchBadge = view.FindViewById(Resource.Id.popupWindowBackgroundExpandedSearchResultsView);
        TextView searchNoResultText = (TextView)view.FindViewById(Resource.Id.ContactsSearchNoResult);
        CXSearchBar searchBar = (CXSearchBar)view.FindViewById(Resource.Id.ContactsSearchCXSearchBar);
        searchBar.EnableSearch(true);
        searchResultListView.ItemClick += HandleItemSelect;
        searchResultListView.Adapter = adapter;
        // The two -1 arguments are MATCH_PARENT width and height, and focusable lets the popup's
        // search bar take keyboard input.
        popupWindow = new PopupWindow(view, -1, -1, focusable: true);

        // Tapping the background area closes the popup; the dismiss handler then does the cleanup.
        searchBadge.Click += delegate
        {
            popupWindow.Dismiss();
        };
        searchBar.OnCancleHandler += delegate
        {
            popupWindow.Dismiss();
            ForSearchString = string.Empty;
            adapter.NotifyDataSetChanged();
        };
        // Filters case-insensitively on Description; for example typing "Ann" keeps addressees
        // whose lowercased name contains "ann". An empty string shows the background view, no
        // match shows the no-result text, otherwise the result list.
        searchBar.OnSearchHandler += delegate (object s, string ev)
        {
            ForSearchString = ev;
            if (string.IsNullOrEmpty(ev))
            {
                searchBadge.Visibility = ViewStates.Visible;
                searchNoResultText.Visibility = ViewStates.Gone;
                searchResultListView.Visibility = ViewStates.Gone;
            }
            else
            {
                string forSearchString = ev.ToLower();
                // Filter starts from a Utilities.Clone of the full contact list, so a new search
                // does not narrow the previous result.
                ListFilterAddress = Utilities.Clone(ListBackgroundAddress);
                ListFilterAddress = ListFilterAddress.Where((CxAddressee x) => x.Description.ToLower().Contains(forSearchString)).ToList();
                if (ListFilterAddress == null || ListFilterAddress.Count == 0)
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
                }
            }
            adapter.NotifyDataSetChanged();
        };
        // Slides the title bar back down, detaches the shared adapter from the popup list, and
        // clears popupWindow so a later search builds a fresh one.
        popupWindow.DismissEvent += delegate
        {
            ((View)commonTitleBar.Parent).StartAnimation(downAnimation);
            searchResultListView.Adapter = null;
            searchResultListView = null;
            popupWindow = null;
            HightLightKeyWord = false;
            adapter.NotifyDataSetChanged();
        };
        popupWindow.Touchable = true;
        popupWindow.SetBackgroundDrawable(null);
        // Shown as a drop-down of the title bar pulled up by the same 40 dp the title bar moved,
        // so the popup covers the spot it left.
        popupWindow.ShowAsDropDown(commonTitleBar, 0, -Utility.dip2px(Activity, 40f));
        searchBar.ShowInputMethond();
    }

    /// <summary>
    /// Opens the contact picker for this document, passing this fragment as SourceViewController
    /// together with the address type and document setting.
    /// </summary>
    private void btnAddContact_TouchUpInside(object sender, EventArgs e)
    {
        ContactViewFragment contactsPage = new ContactViewFragment();
        contactsPage.DocumentId = Document.Id;
        contactsPage.AddressType = AddressType;
        contactsPage.SourceViewType = SourceFragmentType.ActionInfoView;
        contactsPage.SourceViewController = this;
        contactsPage.DocumentType = DocumentType;
        contactsPage.Show(FragmentManager, "ContactView");
    }

    /// <summary>
    /// Dispatches a row tap by mode: while searching it takes a result from the popup list; in edit
    /// mode it toggles the row's check mark and selection; otherwise a tap on the search bar header
    /// starts search.
    /// </summary>
    private void HandleItemSelect(object sender, AdapterView.ItemClickEventArgs e)
    {
        if (!IsSearching)
        {
            if (isEditing)
            {
                if (AddressEditType == AddressEditType.Move)
                {
                    // Position minus 2 skips the two header rows; for example a tap on position 3
                    // refers to ListAddressees[1].
                    CxAddressee addr = ListAddressees[e.Position - 2];
                    // In Move mode only rows that could be actions may be selected;
                    // UserForActionCanBeAdded shows its own alert when it refuses.
                    if (UserForActionCanBeAdded(addr))
                    {
                        if (SelectedItems.Contains(e.Position))
                        {
                            ((ActionInfoListItem)e.View).checkImage.SetImageResource(Resource.Drawable.Uncheck);
                            SelectedItems.Remove(e.Position);
                        }
                        else
                        {
                            SelectedItems.Add(e.Position);
                            ((ActionInfoListItem)e.View).checkImage.SetImageResource(Resource.Drawable.checked_);
                        }
                    }
                }
                else if (SelectedItems.Contains(e.Position))
                {
                    ((ActionInfoListItem)e.View).checkImage.SetImageResource(Resource.Drawable.Uncheck);
                    SelectedItems.Remove(e.Position);
                }
                else
                {
                    SelectedItems.Add(e.Position);
                    ((ActionInfoListItem)e.View).checkImage.SetImageResource(Resource.Drawable.checked_);
                }
                // Done button is enabled exactly while at least one row is selected.
                if (SelectedItems.Count > 0)
                {
                    SetDoneButtonEnable(enable: true);
                    return;
                }
                SetDoneButtonEnable(enable: false);
            }
            else if (e.Position == 0)
            {
                ((View)commonTitleBar.Parent).StartAnimation(upAnimation);
                // Set after the up animation starts for a tap on position 0, the search bar
                // header; the popup's dismiss handler clears it.
                HightLightKeyWord = true;
            }
        }
        else
        {
            // Popup list has no header rows, so the position indexes ListFilterAddress directly;
            // the filter is then cut to the chosen addressee.
            CxAddressee addressPerson = ListFilterAddress[e.Position];
            ListFilterAddress.Clear();
            ListFilterAddress.Add(addressPerson);
            HightLightKeyWord = false;
            SetAddressingAndUpdateUI(addressPerson);
            // Search text is cleared before dismissing so IsSearching is false again once the
            // popup closes.
            ForSearchString = string.Empty;
            popupWindow.Dismiss();
        }
    }

    /// <summary>
    /// Runs the action named by the button's current text, then always returns the screen to browse
    /// mode, clears the selection and refreshes the list.
    /// </summary>
    private void HandleDoneTextClick(object sender, EventArgs e)
    {
        TextView txt = sender as TextView;
        switch (txt.Text)
        {
            case "Done":
                // Dismiss follows the save, so the source activity's document already holds the
                // new addresses when the dialog closes.
                SaveAddressToDocument();
                Dismiss();
                break;
            case "Move to Action":
                // The document setting decides whether several actions may coexist or the selected
                // info contact replaces the single current action.
                if (DocumentType.IsMultiActionAllowed)
                    InfoMoveToActionForMultiAction();
                else
                    InfoMoveToActionForSingleAction();
                break;
            case "Move to Info":
                ActionMoveToInfo();
                break;
            case "Remove":
                RemoveAddress();
                break;
        }
        RightText.Text = "Edit";
        isEditing = false;
        BackText.Text = "Back";
        BackText.Visibility = ViewStates.Visible;
        BackArrow.Visibility = ViewStates.Visible;
        segmentHeader.SelectSegment = 0;
        segmentHeader.Visibility = ViewStates.Gone;
        searchBar.Visibility = ViewStates.Visible;
        SetButtonDoneTitle();
        SelectedItems.Clear();
        adapter.NotifyDataSetChanged();
    }

    /// <summary>
    /// Promotes every selected info contact to action. It works from a snapshot taken with
    /// Utilities.Clone so the positions stay valid while entries are removed from ListAddressees.
    /// </summary>
    private void InfoMoveToActionForMultiAction()
    {
        if (SelectedItems.Count == 0)
            return;
        List<CxAddressee> listAddresseesTemp = Utilities.Clone(ListAddressees);
        foreach (int pos in SelectedItems)
        {
            // Rows are found by list position in a snapshot and matched to addressees by display name, so
            // two contacts with the same name can't be told apart here.
            CxAddressee itemView = listAddresseesTemp[pos - 2];
            // For each match it removes the row from the list and re-tags the document's CC entry
            // with the same PrjUserCode as Code "A", Sequence -1, the values this file gives new
            // actions.
            if (itemView != null)
            {
                string name = itemView.Description;
                CxAddressee addr = ListAddressees.Where((CxAddressee x) => x.Description == name).FirstOrDefault();
                if (addr != null)
                {
                    ListAddressees.Remove(addr);
                    CxAddressee reAddr = Document.GetCCList().FirstOrDefault((CxAddressee x) => x.PrjUserCode == addr.PrjUserCode);
                    if (reAddr != null)
                    {
                        reAddr.Code = "A";
                        reAddr.Sequence = -1;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Single-action variant: only the first selected position is used; for example SelectedItems
    /// [2, 5] promotes ListAddressees[0] and ignores the rest.
    /// </summary>
    private void InfoMoveToActionForSingleAction()
    {
        if (SelectedItems.Count == 0)
            return;
        CxAddressee addressPerson = ListAddressees[SelectedItems.FirstOrDefault() - 2];
        // A forced action list can block the change; CanChangeAction shows the alert and the
        // selection is dropped without changing anything.
        if (!CanChangeAction(addressPerson))
        {
            SelectedItems.Clear();
            return;
        }
        ListAddressees.Remove(addressPerson);
        // The current first attention entry is demoted to Code "C", Sequence 0 before the selected
        // info entry is promoted, so at most one action is added here.
        CxAddressee addressPerson2 = Document.GetAttnList().FirstOrDefault();
        if (addressPerson2 != null)
        {
            addressPerson2.Code = "C";
            addressPerson2.Sequence = 0;
        }
        CxAddressee addressPerson3 = Document.GetCCList().FirstOrDefault((CxAddressee x) => x.PrjUserCode == addressPerson.PrjUserCode);
        if (addressPerson3 != null)
        {
            addressPerson3.Code = "A";
            addressPerson3.Sequence = -1;
        }
    }

    /// <summary>
    /// Demotes every selected action row to info, using the same snapshot and name matching as
    /// InfoMoveToActionForMultiAction, and re-tags the matching attention entry as Code "C",
    /// Sequence 0.
    /// </summary>
    private void ActionMoveToInfo()
    {
        if (SelectedItems.Count == 0)
            return;
        List<CxAddressee> listAddresseesTemp = Utilities.Clone(ListAddressees);
        foreach (int pos in SelectedItems)
        {
            CxAddressee itemView = listAddresseesTemp[pos - 2];
            if (itemView != null)
            {
                string name = itemView.Description;
                CxAddressee addr = ListAddressees.Where((CxAddressee x) => x.Description == name).FirstOrDefault();
                if (addr != null)
                {
                    ListAddressees.Remove(addr);
                    CxAddressee reAddr = Document.GetAttnList().FirstOrDefault((CxAddressee x) => x.PrjUserCode == addr.PrjUserCode);
                    if (reAddr != null)
                    {
                        reAddr.Code = "C";
                        reAddr.Sequence = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Deletes each selected row by PrjUserCode from both Document.Addresses and ListAddressees,
    /// ignoring entries with an empty Description; the snapshot keeps the positions valid while
    /// ListAddressees shrinks.
    /// </summary>
    private void RemoveAddress()
    {
        if (SelectedItems.Count == 0)
            return;
        List<CxAddressee> listAddresseesTemp = Utilities.Clone(ListAddressees);
        foreach (int i in SelectedItems)
        {
            CxAddressee address = listAddresseesTemp[i - 2];
            CxAddressee realAddresses = Document.Addresses.FirstOrDefault((CxAddressee x) => x.PrjUserCode == address.PrjUserCode && !string.IsNullOrEmpty(x.Description));
            // Addresses is replaced with a new list on each pass instead of being changed in
            // place.
            var list = Document.Addresses.ToList();
            list.Remove(realAddresses);
            Document.Addresses = list;
            ListAddressees.Remove(ListAddressees.FirstOrDefault((CxAddressee x) => x.PrjUserCode == address.PrjUserCode && !string.IsNullOrEmpty(x.Description)));
        }
    }

    /// <summary>
    /// Segment 0 selects Move and 1 selects Remove; switching clears the selection because a
    /// selection made under one mode's rules must not carry into the other.
    /// </summary>
    private void segmentEdit_ValueChanged(object sender, int e)
    {
        switch (e)
        {
            case 0:
                AddressEditType = AddressEditType.Move;
                break;
            case 1:
                AddressEditType = AddressEditType.Remove;
                break;
        }
        SelectedItems.Clear();
        UpdateUI();
        SetButtonDoneTitle();
    }

    /// <summary>
    /// In browse mode the button reads "Done" and is enabled; in edit mode it names the segment's
    /// action and starts disabled until a row is selected.
    /// </summary>
    private void SetButtonDoneTitle()
    {
        if (RightText.Text == "Edit")
        {
            doneText.Text = "Done";
            doneText.SetTextColor(Resources.GetColor(Resource.Color.common_button_Enable));
            SetDoneButtonEnable(enable: true);
        }
        else
        {
            if (segmentHeader.SelectSegment == 0)
            {
                if (AddressType == AddresseeType.Attention)
                    doneText.Text = "Move to Info";
                else if (AddressType == AddresseeType.Cc)
                    doneText.Text = "Move to Action";
            }
            else
            {
                doneText.Text = "Remove";
            }
            SetDoneButtonEnable(enable: false);
        }
    }

    /// <summary>
    /// Enabled colour depends on the segment (normal for Move, highlight for Remove); both use the
    /// half colour when disabled, and Enabled follows the flag either way.
    /// </summary>
    public void SetDoneButtonEnable(bool enable)
    {
        if (segmentHeader.SelectSegment == 0)
        {
            if (enable)
            {
                doneText.SetTextColor(Resources.GetColor(Resource.Color.common_button_Enable));
            }
            else
            {
                doneText.SetTextColor(Resources.GetColor(Resource.Color.common_button_Enable_Half));
            }
        }
        else if (segmentHeader.SelectSegment == 1)
        {
            if (enable)
            {
                doneText.SetTextColor(Resources.GetColor(Resource.Color.navigation_bar_hightlight));
            }
            else
            {
                doneText.SetTextColor(Resources.GetColor(Resource.Color.common_button_Enable_Half));
            }
        }
        doneText.Enabled = enable;
    }

    /// <summary>
    /// Compares the edited document with the source document: equal counts of all, attention and CC
    /// addresses, and every edited PrjUserCode present in the source.
    /// </summary>
    private bool CompareAddressees()
    {
        if (!Document.Addresses.Count().Equals(SourceFragment._Activity.Document.Addresses.Count()))
        {
            return false;
        }
        IList<CxAddressee> listToPerson = Document.GetAttnList();
        IList<CxAddressee> preToPersons = SourceFragment._Activity.Document.GetAttnList();
        if (!listToPerson.Count.Equals(preToPersons.Count))
        {
            return false;
        }
        IList<CxAddressee> listCcPerson = Document.GetCCList();
        IList<CxAddressee> precCPersons = SourceFragment._Activity.Document.GetCCList();
        if (!listCcPerson.Count.Equals(precCPersons.Count))
        {
            return false;
        }
        foreach (CxAddressee address in Document.Addresses)
        {
            if (!SourceFragment._Activity.Document.Addresses.Select((CxAddressee x) => x.PrjUserCode).Contains(address.PrjUserCode))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Shows the loading indicator and starts the load; HandleLoadContactsCompleted handles the
    /// result and UpdateUI stops the indicator.
    /// </summary>
    private void LoadContacts()
    {
        indicatorText.Text = "Loading...";
        StartLoading();
        int projectId = CXApplication.Current.Session.ProjectId;
        int prjUserId = CXApplication.Current.Session.PrjUserId;
        _contactsPageBindRepository.LoadContactsAsync(projectId, prjUserId);
    }

    /// <summary>
    /// Codes wrapped in parentheses, such as "(G1)", are always allowed; any other code must match
    /// a user in a loaded company, including the company entries ending in "-*" added by
    /// ConvertBusinessDataToUIData.
    /// </summary>
    private bool IsAddressAllowedToAdd(string code)
    {
        if (code.StartsWith("(") && code.EndsWith(")"))
        {
            return true;
        }
        // Before contacts have loaded ListCompany is empty, so every code without parentheses is
        // refused.
        foreach (ContactsModel model in ListCompany)
        {
            if (model.Users.Where((PrjUser x) => x.PrjUserCode == code).ToList().Count > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Combines refused codes into one alert; for example attn "U1,U2" and info "U3" give the title
    /// "U1,U2,U3" and a two-line message, one line per list. With both empty nothing is shown.
    /// </summary>
    private void ShowMSG(string attn, string info)
    {
        if (string.IsNullOrEmpty(attn) && string.IsNullOrEmpty(info))
        {
            return;
        }
        string title = attn;
        string msg = string.Empty;
        if (string.IsNullOrEmpty(title))
        {
            title = info;
            msg = info + " is not allowed to be addressed in CC list.";
        }
        else
        {
            msg = attn + " is not allowed to be addressed in Attention list.";
            if (!string.IsNullOrEmpty(info))
            {
                title = title + "," + info;
                msg = msg + "\r\n" + info + " is not allowed to be addressed in CC list.";
            }
        }
        // Alert is posted to UIHandler so it is built on the handler's thread whatever thread
        // called this method.
        UIHandler.Post(delegate
        {
            AlertView alertView = new AlertView($"You cannot add {title}", msg, null, new string[1]
            {
            "OK"
            },
            null, Activity, AlertViewStyle.Alert);
            alertView.Show();
        });
    }

    /// <summary>
    /// Applies a distribution: each attention code becomes or is promoted to an action, then each
    /// CC code becomes or is demoted to info, and codes refused by IsAddressAllowedToAdd are
    /// gathered for one ShowMSG call at the end.
    /// </summary>
    public void SetAddressingAndUpdateUI(Distribution item)
    {
        // In single-action mode a distribution naming more than one attention code is refused as a
        // whole before anything changes.
        if (!DocumentType.IsMultiActionAllowed && item.AttentionList.Split(',').Count() > 1)
        {
            UIHandler.Post(delegate
            {
                AlertView alertView = new AlertView($"You cannot add {item.Description}", "This is from is configured for only a single user in Action.", null, new string[1]
                {
                    "OK"
                },
                null, Activity, AlertViewStyle.Alert);
                alertView.Show();
            });
            return;
        }
        // Active users are fetched once per list so each code can be given a display name; a code
        // with no matching user keeps the code itself as its description.
        List<PrjUser> presontslist = Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, item.AttentionList.Split(',')).Where((PrjUser x) => x.Status == RowStatusType.Active).OrderBy((PrjUser x) => x.GlobalUser.LastName)
            .ThenBy((PrjUser x) => x.GlobalUser.FirstName)
            .ToList();
        string msgAttn = string.Empty;
        string msgCC = string.Empty;
        // Codes that are already actions are skipped, so applying the same distribution twice adds
        // no duplicates.
        foreach (string code in item.AttentionList.Split(',').ToList())
        {
            if (string.IsNullOrEmpty(code))
            {
                continue;
            }
            if (!Document.GetAttnList().Select((CxAddressee x) => x.PrjUserCode).Contains(code))
            {
                CxAddressee newAction = new CxAddressee();
                newAction.Code = "A";
                newAction.Sequence = -1;
                newAction.PrjUserCode = code;
                PrjUser user = presontslist.Where((PrjUser x) => x.PrjUserCode == code).FirstOrDefault();
                if (user != null)
                {
                    newAction.Description = ((user.GlobalUser != null) ? user.GlobalUser.DisplayName : user.Description);
                }
                else
                {
                    newAction.Description = code;
                }
                newAction.DocumentId = Document.Id;
                newAction.IsGroup = false;
                // Group and role codes are skipped silently here (isDisplayMSG false) instead of
                // raising one alert per code.
                if (!UserForActionCanBeAdded(newAction, isDisplayMSG: false))
                {
                    continue;
                }
                if (!DocumentType.IsMultiActionAllowed && !CanChangeAction(newAction))
                {
                    continue;
                }
                if (!IsAddressAllowedToAdd(code))
                {
                    if (string.IsNullOrEmpty(msgAttn))
                    {
                        msgAttn = code;
                    }
                    else
                    {
                        msgAttn = msgAttn + "," + code;
                    }
                    continue;
                }
                // An attention code already on the CC list is promoted in place rather than added
                // again, unless the forced CC list holds it.
                if (Document.GetCCList().Select((CxAddressee x) => x.PrjUserCode).Contains(code))
                {
                    if (UserForInfoCanBeDeleted(code))
                    {
                        // In single-action mode the displayed action and the document's first
                        // attention entry are demoted first, so the promoted contact becomes the
                        // only action.
                        if (!DocumentType.IsMultiActionAllowed)
                        {
                            if (AddressType == AddresseeType.Attention)
                            {
                                CxAddressee display = ListAddressees.FirstOrDefault();
                                if (display != null)
                                {
                                    ListAddressees.Remove(display);
                                }
                            }
                            CxAddressee lastAttn = Document.GetAttnList().FirstOrDefault();
                            if (lastAttn != null)
                            {
                                lastAttn.Code = "C";
                            }
                        }
                        CxAddressee user2 = Document.GetCCList().FirstOrDefault((CxAddressee x) => x.PrjUserCode == code);
                        if (user2 != null)
                        {
                            user2.Code = "A";
                            user2.Sequence = -1;
                            if (AddressType == AddresseeType.Attention)
                            {
                                // ListAddressees shows only the half being edited, so the promoted
                                // entry is added when editing actions and removed when editing
                                // info.
                                ListAddressees.Add(user2);
                            }
                            if (AddressType == AddresseeType.Cc)
                            {
                                ListAddressees.Remove(user2);
                            }
                        }
                    }
                    continue;
                }
                // Same single-action demotion as above, applied before a brand-new action is
                // added.
                if (!DocumentType.IsMultiActionAllowed)
                {
                    if (AddressType == AddresseeType.Attention)
                    {
                        CxAddressee display2 = ListAddressees.FirstOrDefault();
                        if (display2 != null)
                        {
                            ListAddressees.Remove(display2);
                        }
                    }
                    CxAddressee lastAttn2 = Document.GetAttnList().FirstOrDefault();
                    if (lastAttn2 != null)
                    {
                        lastAttn2.Code = "C";
                    }
                }
                if (AddressType == AddresseeType.Attention)
                {
                    ListAddressees.Add(newAction);
                }
                // New entry goes into Document.Addresses in every mode, but into ListAddressees
                // only when the Attention list is on screen.
                List<CxAddressee> addressees = Document.Addresses.ToList();
                addressees.Add(newAction);
                Document.Addresses = addressees;
            }
        }
        presontslist = Ioc.Resolve<IPrjUserService>().GetContactsByUserCodes(CXApplication.Current.Session.ProjectId, item.CCList.Split(',')).Where((PrjUser x) => x.Status == RowStatusType.Active).OrderBy((PrjUser x) => x.GlobalUser.LastName)
            .ThenBy((PrjUser x) => x.GlobalUser.FirstName)
            .ToList();
        foreach (string cc in item.CCList.Split(',').ToList())
        {
            if (string.IsNullOrEmpty(cc))
            {
                continue;
            }
            // A CC code already an action is demoted to info unless the forced attention list
            // holds it; ListAddressees is adjusted to match whichever half is shown.
            if (Document.GetAttnList().Select((CxAddressee x) => x.PrjUserCode).Contains(cc))
            {
                if (UserForActionCanBeDeleted(cc))
                {
                    CxAddressee lastAttn3 = Document.GetAttnList().FirstOrDefault((CxAddressee x) => x.PrjUserCode == cc);
                    if (lastAttn3 != null)
                    {
                        lastAttn3.Code = "C";
                        if (AddressType == AddresseeType.Cc)
                        {
                            ListAddressees.Add(lastAttn3);
                        }
                        if (AddressType == AddresseeType.Attention)
                        {
                            ListAddressees.Remove(lastAttn3);
                        }
                    }
                }
                continue;
            }
            // CC codes already on the CC list are left alone; new ones must pass
            // IsAddressAllowedToAdd and are otherwise collected in msgCC.
            if (!Document.GetCCList().Select((CxAddressee x) => x.PrjUserCode).Contains(cc))
            {
                if (!IsAddressAllowedToAdd(cc))
                {
                    if (string.IsNullOrEmpty(msgCC))
                    {
                        msgCC = cc;
                    }
                    else
                    {
                        msgCC = msgCC + "," + cc;
                    }
                    continue;
                }
                CxAddressee newAction2 = new CxAddressee();
                newAction2.Code = "C";
                newAction2.Sequence = 0;
                newAction2.PrjUserCode = cc;
                PrjUser user3 = presontslist.Where((PrjUser x) => x.PrjUserCode == cc).FirstOrDefault();
                if (user3 != null)
                {
                    newAction2.Description = ((user3.GlobalUser != null) ? user3.GlobalUser.DisplayName : user3.Description);
                }
                else
                {
                    newAction2.Description = cc;
                }
                newAction2.DocumentId = Document.Id;
                newAction2.IsGroup = false;
                if (AddressType == AddresseeType.Cc)
                {
                    ListAddressees.Add(newAction2);
                }
                List<CxAddressee> addressees2 = Document.Addresses.ToList();
                addressees2.Add(newAction2);
                Document.Addresses = addressees2;
            }
        }
        ShowMSG(msgAttn, msgCC);
        UpdateUI();
    }

    /// <summary>
    /// Adds one picked addressee to the half being edited, then refreshes the list.
    /// </summary>
    public void SetAddressingAndUpdateUI(CxAddressee item)
    {
        // A parenthesised code with a "-*" suffix, such as "(G1)-*", is cut to "(G1)"; other codes
        // ending in "-*" are kept as they are.
        if (item.PrjUserCode.EndsWith(")-*"))
        {
            item.PrjUserCode = item.PrjUserCode.Replace("-*", string.Empty);
        }
        if (AddressType == AddresseeType.Attention)
            CheckAndAddIfActionCanBeAdded(item);
        else if (AddressType == AddresseeType.Cc)
            CompleteAddUserToInfo(item);
        UpdateUI();
    }

    /// <summary>
    /// Adds the addressee as info (Code "C") to both the document and the list, unless it is
    /// already an action or already info.
    /// </summary>
    private void CompleteAddUserToInfo(CxAddressee item)
    {
        if (UserForInfoCanBeAdded(item))
        {
            item.Code = "C";
            var list = Document.Addresses.ToList();
            list.Add(item);
            Document.Addresses = list;
            ListAddressees.Add(item);
        }
    }

    /// <summary>
    /// Already being an action triggers SeletedContactAlreadyAdded, which may alert or promote;
    /// already being info is refused silently.
    /// </summary>
    private bool UserForInfoCanBeAdded(CxAddressee item)
    {
        if (Document.GetAttnList().Select((CxAddressee x) => x.PrjUserCode).Contains(item.PrjUserCode))
        {
            SeletedContactAlreadyAdded(item);
            return false;
        }
        if (Document.GetCCList().Select((CxAddressee x) => x.PrjUserCode).Contains(item.PrjUserCode))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Single-action path: the new action replaces the first displayed row but is not added to
    /// Document.Addresses; SaveDisplayAddressToBussinessAddress does that when Done is pressed.
    /// </summary>
    private void CompleteChangeForDisplayAction(CxAddressee newAction, bool isDisplayMSG = true)
    {
        if (UserForActionCanBeAdded(newAction, isDisplayMSG))
        {
            CxAddressee display = ListAddressees.FirstOrDefault();
            if (display != null)
            {
                ListAddressees.Remove(display);
            }
            newAction.Code = "A";
            newAction.Sequence = -1;
            ListAddressees.Add(newAction);
        }
    }

    /// <summary>
    /// Multi-action path: the addressee is tagged as an action and added to both the list and
    /// Document.Addresses straight away.
    /// </summary>
    private void CompleteChangeForAction(CxAddressee item, bool isDisplayMSG = true)
    {
        if (UserForActionCanBeAdded(item, isDisplayMSG))
        {
            item.Code = "A";
            item.Sequence = -1;
            ListAddressees.Add(item);
            var list = Document.Addresses.ToList();
            list.Add(item);
            Document.Addresses = list;
        }
    }

    /// <summary>
    /// Commits the displayed single action when saving in Attention mode: adds it to
    /// Document.Addresses if it is not already there, then demotes the previous first attention
    /// entry if it belongs to a different user.
    /// </summary>
    private void SaveDisplayAddressToBussinessAddress()
    {
        if (AddressType != AddresseeType.Attention || DocumentType.IsMultiActionAllowed)
        {
            return;
        }
        CxAddressee displayAddress = ListAddressees.FirstOrDefault();
        // An empty list gives null, which CanChangeAction accepts, and the else branch below then
        // returns without changes.
        if (!CanChangeAction(displayAddress))
        {
            return;
        }
        if (displayAddress != null)
        {
            var addressees = Document.Addresses.ToList();
            if (addressees.IndexOf(displayAddress) <= -1)
            {
                addressees.Add(displayAddress);
            }
            Document.Addresses = addressees;
        }
        else
        {
            return;
        }
        CxAddressee lastAction = Document.GetAttnList().FirstOrDefault();
        if (lastAction != null && lastAction.PrjUserCode != displayAddress.PrjUserCode && lastAction != null)
        {
            lastAction.Code = "C";
            lastAction.Sequence = 0;
        }
    }

    /// <summary>
    /// True when the group for the code has more than one member, or a single member that is itself
    /// such a group; for example "(G)" with members "U1,U2" is true. Codes with no group entry
    /// count as single users.
    /// </summary>
    private bool IsMultiUserInGroup(string code)
    {
        PrjEntity usergroup = Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(CXApplication.Current.Session.ProjectId, code);
        if (usergroup != null)
        {
            if (!string.IsNullOrEmpty(usergroup.MembersCode))
            {
                IList<string> memberCodes = usergroup.MembersCode.Split(',').ToList();
                if (memberCodes.Count > 1)
                {
                    return true;
                }
                foreach (string code2 in memberCodes)
                {
                    if (IsMultiUserInGroup(code2))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when any member, at any depth of nested groups, ends in "-*", the suffix used for
    /// company entries.
    /// </summary>
    private bool IsCompaniesInGroup(string code)
    {
        PrjEntity usergroup = Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(CXApplication.Current.Session.ProjectId, code);
        if (usergroup != null)
        {
            if (!string.IsNullOrEmpty(usergroup.MembersCode))
            {
                IList<string> memberCodes = usergroup.MembersCode.Split(',').ToList();
                foreach (string code2 in memberCodes)
                {
                    if (code2.EndsWith("-*"))
                    {
                        return true;
                    }
                    if (IsCompaniesInGroup(code2))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true at once for a code with no "-" that is not wrapped in parentheses, for example
    /// "ENG"; other codes are looked up as groups and their members tested by the same rule,
    /// recursively.
    /// </summary>
    private bool IsIncludeRole(string code)
    {
        if (!code.Contains("-") && (!code.EndsWith(")") || !code.StartsWith("(")))
        {
            return true;
        }
        PrjEntity usergroup = Ioc.Resolve<IUserGroupService>().GetUserGroupByCode(CXApplication.Current.Session.ProjectId, code);
        if (usergroup != null)
        {
            if (!string.IsNullOrEmpty(usergroup.MembersCode))
            {
                IList<string> memberCodes = usergroup.MembersCode.Split(',').ToList();
                foreach (string code2 in memberCodes)
                {
                    if (!code2.Contains("-") && (!code2.EndsWith(")") || !code2.StartsWith("(")))
                    {
                        return true;
                    }
                    if (IsIncludeRole(code2))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Decides whether an addressee may become an action: multi-member groups are refused in
    /// single-action mode, and company codes, groups holding companies and codes matched by
    /// IsIncludeRole are refused in every mode.
    /// </summary>
    public bool UserForActionCanBeAdded(CxAddressee item, bool isDisplayMSG = true)
    {
        if (!DocumentType.IsMultiActionAllowed && IsMultiUserInGroup(item.PrjUserCode))
        {
            if (isDisplayMSG)
            {
                UIHandler.Post(delegate
                {
                    AlertView alertView = new AlertView($"You cannot add {item.Description}", "This is from is configured for only a single user in Action.", null, new string[1]
                    {
                        "Ok"
                    },
                    null, Activity, AlertViewStyle.Alert);
                    alertView.Show();
                });
            }
            return false;
        }
        // Only this second alert is stored in the AlertView property; the first is a local
        // instance.
        if (item.PrjUserCode.EndsWith("-*") || IsCompaniesInGroup(item.PrjUserCode) || IsIncludeRole(item.PrjUserCode))
        {
            if (isDisplayMSG)
            {
                UIHandler.Post(delegate
                {
                    AlertView = new AlertView($"You cannot add {item.Description}", "You cannot action a document to a group.", null, new string[1]
                    {
                        "Ok"
                    },
                    null, Activity, AlertViewStyle.Alert);
                    AlertView.Show();
                });
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Adds the addressee as an action only if it is neither an action nor info yet; otherwise
    /// SeletedContactAlreadyAdded decides between an alert and a promotion.
    /// </summary>
    private void CheckAndAddIfActionCanBeAdded(CxAddressee item)
    {
        if (!Document.GetAttnList().Select((CxAddressee x) => x.PrjUserCode).Contains(item.PrjUserCode))
        {
            if (!Document.GetCCList().Select((CxAddressee x) => x.PrjUserCode).Contains(item.PrjUserCode))
            {
                if (!DocumentType.IsMultiActionAllowed)
                {
                    CompleteChangeForDisplayAction(item);
                }
                else
                {
                    CompleteChangeForAction(item);
                }
                return;
            }
        }
        SeletedContactAlreadyAdded(item);
    }

    /// <summary>
    /// An existing action shows an alert, reusing the stored AlertView once one exists. An existing
    /// info entry is promoted through the single- or multi-action path, and its old info entry is
    /// removed from the document once the promoted item appears in ListAddressees.
    /// </summary>
    private void SeletedContactAlreadyAdded(CxAddressee item)
    {
        if (Document.GetAttnList().Select((CxAddressee x) => x.PrjUserCode).Contains(item.PrjUserCode))
        {
            if (AlertView == null)
            {
                AlertView = new AlertView($"{item.Description} already actioned", "Contact has already been actioned", null, new string[1]
                {
                    "OK"
                },
                null, Activity, AlertViewStyle.Alert);
            }
            AlertView.Show();
        }
        if (Document.GetCCList().Select((CxAddressee x) => x.PrjUserCode).Contains(item.PrjUserCode))
        {
            CxAddressee infoEntry = Document.GetCCList().FirstOrDefault((CxAddressee x) => x.PrjUserCode == item.PrjUserCode);
            if (!DocumentType.IsMultiActionAllowed)
            {
                CompleteChangeForDisplayAction(item);
            }
            else
            {
                CompleteChangeForAction(item);
            }
            if (ListAddressees.Contains(item))
            {
                var list = Document.Addresses.ToList();
                list.Remove(infoEntry);
                Document.Addresses = list;
            }
        }
    }

    /// <summary>
    /// Forced attention users cannot be demoted; the match is a plain search of the forced list
    /// string for the code.
    /// </summary>
    public bool UserForActionCanBeDeleted(string seletedUserCode)
    {
        if (!string.IsNullOrEmpty(DocumentType.PrjDocSettingSecurity.ForcedAttentionList) && DocumentType.PrjDocSettingSecurity.ForcedAttentionList.IndexOf(seletedUserCode) > -1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Forced CC users cannot be promoted to action; the check uses the same string search on the
    /// forced CC list.
    /// </summary>
    public bool UserForInfoCanBeDeleted(string seletedUserCode)
    {
        if (!string.IsNullOrEmpty(DocumentType.PrjDocSettingSecurity.ForcedCCList) && DocumentType.PrjDocSettingSecurity.ForcedCCList.IndexOf(seletedUserCode) > -1)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Posted through UIHandler so it can be called from the contacts callback as well as from UI
    /// handlers; it also hides the loading indicator started by LoadContacts.
    /// </summary>
    private void UpdateUI()
    {
        UIHandler.Post(delegate
        {
            StopLoading();
            adapter.NotifyDataSetChanged();
        });
    }

    /// <summary>
    /// Rebuilds the flat search list from every company's users, tagged "A" or "C" for the half
    /// being edited, before ConvertBusinessDataToUIData adds company entries, so those entries
    /// never appear in search.
    /// </summary>
    private void HandleLoadContactsCompleted(object sender, ParameterEventArgs<IList<PrjCompany>> e)
    {
        IList<PrjCompany> companies = e.Parameter1;
        ListBackgroundAddress.Clear();
        foreach (PrjCompany item in companies)
        {
            foreach (PrjUser user in item.PrjUsers)
            {
                CxAddressee addressPerson = new CxAddressee();
                addressPerson.Code = ((AddressType == AddresseeType.Attention) ? "A" : "C");
                addressPerson.DocumentId = Document.Id;
                addressPerson.Description = user.GlobalUser.DisplayName;
                addressPerson.PrjUserCode = user.PrjUserCode;
                ListBackgroundAddress.Add(addressPerson);
            }
        }
        ConvertBusinessDataToUIData(companies);
        UpdateUI();
    }

    /// <summary>
    /// Groups users under each company that has a name, putting a synthetic entry coded
    /// "&lt;company code&gt;-*" first, and keeps the groups sorted by company name.
    /// </summary>
    public void ConvertBusinessDataToUIData(IList<PrjCompany> companies)
    {
        ListCompany.Clear();
        foreach (PrjCompany item in companies)
        {
            if (!string.IsNullOrEmpty(item.GlobalCompany.CompanyName))
            {
                ContactsModel model = new ContactsModel();
                model.IndexName = item.GlobalCompany.CompanyName;
                // Users refers to the company's own PrjUsers list, so the inserted company entry
                // is also added to that list.
                model.Users = item.PrjUsers;
                model.Users.Insert(0, new PrjUser
                {
                    PrjUserCode = item.PrjCompanyCode + "-*",
                    Description = item.GlobalCompany.CompanyName,
                    Id = item.Id,
                    Status = RowStatusType.Active
                });
                ListCompany.Add(model);
                // Re-sorting after every add leaves ListCompany ordered once the loop ends.
                ListCompany = ListCompany.OrderBy((ContactsModel x) => x.IndexName).ToList();
            }
        }
    }

    /// <summary>
    /// The displayed single action is committed first so the empty-attention check sees it; the
    /// addresses are copied back and MySaveAddressess is set even when that alert is shown.
    /// </summary>
    private void SaveAddressToDocument()
    {
        SaveDisplayAddressToBussinessAddress();
        if (AddressType == AddresseeType.Attention && Document.GetAttnList().Count == 0)
        {
            AlertView alertView = new AlertView("Connot Submit Document", "Add a contact for Action in Addressing", null, new string[1]
            {
                "OK"
            },
            null, Activity, AlertViewStyle.Alert);
            alertView.Show();
        }
        SourceFragment._Activity.Document.Addresses = Document.Addresses;
        SourceFragment.MySaveAddressess = true;
    }

    /// <summary>
    /// With a forced attention list set, only addressees whose code occurs in that list may change
    /// the action; a null addressee or an empty forced list always passes.
    /// </summary>
    private bool CanChangeAction(CxAddressee action)
    {
        if (!string.IsNullOrEmpty(DocumentType.PrjDocSettingSecurity.ForcedAttentionList) && action != null && DocumentType.PrjDocSettingSecurity.ForcedAttentionList.IndexOf(action.PrjUserCode) <= -1)
        {
            Activity.RunOnUiThread(delegate
            {
                AlertView alertView = new AlertView("Forced action", "Forced action cannot be changed", null, new string[1]
                {
                    "OK"
                },
                null, Activity, AlertViewStyle.Alert);
                alertView.Show();
            });
            return false;
        }
        return true;
    }
}
