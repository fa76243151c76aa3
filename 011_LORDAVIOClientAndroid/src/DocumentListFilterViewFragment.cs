/*
 * Shows a grouped list of document search filters, lets the user set each one through a per-type
 * editor, and turns the chosen values into criteria on a favourite. Rows come from
 * FilterHelper.Current.Filters, grouped by FilterType into ListGroupFilterValue, and the adapter
 * indexes its sections by that list. Tapping a row stores it in SelectedValue and opens an editor
 * fragment. Editor results arrive as property changes, which HandlePropertyChanged writes into the
 * selected field, adds to BizFavourite through the presenter, regroups and redraws. When no
 * favourite is supplied before OnCreate, the fragment runs in associate mode: other button ids are
 * used, Edit is hidden and Search opens a search list instead of returning criteria to
 * SourceViewFragment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidFragment = AndroidX.Fragment.App.Fragment;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Contract.SearchContract;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.IOS.Common;
using LORDAVIO.Client.Android.Views;
using ZXing;
namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// A dialog fragment: it sets a dialog style, can be shown with Show and closes with Dismiss.
    /// The editor-result properties it reacts to, such as MyFormType, MyStatus and MyUserFieldText,
    /// come from DocUserFieldChangeFragment.
    /// </summary>
    public class DocumentListFilterViewFragment : DocUserFieldChangeFragment, IDocumentListFilterView
    {
        /// <summary>
        /// The tag title is the same "Search" text that the search button constant holds.
        /// </summary>
        public override string TagTitle => SEARCH_BUTTON_TITLE_SEARCH;

        //UI elements
        private ListView documentListFilterViewList;
        private TextView backText;
        private TextView titleText;
        private TextView editText;
        private TextView clearSearch;
        public TextView searchText;
        /// <summary>
        /// BtnEdit_Clicked reads the edit/cancel mode from the button's current text, so any code
        /// that sets editText.Text must use exactly these two constants.
        /// </summary>
        private const string BAR_BUTTON_TITLE_EDIT = "Edit";
        private const string BAR_BUTTON_TITLE_CANCEL = "Cancel";
        private const string SEARCH_BUTTON_TITLE_SEARCH = "Search";
        private const string SEARCH_BUTTON_TITLE_CLEAR_CRITERIA = "Clear Criteria";
        /// <summary>
        /// Created in InitView. UpdateDataSource takes the grouped filters together with IsEdited,
        /// so the adapter can draw tick icons in edit mode.
        /// </summary>
        public DocumentListFilterAdapter mAdapter;
        /// <summary>
        /// While true, tapping a row toggles its tick instead of opening an editor.
        /// BtnEdit_Clicked, BtnClearCriteria_Clicked and ClearAllFilterValues reset it to false.
        /// </summary>
        public bool IsEdited;
        /// <summary>
        /// Set only in OnCreate, when BizFavourite is still null there. It chooses button ids in
        /// InitView, hides the Edit button, and changes what Search does.
        /// </summary>
        bool InAssociate;
        /// <summary>
        /// The presenter constructed in OnCreate is not assigned in that method; this field is
        /// filled only through SetPresenter.
        /// </summary>
        public DocumentListFilterPresenter presenter;
        public bool selecFormType;
        /// <summary>
        /// Passed on to PrjDocSettingFilterViewFragment when the form type editor opens. Both clear
        /// actions reset it to null.
        /// </summary>
        public bool[] selectedItem;
        /// <summary>
        /// Holds the rows ticked in edit mode. Its count decides whether the clear button is
        /// enabled after each tap.
        /// </summary>
        private IList<object> EditItemList = new List<object>();
        public bool IsSelectedAction { get; set; }
        /// <summary>
        /// Groups keep the order in which each FilterType first appears in the shared filter list,
        /// because GroupBy preserves that order. HandleItemSelect assumes this list matches what
        /// the adapter was last given.
        /// </summary>
        public List<IGrouping<FilterType, FilterValue>> ListGroupFilterValue { get; set; }
        /// <summary>
        /// Holds the row tapped most recently. Editor results in HandlePropertyChanged are written
        /// into its DocumentField, so it must be set before any editor reports back.
        /// </summary>
        public FilterValue SelectedValue { get; set; }
        /// <summary>
        /// Collects rows tapped in edit mode, with at most one entry per user field id. Only
        /// BtnClearCriteria_Clicked empties it.
        /// </summary>
        public List<FilterValue> SelectedValues { get; set; }

        #region Properties

        private List<string> _myuserfieldLocation;
        /// <summary>
        /// Assigning through this setter raises the location property change.
        /// GoToDocumentLocationFilterView writes the backing field directly, so it can preload the
        /// list without triggering HandlePropertyChanged.
        /// </summary>
        public List<string> MyUserFieldLocation
        {
            get => _myuserfieldLocation;
            set
            {
                _myuserfieldLocation = value;
                OnPropertyChanged(PROPERTY_CHANGED_MYUSERFIELD_LOCATION);
            }
        }

        #endregion
        /// <summary>
        /// Collects the search criteria. If it is still null when OnCreate runs, an empty favourite
        /// with an empty criteria list is created and the fragment switches to associate mode.
        /// </summary>
        public Favourite BizFavourite { get; set; }
        /// <summary>
        /// In normal mode, Search hands BizFavourite.Criterions to this fragment, clears its
        /// documents and closes the dialog.
        /// </summary>
        public DocumentListFragment SourceViewFragment { get; set; }
        /// <summary>
        /// Starts empty and is replaced by the background load in OnActivityCreated. SetFilterValue
        /// reads it to build the status options for the chosen forms.
        /// </summary>
        public IList<Connector.CXApi.PrjDocSetting> prjDocSettings = new List<Connector.CXApi.PrjDocSetting>();
        public Connector.CXApi.PrjDocSetting PrjDocSetting;
        /// <summary>
        /// Set while the form type change rebuilds filters on a worker thread.
        /// HandlePropertyChanged returns at once while it is true, so property changes raised
        /// during the rebuild are ignored.
        /// </summary>
        bool settingFilter = false;
        /// <summary>
        /// Order matters here: PropertyChanged must be hooked and BizFavourite settled before
        /// OnActivityCreated calls InitView and the presenter.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(StyleNormal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            Cancelable = true;
            SelectedValues = new List<FilterValue>();
            PropertyChanged += HandlePropertyChanged;
            new DocumentListFilterPresenter(this);
            if (BizFavourite == null)
            {
                InAssociate = true;
                BizFavourite = new Favourite();
                BizFavourite.Criterions = new List<FavouriteCriterion>();
            }

        }
        /// <summary>
        /// Records the value for SelectedValue as a criterion. When the form type filter changes,
        /// it also rebuilds the status options of the Multivalue filter and reloads the user field
        /// filters for the chosen forms.
        /// </summary>
        public void SetFilterValue(string value)
        {

            // Only these three filter types copy the raw value into UFValue here; the others rely
            // on the value their saver already assigned in HandlePropertyChanged.
            if (SelectedValue.FilterType == FilterType.UserFieldCascading || SelectedValue.FilterType == FilterType.UserFieldTextNum || SelectedValue.FilterType == FilterType.MyAuthor)
            {
                SelectedValue.DocumentField.UFValue = value;
            }

            presenter.AddItemToFavoriteCriterions(SelectedValue, BizFavourite);

            if (SelectedValue.FilterType == FilterType.MyForm)
            {
                FavouriteCriterion favouriteCriterion = BizFavourite.Criterions.FirstOrDefault(x => x.FilterType == FilterType.MyForm);

                FilterValue filterValue = FilterHelper.Current.Filters.FirstOrDefault(x => x.FilterType == FilterType.Multivalue);

                if (filterValue != null)
                {
                    // The options are cleared first so the status list reflects only the forms
                    // chosen now, not earlier selections.
                    filterValue.DocumentField.FieldOptions.Clear();

                    if (favouriteCriterion != null && !string.IsNullOrEmpty(favouriteCriterion.Value))
                    {
                        // A criterion value of "3,7" gives the ids [3, 7]. A part that is not
                        // numeric makes Convert.ToInt32 throw.
                        var selectPrjDocSettingIds = favouriteCriterion.Value.Split(",").Select(x => Convert.ToInt32(x)).ToList();

                        foreach (var prjDocSetting in prjDocSettings.Where(x => selectPrjDocSettingIds.Contains(x.Id)))
                        {
                            foreach (var status in prjDocSetting.PrjDocSettingDocStatusList.Where(x => !x.DocumentStatus.IsQuickCancel))
                            {
                                // Options are deduplicated by status name. If two chosen forms
                                // both have a status of the same name, only one option is kept,
                                // carrying the Id of the first one found.
                                if (filterValue.DocumentField.FieldOptions.FirstOrDefault(x => x.Code == status.DocumentStatus.Name) == null)
                                {
                                    filterValue.DocumentField.FieldOptions.Add(new UserFieldOption()
                                    {
                                        Id = status.Id,
                                        Code = status.DocumentStatus.Name,
                                        Description = status.DocumentStatus.Name,
                                        DisplayText = status.DocumentStatus.Name
                                    });
                                }
                            }


                        }

                        // User field filters are reloaded for the chosen form ids. When no form is
                        // chosen, null is passed instead.
                        LoadUserfields(selectPrjDocSettingIds);
                    }
                    else
                    {
                        LoadUserfields(null);
                    }
                    // The two fixed options with ids -1 and -2 are appended after the real
                    // statuses on every rebuild. ClearAllFilterValues keeps only these two ids.
                    var status1 = new UserFieldOption()
                    {
                        Id = -1,
                        Code = "-1",
                        Description = "- Outstanding",
                        DisplayText = "- Outstanding"
                    };
                    filterValue.DocumentField.FieldOptions.Add(status1);

                    var status2 = new UserFieldOption()
                    {
                        Id = -2,
                        Code = "-2",
                        Description = "- Overdue",
                        DisplayText = "- Overdue"
                    };
                    filterValue.DocumentField.FieldOptions.Add(status2);
                }

            }

        }

        /// <summary>
        /// Fetches user fields for the given form ids and replaces every location, label and
        /// cascading filter in the shared list with freshly built ones. The loop removes one
        /// matching filter per pass until none is left. ComFilterManager then appends the new
        /// filters for BizFavourite.PrjDocSettingId.
        /// </summary>
        private void LoadUserfields(List<int> prjDocSettingIds)
        {

            var userfields = Ioc.Resolve<IUserfieldService>().GetUserfields(prjDocSettingIds);

            while (FilterHelper.Current.Filters.Any(x => x.FilterType == FilterType.MyUserFieldLocation ||
                                                     x.FilterType == FilterType.UserFieldLabel ||
                                                     x.FilterType == FilterType.UserFieldCascading))
            {
                FilterHelper.Current.Filters.Remove(FilterHelper.Current.Filters.FirstOrDefault(x =>
                    x.FilterType == FilterType.MyUserFieldLocation || x.FilterType == FilterType.UserFieldLabel ||
                    x.FilterType == FilterType.UserFieldCascading));
            }

            var docListMan = new DocListManager();
            ComFilterManager.AddUserfieldsFilters(BizFavourite.PrjDocSettingId, FilterHelper.Current.Filters, userfields, true);
        }
        /// <summary>
        /// Detaches the three button handlers that InitView attached, so the views no longer call
        /// into this fragment.
        /// </summary>
        public override void OnDestroy()
        {
            editText.Click -= BtnEdit_Clicked;
            searchText.Click -= BtnSearch_Clicked;
            clearSearch.Click -= BtnClearCriteria_Clicked;
            base.OnDestroy();
        }

        /// <summary>
        /// Dialog is non-null when the fragment is shown as a dialog; in that case it gets the
        /// sliding animation and the FilterWholeView layout. Otherwise the DocumentListFilterView
        /// layout is used.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (Dialog != null)
            {
                Dialog.Window.SetWindowAnimations(Resource.Style.SlidingDialogAnimation);
                return inflater.Inflate(Resource.Layout.FilterWholeView, container, false);
            }
            else
            {
                return inflater.Inflate(Resource.Layout.DocumentListFilterView, container, false);
            }
        }

        /// <summary>
        /// InitView runs first because it needs View, then the presenter gets the favourite. Form
        /// settings load on a worker thread, and the filter list is then either rebuilt by the
        /// presenter or reused through GenerateListView on the UI thread.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            InitView();
            presenter.InitData(BizFavourite, null);
            Task.Run(() =>
            {
                prjDocSettings = Ioc.Resolve<IDocumentSettingService>().GetSimplePrjDocSettings(CXApplication.Current.Session.ProjectId, CXApplication.Current.Session.PrjUserId, true);

                Activity.RunOnUiThread(() =>
                {
                    // A favourite with no criteria cannot match filters left in the shared list
                    // from an earlier search, so the list is emptied and the presenter rebuilds
                    // it.
                    if (BizFavourite.Criterions == null || !BizFavourite.Criterions.Any())
                    {
                        FilterHelper.Current.Filters.Clear();
                    }

                    if (!FilterHelper.Current.Filters.Any() || InAssociate)
                    {
                        presenter.initPrjDocSetting(prjDocSettings);

                        // Associate mode always starts from form id 0 and an empty filter list, so
                        // presenter.LoadData builds every filter afresh.
                        if (InAssociate)
                        {
                            BizFavourite.PrjDocSettingId = 0;
                            presenter.inAssociate = true;
                            FilterHelper.Current.Filters.Clear();
                        }

                        presenter.LoadData(BizFavourite);
                    }
                    else
                    {
                        GenerateListView();
                    }
                });
            });
        }

        /// <summary>
        /// The cast yields null if the presenter is of any other type, leaving the field null.
        /// </summary>
        public void SetPresenter(Presenter presenter)
        {
            this.presenter = presenter as DocumentListFilterPresenter;
        }

        /// <summary>
        /// The button ids differ between the two layouts, so InAssociate must already be settled.
        /// This method must run after the view exists, because it calls View.FindViewById.
        /// </summary>
        public void InitView()
        {
            documentListFilterViewList = View.FindViewById<ListView>(Resource.Id.documentListFilterViewList);
            backText = View.FindViewById<TextView>(Resource.Id.back);
            titleText = View.FindViewById<TextView>(Resource.Id.title);

            editText = InAssociate ? View.FindViewById<TextView>(Resource.Id.myassociateFilterFinishButton) :
                View.FindViewById<TextView>(Resource.Id.finishButton);
            searchText = InAssociate ? View.FindViewById<TextView>(Resource.Id.search_button) :
                View.FindViewById<TextView>(Resource.Id.searchButton);
            clearSearch = InAssociate ? View.FindViewById<TextView>(Resource.Id.clear_criteria) :
                View.FindViewById<TextView>(Resource.Id.clear_filter);

            editText.Click += BtnEdit_Clicked;
            searchText.Click += BtnSearch_Clicked;
            clearSearch.Click += BtnClearCriteria_Clicked;

            // The back button gets a handler only in normal mode. In associate mode the Edit
            // button is hidden instead.
            if (!InAssociate)
            {
                backText.Click += BtnCancel_Clicked;
            }
            else
            {
                editText.Visibility = ViewStates.Gone;
            }

            mAdapter = new DocumentListFilterAdapter();
            documentListFilterViewList.Adapter = mAdapter;
            documentListFilterViewList.ItemClick += HandleItemSelect;

            // At start the search button state follows whether the favourite has criteria, and the
            // clear button starts disabled.
            SetBtnEditEnable();
            SetBtnClearCriteriaEnable(false);
        }

        /// <summary>
        /// The flat list position is split into a section index and a row within that section. That
        /// pair indexes ListGroupFilterValue, which must therefore match the adapter's current
        /// data.
        /// </summary>
        private void HandleItemSelect(object sender, AdapterView.ItemClickEventArgs e)
        {
            var section = mAdapter.GetSectionForPosition(e.Position);

            var row = mAdapter.GetItemForPosition(e.Position);

            var Items = ListGroupFilterValue[section].ToList();

            var item = Items[row];

            SelectedValue = item;
            // The base class editors read SeletedUserfieldValue and SelectedUserfieldType, so both
            // are set on every tap, in either mode.
            SeletedUserfieldValue = item.DocumentField;
            SelectedUserfieldType = item.DocumentField.PrjDocSettingUserField.UserField.Type;
            // In edit mode a tap toggles the row in EditItemList and swaps its check icon. The two
            // cell view types both expose CheckIcon.
            if (IsEdited)
            {
                if (EditItemList.Contains(item))
                {
                    EditItemList.Remove(item);
                    if (e.View is DocDetailItemCell)
                    {
                        var cell = e.View as DocDetailItemCell;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.icon_grey_square);
                    }
                    else
                    {
                        var cell = e.View as DocumentFilterUserFieldItem;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.icon_grey_square);
                    }
                }
                else
                {
                    EditItemList.Add(item);

                    if (e.View is DocDetailItemCell)
                    {
                        var cell = e.View as DocDetailItemCell;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.icon_selected_blue);
                    }
                    else
                    {
                        var cell = e.View as DocumentFilterUserFieldItem;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.icon_selected_blue);
                    }

                }

                // Rows are compared by PrjDocSettingUserField id, so tapping the same row again
                // does not add a second entry.
                if (!SelectedValues.Select(x => x.DocumentField.PrjDocSettingUserField.Id).Contains(item.DocumentField.PrjDocSettingUserFieldId))
                {
                    SelectedValues.Add(item);
                }

                // The clear button is enabled only while at least one row is ticked.
                if (EditItemList.Count > 0)
                {
                    SetBtnClearCriteriaEnable(true);
                }
                else
                {
                    SetBtnClearCriteriaEnable(false);
                }
            }
            else
            {
                // Outside edit mode, the filter type picks the editor to open. A type with no case
                // here opens nothing.
                switch (item.FilterType)
                {
                    case FilterType.MyReference:

                        // The reference row (FilterTypeId.Reference) gets free-text entry. Other
                        // reference rows get a radio list.
                        if (item.DocumentField.PrjDocSettingUserField.Id == (int)FilterTypeId.Reference)
                        {

                            GoToTextNumCurrView(item.DocumentField, FilterType.MyReference);
                        }
                        else
                        {
                            GoToRadioFieldView(item.DocumentField, true);
                        }

                        break;

                    // The keyword box gets free-text entry; the search-in row picks its mode.
                    case FilterType.Keyword:
                        if (item.DocumentField.PrjDocSettingUserField.Id == (int)FilterTypeId.KeyWord)
                            GoToTextNumCurrView(item.DocumentField, FilterType.Keyword);
                        else
                            GoToRadioFieldView(item.DocumentField, true);
                        break;

                    case FilterType.MyForm:
                        GoToPrjDocSettingView();
                        break;

                    case FilterType.Multivalue:
                        GoToStatuView();
                        break;

                    case FilterType.UserFieldTextNum:
                        GoToTextNumCurrView(item.DocumentField, FilterType.UserFieldTextNum);
                        break;

                    // A row whose user field id is -2 sets IsSelectedAction, which makes
                    // GoToContactView pick the originator address type. Any other author row gets
                    // the recipient type.
                    case FilterType.MyAuthor:
                        if (item.DocumentField.PrjDocSettingUserField.Id == -2)
                        {
                            IsSelectedAction = true;
                        }
                        else
                        {
                            IsSelectedAction = false;
                        }

                        GoToContactView(null);
                        break;

                    // The field type picks the editor. Each type matches at most one of these
                    // checks, and types not listed open nothing.
                    case FilterType.UserFieldLabel:

                        if (item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.CheckLabel)
                        {
                            GoToCheckBoxFieldView(item.DocumentField, false);
                        }

                        if (item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.RadioLabel)
                        {
                            GoToRadioFieldView(item.DocumentField, false);
                        }

                        if (item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.SelectList ||
                            item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.ListBox ||
                            item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Contact)
                        {
                            GoToSelectFieldView(item.DocumentField, row, true);
                        }

                        if (item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Text ||
                            item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Number ||
                            item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.TextArea ||
                            item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Note)
                        {
                            // Plain text, number, text area and note fields all use the text entry
                            // view, with 0 passed as the filter type.
                            GoToTextNumCurrView(item.DocumentField, 0);
                        }

                        if (item.DocumentField.PrjDocSettingUserField.UserField.Type == UserFieldType.Date)
                        {
                            GoToDateFieldView(item.DocumentField);
                        }

                        break;

                    case FilterType.MyUserFieldLocation:
                        GoToDocumentLocationFilterView();
                        break;


                }
            }
        }

        /// <summary>
        /// Opens the location editor. The current display text is split on '|' to preload its
        /// selections, so "A|B" gives ["A", "B"], and empty text gives null.
        /// </summary>
        private void GoToDocumentLocationFilterView()
        {
            var view = new DocumentListFilterLocationFragment
            {
                PrjDocSetting = PrjDocSetting,
                SourceFragment = this,
            };

            _myuserfieldLocation = !(string.IsNullOrEmpty(SelectedValue.DocumentField.DisplayText)) ?
                                            SelectedValue.DocumentField.DisplayText.Split(new[] { '|' }).ToList() : null;
            view.Show(FragmentManager, "LocationFilterView");
        }
        /// <summary>
        /// Opens the status picker with this fragment as its source.
        /// </summary>
        private void GoToStatuView()
        {
            var view = new DocumentListFilterStatusViewFragment();
            view.SourceViewController = this;
            view.Show(FragmentManager, "Status");
        }
        /// <summary>
        /// Opens the form type picker and passes on any earlier selection held in selectedItem.
        /// </summary>
        private void GoToPrjDocSettingView()
        {

            var view = new PrjDocSettingFilterViewFragment();

            if (selectedItem != null)
            {
                view.selectedItem = selectedItem;
            }
            view.SourceViewController = this;
            view.Show(FragmentManager, "Form Type");

        }
        /// <summary>
        /// The data and setting arguments are not used here. The address type depends only on
        /// IsSelectedAction, which HandleItemSelect sets just before the call.
        /// </summary>
        protected override void GoToContactView(UserfieldValue data, PrjDocSetting proDocsetting = null)
        {
            var view = new ContactViewFragment
            {
                SourceViewType = SourceFragmentType.FilterView,
                SourceViewController = this,
            };

            if (IsSelectedAction)
            {
                view.AddressType = AddresseeType.Orginator;
            }
            else
            {
                view.AddressType = AddresseeType.Recipient;
            }

            view.Show(FragmentManager, "ContactView");
        }

        /// <summary>
        /// The presenter refreshes the filter values first, then they are regrouped by FilterType
        /// and the adapter is refreshed.
        /// </summary>
        private void GenerateListView()
        {
            presenter.UpdateFilterListValues();

            ListGroupFilterValue = FilterHelper.Current.Filters
                .GroupBy(x => x.FilterType)
                .ToList();

            UpdateUI();
        }

        /// <summary>
        /// Posts to the UI handler, so this can be called from worker threads such as the one in
        /// the form type branch of HandlePropertyChanged.
        /// </summary>
        public void UpdateUI()
        {
            UIHandler.Post(() =>
            {

                mAdapter.UpdateDataSource(ListGroupFilterValue, IsEdited);

            });
        }

        /// <summary>
        /// In associate mode, Search opens a search list with this favourite, after zeroing its Id
        /// and form id. Otherwise the criteria go back to SourceViewFragment, which clears its
        /// documents before the dialog closes.
        /// </summary>
        void BtnSearch_Clicked(object sender, EventArgs e)
        {

            if (InAssociate)
            {
                var view = new LORDAVIO.Client.Android.Fragments.DocumetListSearchFragment(this);
                view.PrjDocSettingId = 0;
                view.StrTitle = string.Empty;
                view.BussinessFavourite = BizFavourite;
                BizFavourite.Id = 0;
                BizFavourite.PrjDocSettingId = 0;
                view.Show(FragmentManager, "search_list");
            }
            else
            {
                SourceViewFragment.MyCriterions = BizFavourite.Criterions;
                SourceViewFragment.ClearDocument();
                Dismiss();
            }
        }
        void BtnCancel_Clicked(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// The current button text decides the direction. "Edit" turns edit mode on and shows
        /// "Cancel"; "Cancel" turns it off and also drops all ticks. In associate mode, search and
        /// clear swap visibility each time.
        /// </summary>
        public void BtnEdit_Clicked(object sender, EventArgs e)
        {
            var button = sender as TextView;
            if (button.Text == BAR_BUTTON_TITLE_EDIT)
            {
                button.Text = BAR_BUTTON_TITLE_CANCEL;
                IsEdited = true;

                if (InAssociate)
                {
                    searchText.Visibility = ViewStates.Invisible;
                    clearSearch.Visibility = ViewStates.Visible;
                }

            }
            else
            {
                button.Text = BAR_BUTTON_TITLE_EDIT;
                IsEdited = false;

                EditItemList.Clear();
                SetBtnClearCriteriaEnable(false);

                if (InAssociate)
                {
                    searchText.Visibility = ViewStates.Visible;
                    clearSearch.Visibility = ViewStates.Invisible;
                }

            }

            mAdapter.UpdateDataSource(ListGroupFilterValue, IsEdited);
        }

        /// <summary>
        /// Only has an effect in associate mode. There the search button is enabled and shown in
        /// blue when the favourite has at least one criterion, and greyed out when it has none.
        /// </summary>
        private void SetBtnEditEnable()
        {

            if (BizFavourite.Criterions.Count == 0)
            {
                if (InAssociate)
                {
                    searchText.Enabled = false;
                    searchText.SetTextColor(Resources.GetColor(Resource.Color.half_cloud_burst, null));
                }


            }
            else
            {
                if (InAssociate)
                {
                    searchText.Enabled = true;
                    searchText.SetTextColor(Resources.GetColor(Resource.Color.host_blue, null));
                }
            }

        }
        public void SetEditText(TextView tv)
        {
            editText = tv;
        }
        /// <summary>
        /// In associate mode, both the enabled state and the colour change. In normal mode only the
        /// text colour changes, and the view's Enabled state is left as is.
        /// </summary>
        public void SetBtnClearCriteriaEnable(bool enable)
        {
            if (InAssociate)
            {
                clearSearch.Enabled = enable;
                clearSearch.SetTextColor(enable ? Resources.GetColor(Resource.Color.host_blue, null) : Resources.GetColor(Resource.Color.half_cloud_burst, null));
            }
            else
            {
                clearSearch.SetTextColor(enable ? Resources.GetColor(Resource.Color.color_cx_blue, null) : Resources.GetColor(Resource.Color.grey_warm, null));
            }

        }
        /// <summary>
        /// Clears the criteria of every filter group and cuts the status options back to the two
        /// fixed ids -1 and -2. It then leaves edit mode and disables Search until new criteria
        /// exist.
        /// </summary>
        public void ClearAllFilterValues()
        {
            selectedItem = null;
            foreach (var filterValueGroup in ListGroupFilterValue)
            {
                presenter.ClearBizFavouriteCriterions(filterValueGroup.ToList());
            }
            var filterValue = FilterHelper.Current.Filters.FirstOrDefault(x => x.FilterType == FilterType.Multivalue);
            filterValue.DocumentField.FieldOptions = filterValue.DocumentField.FieldOptions.Where(x => x.Id == -1 || x.Id == -2).ToList();
            EditItemList.Clear();
            IsEdited = false;
            searchText.Enabled = false;
            searchText.SetTextColor(Resources.GetColor(Resource.Color.half_cloud_burst, null));
            mAdapter.UpdateDataSource(ListGroupFilterValue, IsEdited);
        }
        /// <summary>
        /// Clears the criteria of every row touched in edit mode, empties that list and returns the
        /// Edit button to its starting text and mode. In associate mode, Search becomes visible
        /// again in place of the clear button.
        /// </summary>
        void BtnClearCriteria_Clicked(object sender, EventArgs e)
        {
            selectedItem = null;
            presenter.ClearBizFavouriteCriterions(SelectedValues);
            SelectedValues.Clear();

            editText.Text = BAR_BUTTON_TITLE_EDIT;
            IsEdited = false;

            EditItemList.Clear();
            SetBtnEditEnable();
            if (BizFavourite.Criterions.Count == 0)
            {
                SetBtnClearCriteriaEnable(false);
            }
            else
            {
                if (IsEdited)
                {
                    SetBtnClearCriteriaEnable(true);
                }
                else
                {
                    SetBtnClearCriteriaEnable(false);
                }
            }

            if (InAssociate)
            {
                searchText.Visibility = ViewStates.Visible;
                clearSearch.Visibility = ViewStates.Invisible;
            }

            mAdapter.UpdateDataSource(ListGroupFilterValue, IsEdited);
        }

        /// <summary>
        /// Turns each editor result into a saved value and display text on the selected field. For
        /// every property except form type, it then adds the criterion, regroups the filters,
        /// redraws and updates the search button state.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores changes raised while the form type worker is rebuilding filters.
            if (settingFilter) return;
            // Form codes are joined with commas, so codes 3 and 7 give "3,7". The criterion is
            // added here, and the status and user field rebuild then runs on a worker thread.
            // UpdateUI and SetBtnEditEnable at the end of this method still run at once.
            if (e.PropertyName == PROPERTY_CHANGED_MYFORM_TYPE)
            {
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                SelectedValue.DocumentField,
                string.Join(",", MyFormType.Select(x => x.Code)));
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = string.Join(",", MyFormType.Select(x => x.DisplayText));
                SelectedValue.DocumentField.UFValue = string.Join(",", MyFormType.Select(x => x.Code));
                presenter.AddItemToFavoriteCriterions(SelectedValue, BizFavourite);

                Task.Run(() =>
                {
                    settingFilter = true;
                    SetFilterValue(SelectedValue.DocumentField.DisplayText);
                    ListGroupFilterValue = FilterHelper.Current.Filters
                        .GroupBy(x => x.FilterType)
                        .ToList();
                    settingFilter = false;

                    UpdateUI();
                });
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYSTATUS)
            {
                // Status codes are joined with commas. Only the saver and the display text are
                // updated; UFValue is left as it was.
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField,
                    string.Join(",", MyStatus.Select(x => x.Code).ToArray()));
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = string.Join(",", MyStatus.Select(x => x.DisplayText).ToArray());
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYACTION)
            {
                // The value is the user code. The display text is the global user's display name
                // when one exists, and the description otherwise.
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField,
                    MyAction.PrjUserCode);
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.UFValue = MyAction.PrjUserCode;
                SelectedValue.DocumentField.DisplayText = MyAction.GlobalUser == null ? MyAction.Description : MyAction.GlobalUser.DisplayName;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYINFO)
            {
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField,
                    MyInfo.PrjUserCode);
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.UFValue = MyInfo.PrjUserCode;
                SelectedValue.DocumentField.DisplayText = MyInfo.GlobalUser == null ? MyInfo.Description : MyInfo.GlobalUser.DisplayName;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_RADIO)
            {
                // Multiple choices are joined with commas, codes for the value and display texts
                // for the label, kept in the same order.
                var value = string.Join(",", MyUserFieldRadio.Select(x => x.Code).ToArray());
                var text = string.Join(",", MyUserFieldRadio.Select(x => x.DisplayText).ToArray());
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField, value);
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = text;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_CHECK)
            {
                var value = string.Join(",", MyUserFieldCheck.Select(x => x.Code).ToArray());
                var text = string.Join(",", MyUserFieldCheck.Select(x => x.DisplayText).ToArray());
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField, value);
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = text;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_SELECT)
            {
                // Unlike the branches around it, this one writes to SeletedUserfieldValue.
                // HandleItemSelect sets that to the same DocumentField as SelectedValue.
                var value = string.Join(",", MyUserFieldSelect.Select(x => x.Code).ToArray());
                var text = string.Join(",", MyUserFieldSelect.Select(x => x.DisplayText).ToArray());
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SeletedUserfieldValue, value);
                userfieldValueSaver.TryAssignValue();
                SeletedUserfieldValue.DisplayText = text;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_CASCADING)
            {
                // Paths are joined for the saver. The matching options are grouped by level, each
                // level becomes one comma-joined line of decoded text, and the lines are joined
                // with newlines. For example, level 1 with A and level 2 with B and C gives "A", a
                // newline, then "B,C".
                var value = string.Join(",", MyUserFieldCascading.Select(x => x.Path).ToArray());
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField, value);
                userfieldValueSaver.TryAssignValue();

                var listOptions = UIHelper.UIManagers.DocumentManager.GetSelectedUFOptions(SelectedValue.DocumentField.FieldOptions, value);
                var listText = new List<string>();

                var listOptionGroup = listOptions.GroupBy(x => x.Level);
                foreach (var item in listOptionGroup)
                {
                    var type = item.FirstOrDefault().SelectableUserField.DisplayType;
                    var text = string.Join(",", item.Select(x => x.GetCasDisplayText().GetDecodeHTMLString()).ToArray());
                    listText.Add(text);
                }
                var lastText = string.Join(System.Environment.NewLine, listText.ToArray());
                SelectedValue.DocumentField.DisplayText = lastText;


            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_LOCATION)
            {
                // The saver gets the fixed value "0,0", while the display text holds the
                // '|'-joined locations, for example "A|B". GoToDocumentLocationFilterView splits
                // that same text again on its next open.
                var value = string.Join("|", MyUserFieldLocation);
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField, "0,0");
                userfieldValueSaver.TryAssignValue();

                SelectedValue.DocumentField.DisplayText = value;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_TEXT)
            {
                // Text entry sets the saver, UFValue and the display text all to the same string.
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                SelectedValue.DocumentField, MyUserFieldText);
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.UFValue = MyUserFieldText;
                SelectedValue.DocumentField.DisplayText = MyUserFieldText;
            }
            else if (e.PropertyName == PROPERITY_CHANGED_MYREFERENCE)
            {
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                    SelectedValue.DocumentField, MyReference
                    );
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = MyReference;
            }
            else if (e.PropertyName == PROPERTY_CHANGED_MYUSERFIELD_DATE)
            {
                // The saved value uses dd-MMM-yy with en-US month names. The display text uses the
                // same pattern with the current culture's names.
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                   SelectedValue.DocumentField, MyUserFieldDate.ToString("dd-MMM-yy", new System.Globalization.CultureInfo("en-US")));
                userfieldValueSaver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = MyUserFieldDate.ToString("dd-MMM-yy");
            }

            // This is a separate if rather than part of the chain above. It writes the keyword to
            // SeletedUserfieldValue and also passes it to SetLockedFieldValue.
            if (e.PropertyName == PROPERITY_CHANGED_MYKEYWORD)
            {
                var userfieldValueSaver = UserfieldValueSaverFactory.Create(
                   SeletedUserfieldValue, MyKeyword);
                userfieldValueSaver.TryAssignValue();
                SeletedUserfieldValue.DisplayText = MyKeyword;
                SeletedUserfieldValue.UFValue = MyKeyword;
                SetLockedFieldValue(MyKeyword);
            }

            // Form type has already added its criterion above, so it is not added twice, and its
            // worker regroups the filters it rebuilds, so they are not regrouped here meanwhile.
            if (e.PropertyName != PROPERTY_CHANGED_MYFORM_TYPE)
            {
                presenter.AddItemToFavoriteCriterions(SelectedValue, BizFavourite);
                ListGroupFilterValue = FilterHelper.Current.Filters
                .GroupBy(x => x.FilterType)
                .ToList();
            }

            UpdateUI();
            SetBtnEditEnable();
        }

        /// <summary>
        /// Replaces the grouped filters without redrawing; a later UpdateUI or UpdateDataSource
        /// call shows them.
        /// </summary>
        public void SetData(List<IGrouping<FilterType, FilterValue>> filterValues)
        {
            ListGroupFilterValue = filterValues;
        }

        /// <summary>
        /// Explicit interface members forward to the fragment's own loading methods.
        /// </summary>
        void IBaseView<Presenter>.StartLoading()
        {
            StartLoading();
        }

        void IBaseView<Presenter>.StopLoading()
        {
            StopLoading();
        }
    }
}
