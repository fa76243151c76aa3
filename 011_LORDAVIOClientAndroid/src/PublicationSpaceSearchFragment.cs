/*
 * Shows a dialog for building a document search from a favourite. The presenter fills a grouped
 * list of filter values through SetData, and the fragment shows them in a sectioned list. Tapping
 * a row opens an editor chosen by the field's user-field type. When an editor assigns one of the
 * inherited My… properties, HandlePropertyChanged writes the value into the row's document field,
 * has the presenter record it in BizFavourite's criteria, and refreshes the list. Edit mode
 * instead toggles rows into EditItemList and SelectedValues so the clear button can remove those
 * criteria.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using LORDAVIO.IOS.Common;
using SearchContract = LORDAVIO.Client.Android.Contract.SearchContract;

namespace LORDAVIO.Client.Android
{
    public class PublicationSpaceSearchFragment : DocUserFieldChangeFragment, SearchContract.IView, IBaseView<SearchContract.Presenter>
    {
        /// <summary>
        /// Sections of the list, one group per FilterType, as handed over by SetData.
        /// HandleItemSelect indexes into it with the adapter's section and row numbers, so it must
        /// be the same list the adapter is showing.
        /// </summary>
        List<IGrouping<FilterType, FilterValue>> listGroupFilterValue;
        /// <summary>
        /// The edit button's text doubles as its state: BtnEdit_Clicked compares against these
        /// strings to decide whether edit mode is being entered or left.
        /// </summary>
        const string BAR_BUTTON_TITLE_EDIT = "Edit";
        const string BAR_BUTTON_TITLE_CANCEL = "Cancel";

        /// <summary>
        /// Property names that HandlePropertyChanged matches on. The MyReference setter raises the
        /// literal "MyReference", which must stay equal to this constant or that branch never runs.
        /// </summary>
        protected const string PROPERTY_CHANGED_MYREFERENCE = "MyReference";
        protected const string PROPERTY_CHANGED_MYTITLE = "MyTitle";


        #region UI

        global::Android.Widget.ListView documentListFilterViewList;
        global::Android.Widget.TextView backText;
        global::Android.Widget.TextView titleText;
        global::Android.Widget.TextView editText;
        global::Android.Widget.TextView clearSearch;
        global::Android.Widget.TextView searchText;

        #endregion

        #region Private Fields
        PublicationSpaceSearchAdatper mAdapter;

        /// <summary>
        /// True while the list is in edit mode. Row taps then toggle check marks instead of opening
        /// an editor.
        /// </summary>
        public bool IsEdited;

        SearchContract.Presenter presenter;
        #endregion

        #region Override Property

        public override string TagTitle
        {
            get { return "Search"; }
        }

        #endregion

        #region Public Property
        /// <summary>
        /// Set only for ContactMulti rows. GoToContactView reads it to choose between
        /// AddresseeType.To and CcFrom.
        /// </summary>
        public bool IsSelectedAction { get; set; }

        /// <summary>
        /// The row last tapped. Every branch of HandlePropertyChanged writes into its
        /// DocumentField, so a tap must come before any editor sets a My… property.
        /// </summary>
        public FilterValue SelectedValue { get; set; }

        /// <summary>
        /// Rows picked in edit mode, passed to the presenter to clear their criteria. Rows are
        /// keyed by their document field's setting id, so a second tap on the same field removes
        /// the row again.
        /// </summary>
        public List<FilterValue> SelectedValues { get; set; }

        /// <summary>
        /// The favourite whose Criterions list is the search being built. The search, edit and
        /// clear buttons all test its criterion count.
        /// </summary>
        public Favourite BizFavourite { get; set; }

        /// <summary>
        /// ObservableIndex values of rows checked in edit mode. It is handed to the adapter so
        /// checked rows can be drawn with a check mark.
        /// </summary>
        public IList<int> EditItemList = new List<int>();
        #endregion

        #region Public Event
        /// <summary>
        /// Raised by the search button with the finished favourite. If nobody subscribes, the
        /// search button just closes the dialog.
        /// </summary>
        public event EventHandler<Favourite> OnSerachCallBack;

        public event EventHandler OnDismissCallBack;
        #endregion
        string _myReference;
        public string MyReference
        {
            get
            {
                return _myReference;
            }

            set
            {
                _myReference = value;
                // Raising the change event is what pushes the typed reference into the selected
                // field and the favourite; assigning the backing field alone would skip that.
                OnPropertyChanged("MyReference");
            }
        }
        string _myTitle;
        public string MyTitle
        {
            get
            {
                return _myTitle;
            }

            set
            {
                _myTitle = value;
                OnPropertyChanged(PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYTITLE);
            }
        }

        /// <summary>
        /// Applies a plain light theme without a title bar and makes the dialog cancelable. It then
        /// sets up the state that later callbacks depend on.
        /// </summary>
        public override void OnCreate(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetStyle((int)global::Android.App.StyleFlags.Normal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            Cancelable = true;


            // Created here so HandleItemSelect and BtnEdit_Clicked can add to it and clear it
            // without null checks.
            SelectedValues = new List<FilterValue>();
            PropertyChanged += HandlePropertyChanged;

            // The instance is not kept in this method; the presenter field is only ever assigned
            // through SetPresenter. It has to be set by that route before OnActivityCreated calls
            // into it.
            new SearchContract.Presenter(this);
        }

        public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
        {
            // The dialog's window exists by the time the view is created, so the enter/exit
            // animation style is attached here.
            Dialog.Window.SetWindowAnimations(Resource.Style.DialogAnimStyle);
            var view = inflater.Inflate(Resource.Layout.DocumentSearchFragment, container, false);
            return view;
        }

        public override void OnActivityCreated(global::Android.OS.Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // InitView has to run first: it creates mAdapter and the button references that the
            // presenter's data and UpdateUI use.
            InitView();


            // Assumes the host activity is a PublicationSpaceActivity. The cast yields null for
            // any other activity, and the CurrentItem call would then fail.
            presenter.InitData(BizFavourite, (Activity as PublicationSpaceActivity).CurrentItem);
            presenter.LoadData(BizFavourite);

        }

        /// <summary>
        /// Finds the header buttons and the list in the inflated layout, wires their click
        /// handlers, and attaches a fresh adapter. It finishes by setting the buttons' starting
        /// state: edit enabled only if the favourite already has criteria, and clear always
        /// disabled.
        /// </summary>
        public void InitView()
        {
            documentListFilterViewList = this.View.FindViewById<global::Android.Widget.ListView>(Resource.Id.documentListFilterViewList);
            backText = this.View.FindViewById<global::Android.Widget.TextView>(Resource.Id.backText);
            titleText = this.View.FindViewById<global::Android.Widget.TextView>(Resource.Id.titleText);
            editText = this.View.FindViewById<global::Android.Widget.TextView>(Resource.Id.editText);
            searchText = this.View.FindViewById<global::Android.Widget.TextView>(Resource.Id.searchterm);
            clearSearch = this.View.FindViewById<global::Android.Widget.TextView>(Resource.Id.clearSearch);

            backText.Click += BtnCancel_Clicked;
            editText.Click += BtnEdit_Clicked;
            searchText.Click += BtnSearch_Clicked;
            clearSearch.Click += BtnClearCriteria_Clicked;

            mAdapter = new PublicationSpaceSearchAdatper();

            documentListFilterViewList.Adapter = mAdapter;
            documentListFilterViewList.ItemClick += HandleItemSelect;
            

            SetBtnEditEnable();
            SetBtnClearCriteriaEnable(false);
        }

        public void SetPresenter(SearchContract.Presenter presenter)
        {
            this.presenter = presenter;
        }



        /// <summary>
        /// Runs after an editor assigns one of the My… properties. Each branch builds a stored
        /// value and a display text for the selected field and stores the value through a saver
        /// created for that field. Whichever branch ran, the row is then added to the favourite's
        /// criteria, the list is redrawn, and the edit button is re-evaluated.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYREFERENCE)
            {
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, MyReference);
                saver.TryAssignValue();
                // The saver gets the text exactly as typed, while UFValue and DisplayText get it
                // in upper case. For example, "abc" is saved as "abc" but shown and kept as "ABC".
                SelectedValue.DocumentField.UFValue = MyReference.ToUpper();
                SelectedValue.DocumentField.DisplayText = MyReference.ToUpper();
            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYTITLE)
            {
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, MyTitle);
                saver.TryAssignValue();
                SelectedValue.DocumentField.UFValue = MyTitle.ToUpper();
                SelectedValue.DocumentField.DisplayText = MyTitle.ToUpper();
            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYSTATUS)
            {
                // Several chosen statuses are saved as their codes joined by commas and shown as
                // their display texts joined the same way. For codes A and B, the saved value is
                // "A,B".
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, string.Join(",", MyStatus.Select(x => x.Code).ToArray()));
                saver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = string.Join(",", MyStatus.Select(x => x.DisplayText).ToArray());
            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYACTION)
            {
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, MyAction.PrjUserCode);
                saver.TryAssignValue();
                // Shows the contact's global display name when one exists, otherwise its
                // description. The saved value is always the project user code.
                SelectedValue.DocumentField.DisplayText = MyAction.GlobalUser == null ? MyAction.Description : MyAction.GlobalUser.DisplayName;

            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYINFO)
            {
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, MyInfo.PrjUserCode);
                saver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = MyInfo.GlobalUser == null ? MyInfo.Description : MyInfo.GlobalUser.DisplayName;

            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYUSERFIELD_RADIO)
            {
                var value = string.Join(",", MyUserFieldRadio.Select(x => x.Code).ToArray());
                var displayText = string.Join(",", MyUserFieldRadio.Select(x => x.DisplayText).ToArray());

                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, value);
                saver.TryAssignValue();

                SelectedValue.DocumentField.DisplayText = displayText;

            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYUSERFIELD_CHECK)
            {
                var value = string.Join(",", MyUserFieldCheck.Select(x => x.Code).ToArray());
                var displayText = string.Join(",", MyUserFieldCheck.Select(x => x.DisplayText).ToArray());

                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, value);
                saver.TryAssignValue();

                SelectedValue.DocumentField.DisplayText = displayText;

            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYUSERFIELD_SELECT)
            {
                var value = string.Join(",", MyUserFieldSelect.Select(x => x.Code).ToArray());
                var displayText = string.Join(",", MyUserFieldSelect.Select(x => x.DisplayText).ToArray());

                // Unlike the other branches, this one writes to SeletedUserfieldValue.
                // HandleItemSelect sets that to the tapped row's DocumentField, so it is the same
                // object.
                var saver = UserfieldValueSaverFactory.Create(SeletedUserfieldValue, value);
                saver.TryAssignValue();

                SeletedUserfieldValue.DisplayText = displayText;
            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYUSERFIELD_CASCADING)
            {
                // Cascading choices are stored as their paths joined by commas. The options are
                // then looked up from that value to build the display text.
                var value = string.Join(",", MyUserFieldCascading.Select(x => x.Path).ToArray());

                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, value);
                saver.TryAssignValue();

                var selectedOptions = UIHelper.UIManagers.DocumentManager.GetSelectedUFOptions(SelectedValue.DocumentField.FieldOptions, value);

                List<string> listDisplayText = new List<string>();
                // Display text has one line per option level, with the options in a level joined
                // by commas. Two options A and B at level 1 and C at level 2 display as "A,B" then
                // "C" on the next line.
                var groupOptions = selectedOptions.GroupBy(x => x.Level);
                foreach (var item in groupOptions)
                {
                    var displayType = item.FirstOrDefault().SelectableUserField.DisplayType;
                    string display = string.Join(",", item.Select(x => x.GetCasDisplayText().GetDecodeHTMLString()).ToArray());
                    listDisplayText.Add(display);
                }

                string displayText = string.Join(System.Environment.NewLine, listDisplayText.ToArray());

                SelectedValue.DocumentField.DisplayText = displayText;
            }

            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYUSERFIELD_TEXT)
            {
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, MyUserFieldText);
                saver.TryAssignValue();

                SelectedValue.DocumentField.DisplayText = MyUserFieldText;
            }
            else if (e.PropertyName == PublicationSpaceSearchFragment.PROPERTY_CHANGED_MYUSERFIELD_DATE)
            {
                // Saved with a fixed en-US culture in the day-month-year pattern: two-digit day,
                // English month abbreviation, two-digit year. This keeps the stored value
                // independent of the device locale, while the display uses a separate formatting
                // helper.
                var saver = UserfieldValueSaverFactory.Create(SelectedValue.DocumentField, MyUserFieldDate.ToString("dd-MMM-yy", new System.Globalization.CultureInfo("en-US")));
                saver.TryAssignValue();
                SelectedValue.DocumentField.DisplayText = MyUserFieldDate.Todd_MMM_yyString();
            }

            // Runs even when the property name matched no branch above. In that case the selected
            // row is still recorded as it stands.
            presenter.AddItemToFavoriteCriterions(SelectedValue, BizFavourite);


            UpdateUI();

            SetBtnEditEnable();

        }

        /// <summary>
        /// Maps the flat list position to a section and a row through the adapter, then finds the
        /// FilterValue in the same grouped list. In edit mode the tap only toggles the row's check
        /// state. Otherwise the tap opens the editor for that field type.
        /// </summary>
        void HandleItemSelect(object sender, global::Android.Widget.AdapterView.ItemClickEventArgs e)
        {
            var sectionIndex = mAdapter.GetSectionForPosition(e.Position);
            var rowIndex = mAdapter.GetItemForPosition(e.Position);
            var itemList = listGroupFilterValue[sectionIndex].ToList();
            var selectedItem = itemList[rowIndex];
            SelectedValue = selectedItem;

            SeletedUserfieldValue = selectedItem.DocumentField;
            // Records the tapped field and its type in the inherited selection state before any
            // editor opens.
            SelectedUserfieldType = selectedItem.DocumentField.PrjDocSettingUserField.UserField.Type;

            if (IsEdited)
            {

                if (EditItemList.Contains(selectedItem.ObservableIndex))
                {
                    EditItemList.Remove(selectedItem.ObservableIndex);

                    // Rows use one of two cell classes. Whichever class is shown, its check icon
                    // is reset here.
                    if (e.View is DocDetailItemCell)
                    {

                        var documentCell = e.View as DocDetailItemCell;
                        documentCell.CheckIcon.SetImageResource(Resource.Drawable.notchecked);

                    }
                    else
                    {
                        var cell = e.View as DocumentFilterUserFieldItem;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.notchecked);
                    }

                }
                else
                {
                    EditItemList.Add(selectedItem.ObservableIndex);
                    if (e.View is DocDetailItemCell)
                    {

                        var documentCell = e.View as DocDetailItemCell;
                        documentCell.CheckIcon.SetImageResource(Resource.Drawable.checkmark);

                    }
                    else
                    {
                        var cell = e.View as DocumentFilterUserFieldItem;
                        cell.CheckIcon.SetImageResource(Resource.Drawable.checkmark);
                    }
                }


                // The toggle is keyed by field setting id rather than by row. The clear button's
                // state follows EditItemList, not SelectedValues.
                if (!SelectedValues.Select(x => x.DocumentField.PrjDocSettingUserField.Id).Contains(selectedItem.DocumentField.PrjDocSettingUserFieldId))
                {
                    SelectedValues.Add(selectedItem);

                }
                else
                {
                    SelectedValues.Remove(selectedItem);
                }


                if (EditItemList.Count > 0)
                {
                    SetBtnClearCriteriaEnable(true);
                }
                else
                {
                    SetBtnClearCriteriaEnable(false);
                }
                // In edit mode no editor is opened.
                return;
            }

            switch (selectedItem.DocumentField.PrjDocSettingUserField.UserField.Type)
            {
                case UserFieldType.ContactMulti:
                    // Only the field with setting id -2 sets IsSelectedAction. Any other
                    // ContactMulti field clears it, so the flag never carries over from an earlier
                    // tap.
                    if (selectedItem.DocumentField.PrjDocSettingUserField.Id == -2)
                    {
                        IsSelectedAction = true;
                    }
                    else
                    {
                        IsSelectedAction = false;
                    }
                    GoToContactView(selectedItem.DocumentField, null);
                    break;
                case UserFieldType.Radio:
                    GoToRadioFieldView(selectedItem.DocumentField, false);
                    break;
                case UserFieldType.CheckBox:
                        case UserFieldType.NA:
                        case UserFieldType.Hyperlink:
                        // Only the field with setting id -4 opens the check-box view with its
                        // showFromTo argument set.
                        var showFromToCheck = SelectedValue.DocumentField.PrjDocSettingUserFieldId == -4;
                    this.GoToCheckBoxFieldView(selectedItem.DocumentField, showFromToCheck);
                    break;
                case UserFieldType.Select:
                    // The row index within its section is passed to the select view together with
                    // the field.
                    GoToSelectFieldView(selectedItem.DocumentField, rowIndex, true);
                    break;
                case UserFieldType.EditDouble:
                case UserFieldType.EditInt:
                case UserFieldType.EditString:
           
                case UserFieldType.EditCurrency:

                    GoToTextNumCurrView(selectedItem.DocumentField);

                    break;
                case UserFieldType.EditDate:
                    GoToDateFieldView(selectedItem.DocumentField);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the contact picker in filter mode, with this fragment as its source.
        /// IsSelectedAction picks the addressee type. The data and setting arguments are not used
        /// here.
        /// </summary>
        protected override void GoToContactView(UserfieldValue data, PrjDocSetting proDocsetting)
        {
            var contactController = new ContactViewFragment();
            contactController.SourceViewType = SourceFragmentType.FilterView;
            contactController.SourceViewController = this;

            if (IsSelectedAction) {
                contactController.AddressType = AddresseeType.To;
            }
            else
            {
                contactController.AddressType = AddresseeType.CcFrom;
            }

            contactController.Show(FragmentManager, "ContactView");
        }

        protected override void GoToDateFieldView(UserfieldValue data)
        {

            var dateFieldVM = new DocFormDateViewFragment(true, false);
            DateTime dateValue;
            // Parses the stored value as an en-US date. When parsing fails, dateValue is left as
            // DateTime.MinValue. An empty value is replaced with the current time just below, so
            // the picker then starts at today.
            DateTime.TryParse(SelectedValue.DocumentField.Value, new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out dateValue);
            if (string.IsNullOrEmpty(SelectedValue.DocumentField.Value))
            {
                dateValue = DateTime.Now;
            }
            dateFieldVM.DateField = dateValue;
            dateFieldVM.SourceFragment = this;
            // The picker's title is the field's user-field description.
            dateFieldVM.StrTitle = SelectedValue.DocumentField.PrjDocSettingUserField.UserField.Description;
            dateFieldVM.Show(FragmentManager, "DateTimeView");

        }

        /// <summary>
        /// Posts the refresh to UIHandler, so it can be called from property-change handlers
        /// without touching the adapter directly. The adapter gets the current groups, the edit
        /// flag and the checked indices together.
        /// </summary>
        public void UpdateUI()
        {
            UIHandler.Post(() => {
                mAdapter.UpdateDataSource(listGroupFilterValue, IsEdited, EditItemList);

            });
        }

        #region Actions
        private void BtnSearch_Clicked(object sender, EventArgs e)
        {

            if (OnSerachCallBack != null)
            {

                // A search needs a Folder criterion with a non-empty value. Without one an alert
                // is shown and the dialog stays open.
                var folderCriterion = BizFavourite.Criterions.Where(x => x.Name == "Folder").FirstOrDefault();
                if (folderCriterion == null || string.IsNullOrEmpty(folderCriterion.Value))
                {
                    UIHandler.Post(() => {
                        var messageView = new AlertView("", "Folder Missing", null, new string[] {
                                    "Ok"

                        }, null, Activity, AlertViewStyle.Alert);
                        messageView.Show();

                    });

                    return;
                }

                // One criterion means only the folder was chosen. For example, a favourite holding
                // just Folder gets the criteria alert, while Folder plus Title goes ahead.
                if (BizFavourite.Criterions.Count <= 1)
                { 
                    UIHandler.Post(() => {
                        var messageView = new AlertView("Criteria Missing", "You have only selected a folder(s). Please add more criteria to begin your search", null, new string[] {
                             "Ok"

                        }, null, Activity, AlertViewStyle.Alert);
                        messageView.Show();

                    });

                    return;
                }
                OnSerachCallBack(null, BizFavourite);
            }
            // Reached after a successful search callback or when no handler is attached. The early
            // returns above keep the dialog open.
            Dismiss();
        }

        private void BtnCancel_Clicked(object sender, EventArgs e)
        {
            Dismiss();
        }



        private void BtnEdit_Clicked(object sender, EventArgs e)
        {
            var view = sender as global::Android.Widget.TextView;
            // Entering edit mode clears both the checked rows and the selected values. Leaving it
            // clears only the checked rows and disables the clear button, so SelectedValues keeps
            // whatever was chosen.
            if (view.Text == BAR_BUTTON_TITLE_EDIT)
            {
                view.Text = BAR_BUTTON_TITLE_CANCEL;
                IsEdited = true;
                EditItemList.Clear();
                SelectedValues.Clear();
            }
            else
            {
                view.Text = BAR_BUTTON_TITLE_EDIT;
                IsEdited = false;
                EditItemList.Clear();
                SetBtnClearCriteriaEnable(false);
            }
            // Redraws right away rather than through UpdateUI, so check marks appear or disappear
            // as the mode changes.
            mAdapter.UpdateDataSource(listGroupFilterValue, IsEdited, EditItemList);
        }

       

        /// <summary>
        /// Edit is enabled only when the favourite has at least one criterion; with nothing to edit
        /// it is greyed out. It is called again after each change and clear, because those alter
        /// the count.
        /// </summary>
        void SetBtnEditEnable()
        {

            if (BizFavourite.Criterions.Count == 0)
            {
                editText.Enabled = false;
                editText.SetTextColor(Resources.GetColor(Resource.Color.grayC2));
            }
            else
            {
                editText.Enabled = true;
                editText.SetTextColor(Resources.GetColor(Resource.Color.dynamicBlue));
            }
        }

        /// <summary>
        /// Enabled state and colour are always set together, so a disabled button always looks
        /// grey.
        /// </summary>
        public void SetBtnClearCriteriaEnable(bool enable)
        {
            clearSearch.Enabled = enable;
            clearSearch.SetTextColor(enable ? Resources.GetColor(Resource.Color.dynamicBlue) : Resources.GetColor(Resource.Color.grayC2));
        }

        private void BtnClearCriteria_Clicked(object sender, EventArgs e)
        {
            // The presenter removes the selected rows' criteria from BizFavourite. Local selection
            // state is reset afterwards, and the fragment leaves edit mode by restoring the button
            // text and flag by hand.
            presenter.ClearBizFavouriteCriterions(SelectedValues);
            SelectedValues.Clear();
            editText.Text = BAR_BUTTON_TITLE_EDIT;
            IsEdited = false;
            EditItemList.Clear();

            // Re-checked after the removal, so if every criterion was cleared the edit button is
            // disabled.
            SetBtnEditEnable();

            if (BizFavourite.Criterions.Count == 0)
            {
                SetBtnClearCriteriaEnable(false);
            }
            else {
                if (IsEdited == true)
                {
                    SetBtnClearCriteriaEnable(true);
                }
                else {
                    SetBtnClearCriteriaEnable(false);
                }
            }
       

            // Redraws with edit mode off and no checked rows.
            mAdapter.UpdateDataSource(listGroupFilterValue, IsEdited, EditItemList);
        }

        public override void OnDismiss(global::Android.Content.IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            // Passes null for both sender and event arguments, so handlers cannot rely on either.
            OnDismissCallBack?.Invoke(null, null);
        }
        #endregion

        /// <summary>
        /// Detaches the click handlers wired in InitView. The view fields are used here, so
        /// InitView must have run.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            editText.Click -= BtnEdit_Clicked;
            searchText.Click -= BtnSearch_Clicked;
            clearSearch.Click -= BtnClearCriteria_Clicked;
        }

        #region IBaseView

        /// <summary>
        /// The presenter reaches loading indicators through the interface. These explicit members
        /// forward to the inherited StartLoading and StopLoading.
        /// </summary>
        void IBaseView<SearchContract.Presenter>.StartLoading()
        {
            StartLoading();
        }

        void IBaseView<SearchContract.Presenter>.StopLoading()
        {
            StopLoading();
        }
        #endregion

        /// <summary>
        /// Stores the groups only; nothing is redrawn here. The list shows them after UpdateUI or a
        /// button handler passes them to the adapter.
        /// </summary>
        public void SetData(List<IGrouping<FilterType, FilterValue>> filterValues)
        {
            listGroupFilterValue = filterValues;
        }
    }
}
