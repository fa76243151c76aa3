/*
 * Shows a document's attachments in a sectioned swipe list, adds new attachments from the camera,
 * a picker dialog or the system file chooser, and downloads attachments that are not yet on the
 * device. Adding runs from the action sheet through CheckPermisssion, which stores the chosen
 * index in actionIndex, to LoadCamera, LoadImages or LoadFileExplorer; their results come back
 * through OnActivityResult or a picker callback into AddCxAttachment, which saves the file and
 * hands it to the presenter. Downloads are tracked in DownloadAttachmentManager under
 * downloadAttachmentTag, a key shared by the fragment and its adapter; the adapter rebuilds that
 * task list on each refresh. A tap or Download All requests one download, and DownloadTaskListener
 * starts the next queued one when a download finishes. Deleting a row edits the document's
 * Attachments and DeleteAttachments in the background, then removes the row.
 */
using Android.OS;
using Android.Views;
using System;
using Android.Widget;
using Java.IO;
using System.Linq;
using System;
using AndroidX.Core.Content;
using System.Collections.Generic;
using Android;
using Android.Content.PM;
using System.IO;
using Android.Net;
using Android.Database;
using AndroidX.Annotations;
using Android.Graphics;
using Path = System.IO.Path;
using Android.Content;
using Android.Media;
using Android.Provider;
using LORDAVIO.Client.Sync;
using LORDAVIO.Client.Sync.SyncHelpers;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.UIHelper;
using System.Threading.Tasks;
using LORDAVIO.Client.Android.Manager;
using System.Threading;
using LORDAVIO.Client.Core.File;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager.RunTime;
using System.Collections;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.Contract.DocumentContract;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Android.UIHelper.UIManagers;

namespace LORDAVIO.Client.Android
{
    public class DocAttachTabFragment : BaseFragment
    {
        /// <summary>
        /// Set in OnAttach by casting the context, so the fragment can only be attached to a
        /// DocumentDetailActivity; any other host makes the cast throw.
        /// </summary>
        public DocumentDetailActivity _Activity { get; set; }

        public override string TagTitle => "Attachments";

        /// <summary>
        /// The attachment last tapped or last added; its Id tells DocAttachmentActivity which item
        /// to open first.
        /// </summary>
        CxAttachment selectedAttachment;

        /// <summary>
        /// Folder the camera writes temp.jpg or temp_video.mp4 into; OnActivityResult rebuilds the
        /// same path, so both sides must use the same names.
        /// </summary>
        string tempFilePath;

        /// <summary>
        /// Key of this fragment's task list in DownloadAttachmentManager. It is created once from
        /// the clock and restored from saved state, so a recreated fragment keeps using the same
        /// key.
        /// </summary>
        private string downloadAttachmentTag;
        /// <summary>
        /// Hidden when the view is built; UpdateDownloadAllButtonStatus decides later whether it is
        /// shown.
        /// </summary>
        public TextView DownloadAllText;

        SlideListView attachmentListView;
        /// <summary>
        /// Created with the same tag as the fragment, so both read and write one task list.
        /// </summary>
        DocAttachmentTabAdapter adapter;

        /// <summary>
        /// Created lazily and reused by the Download All click and by CheckAndDownloadAttachment,
        /// so only one offline alert object exists.
        /// </summary>
        public AlertView offlineAlterView;
        private AlertView cameraActionSheet;
        private LinearLayout cannotReplyContent;


        /// <summary>
        /// Becomes true on the first Download All click and is not reset in this class. While true,
        /// the button stays hidden and each finished download starts the next undownloaded one.
        /// </summary>
        public bool IsDownloadAll = false;

        /// <summary>
        /// Thumbnail edge in pixels, from 50 dp; thumbnails are loaded as squares of this size.
        /// </summary>
        private int thumbImageSize;
        private PermissionHelper permissionHelper;

        /// <summary>
        /// Request codes checked in OnActivityResult, which also handles code 200 by refreshing the
        /// list.
        /// </summary>
        const int REQ_CAMERA = 100;
        const int REQ_FILE_EXPLORER = 300;
        private FileChooseHelper fileChooseHelper;

        /// <summary>
        /// Shared with the host activity and copied in OnAttach, so any member that uses them needs
        /// the fragment to be attached first.
        /// </summary>
        private ViewModel viewModel;
        private Presenter presenter;

        /// <summary>
        /// False when no document is loaded. The value goes to the adapter, where it allows
        /// deleting rows.
        /// </summary>
        public bool IsDraftDocStatus
        {
            get
            {
                return viewModel.Document is not null && viewModel.Document.PrjDocSettingDocStatus.DocumentStatus.IsDraft;
            }
        }

        public override void OnAttach(global::Android.Content.Context context)
        {
            base.OnAttach(context);
            _Activity = (DocumentDetailActivity)context;
            // Taken from the host on every attach, so a new host after recreation gives fresh
            // references.
            viewModel = _Activity.ViewModel;
            presenter = _Activity.Presenter;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Uses the app-specific external folder, which needs no storage permission for the
            // app's own files.
            tempFilePath = Context.GetExternalFilesDir(null).AbsolutePath;
            thumbImageSize = Utility.dip2px(Activity, 50);

            // A restored instance reuses its old tag; a fresh one gets a new tag from DateTime
            // ticks, which makes it unique for each creation.
            if (savedInstanceState is not null && savedInstanceState.ContainsKey("downloadAttachmentTag"))
            {
                downloadAttachmentTag = savedInstanceState.GetString("downloadAttachmentTag");
            }
            else
            {
                downloadAttachmentTag = $"DocAttachTabFragment_{DateTime.Now.Ticks}";
            }

            // Drops any tasks left under the tag so a restored fragment starts empty; the
            // adapter's UpdateUI fills the list again from the document.
            DownloadAttachmentManager.ClearTasks(downloadAttachmentTag);

            permissionHelper = new PermissionHelper();
            // Permission results arrive asynchronously through this event, which is why the chosen
            // action is kept in actionIndex.
            permissionHelper.OnRequestPermissionResult += HandlePermissionRequestResult;

            fileChooseHelper = new FileChooseHelper(Context);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.fragment_docAttachment_tab, container, false);
            InitView(view);
            return view;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Removes this fragment's tasks when it is destroyed. A saved tag that is later
            // restored has its tasks cleared again in OnCreate.
            DownloadAttachmentManager.ClearTasks(downloadAttachmentTag);
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // Saves the tag so OnCreate can restore it after recreation.
            outState.PutString("downloadAttachmentTag", downloadAttachmentTag);
            base.OnSaveInstanceState(outState);
        }

