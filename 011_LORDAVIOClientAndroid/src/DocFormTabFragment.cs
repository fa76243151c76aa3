/*
 * Shows a document's user fields in a list and opens the editor that matches each tapped field's
 * type. Only fields with an empty TableName are listed, and the same filtered order is used to
 * turn a tapped row back into a field. OnAttach takes the shared ViewModel and Presenter from the
 * host DocumentDetailActivity, so it must run before InitView and the handlers, which all read
 * them. Property changes reload the displayed list through the presenter and redraw, and UpdateUI
 * also sets the workflow, cannot-reply and poor-GPS banners. A location pin is chosen in
 * MapActivity, and its result comes back through OnActivityResult.
 */
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Locations;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The list tab of the document detail screen, built on DocUserFieldChangeFragment, which
    /// supplies the selected field, its type and the property-change event.
    /// </summary>
    public class DocFormTabFragment : DocUserFieldChangeFragment
    {
        ListView userFieldListView;
        TextView NoUserFieldsText;
        DocFormAdapter adapter;
        global::Android.Views.View userFieldListViewFooter;
        TextView workflowApplyTextView;
        LinearLayout poorGPSSignalContent;
        LinearLayout cannotReplyContent;
        /// <summary>
        /// Shared with the host activity rather than owned here, so changes made by the editors
        /// show up in both.
        /// </summary>
        ViewModel viewModel;
        Presenter presenter;
        /// <summary>
        /// Start coordinate handed to MapActivity when the pin is moved.
        /// </summary>
        public string curCoordinate;
        public override string TagTitle => "DocumentDetail";
        /// <summary>
        /// Index into the filtered list (fields with an empty TableName) of the field whose pin
        /// HandleCheckIconSelect edits.
        /// </summary>
        public int coordinateSection;

        public DocumentDetailActivity _Activity { get; set; }
        /// <summary>
        /// Receives the MapActivity result. With null data it returns before the base call and
        /// changes nothing.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (data == null)
            {
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);

            this.MyUserFieldLocation = data.GetStringExtra("coordinate");
            // The picked coordinate is stored with the Alphanumeric type, not Location.
            this.SelectedUserfieldType = Connector.CXApi.UserFieldType.Alphanumeric;
            viewModel.CurrentAddress = data.GetStringExtra("address");
            viewModel.Document.LocationAddress = data.GetStringExtra("address");
            // The address is written both to the view model and to the document, so the list and
            // the saved document agree.
            UpdateUI();
        }
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // Only a DocumentDetailActivity host works, because the next lines read its members
            // through this cast.
            var detail = context as DocumentDetailActivity;
            _Activity = detail;
            viewModel = detail.ViewModel;
            presenter = detail.Presenter;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {

            base.OnCreate(savedInstanceState);
            // AddPropertyChanged removes the handler before adding it, so calling it again never
            // registers it twice.
            this.AddPropertyChanged();
        }

        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
           
            // use this to return your custom view for this Fragment
            var view = inflater.Inflate(Resource.Layout.docFormTabList, container, false);
            this.InitView(view);
            return view;
        }

        void InitView(global::Android.Views.View view)
        {
            userFieldListView = view.FindViewById<ListView>(Resource.Id.userFieldListView);
            NoUserFieldsText = view.FindViewById<TextView>(Resource.Id.NoUserfieldslbl);
            workflowApplyTextView = view.FindViewById<TextView>(Resource.Id.workflowApplyTextView);
            cannotReplyContent = view.FindViewById<LinearLayout>(Resource.Id.CannotReplyContent);
           
            poorGPSSignalContent = view.FindViewById<LinearLayout>(Resource.Id.poorGPSSignalContent);
            poorGPSSignalContent.Click += (s, e) => 
            {
                _Activity.ShowGpsAccuracyAlert(null);
            };
            // A new form whose Location field has no pin yet starts with the GPS-signal state
            // reset.
            if (_Activity.Document != null && _Activity.Document.UserFieldValues.Any(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.Location && x.UserfieldPinValue == null))
            {
                _Activity.ResetPoorGpsSignal();
            }
            adapter = new DocFormAdapter(Context, viewModel, this);
            userFieldListViewFooter = new global::Android.Views.View(Activity);
            userFieldListViewFooter.LayoutParameters = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, UIHelper.Utility.dip2px(Context, 30));
            userFieldListViewFooter.SetBackgroundResource(Resource.Color.userFieldListViewFootBackground);

            // The footer is added before the adapter is set, which older Android ListView versions
            // require.
            userFieldListView.AddFooterView(userFieldListViewFooter);
            this.userFieldListView.Adapter = this.adapter;
            this.userFieldListView.ItemClick += HandleItemSelected;

            //set workflow textview
            workflowApplyTextView.Text = "Workflow Applied";
            workflowApplyTextView.SetTextColor(Color.White);
            ShapeDrawable shapeDrawable;         
            shapeDrawable = new ShapeDrawable();
            // Eight radii, an x/y pair for each of the four corners, give 20-pixel rounded
            // corners. The null inner rectangle makes a filled shape rather than a ring.
            shapeDrawable.Shape = new RoundRectShape(new float[]{
                    20, 20,
                    20, 20,
                    20, 20,
                    20, 20
                }, null, null);
            shapeDrawable.Paint.SetStyle(Paint.Style.Fill);
            shapeDrawable.Paint.Color = Resources.GetColor(Resource.Color.UserFieldHeadBackColor);
            workflowApplyTextView.Background = shapeDrawable;
            // The badge shows only while a field is locked by a workflow, meaning LockedUFBaseId
            // is above zero.
            workflowApplyTextView.Visibility = (viewModel.LockedUFBaseId > 0) ? ViewStates.Visible : ViewStates.Gone;
            this.UpdateUI();
        }

        protected override void NetWorkChanged(bool isConnected)
        {
            // A change in connectivity asks the host for the location again, passing false.
            _Activity.GetLocation(false);
        }

        /// <summary>
        /// After the base handling, the display list is reloaded and redrawn. Action buttons are
        /// refreshed only when the selected field is one of the fields they depend on.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);
            this.presenter?.LoadDisplayUserfieldList();
            this.UpdateUI();
            if(viewModel != null && viewModel.ActionButtonPrjUFIds.Contains(SeletedUserfieldValue.PrjDocSettingUserFieldId))
            {
                this.presenter?.RefreshActionButton();
            }
        }

        public void AddPropertyChanged() {
            this.PropertyChanged -= this.HandlePropertyChanged;
            this.PropertyChanged += this.HandlePropertyChanged;
        }
        void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {

            // Taps are ignored while the current and original lists differ in their number of
            // non-table fields.
            if (viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).Count() != viewModel.OriginalDocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).Count())
            {
                return;
            }
            // Maps the row to a field index in the filtered list. A result of -1 means the row
            // belongs to no field, so nothing happens.
            var itemIndex = adapter.GetSectionForPosition(e.Position);
            if(itemIndex == -1)
            {
                return;
            }
            var subItemIndex = adapter.GetItemForPosition(e.Position);
            // Uses the same filter UpdateUI gave the adapter. With fields A (no table), B
            // (TableName "T") and C (no table), the list is [A, C], so index 1 selects C.
            var item = viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).ToList()[itemIndex];
            SeletedUserfieldValue = item;
            // A workflow-locked field opens the host's More menu instead of an editor.
            if(item.PrjDocSettingUserField.UserFieldBaseId == viewModel.LockedUFBaseId)
            {
                _Activity.MoreButtonClick();
                return;
            }
            switch (item.PrjDocSettingUserField.UserField.Type)
            {
                case UserFieldType.Text:
                    // The editors and savers read the field types under the contract's names (Text, Number, Select).
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Text;
                    this.GoToTextNumCurrView(item, FilterType.No);
                    break;
                case UserFieldType.Number:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Number;
                    this.GoToTextNumCurrView(item, FilterType.No);
                    break;
                // Numeric fields are edited exactly like Number fields.
                case UserFieldType.Numeric:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Number;
                    this.GoToTextNumCurrView(item, FilterType.No);
                    break;
                case UserFieldType.Date:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Date;
                    this.GoToDateFieldView(item);
                    break;
                case UserFieldType.Radio:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Radio;
                    this.GoToRadioFieldView(item, false);
                    break;
                case UserFieldType.Checkbox:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Checkbox;
                    this.GoToCheckBoxFieldView(item, false);
                    break;
                case UserFieldType.Contact:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.Contact;
                    this.GoToContactView(item, viewModel.PrjDocSetting);
                    break;
                // GPSCoordinate falls through to Select, and both use the List selector with the
                // sub-item index. Address below does the same.
                case UserFieldType.GPSCoordinate:
                case UserFieldType.Select:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.List;
                    this.GoToSelectFieldView(item, subItemIndex, false);
                    break;
                case UserFieldType.MultiSelect:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.MultiSelect;
                    this.GoToSelectFieldView(item, subItemIndex, false);
                    break;
                case UserFieldType.Address:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.List;
                    this.GoToSelectFieldView(item, subItemIndex, false);
                    break;
                // Records the type but opens no editor. Pins are edited through
                // HandleCheckIconSelect instead.
                case UserFieldType.Location:
                    SelectedUserfieldType = Connector.CXApi.UserFieldType.List;
                    return;
                case UserFieldType.Signature:
                    // The signature dialogs edit the activity's selected field.
                    _Activity.SelectUserfieldValue = item;
                    // The select dialog opens if the field already has a signature, or if a
                    // SignatureUserField with the same base id exists and the user owns a
                    // signature of its converted type. Otherwise the add dialog opens.
                    if (item.UserSignatureId.HasValue || this._Activity.SignatureUserFieldList.FirstOrDefault(x => x.UserFieldBaseId == item.PrjDocSettingUserField.UserFieldBaseId) is SignatureUserField suf && this._Activity.UserSignatureList.Any(x => x.SignatureType == LORDAVIO.Client.Connector.Utilities.ToSignatureType(suf.SignatureType)))
                    {
                        _Activity.ShowSelectSignatureView();
                        break;
                    }
                    _Activity.ShowAddSignatureView();
                    break;

            }
        }

        /// <summary>
        /// Makes the field at coordinateSection the selected Location field and opens MapActivity
        /// on a one-document list. Nothing opens unless IsGooglePlayServicesInstalled(true)
        /// succeeds. The chosen pin returns through OnActivityResult.
        /// </summary>
        public void HandleCheckIconSelect(object sender, EventArgs e)
        {
            var item = viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).ToList()[coordinateSection];
            SeletedUserfieldValue = item;
            this.SelectedUserfieldType = Connector.CXApi.UserFieldType.Location;
            List<CxDocument> cxDocuments = new List<CxDocument>();
            cxDocuments.Add(viewModel.Document);
            if (_Activity.IsGooglePlayServicesInstalled(true))
            {
                MapActivity.StartActivity(this, viewModel.PrjDocSetting, cxDocuments, this.curCoordinate, "Move Pin");
            }
       }

        /// <summary>
        /// Only new documents show the poor-GPS banner. Without an activity, or for an existing
        /// document, the banner is left as it is.
        /// </summary>
        public void ResetPoorGpsSignal(bool isHidden)
        {
            if (_Activity == null)
            {
                return;
            }

            if (!_Activity.Document.IsNewDocument)
            {
                return;
            }

            if (poorGPSSignalContent != null)
            {
                // The banner is hidden when the document has no Location field at all, whatever
                // isHidden says.
                if (!_Activity.Document.UserFieldValues.Any(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.Location))
                {
                    poorGPSSignalContent.Visibility = ViewStates.Gone;
                    return; 
                }

                if (isHidden)
                {
                    poorGPSSignalContent.Visibility = ViewStates.Gone;
                    return;
                }

                poorGPSSignalContent.Visibility = ViewStates.Visible;
            }
        }

        public void UpdateUI()
        {
            // Before the fragment is added there are no views to update.
            if (!this.IsAdded)
            {
                return;
            }
            // The update is posted through UIHandler, so the view changes run on that handler's
            // thread whenever UpdateUI is called.
            this.UIHandler.Post(() =>
            {
                if (cannotReplyContent != null && _Activity.Document != null)
                {
                    this.cannotReplyContent.Visibility = _Activity.Document.IsCanNotReply ? ViewStates.Visible : ViewStates.Gone;
                }
                // The adapter gets the filtered list plus the full original list and the GPS flag,
                // and HandleItemSelected relies on this same order.
                this.adapter.UpdateDataSource(this.viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).ToList(), this.viewModel.OriginalDocumentFieldList, this.viewModel.NeedGpsLocation);
                // The defaults assume there are fields: the empty text is hidden and the footer
                // shown. The block below reverses both when the filtered list is empty.
                this.NoUserFieldsText.Visibility = ViewStates.Gone;
                userFieldListViewFooter.Visibility = ViewStates.Visible;
                if (this.viewModel.DocumentFieldList.Where(x => string.IsNullOrEmpty(x.TableName)).Count() == 0)
                {
                    if (this.NoUserFieldsText != null)
                    {
                        this.NoUserFieldsText.Visibility = ViewStates.Visible;
                    }
                    userFieldListViewFooter.Visibility = ViewStates.Gone;

                }
                this.workflowApplyTextView.Visibility = (viewModel.LockedUFBaseId > 0) ? ViewStates.Visible : ViewStates.Gone;
            });
           
        }
    }
}
