/*
 * Runs the document detail screen. OnCreate works out from the intent whether a document is being
 * edited or created, builds the presenter, and loads the document on a background task. InitView
 * creates the six tab pages but does not attach them; OnClick attaches each page the first time it
 * is shown and after that only hides or shows it. A save, from the title bar or a sheet row,
 * always passes the GPS check on the UI thread and ends in InnerSaveDocument. InnerSaveDocument
 * saves off the UI thread, then closes the screen or reopens it empty with the saved document
 * handed over through MyApplication. Approve and reject store the approval status off the UI
 * thread and then close the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common.Apis;
using Android.Gms.Location;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.IOS.Common;
using Fragment = AndroidX.Fragment.App.Fragment;
using SearchPresenter = LORDAVIO.Client.Android.Contract.SearchContract.DocumentListFilterPresenter;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The document detail screen's core piece, continued from DocumentDetailActivity.Core.cs (its manifest entry and
    /// StartActivity): its fields and tabs, OnCreate, the IView members the presenter calls and the save, approve and
    /// reject paths. The other pieces are DocumentDetailActivity.cs, .TitleBarAndLocation, .ActionSheets,
    /// .StatusActions, .ValidationAndAssociation and .ModernFormSheetAndAdapter.
    /// </summary>
    public partial class DocumentDetailActivity
    {
        private const string GPS_ACCURACY_TXT = "Current GPS accuracy: ";
        private const string CONFLICT_ALERT_TITLE = "Conflict";
        private const string DOWLOADING_DOCUMENT_TITLE = "Form not available";
        private const string KEY_POSITIVE_DOCUMENT = "positiveDocument";
        private const string DOWLOADING_DOCUMENT_MESSAGE = "This form has not been downloaded to the device yet. Please try again later.";

        #region Fields

        /// <summary>
        /// Presenter has a private setter and OnCreate never assigns the presenter it creates, so
        /// the Presenter getter must be set by the end of that constructor; otherwise reading
        /// Presenter.ViewModel in OnCreate throws.
        /// </summary>
        public Presenter Presenter { get; private set; }
        public ViewModel ViewModel { get; private set; }
        /// <summary>
        /// Taken once from MyApplication in OnCreate, which then clears the shared slot.
        /// </summary>
        public BaseFragment SourceFragment { get; private set; }

        /// <summary>
        /// Only this accessor tolerates a null ViewModel. The other ViewModel shortcuts below throw
        /// if they are read before OnCreate has set ViewModel.
        /// </summary>
        public CxDocument Document => ViewModel?.Document;
        public CxDocument PositiveDocument => ViewModel.PositiveDocument;
        public PrjDocSetting ProjectDocSetting => ViewModel.PrjDocSetting;
        public IList<PrjDocSettingDocStatus> DocumentStatusList => ViewModel.DocumentStatusList;
        public IList<UserfieldValue> DocumentFieldList => ViewModel.DocumentFieldList;
        public IList<UserfieldValue> OriginalDocumentFieldList => ViewModel.OriginalDocumentFieldList;
        public IList<UserSignature> UserSignatureList => ViewModel.UserSignatureList;
        public IList<SignatureUserField> SignatureUserFieldList => ViewModel.SignatureUserFieldList;
        /// <summary>
        /// Writes straight through to the view model, so the value lives in the view model and not
        /// in the activity.
        /// </summary>
        public DocumentEditType DocumentEditType { get => ViewModel.DocumentEditType; set => ViewModel.DocumentEditType = value; }
        public bool IsStatusLocked => ViewModel.IsStatusLocked;
        public bool IsStatusDisable => ViewModel.IsStatusDisable;
        public bool IsAddressLocked => ViewModel.IsAddressLocked;
        public bool IsInfoLocked => ViewModel.IsInfoLocked;
        public bool IsDueDateLocked => ViewModel.IsDueDateLocked;
        public bool IsLocked => ViewModel.IsLocked;
        public int LockedUFBaseId => ViewModel.LockedUFBaseId;
        public bool IsCompleteLoadDisplayStatus => ViewModel.IsCompleteLoadDisplayStatus;

        /// <summary>The document waits for approval: its status is a for-approval one.</summary>
        public bool IsForApproval => Document != null && Document.PrjDocSettingDocStatus != null && Document.PrjDocSettingDocStatus.DocumentStatus.IsForApproval;

        /// <summary>The current user is one of the document's for-approval addressees.</summary>
        public bool IsApproveUser => Document != null && Document.GetForApproval().Any(x => x.PrjUserCode == CXApplication.Current.Session.PrjUser.PrjUserCode);

        /// <summary>
        /// Reset to false by ValidateSaveDocument before every save that goes through the sheets.
        /// </summary>
        public bool IsValidatUserfield { get; set; }
        public bool IsGotoAttachmentTab { get; set; }
        public bool IsModernModel { get; private set; }
        private bool ShowListControlPage;

        // The six pages and their tab buttons.
        public DocDetailTabFragment DetailPage;
        public DocFormTabFragment FormPage;
        public DocGridTabFragment GridPage;
        public DocControlListFragment ListControlPage;
        public DocAttachTabFragment AttachmentPage;
        public DocRelatedTabFragment RelatedPage;
        private View DetailTab;
        private View FormTab;
        private View GridTab;
        private View ListControlTab;
        private View AttachmentTab;
        private View RelatedTab;
        private View MenuGroup;
        private View loadingView;
        private int curTab;

        // Action sheets: workflow actions (with save, save and new, split, layout), save only, split targets.
        private ActionsButton _statusActionsheet;
        private ActionsButton StatusSheet { get => _statusActionsheet; set => _statusActionsheet = value; }
        private ActionsButton saveActionsheet;
        private ActionsButton SplitSheet;
        private IList<FormWorkflow> formWorkflows;
        /// <summary>
        /// Set by HandleSheetItemClick just before a save and read by InnerSaveDocument after the
        /// save succeeds. SaveDocumentAndUpdateUI does not set it, so it reuses whatever the last
        /// sheet click chose.
        /// </summary>
        private SaveDocumentType _saveDocumentType = SaveDocumentType.SaveAndClose;
        internal bool withAlert;
        private Dialog conflictWindow;

        // Title bar icons.
        private ImageView _associateView;
        private ImageView _addAttClipView;
        private ImageView _addAttachmentView;

        // Location.
        private bool isSaveSate;
        private bool poorGpsAccuracyFlag;
        private AlertView gpsDetectView;
        private GoogleApiClient _googleApiClient;
        private LocationManager _locationManager;
        private LocationRequest _locationRequest;
        private LocationListener _locationListener;
        private Criteria _locationCriteria;

        // Signature dialogs.
        private View view;
        private Dialog signatureDialog;
        public UserfieldValue SelectUserfieldValue { get; set; }
        private RadioButton _lockUFButton;
        private UserSignature SelectSignature;
        private Button ufSaveBtn;
        private ImageView ufUndoBtn;
        private PCDrawingImageView currentDrawingImageView;

        // Associate dialog.
        internal bool associateDialogIsShow;
        internal CxDocument curDocument;
        internal Dialog mDialog;
        private ListView doclist;
        private Button cancelBtn;
        private Button associateBtn;
        private Button removeButton;
        private Button tabCriteria;
        private Button tabRecent;
        private Button tabAccociated;
        private RelativeLayout criteriaLayout;
        private RelativeLayout recentLayout;
        private ListView associatedList;
        private TextView assoicateTitle;
        private bool[] AssociatedSelectedItem;
        private RelatedDocumentAdapter AssociatedAdapter;
        private List<CxDocument> recentDocs;
        private bool[] selectedItem;
        private DocumentListPageBindRepository DocListRepository;
        private SearchPresenter presenter;
        private List<IGrouping<FilterType, FilterValue>> ListGroupFilterValue;
        private DocumentUserfieldDropDownValuePair _currentDocumentUserfieldDropDownValuePair;

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DocumentDetailPage);
            // The fragment is handed over through a shared slot that is cleared straight away, so
            // a later detail screen cannot pick up a stale fragment.
            SourceFragment = MyApplication.Current.SourceFragment;
            MyApplication.Current.SourceFragment = null;
            _locationManager = (LocationManager)GetSystemService(LocationService);
            _permissionHelper.OnRequestPermissionResult += HandlePermissionRequestResult;
            DocListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            // Removing before adding leaves exactly one subscription on the shared repository,
            // even if OnCreate runs again on the same repository object.
            DocListRepository.LoadDocumentsByIDsCompleted -= HandleDocumentsByIDsCompleted;
            DocListRepository.LoadDocumentsByIDsCompleted += HandleDocumentsByIDsCompleted;
            // The tabs and pages must exist before the presenter is created, because the
            // presenter's loading later redraws them.
            InitView();

            long documentId = Intent.GetLongExtra(DOCUMENT_ID, 0);
            int prjDocSettingId = Intent.GetIntExtra(PRJ_DOC_SETTING_ID, 0);
            // With no DOCUMENT_ID extra the id is 0, so the screen creates a new document (and may
            // receive a positive document). Any other id opens that document in edit mode.
            var editType = documentId == 0 ? DocumentEditType.CreateNew : DocumentEditType.Editor;
            // Save and new hands over the saved document: the new one keeps what the user locked on it.
            var positiveDocument = documentId == 0 ? MyApplication.Current.GetTransVariable<CxDocument>(KEY_POSITIVE_DOCUMENT) : null;
            new Presenter(this, documentId, prjDocSettingId, new DocumentManager(), editType, positiveDocument, 0, null, null, null);
            ViewModel = Presenter.ViewModel;
            // A defect pinned on a drawing starts with the pin's image as its attachment.
            var defectAttachmentPath = Intent.GetStringExtra(PublicationSpaceRevisionFileActivity.DEF_ATT_PATH_KEY);
            // Loading runs off the UI thread. The drawing pin's image is added only after
            // LoadDocument returns, so it attaches to the loaded document.
            System.Threading.Tasks.Task.Run(() =>
            {
                Presenter.LoadDocument();
                if (defectAttachmentPath != null)
                {
                    AddPhotoToAttachments(defectAttachmentPath);
                }
            });
        }

        public void InitView()
        {
            InitCommonTitle();
            // The right title action is wired to HandleAssociate here, and the tabs only change
            // its text.
            RightText.Click += HandleAssociate;
            lockBtn.Click += HandleLockBtnSelect;
            loadingView = FindViewById(Resource.Id.doc_detail_loading);
            MenuGroup = FindViewById(Resource.Id.doc_detail_tabs);
            DetailTab = FindViewById(Resource.Id.doc_detail_tab);
            FormTab = FindViewById(Resource.Id.doc_form_tab);
            GridTab = FindViewById(Resource.Id.doc_grid_tab);
            ListControlTab = FindViewById(Resource.Id.doc_list_control_tab);
            AttachmentTab = FindViewById(Resource.Id.doc_attachment_tab);
            RelatedTab = FindViewById(Resource.Id.doc_related_tab);
            // All six tab views report their taps to this activity's OnClick.
            foreach (var tab in new[] { DetailTab, FormTab, GridTab, ListControlTab, AttachmentTab, RelatedTab })
            {
                tab.SetOnClickListener(this);
            }
            // The grid and list-control tabs start hidden. The rest of this code never makes them
            // visible.
            GridTab.Visibility = ViewStates.Gone;
            ListControlTab.Visibility = ViewStates.Gone;
            // The pages are only created here. Each one is attached to the content frame by
            // OnClick the first time it is shown.
            DetailPage = new DocDetailTabFragment();
            FormPage = new DocFormTabFragment();
            GridPage = new DocGridTabFragment();
            ListControlPage = new DocControlListFragment();
            AttachmentPage = new DocAttachTabFragment();
            RelatedPage = new DocRelatedTabFragment();
            StatusSheet = new ActionsButton(this, string.Empty);
            StatusSheet.OnItemClick += HandleSheetItemClick;
        }

        /// <summary>Shows the page of a tab in the content frame; the other pages are hidden.</summary>
        public void OnClick(View v)
        {
            // Taps that arrive before the document has loaded do nothing, which leaves the pages
            // unattached.
            if (ViewModel == null || !ViewModel.IsReady)
            {
                return;
            }
            int tabIndex;
            Fragment page;
            // The grid tab shares index 1 with the form tab. A tap on GridTab sets the title bar
            // and save button exactly as for the form tab, and only index 4 (related) changes the
            // right text to Associate.
            if (v == DetailTab) { tabIndex = 0; page = DetailPage; }
            else if (v == FormTab) { tabIndex = 1; page = FormPage; }
            else if (v == GridTab) { tabIndex = 1; page = GridPage; }
            else if (v == ListControlTab) { tabIndex = 2; page = ListControlPage; }
            else if (v == AttachmentTab) { tabIndex = 3; page = AttachmentPage; }
            else if (v == RelatedTab) { tabIndex = 4; page = RelatedPage; }
            else return;

            foreach (var tab in new[] { DetailTab, FormTab, GridTab, ListControlTab, AttachmentTab, RelatedTab })
            {
                tab.Selected = tab == v;
            }
            // Each page is added once and then shown or hidden, so the pages (the detail page's photo and file
            // actions from the title bar included) stay attached with their state.
            var transaction = SupportFragmentManager.BeginTransaction();
            foreach (var other in new Fragment[] { DetailPage, FormPage, GridPage, ListControlPage, AttachmentPage, RelatedPage })
            {
                if (other != page && other.IsAdded)
                {
                    transaction.Hide(other);
                }
            }
            (page.IsAdded ? transaction.Show(page) : transaction.Add(Resource.Id.doc_detail_content, page)).CommitNow();
            // The title bar's right action: on the related tab it associates forms (HandleAssociate), else it saves.
            RightText.Text = tabIndex == 4 ? "Associate" : "Save";
            SetTitleBar(tabIndex);
            SetSaveForActionButton(tabIndex);
        }

        /// <summary>
        /// Every page that has been shown redraws. The first time (the presenter has loaded the document) the
        /// sheets get the document's options and the detail tab shows.
        /// </summary>
        private void UpdateChildViewUI()
        {
            RunOnUiThread(() =>
            {
                // DetailPage is still unattached only before the first successful OnClick. If
                // OnClick bails out because the view model is not ready, this setup simply runs
                // again on the next call.
                if (!DetailPage.IsAdded)
                {
                    // A new document has nothing stored to relate to yet, so its related tab is
                    // hidden.
                    RelatedTab.Visibility = Document.IsNewDocument ? ViewStates.Gone : ViewStates.Visible;
                    InitSaveActionSheet();
                    StatusSheet?.SetSaveAndCreateNewView(!Document.IsNewDocument);
                    // Split is offered only for a stored document, and only if the form setting
                    // asks for it or a split sheet already exists.
                    StatusSheet?.SetSplit(!Document.IsNewDocument && (Document.PrjDocSetting.DocumentSetting.DocumentSettingDetails.ShowSplitButton || SplitSheet != null));
                    OnClick(DetailTab);
                    return;
                }
                if (DetailPage != null && DetailPage.IsAdded) DetailPage.UpdateUI();
                if (FormPage != null && FormPage.IsAdded) FormPage.UpdateUI();
                // The grid page is refreshed with UpdateCell, unlike the others, which use
                // UpdateUI.
                if (GridPage != null && GridPage.IsAdded) GridPage.UpdateCell();
                if (ListControlPage != null && ListControlPage.IsAdded) ListControlPage.UpdateUI();
                if (AttachmentPage != null && AttachmentPage.IsAdded) AttachmentPage.UpdateUI();
                if (RelatedPage != null && RelatedPage.IsAdded) RelatedPage.UpdateUI();
            });
        }

        private void SetAutoRotate(bool autoRotate)
        {
            // Unspecified lets the system follow the device rotation. False pins the screen to
            // portrait.
            RequestedOrientation = autoRotate ? ScreenOrientation.Unspecified : ScreenOrientation.Portrait;
        }

        public void LockUI()
        {
            RunOnUiThread(() =>
            {
                // The view model is changed inside the UI-thread callback, so these three steps
                // reach the screen together.
                ViewModel.IsLocked = true;
                SetSaveButtonEnable(false);
                UpdateUI();
            });
        }

        public void SetSaveButtonEnable(bool enable)
        {
            // The view model flag changes at once on the calling thread; the buttons follow later
            // on the UI thread.
            ViewModel.EnableSave = enable;
            RunOnUiThread(() =>
            {
                RightText.Enabled = enable;
                RightImg.Enabled = enable;
            });
        }

        /// <summary>The save sheet shown when no workflow actions are loaded: save, save and new, split, layout.</summary>
        private void InitSaveActionSheet()
        {
            saveActionsheet = new ActionsButton(this, string.Empty, btnModels: new List<ActionButtonModel>(), selectModels: new List<ActionButtonModel>(), singleSelectedItem: false);
            // Unlike the status sheet, this sheet also offers save and new for a document opened
            // in create mode. For example, a new document opened with id 0 shows the row here but
            // not on the status sheet.
            saveActionsheet.SetSaveAndCreateNewView(!Document.IsNewDocument || DocumentEditType == DocumentEditType.CreateNew);
            saveActionsheet.SetSplit(!Document.IsNewDocument && (Document.PrjDocSetting.DocumentSetting.DocumentSettingDetails.ShowSplitButton || SplitSheet != null));
            saveActionsheet.OnItemClick += HandleSheetItemClick;
        }

        /// <summary>
        /// A row of the workflow or save sheet: a status button or a select action's option runs that workflow
        /// action; the main row saves and closes; the other rows save and open a new form, split or switch layout; a
        /// form workflow becomes the document's.
        /// </summary>
        private void HandleSheetItemClick(object sender, ActionButtonEventArg e)
        {
            // The cast assumes the sender is an ActionsButton. Both sheets that subscribe to this
            // handler are ActionsButtons.
            var sheet = (ActionsButton)sender;
            if (e.IsCancel)
            {
                return;
            }
            // The special rows are checked before Position, so a create-new, split, layout or
            // workflow row never reaches the position ranges below.
            if (e.IsCreateNew)
            {
                _saveDocumentType = SaveDocumentType.SaveAndCreateNew;
                ValidateSaveDocument();
            }
            else if (e.IsSplit)
            {
                HandleSplitDoc();
            }
            else if (e.IsLayout)
            {
                // Toggles the layout: Version becomes Legacy, and any other value becomes Version.
                // The form is then re-checked against the new setting.
                SaveLayoutSetting(CXApplication.Current.FormLayoutVersion == FormLayoutVersion.Version ? FormLayoutVersion.Legacy : FormLayoutVersion.Version);
                CheckIsModernForm();
            }
            else if (e.IsFormWorkflow)
            {
                // The document takes the chosen workflow, and the sheet shows again with that workflow's actions.
                Document.FormWorkflowId = formWorkflows[e.Position].Id;
                Presenter.RefreshActionButton();
                MoreButtonClick();
            }
            else if (e.Position < sheet.ButtonActions.Count)
            {
                StatusActionClick(sheet.ButtonActions[e.Position], "", null);
            }
            else if (e.Position < sheet.ButtonActions.Count + sheet.Options.Count)
            {
                var option = sheet.Options[e.Position - sheet.ButtonActions.Count];
                // Prefers the select action whose AttentionValue is the locked field id as text.
                // Otherwise the first select action is used, and First throws if there is none.
                var selectAction = ViewModel.StatusActionList.FirstOrDefault(x => x.Type == ActionType.SelectCriterion && x.AttentionValue == ViewModel.LockedUFBaseId.ToString())
                    ?? ViewModel.StatusActionList.First(x => x.Type == ActionType.SelectCriterion);
                StatusActionClick(selectAction, option.Code, option);
            }
            else
            {
                _saveDocumentType = SaveDocumentType.SaveAndClose;
                ValidateSaveDocument();
            }
        }

        #region Save

        /// <summary>Saves after the GPS checks (ValidateGpsUF leads to InnerSaveDocument).</summary>
        public void SaveDocument(bool forSaveBtn = true)
        {
            SaveDocument(forSaveBtn, true);
        }

        /// <summary>
        /// Both paths end in ValidateGpsUF on the UI thread. The false path goes there through
        /// ValidateSaveDocument, which resets IsValidatUserfield first.
        /// </summary>
        public void SaveDocument(bool forSaveBtn = true, bool isAfterAllValidation = true)
        {
            if (!isAfterAllValidation)
            {
                ValidateSaveDocument(forSaveBtn);
                return;
            }
            RunOnUiThread(() => ValidateGpsUF(forSaveBtn));
        }

        private void ValidateSaveDocument(bool forSaveBtn = true)
        {
            IsValidatUserfield = false;
            SaveDocument(forSaveBtn, true);
        }

        /// <summary>
        /// The presenter validates and saves (stored, upload queued); then the screen closes, or opens a new
        /// document of the same form type for save and new.
        /// </summary>
        private void InnerSaveDocument(bool forSaveBtn)
        {
            // The loading view starts on the caller's thread, and StopLoading runs on the
            // background task whether or not the save succeeded.
            StartLoading();
            System.Threading.Tasks.Task.Run(() =>
            {
                bool saved = Presenter.SaveDocument(forSaveBtn);
                StopLoading();
                // A failed save leaves the screen open with nothing else changed.
                if (!saved)
                {
                    return;
                }
                RunOnUiThread(() =>
                {
                    MyApplication.Current.Document = Document;
                    // The caller receives the new id, the original id and an UpdateDefect flag
                    // that is always true.
                    SetResult(Result.Ok, new Intent().PutExtra("DocId", Document.Id).PutExtra("OriginalDocId", Document.OriginalDocumentId).PutExtra("UpdateDefect", true));
                    if (_saveDocumentType == SaveDocumentType.SaveAndCreateNew)
                    {
                        // A clone is handed over. The new screen reads it in OnCreate because it
                        // is started with id 0, and edits there do not reach this document.
                        MyApplication.Current.PutTransVariable(KEY_POSITIVE_DOCUMENT, Document.Clone());
                        // Id 0 makes the new screen open in create mode for the same form type.
                        StartActivity(this, 0, Document.PrjDocSettingId);
                    }
                    // The screen finishes in both cases; with save and new, the freshly started
                    // screen takes its place.
                    Finish();
                });
            });
        }

        public void SaveDocumentAndUpdateUI()
        {
            // Skips the sheet handling and the GPS check in SaveDocument and saves directly with
            // the current save type.
            InnerSaveDocument(true);
        }

        public void ApproveDocument()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                // The status is stored without a loading view, and the screen closes only after
                // the call returns. If it throws, the task ends and the screen stays open.
                new DocumentManager().SaveApprovalDoucment(Document, ApprovalStatus.Approval);
                RunOnUiThread(Finish);
            });
        }

        public void RejectDocument()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                new DocumentManager().SaveApprovalDoucment(Document, ApprovalStatus.Reject);
                RunOnUiThread(Finish);
            });
        }

        /// <summary>
        /// This can run on the background task started in OnCreate, not only on the UI thread.
        /// </summary>
        public void AddPhotoToAttachments(string filePath, int rowIndex = 0, string tableName = null, int prjDocSettingUserfieldId = 0)
        {
            var attachment = Presenter.AddPhotoToAttachments(filePath, rowIndex, tableName, prjDocSettingUserfieldId);
            // The default field id of 0 leaves the photo as a plain document attachment. Only a
            // positive id also attaches it to that field's value.
            if (prjDocSettingUserfieldId > 0)
            {
                AddAttachmentToUfValue(attachment);
            }
        }

        public void ShowConflictWindow()
        {
            RunOnUiThread(() =>
            {
                // Every call builds a new dialog, and the field keeps only the latest one.
                conflictWindow = new Dialog(this, Resource.Style.SignatureDialog);
                var list = new ListView(this) { Adapter = new ConflictListAdapter(ViewModel.ConflictItems) };
                conflictWindow.SetContentView(list);
                conflictWindow.Show();
            });
        }

        /// <summary>The upload of this document finished: the screen shows the stored document again.</summary>
        public void HandleUploadDocumentCompleted(long documentId)
        {
            // Matching the original id as well as the current id means that an upload reported
            // under either id refreshes the screen.
            if (Document != null && (Document.Id == documentId || Document.OriginalDocumentId == documentId))
            {
                UpdateUI();
            }
        }

        #endregion
    }

    /// <summary>The drop-down options of the document's workflow field and the contacts its options map to.</summary>
    public class DocumentUserfieldDropDownValuePair
    {
        public IList<UserFieldOption> FromDropDownItems { get; set; }
        public IList<PrjUser> MapPrjUsers { get; set; }
    }
}
