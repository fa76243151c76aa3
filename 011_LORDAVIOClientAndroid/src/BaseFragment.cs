using System.ComponentModel;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.QueueManager.RunTime;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The base of the app's fragments and dialog fragments (the screens' pages and pickers).
    /// </summary>
    public class BaseFragment : DialogFragment, INotifyPropertyChanged
    {
        /// <summary>
        /// The app's settings store ("appconfig", as LoginActivity and MyApplication open it).
        /// </summary>
        protected ISharedPreferences sharePreference;

        /// <summary>
        /// The page's name, which each page gives.
        /// </summary>
        public virtual string TagTitle => string.Empty;

        /// <summary>
        /// Posts to the UI thread; sync events and loads arrive on worker threads.
        /// </summary>
        public Handler UIHandler = new Handler(Looper.MainLooper);

        /// <summary>
        /// The page's loading indicator, over its layout; StartLoading shows it and StopLoading hides it.
        /// </summary>
        protected View Indicator;

        // The page's title bar (as in BaseActivity), found by InitCommonTitle.
        protected TextView CommonTitle;
        protected TextView BackText;
        protected ImageView BackArrow;
        protected ImageView RightImg;
        protected TextView RightText;
        protected RelativeLayout BackContentParent;
        protected RadioButton lockBtn;

        /// <summary>
        /// The loading indicator's text, where the page's layout gives one (indicator_txt inside indicator).
        /// </summary>
        protected TextView indicatorText;

        // The document a list row's action works on (the document list's swipe actions), and its detail presenter.
        protected const string CANNOT_REPLY = "You can not reply to this document.";
        protected CxDocument document;
        protected Contract.DocumentContract.Presenter docPresenter;
        protected bool IsAutoSaveDocument;
        protected IList<PrjDocSettingDocStatus> statusList;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised when the user pulls the page's list down to refresh it.
        /// </summary>
        public event EventHandler RefreshControlValueChange;

        /// <summary>
        /// Whether the page should fetch its data from the server when it loads; true until the page has done so.
        /// </summary>
        public bool HasUpdateFromServer { get; set; } = true;

        public PrjUser CurrentUser => MyApplication.Current.CurrentUser;

        public int CurrentProjectID => CXApplication.Current.Session.ProjectId;

        public string CurrentProjectTitle => CXApplication.Current.Session.PrjUser.ProjectTitle;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Makes the list's pull-down raise RefreshControlValueChange.
        /// </summary>
        protected void InitializeDragRefreshControl(RefreshListView listView)
        {
            listView.SetPullRefreshEnable(true);
            listView.OnRefreshHandler += (s, e) => RefreshControlValueChange?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ends the list's pull-down refresh (from any thread).
        /// </summary>
        protected void EndDragRefreshing(RefreshListView listView)
        {
            UIHandler.Post(listView.StopRefresh);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            sharePreference = Activity.GetSharedPreferences("appconfig", FileCreationMode.Private);
            SyncManager.Current.TaskProcessor.TaskBegin += OnSyncTaskBegin;
            SyncManager.Current.TaskProcessor.TaskCompleted += OnSyncTaskCompleted;
            Reachability.Current.ReachabilityUpdated += OnReachabilityUpdated;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            Indicator ??= View?.FindViewById(Resource.Id.indicator);
            indicatorText ??= Indicator?.FindViewById<TextView>(Resource.Id.indicator_txt);
            if (Indicator == null && View is ViewGroup root)
            {
                Indicator = new LoadView(Activity) { Visibility = ViewStates.Gone };
                root.AddView(Indicator);
            }
        }

        protected virtual void InitCommonTitle(View view)
        {
            CommonTitle = view.FindViewById<TextView>(Resource.Id.tv_header_title);

            BackText = view.FindViewById<TextView>(Resource.Id.header_left_tv);
            BackArrow = view.FindViewById<ImageView>(Resource.Id.back_args_arrow);
            RightImg = view.FindViewById<ImageView>(Resource.Id.header_right_iv);
            RightText = view.FindViewById<TextView>(Resource.Id.header_right_tv);
            lockBtn = view.FindViewById<RadioButton>(Resource.Id.lockBtn);
            BackContentParent = BackText.Parent as RelativeLayout;
            BackContentParent.Click += HandleBackPress;

            BackText.Visibility = ViewStates.Visible;
            BackArrow.Visibility = ViewStates.Visible;
            RightImg.Visibility = ViewStates.Gone;
            RightText.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// The title bar's Back: goes back as the device's back key does.
        /// </summary>
        protected virtual void HandleBackPress(object sender, EventArgs e)
        {
            Activity.OnBackPressed();
        }

        public override void OnDestroy()
        {
            SyncManager.Current.TaskProcessor.TaskBegin -= OnSyncTaskBegin;
            SyncManager.Current.TaskProcessor.TaskCompleted -= OnSyncTaskCompleted;
            Reachability.Current.ReachabilityUpdated -= OnReachabilityUpdated;
            base.OnDestroy();
        }

        private void OnSyncTaskBegin(object sender, SyncTaskEventArgs e) => HandleSyncTaskBegin(sender, e);

        private void OnReachabilityUpdated(object sender, ReachabilityEventArgs e) => UIHandler.Post(() => NetWorkChanged(e.Status != ReachabilityStatus.NotReachable));

        /// <summary>
        /// Asks for the name of a new attachment, with defaultName filled in; OK hands the name on.
        /// </summary>
        protected void ShowAttachmentRenameDialog(string defaultName, Action<string> renameAction)
        {
            var dialog = new global::Android.App.Dialog(Activity);
            var layout = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            var nameText = new EditText(Activity) { Text = defaultName ?? string.Empty, Hint = "Attachment name" };
            var okButton = new Button(Activity) { Text = "OK" };
            var cancelButton = new Button(Activity) { Text = "Cancel" };
            layout.AddView(nameText);
            layout.AddView(okButton);
            layout.AddView(cancelButton);
            okButton.Click += (s, e) => { dialog.Dismiss(); renameAction?.Invoke(nameText.Text); };
            cancelButton.Click += (s, e) => dialog.Dismiss();
            dialog.SetContentView(layout);
            dialog.Show();
        }

        /// <summary>
        /// Keeps a copy of a photo or video taken in the app in the device's CX folder.
        /// </summary>
        protected Task SaveFileToCXFolderAsync(string filePath)
        {
            return Task.Run(() =>
            {
                var folder = Path.Combine(global::Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "CX");
                Directory.CreateDirectory(folder);
                File.Copy(filePath, Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(filePath)), true);
            });
        }

        /// <summary>
        /// The network came or went; pages whose actions need it override this.
        /// </summary>
        protected virtual void NetWorkChanged(bool isConnected)
        {
        }

        private void OnSyncTaskCompleted(object sender, SyncTaskEventArgs e) => HandleSyncTaskCompleted(sender, e.SyncRequest);

        /// <summary>
        /// A sync task of the queue has started; pages that show its data override this.
        /// </summary>
        protected virtual void HandleSyncTaskBegin(object sender, SyncTaskEventArgs e)
        {
        }

        /// <summary>
        /// A sync task of the queue has finished its request; pages that show its data reload here.
        /// </summary>
        protected virtual void HandleSyncTaskCompleted(object sender, SyncRequest e)
        {
        }

        /// <summary>
        /// Shows the loading indicator over the page (from any thread).
        /// </summary>
        protected virtual void StartLoading()
        {
            UIHandler.Post(() =>
            {
                if (Indicator != null)
                    Indicator.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        /// A one-button message over the page.
        /// </summary>
        protected void PopUpMSG(string title, string message)
        {
            Common.ShowMessage(Activity, title, message);
        }

        // The camera's and the file chooser's request codes for an attachment of `document` (the pages' own codes differ).
        private const int REQ_ATTACH_PHOTO = 1101;
        private const int REQ_ATTACH_FILE = 1102;
        // The list-control or grid row and user field that a chosen file is for; 0, null, 0 for the attachment list.
        private int attachRowIndex;
        private string attachTableName;
        private int attachUserfieldId;

        private string TempPhotoPath => Path.Combine(Activity.GetExternalFilesDir(null).AbsolutePath, "temp.jpg");

        /// <summary>
        /// The attachment sheet of a list row's document: a photo, an image of the gallery or a file is added to it.
        /// </summary>
        protected void TakeAttachment()
        {
            new AlertView(null, null, "Cancel", new string[] { "Take Photo", "Camera Roll", "Choose File" }, null, Activity, AlertViewStyle.ActionSheet, (s, e) =>
            {
                if (e == 2)
                {
                    TakeFile();
                }
                else if (e >= 0)
                {
                    TakePhotoOrImage(e == 0);
                }
            }, false).Show();
        }

        /// <summary>
        /// The workflow sheet of a list row's document: its button actions to a status of statusList; one applied
        /// through docPresenter is saved with the document.
        /// </summary>
        protected void ShowStatusAction()
        {
            docPresenter.RefreshActionButton();
            var statusNames = statusList.Select(x => x.DocumentStatus.Name).ToList();
            var actions = docPresenter.ViewModel.StatusActionList.Where(x => x.Type == ActionType.ButtonCriterion && statusNames.Contains(x.StatusValue)).ToList();
            if (!actions.Any())
            {
                PopUpMSG("", "There is no workflow action for this document.");
                return;
            }
            var sheet = new ActionSheet(Activity);
            foreach (var action in actions)
            {
                sheet.AddItem(action.DisplayText, (s, e) =>
                {
                    sheet.Dismiss();
                    docPresenter.HandleStatusActionClick(action, string.Empty, address => AddAddressee(address, "A", -1), address => AddAddressee(address, "C", 0));
                    SaveDocumentAndAttachment();
                });
            }
            sheet.Show();
        }

        private void AddAddressee(CxAddressee address, string code, int sequence)
        {
            if (document.Addresses.Any(x => x.PrjUserCode == address.PrjUserCode && x.Code == code))
                return;
            address.Code = code;
            address.Sequence = sequence;
            var list = document.Addresses.ToList();
            list.Add(address);
            document.Addresses = list;
        }

        /// <summary>
        /// The photo sheet: a photo taken with the camera or an image of the gallery is added to the document.
        /// </summary>
        protected void TakePhoto()
        {
            new AlertView(null, null, "Cancel", new string[] { "Take Photo", "Camera Roll" }, null, Activity, AlertViewStyle.ActionSheet, (s, e) =>
            {
                if (e >= 0)
                {
                    TakePhotoOrImage(e == 0);
                }
            }, false).Show();
        }

        /// <summary>
        /// The camera (added when it returns) or the gallery screen (added when an image is picked).
        /// </summary>
        private void TakePhotoOrImage(bool isCamera)
        {
            attachRowIndex = 0;
            attachTableName = null;
            attachUserfieldId = 0;
            if (!isCamera)
            {
                var loadImageFragment = new LoadImageFragment();
                loadImageFragment.CompleteImageSelect += (o, path) => AddAttachment(path, DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt"));
                loadImageFragment.Show(FragmentManager, "LoadImage");
                return;
            }
            if (!Utility.HasCamera(Activity))
            {
                Toast.MakeText(Activity, "No Available Camera", ToastLength.Short).Show();
                return;
            }
            var intent = new Intent(MediaStore.ActionImageCapture);
            intent.PutExtra(MediaStore.ExtraOutput, FileProvider.GetUriForFile(Context, Context.PackageName + ".fileprovider", new Java.IO.File(TempPhotoPath)));
            StartActivityForResult(intent, REQ_ATTACH_PHOTO);
        }

        /// <summary>
        /// Chooses a file for the document's attachment list.
        /// </summary>
        protected void TakeFile()
        {
            ChooseFile(0, null, 0);
        }

        /// <summary>
        /// Chooses a file for the document; a user field's row (its table and field) gets it as its value too.
        /// </summary>
        protected void ChooseFile(int ufvalueRowIndex, string tableName, int prjDocSettingUserfieldId)
        {
            attachRowIndex = ufvalueRowIndex;
            attachTableName = tableName;
            attachUserfieldId = prjDocSettingUserfieldId;
            var intent = new Intent(Intent.ActionGetContent);
            intent.SetType("*/*");
            intent.AddCategory(Intent.CategoryOpenable);
            if (Utility.HasActivityForInten(Activity, intent))
            {
                StartActivityForResult(intent, REQ_ATTACH_FILE);
            }
            else
            {
                Toast.MakeText(Activity, "No Available File Explorer", ToastLength.Short).Show();
            }
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode != (int)global::Android.App.Result.Ok)
                return;
            if (requestCode == REQ_ATTACH_PHOTO)
            {
                AddAttachment(TempPhotoPath, DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt"));
                SaveFileToCXFolderAsync(TempPhotoPath);
            }
            else if (requestCode == REQ_ATTACH_FILE)
            {
                var chosen = new FileChooseHelper(Activity).GetChooseFileResultPath(data.Data);
                AddAttachment(chosen.Item1, chosen.Item2);
            }
        }

        /// <summary>
        /// Stores the file as a new attachment of the document and adds it through docPresenter; a list row's document
        /// is saved at once, on the detail an image opens for markup (its return links it to the user field).
        /// </summary>
        private void AddAttachment(string path, string name)
        {
            var docId = document.Id < 0 && document.OriginalDocumentId > 0 ? document.OriginalDocumentId : document.Id;
            string fileName;
            using (var stream = File.OpenRead(path))
            {
                fileName = CXApplication.Current.FileService.SaveNewAttachment(CXApplication.Current.Session.PrjUserId, docId, name + Path.GetExtension(path).ToLower(), stream);
            }
            var attachment = docPresenter.AddPhotoToAttachments(fileName, attachRowIndex, attachTableName, attachUserfieldId);
            if (IsAutoSaveDocument)
            {
                SaveDocumentAndAttachment();
                return;
            }
            DocAttachmentActivity.StartActivity(Activity, AttachmentDisplayMode.Markup, document, document.AttachmentList, attachment.Id, true, attachRowIndex, attachTableName, attachUserfieldId);
        }

        /// <summary>
        /// Saves the row's document once an attachment or status action has changed it; the document list saves it.
        /// </summary>
        protected virtual void SaveDocumentAndAttachment()
        {
        }

        /// <summary>
        /// The download progress dialog of the hosting screen (BaseActivity's), for a file this page fetches.
        /// </summary>
        protected void ShowDownLoadProgressBar(string showMessage, float progress = 0.0f)
        {
            (Activity as BaseActivity)?.ShowDownLoadProgressBar(showMessage, progress);
        }

        protected void UpdateDownloadProgressBar(float precent, bool isFinished)
        {
            (Activity as BaseActivity)?.UpdateDownloadProgressBar(precent, isFinished);
        }

        protected virtual void StopLoading()
        {
            UIHandler.Post(() =>
            {
                if (Indicator != null)
                    Indicator.Visibility = ViewStates.Gone;
            });
        }

        /// <summary>
        /// The host screen put its save action in the title bar as an image; a page that shows it too overrides this.
        /// </summary>
        public virtual void SetSaveButtonAsImageForCommonTitleBar(global::Android.Graphics.Drawables.Drawable drawable, Action saveAction = null)
        {
        }
    }
}