        protected void InitView(View view)
        {
            cannotReplyContent = view.FindViewById<LinearLayout>(Resource.Id.cannotReplyContent);

            DownloadAllText = view.FindViewById<TextView>(Resource.Id.downloadAll);
            DownloadAllText.Visibility = ViewStates.Gone;

            adapter = new DocAttachmentTabAdapter(downloadAttachmentTag);
            attachmentListView = view.FindViewById<SlideListView>(Resource.Id.attachment_listView);

            // Pull-to-refresh and load-more are turned off; the list only changes through
            // UpdateUI.
            attachmentListView.SetPullRefreshEnable(false);
            attachmentListView.SetPullLoadEnable(false);
            attachmentListView.Adapter = adapter;
            // The adapter calls back into the fragment to delete a row, choose an icon and refresh
            // a row's download state.
            adapter.DeleteAttachmentEvent += DeleteAttachmentHandler;
            adapter.SetImageTypeEvent += GetFileTypeImageDrawable;
            adapter.UpdateItemViewAction += UpdateItemView;
            // Positions in ItemClick count one row before the adapter's rows, which
            // HandleItemSelected subtracts.
            attachmentListView.ItemClick += HandleItemSelected;
            DownloadAllText.Click += (s, e) =>
            {
                // When offline, the alert is shown and IsDownloadAll stays false, so the button
                // can be used again once online.
                if (!SyncConnectionManager.NetworkConnected)
                {
                    if (offlineAlterView is null)
                    {
                        offlineAlterView = new AlertView("Working offline", "Working offline,Please connect to internet to download attachments", null, new string[] { "OK" }, null, Activity);
                    }
                    offlineAlterView.Show();
                    return;
                }
                SyncManager.Current.Logger.PrintLog($"Download All Attachment ,Count = {DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag].Where(x => x.IsDownloaded == false).Count()}");
                // The flag is set before the first request so that DownloadTaskListener already
                // chains the remaining downloads when the first one finishes.
                IsDownloadAll = true;
                DownloadAllText.Visibility = ViewStates.Gone;
                DownloadAllAttachments(s, e);
            };

            // The button order gives the action index used everywhere else: 0 takes a photo, 1
            // takes a video, 2 opens the picker dialog and 3 opens the file chooser. An index of
            // -1 means no choice and is ignored.
            cameraActionSheet = new AlertView(null, null, "Cancel", new string[] { "Take Photo", "Take Video", "Camera Roll", "Choose File" }
                    , null, Activity, AlertViewStyle.ActionSheet, (s, e) =>
                    {
                        if (e == -1)
                        {
                            return;
                        }
                        CheckPermisssion(e);
                    }, false);
            // Choose File (index 3) starts disabled when the app is offline; NetWorkChanged keeps
            // this setting in step afterwards.
            if (!SyncConnectionManager.NetworkConnected)
            {
                cameraActionSheet.SetDisableButton(new int[] { 3 });//Choose File
            }

            attachmentListView.EnableSlideMenu = true;
            UpdateUI();
        }

        /// <summary>
        /// Network changes are posted to the UI thread. An open sheet is dismissed so that it is
        /// not left on screen with an old set of disabled buttons; null is passed when online and
        /// index 3 when offline.
        /// </summary>
        protected override void NetWorkChanged(bool isConnected)
        {
            UIHandler.Post(() =>
            {
                cameraActionSheet?.Dismiss();
                if (isConnected)
                {
                    cameraActionSheet?.SetDisableButton(null);
                }
                else
                {
                    cameraActionSheet?.SetDisableButton(new int[] { 3 });//Choose File
                }
            });
        }

        /// <summary>
        /// The action chosen in the sheet, kept across the asynchronous permission request; -1
        /// until the first choice.
        /// </summary>
        int actionIndex = -1;

