/*
 * Draws a document's form as a zoomable grid of cells and lets the user edit each user field, add
 * attachments and link related documents from those cells. OnAttach takes the view model and
 * presenter from the hosting DocumentDetailActivity, OnCreate wires property-change, permission
 * and related-document events and starts loading, and OnCreateView leads through InitView to
 * InitCollectionView, which builds every cell from the decoded form layout. Tapping a cell stores
 * it in SelectedCell and SeletedUserfieldValue; camera, picker, sync and property-change callbacks
 * later read that pair to refresh just that cell through UpdateCell. Layout changes such as
 * collapsing a section or expanding list rows go through UpdateUI, which rebuilds the whole grid.
 * Pending related-document and attachment uploads are kept in DicRelateDoc and DicAttachment so
 * that sync completion can swap the id stored in the field value for the saved record's id.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Java.IO;
using Android.Util;
using AndroidX.Core.Content;
using Android.Views.InputMethods;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.Document.UserfieldValueSavers;
using Android.Text;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.UIHelper.BindRepositories;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.Views.UserFieldView;
using LORDAVIO.Client.Android.Contract;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.UIHelper.UIManagers;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.QueueManagers.SyncRequests;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Android.UIHelper.PageReloaders;
using LORDAVIO.Mobile.Common.Manager;
using LORDAVIO.Mobile.Common.Helper;
using Newtonsoft.Json;
using LORDAVIO.IOS.Common;
using System.Threading;
using Color = Android.Graphics.Color;

namespace LORDAVIO.Client.Android
{
	/// <summary>
	/// Tab fragment for the document grid; it relies on the base class for PropertyChanged,
	/// SeletedUserfieldValue, SelectedUserfieldType, MyUserFieldLocation and the sync and network
	/// hooks it overrides.
	/// </summary>
	public class DocGridTabFragment : DocUserFieldChangeFragment
    {
        /// <summary>
        /// Used to persist changed field values of documents that are not new, and to create
        /// missing list-cell values while the grid is built.
        /// </summary>
        public DocumentManager DocumentManager = new DocumentManager();

        /// <summary>
        /// Static, so one lock is shared by every instance of this fragment; it guards the adds to
        /// and removes from DicRelateDoc and DicAttachment, which happen from UI events and from
        /// sync callbacks.
        /// </summary>
        private static object _lockObject = new object(); // Objet pour verrouillage

        /// <summary>
        /// Taken from the host activity in OnAttach; null until the fragment is attached.
        /// </summary>
        private ViewModel viewModel;

        /// <summary>
        /// Also taken from the host activity in OnAttach; used to rebuild display text and the
        /// field list after a value changes.
        /// </summary>
        private Presenter presenter;

        private TextView workflowApplyTextView;

        /// <summary>
        /// Banner shown for new documents that carry a location field; tapping it asks the activity
        /// to show the GPS accuracy alert.
        /// </summary>
        private LinearLayout poorGPSSignalContent;

        /// <summary>
        /// Banner whose visibility follows Document.IsCanNotReply each time UpdateCell runs.
        /// </summary>
        private LinearLayout cannotReplyContent;

        /// <summary>
        /// Container for every grid cell; InitCollectionView clears it and refills it on each
        /// rebuild and sets its scroll size and zoom.
        /// </summary>
        private Views.ZoomableLayout GridLayout;

        /// <summary>
        /// DateView
        /// </summary>
        private Views.UserFieldView.UserfieldDateView _ufDateView;

        /// <summary>
        /// TextView
        /// </summary>
        private Views.UserFieldView.UserfieldTextView _ufTextView;

        /// <summary>
        /// CheckboxView
        /// </summary>
        private Views.UserFieldView.UserfieldCheckboxView _ufCheckboxView;

        /// <summary>
        /// RadioView
        /// </summary>
        private Views.UserFieldView.UserfieldRadioView _ufRadioView;

        /// <summary>
        /// ContactView
        /// </summary>
        private Views.UserFieldView.UserfieldContactView _ufContactView;

        /// <summary>
        /// SelectView
        /// </summary>
        private Views.UserFieldView.UserfieldSelectView _ufSelectView;

        /// <summary>
        /// SelectView Cascade
        /// </summary>
        private Views.UserFieldView.UserfieldSelectView _ufSelectCascView;

        /// <summary>
        /// AttListView
        /// </summary>
        private Views.UserFieldView.UserfieldAttListView _ufAttListView;

        /// <summary>
        /// MapView
        /// </summary>
        private Views.UserFieldView.UserfieldMapView _ufMapView;

        /// <summary>
        /// DocListView
        /// </summary>
        private Views.UserFieldView.UserfieldDocListView _ufDocListView;

        /// <summary>
        /// Editor for a whole list table, opened from the settings icon in a list's header row.
        /// </summary>
        private Views.UserFieldView.UserfieldListControlView _ufListControlView;

        /// <summary>
        /// Action sheet built by InitActionView; replaced each time a cell's action button is
        /// tapped.
        /// </summary>
        public AlertView CreatedActionsView;

        public override string TagTitle => "DocumentDetail";

        public DocumentDetailActivity _Activity { get; set; }

        /// <summary>
        /// Per list table name, the 1-based row indexes whose cells grow to fit their full text;
        /// when the list holds every index from 1 to the row count, the whole table counts as
        /// expanded.
        /// </summary>
        public Dictionary<string, List<int>> SelectRowFitsize = new Dictionary<string, List<int>>();

        /// <summary>
        /// Ids of section items that the user collapsed; their children are not drawn and later
        /// items move up.
        /// </summary>
        public List<int> HideSectionIds = new List<int>();

        /// <summary>
        /// Maps the id of a document being uploaded to the cell and field value that reference it,
        /// so HandleUploadDocumentCompleted can rewrite that value once the upload finishes.
        /// </summary>
        public Dictionary<long, CellDetail> DicRelateDoc = new Dictionary<long, CellDetail>();

        /// <summary>
        /// Maps an attachment id to the cell and field value holding it; HandleSyncTaskCompleted
        /// reads and removes entries when an attachment upload completes.
        /// </summary>
        public Dictionary<int, CellDetail> DicAttachment = new Dictionary<int, CellDetail>();

        /// <summary>
        /// App-specific external files folder; LoadCamera writes the capture to temp.jpg here and
        /// OnActivityResult reads the same file back.
        /// </summary>
        private string tempFilePath;

        /// <summary>
        /// Result of the last related-documents load; replaced on every completion, even with an
        /// empty list.
        /// </summary>
        public IList<CxDocument> RelatedDoucmentList = new List<CxDocument>();

        /// <summary>
        /// Remembers which attachment source was chosen, because the permission result callback
        /// does not carry it and must then open either the camera or the picker.
        /// </summary>
        private bool _isAddAttachmentFromCamera;

        private PermissionHelper permissionHelper;

        /// <summary>
        /// Progress of the related-documents load; moved forward by
        /// HandelLoadDocumentsByIDsCompleted and reset to Loading before each reload.
        /// </summary>
        public LoadingStatues RelatedDocLoadingStatues;

        /// <summary>
        /// Shared repository from the runtime factory; its completion event is subscribed in
        /// OnCreate and removed in OnDestroy.
        /// </summary>
        private DocumentListPageBindRepository _docListRepository;

        /// <summary>
        /// Cell the user last tapped; paired with SeletedUserfieldValue and used as the target of
        /// single-cell refreshes.
        /// </summary>
        public GridItemCell SelectedCell;

        /// <summary>
        /// Encoded form layout; decoded only while FormLayout is still null.
        /// </summary>
        public string GridViewModeStr;

        /// <summary>
        /// Decoded layout cached across rebuilds, so UpdateUI redraws from the same items without
        /// decoding again.
        /// </summary>
        public FormLayout FormLayout;

        /// <summary>
        /// Records that docId now belongs to the selected cell and value, then refreshes that cell;
        /// Dictionary.Add throws if docId is already pending.
        /// </summary>
        public void UploadingDoc(long docId)
        {
            lock (_lockObject)
            {
                // The cell and value are captured now, because SelectedCell and
                // SeletedUserfieldValue change as soon as the user taps another cell.
                DicRelateDoc.Add(docId, new CellDetail { CellItem = SelectedCell, UserfieldValue = SeletedUserfieldValue });
            }
            UpdateCell();
        }

        private long _relateDocId;

        /// <summary>
        /// Setting the id links a document to the selected field: it registers the pending upload,
        /// appends the id to the field's comma list and refreshes the display.
        /// </summary>
        public long RelateDocId
        {
            get { return _relateDocId; }
            set
            {
                _relateDocId = value;
                lock (_lockObject)
                {
                    // Same duplicate rule as UploadingDoc: setting an id that is already pending
                    // makes Add throw.
                    DicRelateDoc.Add(_relateDocId, new CellDetail { CellItem = SelectedCell, UserfieldValue = SeletedUserfieldValue });
                }
                var userFieldValue = SeletedUserfieldValue.Value;
                // The field value is a comma-separated id list; for example "12,15" with id 42
                // becomes "12,15,42", and an empty value becomes just "42".
                if (string.IsNullOrEmpty(userFieldValue))
                {
                    userFieldValue = _relateDocId.ToString();
                }
                else
                {
                    userFieldValue = userFieldValue + "," + _relateDocId.ToString();
                }
                // The factory picks a saver for the field's type, and TryAssignValue writes the
                // new string into the field value before the display text is rebuilt.
                UserfieldValueSaverBase userfieldValueSaver = UserfieldValueSaverFactory.Create(SeletedUserfieldValue, userFieldValue);
                userfieldValueSaver.TryAssignValue();
                presenter.SetUFDisplayText(SeletedUserfieldValue);
                UpdateCell();
            }
        }

        /// <summary>
        /// Request 100 is the camera capture started by LoadCamera, and 200 only needs a repaint.
        /// Any other result that carries data is read as a location pick with "coordinate" and
        /// "address" extras.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // The capture is written to temp.jpg under tempFilePath by LoadCamera, so the same
            // path is rebuilt here to read it.
            if (requestCode == 100 && resultCode == (int)Result.Ok)
            {
                string filePath = Path.Combine(tempFilePath, "temp.jpg");
                // Awaited so the attachment is stored and the markup screen opened before the file
                // is copied.
                await AddImageattachment(filePath);
                SaveFileToCXFolderAsync(filePath);
            }
            else if (requestCode == 200)
            {
                UpdateCell();
            }
            // Camera and repaint results end here before the base handler runs; only other
            // requests that return data reach the location handling below.
            if (data == null || requestCode == 100 || requestCode == 200)
            {
                return;
            }
            base.OnActivityResult(requestCode, resultCode, data);
            // A location pick returns the coordinate and address as extras; the address is written
            // both to the view model and to the document.
            MyUserFieldLocation = data.GetStringExtra("coordinate");
            SelectedUserfieldType = UserFieldType.TextField;
            viewModel.CurrentAddress =  data.GetStringExtra("address");
            viewModel.Document.LocationAddress = data.GetStringExtra("address");
            UpdateCell();
        }

        /// <summary>
        /// The host must be a DocumentDetailActivity; the view model and presenter come from it, so
        /// they exist only once the fragment is attached.
        /// </summary>
        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            var activity =context as DocumentDetailActivity;
            _Activity = activity;
            viewModel = activity.ViewModel;
            presenter = activity.Presenter;
        }

        /// <summary>
        /// Order matters: the related-documents status is set to Loading before the load starts so
        /// the completion handler can move it on.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AddPropertyChanged();
            permissionHelper = new PermissionHelper();
            permissionHelper.OnRequestPermissionResult += HandlerPermissionRequestResult;
            tempFilePath = Context.GetExternalFilesDir(null).AbsolutePath;
            _docListRepository = RunTimeBindRepositoryFactory.Currnet.DocumentListPageBindRepository;
            // Removing before adding keeps a single subscription even if this runs again on the
            // shared repository.
            _docListRepository.LoadDocumentsByIDsCompleted -= HandelLoadDocumentsByIDsCompleted;
            _docListRepository.LoadDocumentsByIDsCompleted += HandelLoadDocumentsByIDsCompleted;
            RelatedDocLoadingStatues = LoadingStatues.Loading;
            LoadRelatedDocuments();
            // LoadRelatedDocuments has already replaced a null RelatedDocuments with an empty
            // list, so this Select never runs on null.
            var relatedIds = _Activity.Document.RelatedDocuments.Select(x => x.RelatedDocumentId).ToList();
            EnqueueDownloadAnyMissingDocs(relatedIds);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.TabDefaultLayout, container, false);
            InitView(view);
            return view;
        }

        /// <summary>
        /// The repository outlives the fragment, so the handler is removed here to stop it from
        /// calling into a destroyed fragment.
        /// </summary>
        public override void OnDestroy()
        {
            if (_docListRepository != null)
            {
                _docListRepository.LoadDocumentsByIDsCompleted -= HandelLoadDocumentsByIDsCompleted;
            }
            base.OnDestroy();
        }

        //布局设置
        public void SetLayout()
        {
            _ufDateView?.SetLayout();
            _ufTextView?.SetLayout();
            _ufCheckboxView?.SetLayout();
            _ufRadioView?.SetLayout();
            _ufContactView?.SetLayout();
            _ufSelectView?.SetLayout();
            _ufSelectCascView?.SetLayout();
            _ufAttListView?.SetLayout();
            _ufMapView?.SetLayout();
            _ufDocListView?.SetLayout();
            _ufListControlView?.SetLayout();
        }
        /// <summary>
        /// GridLayout is looked up first because InitCollectionView draws straight into it.
        /// </summary>
        private void InitView(View view)
        {
            GridLayout = view.FindViewById<Views.ZoomableLayout>(Resource.Id.GridLayout);
            InitCollectionView();
            cannotReplyContent = view.FindViewById<LinearLayout>(Resource.Id.CannotReplyContent);
            poorGPSSignalContent = view.FindViewById<LinearLayout>(Resource.Id.PoorGPSSignalContent);
            poorGPSSignalContent.Click += (s, e) =>
            {
                _Activity.ShowGpsAccuracyAlert();
            };
            if (_Activity.Document != null)
            {
                // A location field with no pin value yet makes the activity reset its poor-GPS
                // state.
                if (_Activity.Document.UserFieldValues.Any(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.MyLocation
                && x.UserfieldPinValue == null))
                {
                    _Activity.ResetPoorGpsSignal();

                }
            }
            UpdateCell();
        }

        /// <summary>
        /// On a pool thread, finds related ids that are not stored locally and queues downloads for
        /// them; for example ids 5, 7 and 9 with only 5 stored queue 7 and 9.
        /// </summary>
        public void EnqueueDownloadAnyMissingDocs(IList<long> relatedDocIds)
        {
            ThreadPool.QueueUserWorkItem((@async) =>
            {
                IList<ItemSync> needDocuments = new List<ItemSync>();
                var documentService = Ioc.Resolve<IDocumentService>();
                var existingDocIds = documentService.GetDocuments(relatedDocIds).Select(x => x.Id);
                // Each missing id is sent with Timestamp 0.
                needDocuments = relatedDocIds.Where(x => !existingDocIds.Contains(x)).Select(x => new ItemSync { Id = x, Timestamp = 0 })
                .ToList();
                if (needDocuments.Any())
                {
                    // One batch request covers all missing documents; the loop below then queues a
                    // latest-revision download for each one separately.
                    SyncFactory.DownloadRelatedDocs(null, needDocuments.ToArray(), 0, SyncRequestSourceType.Other, 9, typeof(DocumentRelatedPageReloader), new SyncRequestListComparable(), 0);
                }
                foreach (var item in needDocuments)
                {
                    SyncFactory.DownloadLatestAccessibleRevision(_docListRepository, item.Id, SyncRequestSourceType.SubSync, 12, typeof(RelateedDocumentPageReloader), new SyncRequestComparable(), 0);
                }
            });
        }

        /// <summary>
        /// With no related-document list there is nothing to fetch, so the status goes straight to
        /// Done and no completion event will follow; otherwise the result arrives later in
        /// HandelLoadDocumentsByIDsCompleted.
        /// </summary>
        public void LoadRelatedDocuments()
        {
            if (_Activity.Document.RelatedDocuments == null)
            {
                RelatedDocLoadingStatues = LoadingStatues.Done;
                _Activity.Document.RelatedDocuments = new List<CxRelatedDocument>();
                return;
            }
            var relatedIds = _Activity.Document.RelatedDocuments.Select(x => x.RelatedDocumentId).ToList();
            _docListRepository.LoadDocumentsByIDsAsync(relatedIds, true);
        }

        /// <summary>
        /// The checks run one after another, so one call moves Loading through Loaded to Done,
        /// turns Uploaded into Loading and Uploading into Uploaded; Done and Downloading are left
        /// unchanged.
        /// </summary>
        public void HandelLoadDocumentsByIDsCompleted(object sender, ParameterEventArgs<IList<CxDocument>> doucments)
        {
            if (RelatedDocLoadingStatues == LoadingStatues.Loading)
            {
                RelatedDocLoadingStatues = LoadingStatues.Loaded;
            }
            if (RelatedDocLoadingStatues == LoadingStatues.Loaded)
            {
                RelatedDocLoadingStatues = LoadingStatues.Done;
            }
            if (RelatedDocLoadingStatues == LoadingStatues.Uploaded)
            {
                RelatedDocLoadingStatues = LoadingStatues.Loading;
            }
            if (RelatedDocLoadingStatues == LoadingStatues.Uploading)
            {
                RelatedDocLoadingStatues = LoadingStatues.Uploaded;
            }
            RelatedDoucmentList = doucments.Parameter1;
            // An empty result is still stored, but the open document list view is refreshed only
            // when something came back.
            if (!RelatedDoucmentList.Any())
            {
                return;
            }
            DocListViewUpdateUI();
        }

        /// <summary>
        /// The completion can arrive off the UI thread, so the refresh is posted, and it only runs
        /// when the document list editor is currently showing.
        /// </summary>
        void DocListViewUpdateUI()
        {
            UIHandler.Post(() =>
            {
                if (_ufDocListView != null && _ufDocListView.IsShowing)
                {
                    _ufDocListView.UpdateUI();
                }
            });
        }

        /// <summary>
        /// Only new documents show the banner; a document without any location field hides it
        /// whatever isHidden says.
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
                if (!_Activity.Document.UserFieldValues.Any(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserField.Type == UserFieldType.MyLocation))
                {
                    poorGPSSignalContent.Visibility = ViewStates.Gone;
                    return;
                }
                if (isHidden)
                {
                    poorGPSSignalContent.Visibility = ViewStates.Gone;
                }
                else
                {
                    poorGPSSignalContent.Visibility = ViewStates.Visible;
                }
            }
        }

        /// <summary>
        /// Handlers are taken in the same order as the titles, so the index the sheet reports
        /// selects the matching action; a negative index does nothing.
        /// </summary>
        private void InitActionView(IList<KeyValuePair<string, Action>> actionMenus)
        {
            var actionHandlers = actionMenus.Select(x => x.Value).ToList();
            UIHandler.Post(() =>
            {
                CreatedActionsView = new AlertView("What would you like to do?", null, "Cancel", actionMenus.Select(x => x.Key).ToArray(), null, Activity,
                    AlertViewStyle.ActionSheet, (s, e) =>
                    {
                        if (e > -1)
                        {
                            actionHandlers[e]?.Invoke();
                        }
                    });
                CreatedActionsView.Show();
            });
        }

        /// <summary>
        /// Attachment-list fields get three entries: camera, existing photo and file. Other fields
        /// get one "Create &lt;code&gt;" entry per document setting that allows new documents and
        /// passes the field's restriction, followed by "Choose Existing Document".
        /// </summary>
        private IList<KeyValuePair<string, Action>> GenerateActionMenus(UserfieldValue data)
        {
            List<KeyValuePair<string, Action>> actionMenus = new List<KeyValuePair<string, Action>>();
            if (data.PrjDocSettingUserField.UserField.Type == UserFieldType.UFAttachmentList)
            {
                actionMenus.Add(new KeyValuePair<string, Action>("Add Attachment", () =>
                {
                    _isAddAttachmentFromCamera = true;
                    AddAttachment(true);
                }));

                actionMenus.Add(new KeyValuePair<string, Action>("Choose Existing Photo", () =>
                {
                    _isAddAttachmentFromCamera = false;
                    AddAttachment(false);
                }));

                actionMenus.Add(new KeyValuePair<string, Action>("Choose File", () =>
                {
                    _Activity.ChooseFile(false, SeletedUserfieldValue.RowIndex, SeletedUserfieldValue.GetTableName(), SeletedUserfieldValue.PrjDocSettingUserFieldId);
                }));
            }
            else
            {
                var docSettingService = Ioc.Resolve<IDocumentSettingService>();
                // The document settings offered depend on the current document's status and on
                // whether the document is new.
                var type = viewModel.PrjDocSetting.GetDocListSplitByPrjStatusId(viewModel.Document.PrjDocSettingDocStatusId, viewModel.Document.IsNewDocument);
                Utilities.ForEach(docSettingService.GetPrjDocSettings(type), prjDocSetting =>
                {
                    if (prjDocSetting != null && prjDocSetting.IsAllowCreateNew)
                    {
                        if (data.PrjDocSettingUserField.DocListUserField != null)
                        {
                            // A setting is offered either when the field applies to all document
                            // types or when CheckRestrict accepts the setting's id.
                            if (data.PrjDocSettingUserField.DocListUserField.IsApplyToAllDocType || data.PrjDocSettingUserField.DocListUserField.CheckRestrict(prjDocSetting.Id))
                            {
                                actionMenus.Add(new KeyValuePair<string, Action>("Create " + prjDocSetting.DocumentSetting.Code, () =>
                                {
                                    // This fragment is passed as the result target, so the new
                                    // document can report back here.
                                    DocumentDetailActivity.StartActivity(this, 0, prjDocSetting.Id, this);
                                }));
                            }

                        }
                    }
                });

                actionMenus.Add(new KeyValuePair<string, Action>("Choose Existing Document", () =>
                {
                    // Opens the document list editor in choose mode for the selected field and
                    // keeps it so related-document loads can refresh it.
                    _ufDocListView = new UserfieldDocListView(_Activity, this, this.SeletedUserfieldValue, true);
                    _ufDocListView.Show();
                }));
            }

            return actionMenus;
        }

        /// <summary>
        /// On API 33 and above the media-read permissions plus camera are requested, on API 23 to
        /// 32 storage write plus camera; the chosen action then runs from
        /// HandlerPermissionRequestResult. Below API 23 permissions are granted at install, so the
        /// action runs at once.
        /// </summary>
        private void AddAttachment(bool fromCamera)
        {
            if ((int)global::Android.OS.Build.VERSION.SdkInt >= 33)
            {
                permissionHelper.CheckPermissions(this, new string[] { global::Android.Manifest.Permission.ReadMediaAudio, global::Android.Manifest.Permission.ReadMediaImages
                ,global::Android.Manifest.Permission.ReadMediaVideo,global::Android.Manifest.Permission.Camera
                });
            }
            else if ((int)Build.VERSION.SdkInt >= 23)
            {
                permissionHelper.CheckPermissions(this, new string[] { global::Android.Manifest.Permission.WriteExternalStorage,global::Android.Manifest.Permission.Camera });
            } else
            {
                if (fromCamera)
                {
                    LoadCamera();
                }
                else
                {
                    LoadImages();
                }
             }
        }

        private void HandlerPermissionRequestResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults, PermissionRequestResultType resultType)
        {
            // NoNeedRequest means the permissions are already held, so the stored choice runs
            // straight away.
            if (resultType == PermissionRequestResultType.NoNeedRequest)
            {
                if (_isAddAttachmentFromCamera)
                {
                    LoadCamera();
                }
                else 
                {
                    LoadImages();
                }
            }
            else if (resultType == PermissionRequestResultType.NoPermissionRationale)
            {
                // When the system no longer shows the permission prompt, the only way forward is
                // the app settings screen.
                AlertView alertView = new AlertView("Permissions Required", "Sitebook needs to access your photos and storage to capture and store pictures to this device. \r\n Please go to settings to grant access", null, new string[] { "Cancel", "Go to Settings" }, null, Context,
                                                                                               AlertViewStyle.Alert, (s, e) =>
                                                                                               {
                                                                                                   // Index 1 is "Go to Settings" in the button array;
                                                                                                   // it opens this package's details page.
                                                                                                   if (e == 1)
                                                                                                   {
                                                                                                       var intent = new Intent(global::Android.Provider.Settings.ActionApplicationDetailsSettings);
                                                                                                       var uri = global::Android.Net.Uri.FromParts("package", _Activity.PackageName, null);
                                                                                                       intent.SetData(uri);
                                                                                                       Context.StartActivity(intent);
                                                                                                   }
                                                                                               });
                alertView.Show();
            }
            else if (grantResults.All(x => x == Permission.Granted))
            {
                if (_isAddAttachmentFromCamera){
                    LoadCamera();
                }else
                {
                    LoadImages();
                }
            }
        }

        /// <summary>
        /// Starts an image capture that writes to temp.jpg; the result comes back in
        /// OnActivityResult with request code 100.
        /// </summary>
        private void LoadCamera()
        {
            if (Utility.HasCamera(Activity))
            {
                var intent = new Intent(global::Android.Provider.MediaStore.ActionImageCapture);  //MediaStore.ACTION_IMAGE_CAPTURE 
                Java.IO.File file = new Java.IO.File(tempFilePath, "temp.jpg");
                global::Android.Net.Uri uri = null;
                // From API 24 a file URI cannot be handed to another app, so a FileProvider
                // content URI is used, with the package name plus ".fileprovider" as authority.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.N)
                {
                    uri = FileProvider.GetUriForFile(Context, Context.PackageName + ".fileprovider", file);
                }
                else
                {
                    uri = global::Android.Net.Uri.FromFile(file);
                }
                // Flagged before the capture starts so the activity knows a location is wanted for
                // the photo.
                viewModel.NeedGpsLocation = true;
                // "output" is the MediaStore extra that tells the camera app where to write the
                // full-size image.
                intent.PutExtra("output", uri);
                StartActivityForResult(intent, 100);
            }
            else
            {
                Toast.MakeText(Activity, "No Available Camera", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// The picker reports a file path; JPEG and PNG files are added straight away, any other
        /// file first asks the user for an attachment name.
        /// </summary>
        private void LoadImages()
        {
            LoadImageFragment loadImageFragment = new LoadImageFragment();
            loadImageFragment.Show(FragmentManager, "LoadImage");
            loadImageFragment.CompleteImageSelect += (o, ev) => {
                if (ev != null)
                {
                    var name = Path.GetFileName(ev);
                    var extension = Path.GetExtension(name).ToLower();
                    if (extension == ".jpg" || extension == ".jpeg" || extension == ".png")
                    {
                        AddImageattachment(ev);
                    }
                    else
                    {
                        ShowAttachmentRenameDialog("", (name) =>
                        {
                            AddImageattachment(ev, name);
                        });
                    }
                }
            };
        }

        /// <summary>
        /// Runs the file work on a background task. Images are resized and stored as JPEG under a
        /// ".jpg" name even when the source is PNG; other files are copied as they are, keeping
        /// their extension.
        /// </summary>
        private async Task AddImageattachment(string path, string attchmentName = "")
        {
            bool isImage = true;
            await Task.Run(() =>
            {
                var name = Path.GetFileName(path);
                var extension = Path.GetExtension(name).ToLower();
                string attachmentPath = string.Empty;
                // With no name given, the current local time formatted as day, month, year and
                // 12-hour time becomes the name.
                if (string.IsNullOrEmpty(attchmentName))
                {
                    attchmentName = DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt");
                }
                var document = _Activity.Document;
                // A copy with a negative id stores its attachments under the original document;
                // for example Id -4 with OriginalDocumentId 120 uses 120.
                var documentId = document.Id < 0 && document.OriginalDocumentId > 0 ? document.OriginalDocumentId : document.Id;
                if (extension == ".jpg" || extension == ".jpeg" || extension == ".png")
                {
                    var bitmap = Utility.ResizeBitmap(path, MyApplication.Current);
                    var imageStream = new MemoryStream();
                    bitmap.Compress(global::Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, imageStream);
                    attachmentPath = Ioc.Resolve<IFileService>().SaveNewAttachment(CXApplication.Current.Session.PrjUserId, documentId, $"{attchmentName}.jpg", imageStream);
                    imageStream.Flush();
                    imageStream.Close();
                }
                else
                {
                    isImage = false;
                    using (var reader = new StreamReader(path))
                    {
                        attachmentPath = CXApplication.Current.FileService.SaveNewAttachment(CXApplication.Current.Session.PrjUserId, documentId, $"{attchmentName}{extension}", reader.BaseStream);
                    }
                }
                // The attachment is tied to a list row only when a cell and field value are
                // selected; the row index, table name and field id come from that value.
                if (SelectedCell != null && SeletedUserfieldValue != null)
                {
                    _Activity.AddPhotoToAttachments(attachmentPath, SeletedUserfieldValue.RowIndex, SeletedUserfieldValue.GetTableName(), SeletedUserfieldValue.PrjDocSettingUserFieldId);
                }
            });
            // Both branches take the document's last attachment as the one just added. Images open
            // the markup screen on it, other files are added to the selected field's value.
            if (isImage)
            {
                var lastAttachment = _Activity.Document.Attachments.LastOrDefault();
                if (lastAttachment != null)
                {
                    DocAttachmentActivity.StartActivity(Activity, AttachmentDisplayMode.Markup, _Activity.Document, _Activity.Document.Attachments, lastAttachment.Id, true, 0, "", 0);
                }
            }
            else
            {
                var lastAttachment = _Activity.Document.Attachments.LastOrDefault();
                _Activity.AddAttachmentToUfValue(lastAttachment);
            }
        }

        /// <summary>
        /// Completed sync requests are told apart by the assembly-qualified name of their request
        /// type; more than one branch can react to a single request.
        /// </summary>
        protected override void HandleSyncTaskCompleted(object sender, SyncRequest e)
        {
            base.HandleSyncTaskCompleted(sender, e);
            if (e == null)
            {
                return;
            }
            if (e.SplitterObjectType == typeof(UploadDocumentsRequest).AssemblyQualifiedName)
            {
                HandleUploadDocumentCompleted(e.ObjectId);
                // The save button is enabled again once a document upload finishes.
                _Activity.SetSaveButtonEnable(true);
            }
            if (e.SplitterObjectType == typeof(UploadAttachmentByIdRequest).AssemblyQualifiedName)
            {
                int attId = (int)e.ObjectId;
                if (DicAttachment.ContainsKey(attId))
                {
                    var item = DicAttachment[attId];
                    int rowid = item.UserfieldValue.RowIndex;
                    string listTableName = item.UserfieldValue.GetTableName();
                    // The uploaded attachment is matched among the stored ones by table name, row
                    // index and a non-empty description equal to the old attachment's description.
                    var savedAttachments = Ioc.Resolve<IAttachmentService>().GetAttachments(viewModel.Document.Id).Where(x => !string.IsNullOrEmpty(x.Description)).ToList();
                    var oldAttach = viewModel.Document.Attachments.FirstOrDefault(x => x.Id == attId);
                    var newAttach = savedAttachments.FirstOrDefault(x => x.UFTableName == listTableName && x.UFRowIndex == rowid && !string.IsNullOrEmpty(x.Description) && x.Description == oldAttach.Description);
                    UserfieldValue userfieldValue = item.UserfieldValue;
                    if (userfieldValue != null && newAttach != null)
                    {
                        var attachments = viewModel.Document.Attachments.ToList();
                        attachments.Remove(oldAttach);
                        attachments.Add(newAttach);
                        viewModel.Document.Attachments = attachments;
                        // The old id is swapped for the new one at the end of the list; for
                        // example "3,8" with id 8 and new id 51 becomes "3,51".
                        var ufValueList = userfieldValue.Value.TrimedSplit(",").ToList();
                        ufValueList.Remove(e.ObjectId.ToString());
                        ufValueList.Add(newAttach.Id.ToString());
                        var userfieldValueSaver = UserfieldValueSaverFactory.Create(userfieldValue, string.Join(",", ufValueList.ToArray()));
                        userfieldValueSaver.TryAssignValue();
                        // UFValue is set directly as well as through the saver, so both hold the
                        // same string.
                        userfieldValue.UFValue = string.Join(",", ufValueList.ToArray());
                        presenter.SetUFDisplayText(userfieldValue);
                        // Only documents that already exist have the single field saved here; new
                        // documents are not saved at this point.
                        if (!viewModel.Document.IsNewDocument)
                        {
                            DocumentManager.SaveUserFieldValue(userfieldValue, true, string.Empty, false);
                        }
                    }
                    // The cell is redrawn and the pending entry removed even when no saved
                    // attachment matched.
                    UpdateCellItem(item.CellItem, userfieldValue);
                    lock (_lockObject)
                    {
                        DicAttachment.Remove(attId);
                    }
                }
            }
            if (e.SplitterObjectType == typeof(DownloadLatestAccessibleRevisionRequest).AssemblyQualifiedName
                || e.SplitterObjectType == typeof(DownloadRelatedDocumentsRequest).AssemblyQualifiedName)
            {
                // A finished download returns a Downloading status to Loading before reloading, so
                // the completion handler can take it to Done.
                if (RelatedDocLoadingStatues == LoadingStatues.Downloading)
                {
                    RelatedDocLoadingStatues = LoadingStatues.Loading;
                }
                LoadRelatedDocuments();
            }
        }

        /// <summary>
        /// Any change in connectivity, up or down, makes the activity request the location again.
        /// </summary>
        protected override void NetWorkChanged(bool isConnected)
        {
            _Activity.GetLocation(false);
        }

        /// <summary>
        /// Reloads the displayed field list, refreshes the action button when the selected field
        /// drives one, then refreshes the selected cell. SeletedUserfieldValue must be set whenever
        /// viewModel is.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.HandlePropertyChanged(sender, e);
            presenter?.LoadDisplayUserfieldList();
            if (viewModel != null && viewModel.ActionButtonPrjUFIds.Contains(SeletedUserfieldValue.PrjDocSettingUserFieldId))
            {
                presenter?.RefreshActionButton();
            }
            UpdateCell();
        }

        /// <summary>
        /// Removing before adding means repeated calls leave exactly one handler.
        /// </summary>
        public void AddPropertyChanged()
        {
            PropertyChanged -= HandlePropertyChanged;
            PropertyChanged += HandlePropertyChanged;
        }

        /// <summary>
        /// Runs only for documents registered through UploadingDoc or RelateDocId; the id held in
        /// the field is replaced by the positive id the manager maps it to.
        /// </summary>
        public void HandleUploadDocumentCompleted(long documentId)
        {
            if (DicRelateDoc.ContainsKey(documentId))
            {
                var item = DicRelateDoc[documentId];
                var positiveId = DocumentIdItemManager.Current.GetPositiveId(documentId);
                UserfieldValue userfieldValue = item.UserfieldValue;
                if (userfieldValue != null)
                {
                    var ufValueList = userfieldValue.Value.TrimedSplit(",").ToList();
                    ufValueList.Remove(documentId.ToString());
                    ufValueList.Add(positiveId.ToString());
                    // Distinct drops a duplicate when the positive id was already listed; for
                    // example "12,40,5" with id 5 mapped to 40 becomes "12,40,40", then "12,40".
                    ufValueList = ufValueList.Distinct().ToList();
                    var userfieldValueSaver = UserfieldValueSaverFactory.Create(userfieldValue, string.Join(",", ufValueList.ToArray()));
                    userfieldValueSaver.TryAssignValue();
                    userfieldValue.UFValue = string.Join(",", ufValueList.ToArray());
                    presenter.SetUFDisplayText(userfieldValue);
                    if (!viewModel.Document.IsNewDocument)
                    {
                        // Unlike the attachment case, the positive id is passed to the save along
                        // with the value.
                        DocumentManager.SaveUserFieldValue(userfieldValue, true, positiveId.ToString(), true);
                    }
                }
                UpdateCellItem(item.CellItem, userfieldValue);
                lock (_lockObject)
                {
                    DicRelateDoc.Remove(documentId);
                }
                // The new link is also added to the document's related-documents list before the
                // related documents are reloaded from the Loading state.
                viewModel.Document.RelatedDocuments.Add(new CxRelatedDocument { DocumentId = _Activity.Document.Id, RelatedDocumentId = positiveId, Code = "R", Id = Ioc.Resolve<IDocumentService>().GetRelatedNextId() });
                RelatedDocLoadingStatues = LoadingStatues.Loading;
                LoadRelatedDocuments();
            }
        }

        /// <summary>Deal with the user field, display it.</summary>
        /// <param name="cellInList">Is it a list control's internal item cell?</param>
        private GridItemCell SetUFItemCell(GridItemCell cell,UserfieldValue uf,bool cellInList = false)
        {
            // Fills one grid cell from a field value and wires its taps; a null cell or value is
            // returned unchanged.
            if (uf != null && cell != null)
            {
                if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.UFDList)
                {
                    cell.CellIcon.Visibility = ViewStates.Visible;
                    // When exactly one document value exists and UFValue is set, the shown count
                    // is the number of comma parts in UFValue, so "4,9,11" shows 3; otherwise it
                    // is the number of document values.
                    cell.CellData.Text = $"  {(uf == null ? 0 : (uf.UserfieldDocumentValues.Count == 1 && uf.UFValue != null ? uf.UFValue.Split(',', StringSplitOptions.None).ToList().Count() : uf.UserfieldDocumentValues.Count))}";
                    cell.CellIcon.SetImageResource(Resource.Drawable.ic_related_document);
                    //cellAction
                    cell.CellAction.SetOnClickListener(null);
                    // The action button that opens the create-or-choose sheet appears only when
                    // the activity allows editing this field.
                    if (_Activity.IsEditableUF(uf))
                    {
                        cell.CellAction.Visibility = ViewStates.Visible;
                        cell.CellAction.SetOnClickListener(new ClickListenerWrapper(() =>
                        {
                            SelectedCell = cell;
                            SeletedUserfieldValue = uf;
                            InitActionView(GenerateActionMenus(uf));
                        }));
                    }
                }
                else if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.UFAttachmentList)
                {
                    cell.CellIcon.Visibility = ViewStates.Visible;
                    // Same count rule as document lists, applied to attachment values.
                    cell.CellData.Text = $"  {(uf == null ? 0 : (uf.UserfieldAttachmentValues.Count == 1 && uf.UFValue != null ? uf.UFValue.Split(',', StringSplitOptions.None).ToList().Count() : uf.UserfieldAttachmentValues.Count()))}";
                    cell.CellIcon.SetImageResource(Resource.Drawable.ic_Attachment);

                    cell.CellAction.SetOnClickListener(null);
                    if (_Activity.IsEditableUF(uf))
                    {
                        cell.CellAction.Visibility = ViewStates.Visible;
                        cell.CellAction.SetOnClickListener(new ClickListenerWrapper(() =>
                        {
                            SelectedCell = cell;
                            SeletedUserfieldValue = uf;
                            InitActionView(GenerateActionMenus(uf));
                        }));
                    }
                }
                else
                {
                      // All other field types show their display text with HTML entities decoded.
                      cell.CellData.Text = uf.DisplayText.GetDecodeHTMLString();
                }
                cell.CellData.Ellipsize = TextUtils.TruncateAt.End;

                ///Hide or display a location control's find icon
                if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.MyLocation && uf.PrjDocSettingUserField.GPSUserField != null && uf.PrjDocSettingUserField.GPSUserField.DisplayMode == GPSFieldMode.DisplayAndUpdate)
                {
                    cell.CellIcon.Visibility = ViewStates.Visible;
                    cell.CellIcon.SetImageResource(Resource.Drawable.ic_compass_24dp);
                    cell.CellIcon.SetOnClickListener(null);
                    cell.CellIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                    {
                        SelectedCell = cell;
                        SeletedUserfieldValue = uf;
                        PerformanceUserfield(uf);
                    }));
                }
                // When the activity is validating, the field is editable and ValidateUserField
                // returns true, the cell gets the empty background, with corners only outside list
                // tables.
                if (_Activity.IsValidatUserfield && _Activity.IsEditableUF(uf) && ComUserFieldManager.ValidateUserField(uf))
                {
                    if (!cellInList)
                    {
                        cell.SetBackgroundResource(Resource.Drawable.list_item_empty_corner);
                    }
                    else
                    {
                        cell.SetBackgroundResource(Resource.Drawable.list_item_empty);
                    }
                }
                else
                {
                    // Option-flow fields take their background from the first selected option's
                    // color, and the text color is derived from it; status fields do the same with
                    // their own color.
                    if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.UFOptionFlow && uf.UserfieldOptionValues.Any())
                    {
                        cell.SetBackgroundColor(Color.ParseColor(uf.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color));
                        cell.CellData.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(uf.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color)));
                    }
                    else if (uf.PrjDocSettingUserField.UserField.Type == UserFieldType.UFStatus && !string.IsNullOrEmpty(uf.Color))
                    {
                        cell.SetBackgroundColor(Color.ParseColor(uf.Color));
                        cell.CellData.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(uf.Color)));
                    }
                    else if (!cellInList)
                    {
                        cell.SetBackgroundResource(Resource.Drawable.list_item_white);
                    }
                }

                cell.CellData.SetOnClickListener(null);
                cell.CellData.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                    // A tap on the field locked by the view model opens the activity's more menu
                    // instead of an editor.
                    if (uf.PrjDocSettingUserField.UserFieldBaseId == viewModel.LockedUFBaseId)
                    {
                        _Activity.MoreButtonClick();
                        return;
                    }
                    SelectedCell = cell;
                    SeletedUserfieldValue = uf;
                    PerformanceUserfield(uf);
                }));
            }
            return cell;
        }

        /// <summary>
        /// Builds one list table as a FrameLayout: header row, expand-all icon and one row per data
        /// row. listOffset grows by however much taller the list is than its grid slot, so later
        /// items move down.
        /// </summary>
        private FrameLayout InitListFormLayout(FormLayoutItem item, ref int listOffset, int sectionOffset, int sectionIndex = 0)
        {
            int cellHeight = (int)Resources.GetDimension(Resource.Dimension.grid_cell_height);
            int cellWidth = (int)Resources.GetDimension(Resource.Dimension.grid_cell_width);
            int cellPadding = (int)Resources.GetDimension(Resource.Dimension.grid_cell_padding);
            int listPadding = (int)Resources.GetDimension(Resource.Dimension.list_padding);
            int iconSize = Utility.dip2px(Context, 25f);
            FrameLayout List = new FrameLayout(Context);
            List.SetBackgroundResource(Resource.Drawable.list_view_back);
            FrameLayout.LayoutParams listParams = new FrameLayout.LayoutParams(
                cellWidth * item.ColSpan + (item.ColSpan - 1) * cellPadding, cellHeight * 4);
            // At top level the list sits on the grid: column 2 with cellWidth 100 and padding 4
            // gives left 100*2 + 3*4 = 212. Inside a section, the top is measured from the
            // section's own row and no left margin is set.
            if (sectionIndex == 0)
            {
                listParams.LeftMargin = cellWidth * item.ColIndex + (item.ColIndex + 1) * cellPadding;
                listParams.TopMargin = cellHeight * item.RowIndex + (item.RowIndex + 1) * cellPadding + listOffset + sectionOffset;
                listParams.RightMargin = cellPadding;
            }else
            {
                listParams.TopMargin = (item.RowIndex - sectionIndex) * cellHeight + (item.RowIndex - sectionIndex + 1) * cellPadding + listOffset;
            }
            string tableName = item.Title;
            // Rows are sorted by descending RowIndex, so the first value holds the largest index,
            // which is used as the row count; rows are taken as numbered from 1.
            List<UserfieldValue> ufs = _Activity.Document.UserFieldValues.Where(x => x.TableName == tableName && x.PrjDocSettingUserField != null).OrderByDescending(x => x.RowIndex).ToList();
            int rowCount = 0;
            if (ufs.Any())
            {
                rowCount = ufs.FirstOrDefault().RowIndex;
            }
            int colCount = item.FormLayoutList.Columns.Count;
            List<int> fitRows = new List<int>();
            int rowOffset = listPadding;
            #region Set a visible range
            if (SelectRowFitsize.ContainsKey(tableName)){
                fitRows = SelectRowFitsize[tableName];
            }
            #endregion

            #region Topbar
            ImageView toolBarIcon = new ImageView(Context);
            toolBarIcon.SetImageResource(Resource.Drawable.ic_setting);
            RelativeLayout.LayoutParams toolBarIconParams = new RelativeLayout.LayoutParams(iconSize, iconSize);
            toolBarIconParams.LeftMargin = cellPadding;
            toolBarIconParams.TopMargin = rowOffset;
            toolBarIconParams.AddRule(LayoutRules.CenterVertical);
            toolBarIconParams.AddRule(LayoutRules.AlignParentLeft);
            List.AddView(toolBarIcon, toolBarIconParams);
            toolBarIcon.SetOnClickListener(null);
            // The settings icon opens the editor for the whole table.
            toolBarIcon.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                _ufListControlView = new UserfieldListControlView(_Activity, this, null, false, tableName);
                _ufListControlView.Show();
            }));
            int leftMargin = cellPadding * 2 + iconSize;
            var unitColor = Resources.GetColorStateList(Resource.Color.cx_gray);
            for (var i = 0; i < colCount; i++)
            {
                var cell = new GridItemCell(Context);
                cell.CellIcon.Visibility = ViewStates.Gone;
                cell.CellAction.Visibility = ViewStates.Gone;
                cell.CellData.SetMaxLines(1);
                cell.CellData.SetTextColor(unitColor);
                // The header title is found by ColumnOrder, while width and visibility come from
                // the column at position i.
                cell.CellData.Text = item.FormLayoutList.Columns.FirstOrDefault(x=>x.ColumnOrder == i)?.Title;
                // A zero-width column is made invisible but still takes part in the layout.
                if(item.FormLayoutList.Columns[i].Width == 0)
                {
                    cell.Visibility = ViewStates.Invisible;
                }
                //设置位置
                FrameLayout.LayoutParams cellParams =new FrameLayout.LayoutParams(
                    item.FormLayoutList.Columns[i].Width,
                    cellHeight);
                cellParams.LeftMargin = leftMargin;
                cellParams.TopMargin = rowOffset;
                cell.LayoutParameters = cellParams;
                List.AddView(cell);
                leftMargin += item.FormLayoutList.Columns[i].Width;
                leftMargin += listPadding;
            }
            rowOffset += listPadding;
            rowOffset += iconSize;
            #endregion
            #region 展开/收起
            ImageView unitIcon = new ImageView(Context);
            // The icon shows "less" only when every row is expanded, meaning the table's fit list
            // holds as many entries as there are rows.
            if (fitRows.Count == rowCount)
            {
                unitIcon.SetImageResource(Resource.Drawable.ic_baseline_unfold_less_24);
            }
            else
            {
                unitIcon.SetImageResource(Resource.Drawable.ic_baseline_unfold_more_24);
            }
            RelativeLayout.LayoutParams unitIconParams = new RelativeLayout.LayoutParams(iconSize, iconSize);
            unitIconParams.LeftMargin = cellPadding;
            unitIconParams.TopMargin = rowOffset;
            unitIconParams.BottomMargin = cellPadding * 2;
            unitIconParams.AddRule(LayoutRules.CenterVertical);
            unitIconParams.AddRule(LayoutRules.AlignParentLeft);
            List.AddView(unitIcon, unitIconParams);
            unitIcon.SetOnClickListener(null);
            unitIcon.SetOnClickListener(new ClickListenerWrapper(() =>
            {
                // Toggles all rows: if all are expanded the table's entry is removed, otherwise it
                // is filled with 1 to rowCount; the grid is then rebuilt.
                if (!SelectRowFitsize.ContainsKey(tableName))
                {
                    SelectRowFitsize.Add(tableName, new List<int>());
                }
                List<int> select = SelectRowFitsize[tableName];
                if (select.Count == rowCount)
                {
                    SelectRowFitsize.Remove(tableName);
                }
                else
                {
                    select.Clear();
                    for (int ii = 1; ii <= rowCount; ii++)
                    {
                        select.Add(ii);
                    }
                }
                UpdateUI();
            }
            ));
            rowOffset += iconSize;
            rowOffset += cellPadding;
            #endregion
            #region 主体行列
            bool isFit = false;
            for(var rowIndex = 1; rowIndex <= rowCount; rowIndex++)
            {
                LinearLayout row = new LinearLayout(Context);
                LinearLayout.LayoutParams rowParams =
                    new LinearLayout.LayoutParams(
                        LinearLayout.LayoutParams.MatchParent,
                        cellHeight
                    );
                rowParams.LeftMargin = listPadding;
                rowParams.RightMargin = cellPadding;
                rowParams.TopMargin = rowOffset;
                rowParams.BottomMargin = cellPadding * 2;
                row.Orientation = Orientation.Horizontal;
                row.SetBackgroundResource(Resource.Drawable.list_item_white);
                isFit = fitRows.Contains(rowIndex);
                ImageView RowIcon = new ImageView(Context);
                if (isFit)
                {
                    RowIcon.SetImageResource(Resource.Drawable.ic_baseline_unfold_less_24);
                }
                else
                {
                    RowIcon.SetImageResource(Resource.Drawable.ic_baseline_unfold_more_24);
                }
                RelativeLayout.LayoutParams RowIconParams = new RelativeLayout.LayoutParams(iconSize, iconSize);
                RowIconParams.LeftMargin = cellPadding;
                RowIconParams.AddRule(LayoutRules.CenterVertical);
                RowIconParams.AddRule(LayoutRules.AlignParentLeft);
                row.AddView(RowIcon, RowIconParams);
                RowIcon.SetOnClickListener(null);
                // A for-loop variable is shared by all iterations in C#, so it is copied to give
                // each click handler its own row index.
                int index = rowIndex;
                RowIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                {
                    // Toggles this row's expanded state in SelectRowFitsize and rebuilds the grid.
                    if (!SelectRowFitsize.ContainsKey(tableName))
                    {
                        SelectRowFitsize.Add(tableName, new List<int>());
                    }
                    List<int> select = SelectRowFitsize[tableName];
                    if (select.Contains(index))
                    {
                        select.Remove(index);
                    }
                    else
                    {
                        select.Add(index);
                    }
                    UpdateUI();
                }));

                int tableheight = cellHeight;
                for(var colIndex = 0; colIndex < colCount; colIndex++)
                {
                    FrameLayout.LayoutParams cellParams = new FrameLayout.LayoutParams(
                        item.FormLayoutList.Columns[colIndex].Width,
                        cellHeight);
                    cellParams.LeftMargin = listPadding;
                    GridItemCell cell = new GridItemCell(Context);
                    cell.CellIcon.Visibility = ViewStates.Gone;
                    cell.CellAction.Visibility = ViewStates.Gone;
                    cell.Id = item.Id;
                    cell.CellData.SetMaxLines(1);
                    if(item.FormLayoutList.Columns[colIndex].Width == 0)
                    {
                        cell.Visibility = ViewStates.Invisible;
                    }
                    UserfieldValue uf = ufs.FirstOrDefault(x => x.RowIndex == rowIndex
                        && (x.PrjDocSettingUserField.ColumnIndex == colIndex));
                    // A row cell with no value gets one created from the column's field
                    // definition, but only when another value of that field exists to copy options
                    // from; the new value is added to the document.
                    if (uf == null)
                    {
                        //表单未添加新ufv
                        var puf = viewModel.Document.PrjDocSetting.PrjDocSettingUserFieldList.FirstOrDefault(x => x != null && x.TableName == tableName
                            && x.ColumnIndex == colIndex);
                        if (puf != null)
                        {
                            var ufvobj = viewModel.Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserFieldId == puf.Id);
                            if (ufvobj != null)
                            {
                                uf = DocumentManager.GenerateUserfieldValue(viewModel.Document.Id, tableName, rowIndex, viewModel.Document.PrjDocSetting,
                                            UserFieldType.UFDList, puf.Id, ufvobj.FieldOptions);
                            }
                        }
                        if (uf != null)
                        {
                            viewModel.Document.UserFieldValues.Add(uf);
                        }
                    }
                    if (uf != null)
                    {
                        // Expanded rows measure the text: tvlines starts at 1, each line adds
                        // ceil(measured width / column width) and an empty line adds 1 more.
                        // "abc", "", "xyz" each narrower than the column give 4; height is
                        // (4+1)/2*cellHeight + (4/2-1)*cellPadding, so 40 and 4 give 84.
                        if (isFit && item.FormLayoutList.Columns[colIndex].Width > 0)
                        {
                            var tvPaint = cell.CellData.Paint;
                            tvPaint.TextSize = 13f;
                            var fit = uf.DisplayText.GetDecodeHTMLString();
                            int tvlines = 1;
                            int tvheight = 0;
                            foreach (var unitText in fit.Split("\n", StringSplitOptions.None))
                            {
                                if (String.IsNullOrEmpty(unitText))
                                {
                                    tvlines++;
                                }
                                tvheight = Utility.dip2px(Context, tvPaint.MeasureText(unitText));
                                tvlines += (int)Math.Ceiling((double)(tvheight) / (double)item.FormLayoutList.Columns[colIndex].Width);
                            }
                            // The row keeps the tallest height of its columns, and each cell is
                            // sized to the height reached so far.
                            tableheight = Math.Max(tableheight, (tvlines + 1) / 2 * cellHeight + (tvlines / 2 - 1) * cellPadding);
                            cellParams.Height = tableheight;
                            cell.CellData.SetMaxLines(tvlines);
                        }
                        SetUFItemCell(cell, uf, true);
                        cell.LayoutParameters = cellParams;
                        row.AddView(cell);
                    }
                }
                // The row's own height and the running offset take the tallest cell height.
                rowParams.Height = tableheight;
                rowOffset += tableheight;
                rowOffset += cellPadding;
                List.AddView(row, rowParams);
            }
            #endregion
            rowOffset += cellPadding * 2;
            // The list is at least as wide as its grid span and as wide as the column widths plus
            // four paddings.
            listParams.Width = Math.Max(item.ColSpan * cellWidth + (item.ColSpan - 1) * cellPadding, item.FormLayoutList.Columns.Select(x => x.Width).Sum() + cellPadding * 4);
            listParams.Height = rowOffset;
            List.LayoutParameters = listParams;
            // The extra height beyond the item's grid slot is pushed back through listOffset; a
            // slot of 4 rows at 40 high with padding 4 is 172, so a list 300 high adds 128.
            int extraspace = rowOffset - cellHeight * item.RowSpan - cellPadding * (item.RowSpan - 1);
            listOffset += extraspace;
            return List;
        }

        /// <summary>
        /// Rebuilds the whole grid from FormLayout, top-level items first, adding the extra height
        /// of lists and sections to the tops of later items. Any exception during the build is
        /// caught and leaves the grid as far as it got.
        /// </summary>
        public void InitCollectionView()
        {
            int cellHeight = (int)Resources.GetDimension(Resource.Dimension.grid_cell_height);
            int cellWidth = (int)Resources.GetDimension(Resource.Dimension.grid_cell_width);
            int cellPadding = (int)Resources.GetDimension(Resource.Dimension.grid_cell_padding);
            int listPadding = (int)Resources.GetDimension(Resource.Dimension.list_padding);
            int iconSize = Utility.dip2px(Context, 25f);
            //=================页面显示====================
            if (FormLayout == null && !string.IsNullOrEmpty(GridViewModeStr))
            {
                FormLayout = FormLayoutHelper.DecodeFormLayout(GridViewModeStr, cellHeight, cellWidth
                    , _Activity.DocumentFieldList.ToList(), _Activity.Document.PrjDocSetting.PrjDocSettingUserFieldList,_Activity.Document.IsAuthor(CXApplication.Current.Session.PrjUser.PrjUserCode));
            }
            if (FormLayout != null)
            {
                float finalheight = 0;
                try
                {
                    // Old views are cleared first, or each rebuild would stack a second copy of
                    // the grid.
                    GridLayout.RemoveAllViews();
                    int baseOffset = 0;
                    #region Display layout
                    // Top-level lists add to baseOffset, while section content and collapsed
                    // sections change listOffset; both are added to the top of every later item.
                    int listOffset = 0;

                    // Only items with ParentId 0 are placed here; section children are placed
                    // inside their section.
                    foreach (var item in FormLayout.Items.Where(x => x.ParentId == 0))
                    {
                        FrameLayout.LayoutParams newParams = new FrameLayout.LayoutParams(
                            cellWidth * item.ColSpan + (item.ColSpan - 1) * cellPadding,
                            cellHeight * item.RowSpan + (item.RowSpan - 1) * cellPadding);
                        newParams.LeftMargin = cellWidth * item.ColIndex + (item.ColIndex + 1) * cellPadding;
                        newParams.TopMargin = cellHeight * item.RowIndex + (item.RowIndex + 1) * cellPadding + baseOffset + listOffset;
                        newParams.BottomMargin = cellPadding;
                        newParams.RightMargin = cellPadding;

                        // A TwoView item is a collapsible section: a title row with a fold icon,
                        // whose children are drawn inside it unless the section id is in
                        // HideSectionIds.
                        if (item.CellType == FormLayoutCellType.TwoView)
                        {
                            //添加section transform
                            int sectionOffset = 0;
                            FrameLayout section = new FrameLayout(Context);
                            section.SetBackgroundResource(Resource.Drawable.list_view_back);
                            FrameLayout.LayoutParams sectionParams = new FrameLayout.LayoutParams(
                                    cellWidth * item.ColSpan + (item.ColSpan - 1) * cellPadding, cellHeight);
                            sectionParams.LeftMargin = cellWidth * item.ColIndex + (item.ColIndex + 1) * cellPadding;
                            sectionParams.TopMargin = cellHeight * item.RowIndex + (item.RowIndex + 1) * cellPadding + baseOffset + listOffset;
                            sectionParams.RightMargin = cellPadding;
                            // The section starts one row plus padding high for its title and grows
                            // to cover its children.
                            int sectionHeight = cellHeight + cellPadding;
                            ImageView sectionIcon = new ImageView(Context);
                            if (HideSectionIds.Contains(item.Id))
                            {
                                sectionIcon.SetImageResource(Resource.Drawable.ic_baseline_unfold_more_24);
                            }
                            else
                            {
                                sectionIcon.SetImageResource(Resource.Drawable.ic_baseline_unfold_less_24);
                            }
                            RelativeLayout.LayoutParams iconParams = new RelativeLayout.LayoutParams(iconSize, iconSize);
                            iconParams.LeftMargin = cellPadding;
                            iconParams.TopMargin = listPadding;
                            iconParams.BottomMargin = cellPadding;
                            iconParams.AddRule(LayoutRules.CenterVertical);
                            iconParams.AddRule(LayoutRules.AlignParentLeft);
                            section.AddView(sectionIcon, iconParams);
                            sectionIcon.SetOnClickListener(null);
                            sectionIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                            {
                                if (HideSectionIds.Contains(item.Id))
                                {
                                    HideSectionIds.Remove(item.Id);
                                }
                                else
                                {
                                    HideSectionIds.Add(item.Id);
                                }
                                UpdateUI();
                            }));
                            //title
                            var unitColor = Resources.GetColorStateList(Resource.Color.cx_gray);
                            var sectionTitle = new GridItemCell(Context);
                            sectionTitle.CellIcon.Visibility = ViewStates.Gone;
                            sectionTitle.CellAction.Visibility = ViewStates.Gone;
                            sectionTitle.CellData.Text = item.Title;
                            sectionTitle.CellData.SetTextColor(unitColor);
                            FrameLayout.LayoutParams sectionTitleParams = new FrameLayout.LayoutParams(
                                LinearLayout.LayoutParams.MatchParent,
                                cellHeight);
                            sectionTitleParams.LeftMargin = cellPadding * 2 + iconSize;
                            sectionTitleParams.TopMargin = listPadding;
                            sectionTitle.LayoutParameters = sectionTitleParams;
                            section.AddView(sectionTitle);
                            var childs = FormLayout.Items.Where(x => x.ParentId == item.Id);
                            if (!HideSectionIds.Contains(item.Id))
                            {
                                foreach (var subItem in childs)
                                {
                                    if (subItem.CellType == FormLayoutCellType.ListView)
                                    {
                                        // A list inside a section grows sectionOffset by its extra
                                        // height plus three paddings and the list padding; the
                                        // same growth is added to listOffset and to the section's
                                        // height.
                                        int prevSectionOffset = sectionOffset;
                                        section.AddView(InitListFormLayout(subItem, ref sectionOffset, listOffset, item.RowIndex));
                                        sectionOffset += cellPadding * 3 + listPadding;
                                        listOffset += sectionOffset - prevSectionOffset;
                                        sectionHeight += sectionOffset - prevSectionOffset;
                                        continue;
                                    }
                                    FrameLayout.LayoutParams newParams_minor = new FrameLayout.LayoutParams(
                                        cellWidth * subItem.ColSpan + (subItem.ColSpan - 1) * cellPadding,
                                        cellHeight * subItem.RowSpan + (subItem.RowSpan - 1) * cellPadding
                                    );
                                    newParams_minor.LeftMargin = cellWidth * subItem.ColIndex + (subItem.ColIndex + 1) * cellPadding;
                                    // Children are placed relative to the section's row, shifted
                                    // down by any lists placed before them in the section.
                                    newParams_minor.TopMargin = cellHeight * (subItem.RowIndex - item.RowIndex) + (subItem.RowIndex - item.RowIndex) * cellPadding + sectionOffset;
                                    var newSubCell = new GridItemCell(Context);
                                    newSubCell.CellIcon.Visibility = ViewStates.Gone;
                                    newSubCell.CellAction.Visibility = ViewStates.Gone;

                                    // A one-row cell shows one line and a taller cell shows 2n-1
                                    // lines, so a span of 3 allows 5.
                                    if (subItem.RowSpan == 1)
                                    {
                                        newSubCell.CellData.SetMaxLines(1);
                                    }
                                    else if (subItem.RowSpan > 1)
                                    {
                                        newSubCell.CellData.SetMaxLines(subItem.RowSpan * 2 - 1);
                                    }
                                    if (subItem.CellType == FormLayoutCellType.PlainText)
                                    {
                                        newSubCell.CellData.SetTextColor(Resources.GetColorStateList(Resource.Color.gray));
                                        newSubCell.CellData.Text = subItem.Title;
                                        newSubCell.SetBackgroundResource(Resource.Drawable.list_item_white_nofill);
                                    }
                                    else if (subItem.CellType == FormLayoutCellType.SingleView || subItem.CellType == FormLayoutCellType.Empty)
                                    {
                                        newSubCell.Id = subItem.Id;
                                        newSubCell.SetBackgroundResource(Resource.Drawable.list_item_white);
                                        var uf = _Activity.Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == subItem.UserFieldId);
                                        if (uf == null)
                                        {
                                            // A field cell with no matching value is skipped, so
                                            // it is neither added nor counted in the section
                                            // height.
                                            continue;
                                        }
                                        SetUFItemCell(newSubCell, uf);
                                    }
                                    // The section height grows to the bottom edge of its lowest
                                    // child.
                                    sectionHeight = Math.Max(sectionHeight, cellHeight * (subItem.RowIndex - item.RowIndex) + (subItem.RowIndex - item.RowIndex) * cellPadding + sectionOffset + cellHeight * subItem.RowSpan + (subItem.RowSpan - 1) * cellPadding);
                                    //添加位置信息
                                    newSubCell.LayoutParameters = newParams_minor;
                                    section.AddView(newSubCell);
                                }
                            }
                            else
                            {
                                // A collapsed section pulls later items up by its children's
                                // height, taken from the child ending lowest. Section row 2 with
                                // last child at row 5 spanning 2, cellHeight 40 and padding 4
                                // gives 84 + 88 = 172.
                                var lastitem = childs.OrderBy(x => x.RowIndex + x.RowSpan).LastOrDefault();
                                if (lastitem != null)
                                {
                                    var unitheight = cellHeight * lastitem.RowSpan + (lastitem.RowSpan - 1) * cellPadding + (cellHeight * (lastitem.RowIndex - item.RowIndex - 1) + (lastitem.RowIndex - item.RowIndex - 1) * cellPadding);
                                    listOffset -= unitheight;
                                }
                            }

                            sectionParams.Width = Math.Max(item.ColSpan * cellWidth + (item.ColSpan - 1) * cellPadding, item.FormLayoutList.Columns.Select(x => x.Width).Sum() + cellPadding * 4);
                            sectionParams.Height = sectionHeight;
                            section.LayoutParameters = sectionParams;
                            GridLayout.AddView(section);
                        }
                        else if (item.CellType == FormLayoutCellType.ListView)
                        {
                            // A top-level list passes baseOffset by reference, so its extra height
                            // moves every item after it.
                            GridLayout.AddView(InitListFormLayout(item, ref baseOffset, listOffset));
                        }else
                        {
                            GridItemCell newCell = new GridItemCell(Context);
                            newCell.CellIcon.Visibility = ViewStates.Gone;
                            newCell.CellAction.Visibility = ViewStates.Gone;
                            if (item.RowSpan == 1)
                            {
                                newCell.CellData.SetMaxLines(1);
                            }
                            else if (item.RowSpan > 1)
                            {
                                newCell.CellData.SetMaxLines(item.RowSpan * 2 - 1);
                            }
                            if (item.CellType == FormLayoutCellType.PlainText)
                            {
                                newCell.CellData.SetTextColor(Resources.GetColorStateList(Resource.Color.gray));
                                newCell.CellData.Text = item.Title;
                                newCell.SetBackgroundResource(Resource.Drawable.list_item_white_nofill);
                            }
                            else if (item.CellType == FormLayoutCellType.SingleView || item.CellType == FormLayoutCellType.Empty)
                            {
                                newCell.Id = item.Id;
                                newCell.SetBackgroundResource(Resource.Drawable.list_item_white);
                                var uf = _Activity.Document.UserFieldValues.FirstOrDefault(x => x.PrjDocSettingUserField != null && x.PrjDocSettingUserField.UserFieldBaseId == item.UserFieldId);
                                if (uf == null)
                                {
                                    continue;
                                }
                                //Deal with the user field, display it.
                                SetUFItemCell(newCell, uf);
                            }
                            else
                            {
                                // Cell types other than plain text, single view and empty are not
                                // drawn at top level.
                                continue;
                            }
                            newCell.LayoutParameters = newParams;
                            GridLayout.AddView(newCell);
                        }
                        // Tracks the lowest bottom edge reached so far plus a fixed margin; it
                        // becomes the scrollable height.
                        finalheight = Math.Max(finalheight, cellHeight * item.RowIndex + (item.RowIndex + 1) *
                                   cellPadding + baseOffset + listOffset + newParams.BottomMargin + newParams.Height + 100);
                    }
                    #endregion
                    //计算需要滚动的范围
                    DisplayMetrics metric = Context.Resources.DisplayMetrics;
                    float width = metric.WidthPixels;
                    // The scroll area is at least the screen width and 80% of the screen height.
                    float height = metric.HeightPixels * 0.8f;
                    // The widest column edge among drawable items sets the grid width; with no
                    // such item Max throws and the catch below ends the build.
                    int cols = FormLayout.Items.Where(x => x.CellType != FormLayoutCellType.None && x.CellType != FormLayoutCellType.Divider).Max(x => x.ColIndex + x.ColSpan);
                    int maxWidth = cols * cellWidth + (cols + 1) * cellPadding;
                    GridLayout.OriginalWidth = Math.Max(maxWidth, width);
                    GridLayout.OriginalHeight = Math.Max(finalheight, height);
                    if (IsFirstLoad)
                    {
                        // Only the first build sets the zoom, fitting the grid to the screen width
                        // within 0.25 to 1; a 1080-pixel screen and 2000-pixel grid give 0.54.
                        // Later rebuilds keep the user's zoom and only request a new layout.
                        var scale = Math.Min(1, Math.Max(0.25f, width / maxWidth));
                        GridLayout.MinScale = scale;
                        GridLayout.ScaleFactor = scale;
                        IsFirstLoad = false;
                    }
                    else
                    {
                        GridLayout.RequestLayout();
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Cleared after the first successful build so later rebuilds keep the current zoom.
        /// </summary>
        public bool IsFirstLoad = true;

        /// <summary>
        /// Opens the editor for the field's type on the UI thread and keeps it in the matching
        /// field so SetLayout can reach it; types not listed open nothing.
        /// </summary>
        public void PerformanceUserfield(UserfieldValue ufValue)
        {
            _Activity.RunOnUiThread(() =>
            {
                switch (ufValue.PrjDocSettingUserField.UserField.Type)
                {
                    case UserFieldType.TextArea:
                    // The field types are read under the contract's names (Text, Number, Date, Select, Signature).
                    case UserFieldType.Text:
                    case UserFieldType.Number:
                        _ufTextView = new UserfieldTextView(_Activity, this, ufValue, true);
                        _ufTextView.Show();
                        break;
                    case UserFieldType.Date:
                        _ufDateView = new UserfieldDateView(_Activity, this, ufValue, true);
                        _ufDateView.Show();
                        break;
                    case UserFieldType.Checkbox:
                        _ufCheckboxView = new UserfieldCheckboxView(_Activity, this, ufValue, true);
                        _ufCheckboxView.Show();
                        break;
                    case UserFieldType.Radio:
                        _ufRadioView = new UserfieldRadioView(_Activity, this, ufValue);
                        _ufRadioView.Show();
                        break;
                    case UserFieldType.Contact:
                        _ufContactView = new UserfieldContactView(_Activity, this, ufValue);
                        _ufContactView.Show();
                        break;
                    case UserFieldType.Select:
                    case UserFieldType.UFOption:
                    case UserFieldType.UFOptionFlow:
                        _ufSelectView = new UserfieldSelectView(_Activity, this, ufValue);
                        _ufSelectView.Show();
                        break;
                    case UserFieldType.UFCascade:
                        _ufSelectCascView = new UserfieldSelectView(_Activity, this, ufValue, true);
                        _ufSelectCascView.Show();
                        break;
                    case UserFieldType.UFAttachmentList:
                        _ufAttListView = new UserfieldAttListView(_Activity, this, ufValue, true, false);
                        _ufAttListView.Show();
                        break;
                    case UserFieldType.UFDList:
                        _ufDocListView = new UserfieldDocListView(_Activity, this, ufValue, false);
                        _ufDocListView.Show();
                        break;
                    case UserFieldType.MyLocation:
                        _ufMapView = new UserfieldMapView(_Activity, this, ufValue, true);
                        _ufMapView.Show();
                        break;
                    case UserFieldType.Signature:
                        // Signatures go to the activity: if the value already has a signature, or
                        // the user has one of the type this field asks for, the picker opens,
                        // otherwise the add-signature view.
                        _Activity.SelectUserfieldValue = ufValue;
                        var suf = _Activity.SignatureUserFieldList.FirstOrDefault(x => x.UserFieldBaseId == ufValue.PrjDocSettingUserField.UserFieldBaseId);
                        if (ufValue.UserSignatureId != null || (suf != null && _Activity.UserSignatureList.Any(x => x.SignatureType == Utilities.ToSignatureType(suf.SignatureType))))
                        {
                            _Activity.ShowSelectSignatureView();
                        }
                        else
                        {
                            _Activity.ShowAddSignatureView(); 
                        }
                        break;
                }
            });
        }


        /// <summary>
        /// Refreshes a cell in place on the UI thread, with the same text and color rules as
        /// SetUFItemCell but without rewiring its taps.
        /// </summary>
        public void UpdateCellItem(GridItemCell cell, UserfieldValue userfieldValue)
        {
            UIHandler.Post(() =>
            {
                if (cell != null && userfieldValue != null)
                {
                    if (userfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.UFDList)
                    {
                        cell.CellData.Text = $"  {(userfieldValue.UserfieldDocumentValues.Count == 1 && userfieldValue.UFValue != null ? userfieldValue.UFValue.Split(',', StringSplitOptions.None).ToList().Count() : userfieldValue.UserfieldDocumentValues.Count)}";
                    }
                    else if (userfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.UFAttachmentList)
                    {
                        cell.CellData.Text = $"  {(userfieldValue.UserfieldAttachmentValues.Count == 1 && userfieldValue.UFValue != null ? userfieldValue.UFValue.Split(',', StringSplitOptions.None).ToList().Count() : userfieldValue.UserfieldAttachmentValues.Count())}";
                    }
                    else
                    {
                        // An expanded list row may change height, so the whole grid is rebuilt
                        // instead of the cell.
                        if (!string.IsNullOrEmpty(userfieldValue.TableName) && SelectRowFitsize.ContainsKey(userfieldValue.TableName) && SelectRowFitsize[userfieldValue.TableName].Contains(userfieldValue.RowIndex))
                        {
                            UpdateUI();
                            return;
                        }
                        cell.CellData.Text = userfieldValue.DisplayText.GetDecodeHTMLString();
                    }

                    cell.CellData.Ellipsize = TextUtils.TruncateAt.End;
                    if (_Activity.IsValidatUserfield && _Activity.IsEditableUF(userfieldValue) && ComUserFieldManager.ValidateUserField(userfieldValue))
                    {
                        // List-table values are recognised by a non-empty TableName here, where
                        // SetUFItemCell uses its cellInList argument.
                        if (string.IsNullOrEmpty(userfieldValue.TableName))
                        {
                            cell.SetBackgroundResource(Resource.Drawable.list_item_empty_corner);
                        }
                        else
                        {
                            cell.SetBackgroundResource(Resource.Drawable.list_item_empty);
                        }

                    }
                    else
                    {
                        if (userfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.UFOptionFlow && userfieldValue.UserfieldOptionValues.Any())
                        {
                            cell.SetBackgroundColor(Color.ParseColor(userfieldValue.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color));
                            cell.CellData.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(userfieldValue.UserfieldOptionValues.FirstOrDefault().UserfieldOption.Color)));
                        }
                        else if (userfieldValue.PrjDocSettingUserField.UserField.Type == UserFieldType.UFStatus && !string.IsNullOrEmpty(userfieldValue.Color))
                        {
                            cell.SetBackgroundColor(Color.ParseColor(userfieldValue.Color));
                            cell.CellData.SetTextColor(Color.ParseColor(StatusActionHelper.GetTextColor(userfieldValue.Color)));
                        }
                        else if (string.IsNullOrEmpty(userfieldValue.TableName))
                        {
                            cell.SetBackgroundResource(Resource.Drawable.list_item_white);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Only acts while the fragment is added; it syncs the cannot-reply banner and refreshes
        /// the selected cell, which posts its own update again.
        /// </summary>
        public void UpdateCell()
        {
            if (IsAdded)
            {
                UIHandler.Post(() =>
                {
                    if (cannotReplyContent != null && _Activity.Document != null)
                    {
                        cannotReplyContent.Visibility = _Activity.Document.IsCanNotReply ? ViewStates.Visible : ViewStates.Gone;
                    }
                    UpdateCellItem(SelectedCell, SeletedUserfieldValue);
                });
            }
        }

        /// <summary>
        /// Rebuilds the whole grid on the UI thread, only while the fragment is added.
        /// </summary>
        public void UpdateUI()
        {
            if (IsAdded)
            {
                UIHandler.Post(() =>
                {
                    InitCollectionView();
                });
            }
        }
    }
}