        /// <summary>
        /// Requests the same permission set for every action. On API 33 and later these are the
        /// media read permissions plus Camera; from API 23 to 32, write storage plus Camera. Below
        /// API 23 permissions are granted at install, so the action is started directly.
        /// </summary>
        private void CheckPermisssion(int action)
        {
            actionIndex = action;
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
            {
                permissionHelper.CheckPermissions(this,
                                              Manifest.Permission.ReadMediaAudio,
                                              Manifest.Permission.ReadMediaImages,
                                              Manifest.Permission.ReadMediaVideo,
                                              Manifest.Permission.Camera);
            }
            else if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                permissionHelper.CheckPermissions(this,
                                           Manifest.Permission.WriteExternalStorage,
                                           Manifest.Permission.Camera);
            }
            else
            {
                if (action == 0 || action == 1)
                {
                    LoadCamera();
                }
                else if (action == 2)
                {
                    LoadImages();
                }
                else if (action == 3)
                {
                    LoadFileExplorer();
                }
            }
        }

        /// <summary>
        /// Starts the stored action when no request was needed, or when no entry in grantResults is
        /// Denied; an empty grantResults array counts as granted. When the user has blocked the
        /// prompt, an alert offers the app settings screen instead.
        /// </summary>
        private void HandlePermissionRequestResult(int requestCode, string[] permissions, Permission[] grantResults, PermissionRequestResultType resultType)
        {
            if (resultType == PermissionRequestResultType.NoNeedRequest)
            {
                if (actionIndex == 0 || actionIndex == 1)
                {
                    LoadCamera();
                }
                else if (actionIndex == 2)
                {
                    LoadImages();
                }
                else if (actionIndex == 3)
                {
                    LoadFileExplorer();
                }
            }
            else
            {
                if (resultType == PermissionRequestResultType.NoPermissionRationale)
                {
                    new AlertView("Permissions Required", "Fieldbook needs to access your photos and storage to capture and store pictures to this device. \r\n Please go to settings to grant access", null
                                , new string[] { "Cancel", "Go to Settings" }, null, Context, AlertViewStyle.Alert, (_s, _e) =>
                                {
                                    // Index 1 is the Go to Settings button. The package URI opens
                                    // this app's details page in system settings.
                                    if (_e == 1)
                                    {
                                        Intent localIntent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS");
                                        global::Android.Net.Uri uri = global::Android.Net.Uri.FromParts("package", Activity.PackageName, null);
                                        localIntent.SetData(uri);
                                        Context.StartActivity(localIntent);
                                    }
                                }, false).Show();
                }
                else
                {
                    // Any single denied permission cancels the action, with no message to the
                    // user.
                    if (!grantResults.Any(x => x == global::Android.Content.PM.Permission.Denied))
                    {
                        if (actionIndex == 0 || actionIndex == 1)
                        {
                            LoadCamera();
                        }
                        else if (actionIndex == 2)
                        {
                            LoadImages();
                        }
                        else if (actionIndex == 3)
                        {
                            LoadFileExplorer();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Action 0 captures a photo and action 1 captures a video into a fixed temp file. The file
        /// is overwritten on each capture, and OnActivityResult reads it back.
        /// </summary>
        void LoadCamera()
        {
            if (Utility.HasCamera(Activity))
            {
                bool isCamera = actionIndex == 0;
                Intent intent = new Intent(isCamera ? MediaStore.ActionImageCapture : MediaStore.ActionVideoCapture);

                Java.IO.File tempPath = new Java.IO.File(tempFilePath, isCamera ? "temp.jpg" : "temp_video.mp4");
                global::Android.Net.Uri fileUri;
                if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                {
                    fileUri = FileProvider.GetUriForFile(Context, Context.PackageName + ".fileprovider",
                            tempPath);
                }
                else
                {
                    fileUri = global::Android.Net.Uri.FromFile(tempPath);
                }

                viewModel.NeedGpsLocation = true;
                intent.PutExtra(MediaStore.ExtraOutput, fileUri);
                // The result returns with REQ_CAMERA; the file path is then derived again from
                // actionIndex, which must not change in between.
                this.StartActivityForResult(intent, REQ_CAMERA);
            }
            else
            {
                global::Android.Widget.Toast.MakeText(Activity, "No Available Camera", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// The picker dialog reports a local path. Jpg, jpeg and png files are added at once under
        /// a time-based name; any other type first asks the user for a name. A null path adds
        /// nothing.
        /// </summary>
        void LoadImages()
        {
            LoadImageFragment loadImageFragment = new LoadImageFragment();
            loadImageFragment.Show(FragmentManager, "LoadImage");
            loadImageFragment.CompleteImageSelect += (o, ev) =>
            {
                if (ev != null)
                {
                    string fileShortName = Path.GetFileName(ev);
                    string ext = Path.GetExtension(fileShortName).ToLower();
                    if (ext == ".jpg" || ext == ".jpeg" || ext == ".png")
                    {
                        AddCxAttachment(ev);                        
                    }
                    else
                    {  
                        // Starts the rename dialog empty; the entered name becomes the attachment
                        // name and the original extension is kept.
                        ShowAttachmentRenameDialog("", (name)=>
                        {
                            AddCxAttachment(ev, name);
                        });
                    }
                }
            };
        }

        // Load File Explorer to select file 
        void LoadFileExplorer()
        {
            // Accepts any MIME type; CategoryOpenable limits results to content that can be opened
            // as a stream.
            Intent intent = new Intent(Intent.ActionGetContent);
            intent.SetType("*/*");
            intent.AddCategory(Intent.CategoryOpenable);
            // Launching an intent that no app can handle throws ActivityNotFoundException, so a
            // toast is shown instead.
            if (Utility.HasActivityForInten(Activity, intent))
            {
                this.StartActivityForResult(intent, REQ_FILE_EXPLORER);
            }
            else
            {
                global::Android.Widget.Toast.MakeText(Activity, "No Available File Explorer", ToastLength.Short).Show();
            }
        }

        public void SetConflict()
        {
            // Only touches the view while the fragment is added, because DownloadAllText is
            // assigned in InitView.
            if (IsAdded)
            {
                DownloadAllText.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Take timesstamp on the photo.
        /// </summary>
        private Bitmap AddTimestampOnPhoto(Bitmap bitmap)
        {
            // Leaves the bitmap unchanged unless the app setting is YES; either way the same
            // object is returned.
            if (CXApplication.Current.ShowTimestampOnPhoto == ShowTimestampOnPhoto.YES)
            {
                // The canvas draws into the passed bitmap itself, so the bitmap must be mutable or
                // the Canvas constructor throws.
                global::Android.Graphics.Canvas _canvas = new global::Android.Graphics.Canvas(bitmap);
                _canvas.DrawBitmap(bitmap, 0, 0, null);

                Paint paint = new Paint(PaintFlags.AntiAlias)
                {
                    FakeBoldText = true,
                };
                paint.Color = global::Android.Graphics.Color.White;

                int screenWidth = bitmap.Width;
                // The text size is a fixed 55 pixels whatever the image resolution, so on large
                // photos it takes up a smaller share of the width.
                paint.TextSize = 55;

                //US date tiome format
                var dateString = DateTime.Now.ToString("dd-MMM-yyyy", new System.Globalization.CultureInfo("en-us")).ToUpper() + " at " + DateTime.Now.ToString("hh:mm:ss tt", new System.Globalization.CultureInfo("en-us")).ToUpper();

                float lengthDate = paint.MeasureText(dateString);
                // Centres each line horizontally: on a 1080-pixel-wide photo with 600 pixels of
                // text, drawing starts at x = 240. The date's baseline is y = 110 and the time
                // zone's is y = 200.
                float startXDate = (screenWidth - lengthDate) / 2.0f;

                _canvas.DrawText(dateString, startXDate, 110f, paint);

                //Add TimeZone On Photo
                dateString = TimeZoneInfo.Local.Id ?? "";
                // The second line is the local time zone Id, centred the same way.
                lengthDate = paint.MeasureText(dateString);
                startXDate = (screenWidth - lengthDate) / 2.0f;

                _canvas.DrawText(dateString, startXDate, 200f, paint);
            }

            return bitmap;
        }

        /// <summary>
        /// Saves the file on a worker thread, then registers it with the presenter. Images are
        /// resized, stamped if they came from the camera, re-encoded as JPEG at quality 100 and
        /// saved as name.jpg, so a png is stored as jpg. Other files are copied as they are under
        /// name plus their original extension. After the await, only images open the markup screen.
        /// </summary>
        [UiThread]
        async Task AddCxAttachment(string path, string attchmentName = "", bool isCamera = false)
        {
            // Written inside the worker lambda and read after the await, where it decides whether
            // to open the markup screen.
            var isImage = true;
            try
            {
                await Task.Run(() =>
                {
                    string fileShortName = Path.GetFileName(path);
                    string ext = Path.GetExtension(fileShortName).ToLower();
                    string fileName = string.Empty;

                    if (string.IsNullOrEmpty(attchmentName))
                    {
                        // The default name has second resolution, for example "05-03-2024 02-07-09
                        // PM"; hyphens replace the colons that file names cannot hold.
                        attchmentName = DateTime.Now.ToString("dd-MM-yyyy hh-mm-ss tt");
                    }

                    if (ext == ".jpg" || ext == ".jpeg" || ext == ".png")
                    {
                        Bitmap bm = Utility.ResizeBitmap(path, MyApplication.Current);
                        if (isCamera)
                        {
                            bm = AddTimestampOnPhoto(bm);
                        }
                        MemoryStream ms = new System.IO.MemoryStream();
                        bm.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);
                        // A local copy of a document (negative Id) with an original id saves under
                        // the original's id. For example, Id -3 with OriginalDocumentId 42 saves
                        // under 42, and Id -3 with OriginalDocumentId 0 saves under -3.
                        fileName = Ioc.Resolve<IFileService>().SaveNewAttachment(CXApplication.Current.Session.PrjUserId, viewModel.Document.Id < 0 && viewModel.Document.OriginalDocumentId > 0 ? viewModel.Document.OriginalDocumentId : viewModel.Document.Id, string.Format("{0}.jpg", attchmentName), ms);

                        ms.Flush();
                        ms.Close();
                    }
                    else
                    {
                        isImage = false;
                        // The reader is only used for its underlying stream, which the using block
                        // closes after the copy.
                        using (var fs = new StreamReader(path))
                        {
                            fileName = CXApplication.Current.FileService.SaveNewAttachment(CXApplication.Current.Session.PrjUserId, viewModel.Document.Id < 0 && viewModel.Document.OriginalDocumentId > 0 ? viewModel.Document.OriginalDocumentId : viewModel.Document.Id, string.Format("{0}{1}", attchmentName, ext), fs.BaseStream);
                        }
                    }

                    // Runs on the worker thread, after the file has been saved under fileName.
                    presenter.AddPhotoToAttachments(fileName,0);
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }

            if (isImage)
            {
                // Expects the presenter to have appended the new attachment to AttachmentList, so
                // the last entry is opened in markup mode with isFistEnter set.
                selectedAttachment = viewModel.Document.AttachmentList.LastOrDefault();
                if (selectedAttachment != null)
                {
                    DocAttachmentActivity.StartActivity(Activity, AttachmentDisplayMode.Markup, viewModel.Document, viewModel.Document.AttachmentList, selectedAttachment.Id, isFistEnter: true);
                }
            }
        }

        public async override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // A cancelled capture or choice has a result code other than Ok and is ignored.
            if (requestCode == REQ_CAMERA & resultCode == (int)global::Android.App.Result.Ok)
            {
                string filePath = System.IO.Path.Combine(tempFilePath, actionIndex == 0 ? "temp.jpg" : "temp_video.mp4");
                //put file to storage
                if (actionIndex == 1)
                {
                    ShowAttachmentRenameDialog("", async (name) =>
                    {
                        await AddCxAttachment(filePath, name);
                        // Called after the attachment copy has been saved, with the same temp
                        // path.
                        SaveFileToCXFolderAsync(filePath);
                    });
                }
                else
                {
                    await AddCxAttachment(filePath, "", true);
                    SaveFileToCXFolderAsync(filePath);
                }
            }
            else if (requestCode == REQ_FILE_EXPLORER & resultCode == (int)global::Android.App.Result.Ok)
            {
                // The chooser helper turns the content URI into a tuple: Item1 is used as the file
                // path and Item2 as the starting text of the rename dialog.
                var uri = data.Data;
                try
                {
                    var filePath = fileChooseHelper.GetChooseFileResultPath(uri);

                    string fileShortName = Path.GetFileName(filePath.Item1);
                    string ext = Path.GetExtension(fileShortName).ToLower();
                    if (ext == ".jpg" || ext == ".jpeg" || ext == ".png")
                    {
                        AddCxAttachment(filePath.Item1);                        
                    }
                    else
                    {
                        ShowAttachmentRenameDialog(filePath.Item2, (name) =>
                        {
                            AddCxAttachment(filePath.Item1, name);
                        });

                    }
                }
                catch (Exception ex)
                {
                    // A missing file while offline gets an explanatory alert and stops there;
                    // every other exception is thrown again.
                    if (ex is Java.IO.FileNotFoundException && !SyncConnectionManager.NetworkConnected)
                    {
                        new AlertView("Can not add file", "Can not find the file , may cause by have not sync to device", null, new string[] { "Ok" }, null, Context).Show();
                        return;
                    }
                    throw ex;
                }
            }
            else if (requestCode == 200)
            {
                UpdateUI();
            }
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnDetach()
        {
            base.OnDetach();
            // Frees cached images once the fragment leaves its activity.
            ImageManagerFactory.GetManager().CleanMemoryCache(Context);//clear memory cache if detached.
        }

        #region UI

        /// <summary>
        /// Entry point used to add an attachment; everything else starts from the sheet's choice.
        /// </summary>
        internal void TakePhoto()
        {
            cameraActionSheet.Show();
        }

        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Subtracts the row that the list view places before the adapter's rows. Header rows
            // give a section of -1 and are ignored.
            var itemIndex = e.Position - 1;
            var section = adapter.GetSectionForPosition(itemIndex);
            if (section == -1)
                return;

            var item = (int)adapter.GetItemForPosition(itemIndex);

            // When a split section is shown, section 0 rows index SplitAttachmentList and other
            // rows index AttachmentList; otherwise only AttachmentList is used.
            if (viewModel.IsSplitFromDoc && viewModel.Document.SplitAttachmentList.Any())
            {
                if (section == 0)
                {
                    selectedAttachment = viewModel.Document.SplitAttachmentList[item];
                }
                else
                {
                    selectedAttachment = viewModel.Document.AttachmentList[item];
                }
            }
            else
            {
                selectedAttachment = viewModel.Document.AttachmentList[item];
            }

            // Opens the viewer in Normal mode with both lists only if the file is available.
            // Otherwise the download has been queued or refused, and the tapped row is redrawn to
            // show its state.
            if (CheckAndDownloadAttachment(selectedAttachment.Id))
            {
                DocAttachmentActivity.StartActivity(Activity, AttachmentDisplayMode.Normal, viewModel.Document, viewModel.Document.AttachmentList.Union(viewModel.Document.SplitAttachmentList).ToList(), selectedAttachment.Id, isFistEnter: false);
            }
            else
            {
                if (e.View.Tag is DocAttachmentItem itemVHolder)
                {
                    UpdateItemView(itemVHolder, e.Position - 1, false);
                }
            }
        }

        /// <summary>
        /// Takes the extension without its dot in upper case, so "plan.Docx" gives "DOCX" and the
        /// Word icon, and a path with no extension gives "" and the default icon. Jpg, jpeg, bmp,
        /// png and gif show a real thumbnail once downloaded and a type icon before that; every
        /// other type only shows an icon.
        /// </summary>
        public void GetFileTypeImageDrawable(string filePath, bool isDownloaded, ImageView imageView)
        {
            var ext = Path.GetExtension(filePath);
            var name = string.IsNullOrEmpty(ext) ? string.Empty : ext.Substring(1, ext.Length - 1).ToUpper();
            switch (name)
            {
                case "DOC":
                case "DOCX":
                    {
                        imageView.SetImageResource(Resource.Drawable.icon_doc);
                        break;
                    }
                case "XLS":
                case "XLSX":
                    {
                        imageView.SetImageResource(Resource.Drawable.icon_excel);
                        break;
                    }

                case "PPT":
                case "PPTX":
                    {
                        imageView.SetImageResource(Resource.Drawable.icon_ppt);
                        break;
                    }

                case "MP4":
                case "AVI":
                case "3GP":
                case "MKV":
                    {
                        imageView.SetImageResource(Resource.Drawable.icon_video);
                        break;
                    }

                case "JPG":
                    {
                        if (isDownloaded)
                        {
                            LoadThumbnail(filePath, imageView);
                        }
                        else
                        {
                            imageView.SetImageResource(Resource.Drawable.icon_photo);
                        }

                        break;
                    }
                case "JPEG":
                    {
                        if (isDownloaded)
                        {
                            LoadThumbnail(filePath, imageView);
                        }
                        else
                        {
                            imageView.SetImageResource(Resource.Drawable.icon_jpeg);
                        }


                        break;
                    }
                case "BMP":
                    {
                        if (isDownloaded)
                        {
                            LoadThumbnail(filePath, imageView);
                        }
                        else
                        {
                            imageView.SetImageResource(Resource.Drawable.icon_bmp);
                        }


                        break;
                    }
                case "PNG":
                    {
                        if (isDownloaded)
                        {
                            LoadThumbnail(filePath, imageView);
                        }
                        else
                        {
                            imageView.SetImageResource(Resource.Drawable.icon_png);
                        }


                        break;
                    }
                case "GIF":
                    {
                        if (isDownloaded)
                        {
                            LoadThumbnail(filePath, imageView);
                        }
                        else
                        {
                            imageView.SetImageResource(Resource.Drawable.icon_gif);
                        }
                        break;
                    }
                case "PDF":
                    {
                        imageView.SetImageResource(Resource.Drawable.icon_pdf);
                        break;
                    }
                default:
                    {
                        imageView.SetImageResource(Resource.Drawable.icon_default);
                        break;
                    }
            }
        }

        private void LoadThumbnail(string filePath, ImageView imageView)
        {
            // Requests a square thumbnail of thumbImageSize on each side for the given file.
            ImageManagerFactory.GetManager().LoadImageWithSize(this, imageView, filePath, thumbImageSize, thumbImageSize);
        }

        /// <summary>
        /// Does nothing when the fragment is not added, and posts the work to the UI thread. The
        /// cannot-reply banner follows the activity's document. The list is rebuilt only while it
        /// is visible; when the document has no Attachments, null is passed and the adapter clears
        /// its rows.
        /// </summary>
        public void UpdateUI()
        {
            if (IsAdded)
            {
                UIHandler.Post(() =>
                {
                    if (cannotReplyContent is not null && _Activity.Document is not null)
                    {
                        cannotReplyContent.Visibility = _Activity.Document.IsCanNotReply ? ViewStates.Visible : ViewStates.Gone;
                    }

                    if (attachmentListView.Visibility == ViewStates.Visible)
                    {
                        if (viewModel is not null)
                        {
                            // The adapter calls this back for each downloaded attachment with a
                            // negative Id. When online and the download monitor still shows that
                            // Id as unfinished, a listener is attached so progress reaches
                            // DownloadTaskListener.
                            adapter.UpdateUI(viewModel.Document?.Attachments == null ? null : viewModel.Document.AttachmentList.Union(viewModel.Document.SplitAttachmentList).ToList(), IsDraftDocStatus, viewModel.IsLocked, (data) =>
                            {
                                if (!SyncConnectionManager.NetworkConnected)
                                {
                                    return;
                                }
                                var fileDownLoad = FileDownloadMonitor.GetDownloadInfoByID(data.Id);
                                if ((fileDownLoad is not null) && (!fileDownLoad.IsFinshed))
                                {
                                    var downloadTaskListener = new DownloadTaskListener
                                    {
                                        ListeningID = data.Id
                                    };

                                    FileDownloadMonitor.AddTaskListener(downloadTaskListener);
                                    downloadTaskListener.DownloadEvent -= DownloadTaskListener;
                                    downloadTaskListener.DownloadEvent += DownloadTaskListener;
                                }
                            });
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Does nothing while offline. Otherwise, on a pool thread, it subscribes a listener for
        /// the Id and registers it with the monitor before requesting the download, so events for
        /// this Id are routed to DownloadTaskListener.
        /// </summary>
        public void EnqueueAttachmentRequest(int attachmentID)
        {
            if (!SyncConnectionManager.NetworkConnected)
            {
                return;
            }
            ThreadPool.QueueUserWorkItem(delegate (object async)
            {
                var downloadTaskListener = new DownloadTaskListener
                {
                    ListeningID = attachmentID
                };
                downloadTaskListener.DownloadEvent += DownloadTaskListener;
                FileDownloadMonitor.AddTaskListener(downloadTaskListener);
                SyncFactory.DownloadAttachmentByID(null, attachmentID, SyncRequestSourceType.MANUAL, 5, null, new SyncRequestComparable(), 0);
            });
        }

        /// <summary>
        /// Handles progress for one attachment. Ids with no task under this tag are ignored, for
        /// example after the list was rebuilt. Otherwise the stored progress and the visible row
        /// are updated.
        /// </summary>
        private void DownloadTaskListener(FileDownloadInfo e)
        {
            try
            {
                var task = DownloadAttachmentManager.GetTaskByID(downloadAttachmentTag, e.ID);
                if (task is not null)
                {
                    LogerHelper.LogDebug(this, "DownloadProgressListener", "Download-----> " + e.Precnet.ToString());
                    task.UpdateDownLoadProgress(e);

                    UpdateListViewItem(task, e);

                    // When a positive-Id download finishes, the first task that is waiting, or
                    // that is undownloaded during Download All and is not this one, is marked
                    // downloading and requested. Only one is started per completion, so queued
                    // downloads run one after another.
                    if (e.IsFinshed && e.ID > 0)
                    {
                        SyncManager.Current.Logger.PrintLog($"Download Attachment done :Id= {task.Id}");

                        foreach (var _task in DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag])
                        {
                            if (_task.IsWatting || (!_task.IsDownloaded && IsDownloadAll && _task.Id != task.Id))
                            {
                                _task.IsDownloading = true;
                                var readyToPreload = _task.Id;
                                EnqueueAttachmentRequest(readyToPreload);
                                break;
                            }
                        }

                        // Posted because the button is a view, and this handler does not run on
                        // the UI thread itself.
                        UIHandler.Post(UpdateDownloadAllButtonStatus);

                        if (IsDownloadAll)
                        {
                            SyncManager.Current.Logger.PrintLog("Download All Attachment done ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogerHelper.LogDebug(this, "UploadAttachment", ex.Message);
                throw ex;
            }

        }

        /// <summary>
        /// Marks every task that is neither downloaded nor waiting as waiting and downloading, but
        /// requests only the first one. For example, with A downloaded and B and C not, B and C are
        /// marked and only B is requested; the rest start from DownloadTaskListener as earlier
        /// downloads finish.
        /// </summary>
        private void DownloadAllAttachments(object sender, EventArgs e)
        {
            DownloadInfo firstOne = null;

            foreach (var item in DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag])
            {
                if (!item.IsDownloaded &&
                    !item.IsWatting &&
                    !item.IsDownloaded)
                {
                    item.IsWatting = true;
                    if (firstOne is null)
                    {
                        firstOne = item;
                    }
                    item.SetDownloading();
                }
            }

            if (firstOne is not null)
            {
                firstOne.IsDownloading = true;
                EnqueueAttachmentRequest(firstOne.Id);
            }

            if (adapter is not null)
            {
                adapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Returns true only when the file can be opened: its task is downloaded, or there is no
        /// task for the Id. A task that is already downloading or waiting returns false. If no
        /// other task is downloading, this one is requested, or an offline alert is shown; if
        /// another is downloading, this one is marked waiting for the chain. Every case that is not
        /// downloaded returns false.
        /// </summary>
        private bool CheckAndDownloadAttachment(int attId)
        {
            bool isManu = false;
            var task = DownloadAttachmentManager.GetTaskByID(downloadAttachmentTag, attId);
            if (task is not null)
            {
                if (task.IsDownloaded)
                {
                    return true;
                }
                else
                {
                    if (task.IsDownloading || task.IsWatting)
                    {
                        return false;//cann't handle
                    }
                    bool isDownloadingOne = false;
                    foreach (var taskItem in DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag])
                    {
                        if (taskItem.IsDownloading && task.Id != taskItem.Id)
                        {
                            isDownloadingOne = true;
                            break;
                        }
                    }
                    if (!isDownloadingOne)
                    {
                        if (!SyncConnectionManager.NetworkConnected)
                        {
                            if (offlineAlterView is null)
                            {
                                offlineAlterView = new AlertView("Working offline", "Working offline,Please connect to internet to download attachments", null, new string[] { "OK" }, null, Activity);
                            }
                            offlineAlterView.Show();
                            return false;
                        }
                        SyncManager.Current.Logger.PrintLog($"Download one Attachment manually :Id= {task.Id}");

                        task.IsDownloading = true;
                        EnqueueAttachmentRequest(task.Id);
                    }
                    else
                    {
                        task.IsWatting = true;
                    }
                    // Both the requested and the waiting case show the row as downloading before
                    // the button is refreshed.
                    task.SetDownloading();

                    UpdateDownloadAllButtonStatus();
                }
            }
            else
            {
                isManu = true;
            }
            return isManu;
        }

        /// <summary>
        /// Hidden while the document is locked or Download All is running. Otherwise it is visible
        /// as soon as any task has IsWatting false, and hidden for an empty task list.
        /// </summary>
        private void UpdateDownloadAllButtonStatus()
        {
            if (viewModel.IsLocked || IsDownloadAll)
            {
                DownloadAllText.Visibility = ViewStates.Gone;
                return;
            }
            var downloadTaskList = DownloadAttachmentManager.DownloadtaskList[downloadAttachmentTag];
            var haveDownload = false;
            foreach (var item in downloadTaskList)
            {
                if (!item.IsWatting)
                {
                    haveDownload = true;
                    break;
                }
            }
            if (haveDownload)
            {
                DownloadAllText.Visibility = ViewStates.Visible;
            }
            else
            {
                DownloadAllText.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Example: two split attachments and a task with Position 3, the second new attachment.
        /// position starts at 5, adapter row 4 is in section 1, so position becomes 6, which is
        /// adapter row 5 plus the leading row.
        /// </summary>
        private void UpdateListViewItem(DownloadInfo task, FileDownloadInfo e)
        {
            UIHandler.Post(() =>
            {
                // task.Position is the attachment's index in display order, split attachments
                // first. Adding 2 accounts for the row in front of the adapter's rows and the
                // first section header. When the split section is shown, rows in the second
                // section pass one more header, hence the extra increment.
                var position = task.Position + 2;
                var section = adapter.GetSectionForPosition(position - 1);
                if (viewModel.IsSplitFromDoc && viewModel.Document.SplitAttachmentList.Any())
                {
                    if (section > 0)
                    {
                        position++;
                    }
                }
                if (attachmentListView is not null && attachmentListView.Adapter is not null)
                {
                    // Only rows currently on screen are touched. GetChildAt counts from the first
                    // visible row, hence the subtraction.
                    if (position >= attachmentListView.FirstVisiblePosition && position <= attachmentListView.LastVisiblePosition)
                    {
                        if (attachmentListView.GetChildAt(position - attachmentListView.FirstVisiblePosition) is SlideItemLayout slidItemView)
                        {
                            // An open swipe menu is closed before the row's content changes.
                            if (slidItemView.IsMenuOpen)
                            {
                                slidItemView.SmoothCloseMenu();
                            }
                            // Stops if the attachment has left the document, for example after it
                            // was deleted during the download.
                            var attDomain = viewModel.Document.Attachments.FirstOrDefault(x => x.Id == task.Id);
                            if (attDomain is null)
                            {
                                return;
                            }
                            var itemView = slidItemView.Tag as DocAttachmentItem;
                            if (e.IsFinshed)
                            {
                                itemView.ShowTipTextOrProgress(false, true);
                                GetFileTypeImageDrawable(attDomain.RealImagePath, true, itemView.AttachmentThumbnail);
                                itemView.Accessory = ListViewItemAccessory.Arrow;
                            }
                            else
                            {
                                // Precnet is a fraction, so 0.37 becomes 37 on the bar and the
                                // text "37%".
                                itemView.DownloadProgressBar.Progress = (int)(e.Precnet * 100);
                                itemView.ShowTipTextOrProgress(false, false);
                                itemView.ProgressValueText.Text = $"{itemView.DownloadProgressBar.Progress}%";
                                global::Android.Util.Log.Debug("DownloadProgress", "Download-----> " + e.Precnet.ToString());
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Deleting runs on a worker thread. An attachment with a negative Id exists only on the
        /// device, so its file and thumbnail are deleted. The attachment is removed by assigning a
        /// new list to Attachments, and only positive Ids are recorded for the server.
        /// </summary>
        async void DeleteAttachmentHandler(int position, CxAttachment data)
        {
            await Task.Run(() =>
            {
                if (data.Id < 0)
                {
                    var fileService = Ioc.Resolve<IFileService>();
                    fileService.DeleteFile(data.RealImagePath);
                    if (data.ThumbnailImagePath is not null)
                    {
                        fileService.DeleteFile(data.ThumbnailImagePath);
                    }
                }

                if (viewModel.Document.Attachments.Select(x => x.Id).Contains(data.Id))
                {
                    var dataItem = viewModel.Document.Attachments.FirstOrDefault(x => x.Id == data.Id);
                    var list = viewModel.Document.Attachments.ToList();
                    list.Remove(dataItem);
                    viewModel.Document.Attachments = list;

                    //Server can only process string attachment IDs of whick negative attachments IDs have already been filtered out
                    if (data.Id > 0)
                    {
                        // DeleteAttachments is a comma-separated list without repeats: empty plus
                        // 12 gives "12"; "12,15" plus 15 stays "12,15"; plus 20 gives "12,15,20".
                        if (string.IsNullOrEmpty(viewModel.Document.DeleteAttachments))
                        {
                            viewModel.Document.DeleteAttachments = string.Join(",", data.Id);

                        }
                        else
                        {
                            var deletedList = viewModel.Document.DeleteAttachments.Split(",").ToList();
                            deletedList.Add(data.Id.ToString());
                            viewModel.Document.DeleteAttachments = string.Join(",", deletedList.Distinct());
                        }
                    }
                }
            });
            if (adapter is not null)
            {
                // The row is removed only after the background work completes, from the section
                // that holds the given position.
                adapter.RemoveItem(position);
            }
        }

        /// <summary>
        /// Called by the adapter on every bind and by HandleItemSelected. The row is first reset to
        /// its tip text at 0%. A downloaded row takes its state from the download monitor and
        /// returns early, skipping the button refresh. Otherwise, during Download All or while the
        /// task is waiting or downloading, the row shows the stored percentage, or the task is
        /// marked finished.
        /// </summary>
        private void UpdateItemView(DocAttachmentItem itemView, int position, bool isDownloaded)
        {
            var task = DownloadAttachmentManager.GetTaskByID(downloadAttachmentTag, itemView.AttachmentId);
            if (task is not null)
            {
                itemView.DownloadProgressBar.Progress = 0;
                itemView.ProgressValueText.Text = "0%";

                itemView.ShowTipTextOrProgress(true, false);

                if (isDownloaded)
                {
                    if (task is null || task.IsDownloaded)
                    {
                        itemView.ShowTipTextOrProgress(false, true);

                        var downloadInfo = FileDownloadMonitor.GetDownloadInfoByID(task.Id);
                        if (downloadInfo != null && task is not null)
                        {
                            task.UpdateDownLoadProgress(downloadInfo);
                            if (!downloadInfo.IsFinshed)
                            {
                                itemView.DownloadProgressBar.Progress = (int)(task.DownLoadPrecnet * 100);
                                itemView.ShowTipTextOrProgress(false, false);
                                itemView.ProgressValueText.Text = $"{itemView.DownloadProgressBar.Progress}%";
                            }
                            else
                            {
                                itemView.ShowTipTextOrProgress(false, true);
                            }
                        }
                        return;
                    }
                }
                if (task is not null)
                {
                    if (IsDownloadAll || task.IsWatting || task.IsDownloading)
                    {
                        if (task.IsDownloaded)
                        {
                            task.SetFinished();
                        }
                        else
                        {
                            itemView.DownloadProgressBar.Progress = (int)(task.DownLoadPrecnet * 100);
                            itemView.ShowTipTextOrProgress(false, false);
                            itemView.ProgressValueText.Text = $"{itemView.DownloadProgressBar.Progress}%";
                        }
                    }
                }
            }
            UpdateDownloadAllButtonStatus();
        }

        #endregion

        /// <summary>
        /// Sectioned adapter. When split attachments exist, section 0 lists them under "Attachments
        /// From Other Forms" and section 1 lists the rest under "New Attachments"; otherwise there
        /// is one section whose header row is an empty view. Each section adds one header position
        /// to the adapter's positions.
        /// </summary>
        private class DocAttachmentTabAdapter : IndexAdapter
        {
            private bool isDraftDocStatus;
            private bool isLockedStatus;

            private List<CxAttachment> attachments = new List<CxAttachment>();
            private List<CxAttachment> splitAttachments = new List<CxAttachment>();

            /// <summary>
            /// Used only to check whether an attachment's file is already on the device.
            /// </summary>
            private DocumentManager documentManager;
            private string downloadAttachmentTag;

            public DocAttachmentTabAdapter(string downloadAttachmentTag)
            {
                this.downloadAttachmentTag = downloadAttachmentTag;
                documentManager = new DocumentManager();
            }

            /// <summary>
            /// Callbacks set by the fragment: delete a row, choose a row's icon, and refresh a
            /// row's download state.
            /// </summary>
            internal Action<int, CxAttachment> DeleteAttachmentEvent;

            internal Action<string, bool, ImageView> SetImageTypeEvent;

            internal Action<DocAttachmentItem, int, bool> UpdateItemViewAction;

            /// <summary>
            /// Only the length of the array matters here: 2 sections with split attachments,
            /// otherwise 1.
            /// </summary>
            public override Java.Lang.Object[] GetSections()
            {
                if (splitAttachments.Any())
                {
                    return new Java.Lang.Object[2];
                }
                else
                {
                    return new Java.Lang.Object[1];
                }
            }

            /// <summary>
            /// Section 0 holds the split attachments when there are any; every other case returns
            /// the count of new attachments.
            /// </summary>
            public override int GetRowsInSection(int sectionIndex)
            {
                if (splitAttachments.Any() && sectionIndex == 0)
                {
                    return splitAttachments.Count;
                }
                else
                {
                    return attachments.Count;
                }
            }

            public override int ViewTypeCount
            {
                get
                {
                    if (!splitAttachments.Any())
                    {
                        return 1;
                    }
                    return 2;
                }
            }

            private void GetHeaderView(ListView tableView, int index, LockHeaderView headerView)
            {
                headerView.TableView = tableView;
                headerView.Section = index;

                if (index == 0)
                {
                    headerView.ItemValue.Text = "Attachments From Other Forms";
                }
                else
                {
                    headerView.ItemValue.Text = "New Attachments";
                }
                headerView.SwitchButton.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// Header positions return an empty View when there is no split section, so the header
            /// takes a position but shows nothing. A header view is reused only when its type is
            /// exactly LockHeaderView.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var viewType = getViewType(position);
                var section = GetSectionForPosition(position);
                var item = GetItemForPosition(position);
                if (viewType == ViewType.Header)
                {
                    if (!splitAttachments.Any())
                    {
                        return new View(parent.Context);
                    }
                    LockHeaderView lockHeaderView;
                    if ((convertView is not null) && (convertView.GetType() == typeof(LockHeaderView)))
                    {
                        lockHeaderView = (LockHeaderView)convertView;
                    }
                    else
                    {
                        lockHeaderView = new LockHeaderView(parent.Context);
                    }
                    GetHeaderView(null, section, lockHeaderView);
                    return lockHeaderView;
                }
                else
                {
                    CxAttachment data = null;
                    if (splitAttachments.Any() && section == 0)
                    {
                        data = splitAttachments[item];
                    }
                    else
                    {
                        data = attachments[item];
                    }
                    // Expects a task for every listed Id; UpdateUI adds one for each attachment it
                    // shows before the data set changes.
                    var isDonwloaded = DownloadAttachmentManager.GetTaskByID(downloadAttachmentTag, data.Id).IsDownloaded;

                    DocAttachmentItem viewHolder;

                    // Any view that is not a SlideItemLayout is replaced by a fresh inflation; the
                    // later cast needs the item layout's root to be a SlideItemLayout.
                    if (convertView is not SlideItemLayout)
                    {
                        viewHolder = new DocAttachmentItem();

                        convertView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_docattachment, parent, false);

                        viewHolder.AttachmentThumbnail = convertView.FindViewById<ImageView>(Resource.Id.data_img);
                        viewHolder.AttachmentName = convertView.FindViewById<TextView>(Resource.Id.data_name);
                        viewHolder.UnDownloadTipText = convertView.FindViewById<TextView>(Resource.Id.downloadTipText);
                        viewHolder.AccessoryImag = convertView.FindViewById<ImageView>(Resource.Id.accessory_image);
                        viewHolder.UnderLine = convertView.FindViewById(Resource.Id.underline);
                        viewHolder.AccessoryImag.Visibility = ViewStates.Gone;
                        viewHolder.ProgressContainer = convertView.FindViewById<RelativeLayout>(Resource.Id.downloadProgressGroup);
                        viewHolder.DownloadProgressBar = (ProgressBar)viewHolder.ProgressContainer.GetChildAt(0);
                        viewHolder.DownloadProgressBar.Max = 100;
                        viewHolder.DownloadProgressBar.Progress = 0;
                        viewHolder.ProgressValueText = (TextView)viewHolder.ProgressContainer.GetChildAt(1);
                        viewHolder.DeleteButton = convertView.FindViewById<TextView>(Resource.Id.delete_button);
                        // The click handler is attached once per inflated view and calls whatever
                        // DeleteAction the latest bind stored, so a recycled row deletes the item
                        // it currently shows.
                        viewHolder.DeleteButton.Click += (s, e) => { viewHolder.DeleteAction.Invoke(); };

                        viewHolder.Attachment_SelectIcon = convertView.FindViewById<ImageView>(Resource.Id.attachment_image);
                    }
                    else
                    {
                        viewHolder = convertView.Tag as DocAttachmentItem;
                        var slidItemView = convertView as SlideItemLayout;
                        if (slidItemView.IsMenuOpen)
                        {
                            slidItemView.SmoothCloseMenu();
                        }
                    }

                    // The selection icon appears only for split attachments. Tapping it flips
                    // IsSelected on the attachment object itself, and setting a new listener
                    // replaces the one from the previous bind.
                    viewHolder.Attachment_SelectIcon.Visibility = data.IsFromSplit ? ViewStates.Visible : ViewStates.Gone;
                    if (data.IsSelected)
                    {
                        viewHolder.Attachment_SelectIcon.SetImageResource(Resource.Drawable.icon_blue_select);
                    }
                    else
                    {
                        viewHolder.Attachment_SelectIcon.SetImageResource(Resource.Drawable.icon_action_sheet_new_photo);
                    }

                    viewHolder.Attachment_SelectIcon.SetOnClickListener(new ClickListenerWrapper(() =>
                    {
                        data.IsSelected = !data.IsSelected;
                        if (data.IsSelected)
                        {
                            viewHolder.Attachment_SelectIcon.SetImageResource(Resource.Drawable.icon_blue_select);
                        }
                        else
                        {
                            viewHolder.Attachment_SelectIcon.SetImageResource(Resource.Drawable.icon_action_sheet_new_photo);
                        }
                    }));

                    //如果是草稿或者是还没有上传的草稿状态添加的附件可以删除
                    viewHolder.DeleteAction = null;
                    // An attachment that the download monitor is still handling cannot be deleted,
                    // so no delete action is stored for it.
                    if (isDraftDocStatus || data.Id < 0)
                    {
                        if (FileDownloadMonitor.DownLoadList.Any(x => x.ID == data.Id))
                        {
                        }
                        else
                        {
                            viewHolder.DeleteAction = () =>
                            {
                                DeleteAttachmentEvent?.Invoke(position, data);
                            };
                        }
                    }

                    var slideView = (SlideItemLayout)convertView;
                    // Swiping is enabled only when a delete action was stored, so the delete
                    // button cannot be reached when it has no action.
                    slideView.EnableSlide = (viewHolder.DeleteAction is not null);

                    // A real thumbnail and the arrow appear only when the path is set and the task
                    // is downloaded; otherwise the type icon is shown with no accessory.
                    if (!string.IsNullOrEmpty(data.RealImagePath) & isDonwloaded)
                    {
                        SetImageTypeEvent?.Invoke(data.RealImagePath, true, viewHolder.AttachmentThumbnail);

                        viewHolder.Accessory = ListViewItemAccessory.Arrow;
                        viewHolder.ShowTipTextOrProgress(false, true);
                    }
                    else
                    {
                        viewHolder.Accessory = ListViewItemAccessory.None;
                        SetImageTypeEvent?.Invoke(data.RealImagePath, false, viewHolder.AttachmentThumbnail);
                    }

                    UpdateItemViewAction?.Invoke(viewHolder, position, isDonwloaded);

                    viewHolder.UnderLine.Visibility = position == attachments.Count - 1 ? ViewStates.Gone : ViewStates.Visible;
                    viewHolder.AttachmentName.Text = data.Name;
                    viewHolder.AttachmentId = data.Id;

                    convertView.Tag = viewHolder;
                    return convertView;
                }
            }

            /// <summary>
            /// One extra position per section for its header: 2 split plus 3 new attachments give 3
            /// + 2 + 2 = 7.
            /// </summary>
            public override int Count
            {
                get
                {
                    var sectionCount = splitAttachments.Any() ? 2 : 1;
                    return attachments.Count + splitAttachments.Count + sectionCount;
                }
            }

            public override bool IsEnabled(int position)
            {
                // A locked document disables every row, so taps never reach HandleItemSelected.
                if (isLockedStatus)
                {
                    return false;
                }

                return base.IsEnabled(position);
            }

            /// <summary>
            /// Splits the list by IsFromSplit and recreates a task for each attachment. For
            /// example, [N1, S1, N2] with S1 from a split gives positions S1 = 0, N1 = 1, N2 = 2.
            /// Downloaded attachments with negative Ids are passed to checkUpload.
            /// </summary>
            public void UpdateUI(IList<CxAttachment> attachmentList, bool isDraftDocStatus, bool isLockedStatus, Action<CxAttachment> checkUpload)
            {
                attachments.Clear();
                splitAttachments.Clear();
                this.isDraftDocStatus = isDraftDocStatus;
                this.isLockedStatus = isLockedStatus;
                // Tasks are rebuilt on every refresh. Each task's position is its index in display
                // order, split attachments first.
                DownloadAttachmentManager.ClearTasks(downloadAttachmentTag);
                if (attachmentList is not null)
                {
                    splitAttachments.AddRange(attachmentList.Where(x => x.IsFromSplit));
                    attachments.AddRange(attachmentList.Where(x => x.IsFromSplit == false));
                    var displayList = splitAttachments.Concat(attachments).ToList();
                    for (int i = 0; i < displayList.Count; i++)
                    {
                        var attDomain = displayList[i];
                        var isdown = documentManager.IsFileDownloaded(attDomain.RealImagePath);
                        DownloadAttachmentManager.AddTask(downloadAttachmentTag, attDomain.Id, i, isdown, null);
                        if (isdown && attDomain.Id < 0)
                        {
                            checkUpload?.Invoke(attDomain);
                        }
                    }
                }
                NotifyDataSetChanged();
            }

            /// <summary>
            /// Must run on the UI thread, because it changes the lists behind the view and then
            /// notifies it.
            /// </summary>
            [UiThread]
            public void RemoveItem(int position)
            {
                // The position is an adapter position and is mapped to its section and row.
                var section = GetSectionForPosition(position);
                var item = (int)GetItemForPosition(position);
                if (splitAttachments.Any() && section == 0)
                {
                    splitAttachments.RemoveAt(item);
                }
                else
                {
                    attachments.RemoveAt(item);
                }
                NotifyDataSetChanged();
            }
        }
    }
}
