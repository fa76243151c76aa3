/*
 * Base Android activity that gives derived screens the same back-key behaviour, a shared header, a
 * footer banner, sync-failure dialogs, a download progress dialog and QR code scanning. Sync
 * events from DocumentUploadSyncHelper are subscribed in OnStart and OnResume and dropped in
 * OnPause, so only the foreground activity shows conflict or upload-failure dialogs. The footer
 * banner is attached to the content root in OnResume and detached in OnPause, but only for the
 * listed document and publication screens. Derived activities call InitCommonTitle after setting
 * their layout and drive the progress dialog through ShowDownLoadProgressBar and
 * UpdateDownloadProgressBar.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Android;

using LORDAVIO.Client.Android.Activitys;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Sync.SyncHelpers;
using LORDAVIO.Client.Android.UIHelper;

using static Android.Views.View;
using static Android.Widget.CompoundButton;


namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Portrait-only activity with the splash theme; every shared behaviour here is reached through
    /// inheritance.
    /// </summary>
    [Activity(Theme="@style/Theme.Splash", ScreenOrientation=ScreenOrientation.Portrait)]
    public class BaseActivity : FragmentActivity
    {
        /// <summary>
        /// MinValue means no first back press is pending in the double-press exit check.
        /// </summary>
        private DateTime lastPressTime = DateTime.MinValue;
        /// <summary>
        /// Content frame taken from the decor view; it hosts the footer banner and is searched for
        /// the status bar view.
        /// </summary>
        protected ViewGroup rootView;
        /// <summary>
        /// One layout object shared by CreateFooterBanner and UpdateFooterBanner, so margin and
        /// width changes carry over between them.
        /// </summary>
        protected FrameLayout.LayoutParams bannerLayoutParam;

        /// <summary>
        /// Conflict dialog; non-null only while one is on screen, which blocks a second one from
        /// stacking.
        /// </summary>
        private Dialog dialog;
        protected TextView CommonTitle;
        protected TextView BackText; //header left
        protected ImageView BackArrow;
        protected ImageView RightImg; //header right
        protected TextView RightText; //header right
        protected RelativeLayout BackContentParent; //header left
        protected RadioButton lockBtn;

        /// <summary>
        /// Download dialog and its child views are created once on the first
        /// ShowDownLoadProgressBar call and reused afterwards.
        /// </summary>
        protected Dialog downLoadProgressView;
        protected TextView acp;
        protected TextView messageView;
        protected ProgressBar progressBar;
        protected TextView bottomBtn;

        /// <summary>
        /// True from the first ShowDownLoadProgressBar call until UpdateDownloadProgressBar reports
        /// completion.
        /// </summary>
        protected bool isDownLoading = false;
        /// <summary>
        /// When true, UpdateDownloadProgressBar skips updates.
        /// </summary>
        public bool IsHidden;

        private FooterBannerManager FooterBannerView
        {
            // Read on every access from FooterBannerManager.ForFragment instead of being stored in
            // this activity.
            get { return FooterBannerManager.ForFragment; }
        }

        #region life cycle
        /// <summary>
        /// Called when [create]
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Orientation is applied before base.OnCreate so the window starts out in the right
            // orientation.
            ActivityHelper.SetScreenOrientation(this);

            base.OnCreate(savedInstanceState);
            // Android accepts window features only before content is set, so this stays ahead of
            // any SetContentView in derived classes.
            RequestWindowFeature(WindowFeatures.NoTitle);
            // -1 and -2 are MATCH_PARENT and WRAP_CONTENT: full width, natural height, pinned to
            // the bottom.
            bannerLayoutParam = new FrameLayout.LayoutParams(-1, -2);
            bannerLayoutParam.Gravity = GravityFlags.Bottom;
            rootView = Window.DecorView.FindViewById<ViewGroup>(global::Android.Resource.Id.Content);
        }

        protected override void OnResume()
        {
            // Reset on each resume so the sync connection manager may connect again.
            LORDAVIO.Client.QueueManager.RunTime.SyncConnectionManager.ConnectAllowedSwitchOff = false;

            base.OnResume();

            // Removing before adding keeps exactly one subscription, even though OnStart and
            // OnResume both run when the activity comes to the front.
            DocumentUploadSyncHelper.ConflictHappened -= HandleConflictHappened;
            DocumentUploadSyncHelper.ConflictHappened += HandleConflictHappened;

            DocumentUploadSyncHelper.UploadDocumentFailHappened -= HandUploadDocumentFailHappened;
            DocumentUploadSyncHelper.UploadDocumentFailHappened += HandUploadDocumentFailHappened;

            // resume footer notification
            if (this is MainActivity ||
                this is DocumentDetailActivity ||
                this is PublicationSpaceActivity ||
                this is PublicationSpaceDocActivity ||
                this is LORDAVIO.Client.Android.Activitys.DocumentListActivity)
            {
                // This type list must match the one in OnPause so that each banner added here is
                // removed again.
                CreateFooterBanner();
            }
        }

        //To determind Network connectivity
        protected Boolean NetWorkIsConnected()
        {
            // Returns false only when both the connection manager flag and the network detector
            // report no network; either one alone counts as connected.
            if (LORDAVIO.Client.QueueManager.RunTime.SyncConnectionManager.NetworkConnected == false &&
                LORDAVIO.Client.QueueManager.RunTime.SyncManager.Current.NetworkDetector.IsNetworkAvailable() == false)
                return false;
            else
                return true;
        }

       /// <summary>
       /// Upload failures arrive with a dictionary of document to error text; only the first entry
       /// is shown.
       /// </summary>
       protected void HandUploadDocumentFailHappened(object sender, Connector.ParameterEventArgs<Dictionary<CxDocument, string>> e)
        {
            RunOnUiThread(() =>
            {
                // On an empty dictionary FirstOrDefault yields a default pair whose Key is null,
                // so no alert appears.
                var doc = e.Parameter1.FirstOrDefault().Key;
                if (doc == null)
                {
                    return;
                }

                // Layout is a blank line, the document reference, an empty line, then the error
                // text.
                var message = string.Format("\r\n{0}\r\n\r\n{1}", doc.Reference, e.Parameter1.FirstOrDefault().Value);
                
                // The callback does nothing; OK only closes the alert.
                var alert = new AlertView("Cannot update form", message, null, new string[] { "OK" }, null, this, AlertViewStyle.Alert, (s, g) =>
                {
                    return;
                });
                alert.SetCanceledOnTouchOutside(false);// Click outermost dismiss AlertDialog
                alert.SetCancelable(false);//Click to physically return to dismiss the AlertDialog
                alert.Show();
            });
        }

        /// <summary>
        /// Shows one conflict prompt at a time; conflicts raised while it is open are dropped, not
        /// queued.
        /// </summary>
        protected void HandleConflictHappened(object sender, Connector.ParameterEventArgs<Connector.CXApi.CxDocument> e)
        {
            var doc = e.Parameter1;
            RunOnUiThread(() =>
            {
                if (this.dialog != null)
                    return;

                dialog = new Dialog(this, Resource.Style.SignatureDialog);
                var view = LayoutInflater.From(this).Inflate(Resource.Layout.confliect_form_tip_layout, null, false);
                var showConflictBtn = view.FindViewById<Button>(Resource.Id.show_confliect_btn);
                var tips1Tv = view.FindViewById<TextView>(Resource.Id.tips_tv);
                var tips2Tv = view.FindViewById<TextView>(Resource.Id.tips2_tv);
                var hideBtn = view.FindViewById<Button>(Resource.Id.hide_btn);

                tips1Tv.Text = "We have detected some conflicts on this form. This means that data for this form on the mobile app is not the same as the data on the browser version of Contoso CX.";
                tips2Tv.Text = "You can resolve the conflicts through the Conflict Resolution dialog.";
                showConflictBtn.Text = "SHOW CONFLICTS";

                // Not cancelable, so the dialog closes only through its two buttons, which also
                // clear the field.
                dialog.SetCancelable(false);

                dialog.SetContentView(view);
                dialog.Show();

                // The size is set after Show so that it replaces the window's default attributes,
                // e.g. a 1080x1920 display gives an 864x1536 dialog (80% on each side).
                var dm = new DisplayMetrics();
                WindowManager.DefaultDisplay.GetMetrics(dm);
                var lp = dialog.Window.Attributes;
                lp.Height = (int)(dm.HeightPixels * 0.8);
                lp.Width = (int)(dm.WidthPixels * 0.8);
                dialog.Window.Attributes = lp;

                hideBtn.Click += (s, l) =>
                {
                    this.dialog.Dismiss();
                    this.dialog = null;
                };

                showConflictBtn.Click += (s, m) =>
                {
                    // Opens the detail screen for the conflicting document, using its id and its
                    // PrjDocSetting id.
                    DocumentDetailActivity.StartActivity(this, doc.Id, doc.PrjDocSetting.Id);
                    this.dialog.Dismiss();
                    this.dialog = null;
                };
            });
        }

        /// <summary>
        /// Removing first keeps repeated calls from adding the banner to this root twice.
        /// </summary>
        protected void CreateFooterBanner()
        {
            RemoveFooterBanner();
            // 40 dp is converted to pixels so the banner sits that far above the bottom edge, e.g.
            // 80 px at density 2.
            bannerLayoutParam.BottomMargin = Utility.dip2px(this, 40);
            FooterBannerView.LayoutParameters = bannerLayoutParam;
            rootView.AddView(FooterBannerView);
        }

        protected void RemoveFooterBanner()
        {
            rootView.RemoveView(FooterBannerView);
        }

        /// <summary>
        /// y is a bottom margin in pixels; a width of 0 hides the banner without detaching it, and
        /// -1 restores full width.
        /// </summary>
        public void UpdateFooterBanner(int y, bool isHide = false)
        {
            bannerLayoutParam.BottomMargin = y;
            if (isHide)
            {
                bannerLayoutParam.Width = 0;
            }
            else
            {
                bannerLayoutParam.Width = -1;
            }

            FooterBannerView.LayoutParameters = bannerLayoutParam;
        }

        /// <summary>
        /// Called when [pause].
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();

            // remove notification footer
            if (this is MainActivity ||
                this is DocumentDetailActivity ||
                this is PublicationSpaceActivity ||
                this is PublicationSpaceDocActivity ||
                this is LORDAVIO.Client.Android.Activitys.DocumentListActivity)
            { 
               // Detaches the banner so the next activity's OnResume can attach it to its own
               // root.
               RemoveFooterBanner();
            }

            // Unsubscribing here means a paused activity no longer raises dialogs for sync events.
            DocumentUploadSyncHelper.ConflictHappened -= HandleConflictHappened;
            DocumentUploadSyncHelper.UploadDocumentFailHappened -= HandUploadDocumentFailHappened;
        }

        protected override void OnStart()
        {
            base.OnStart();

            DocumentUploadSyncHelper.ConflictHappened -= HandleConflictHappened;
            DocumentUploadSyncHelper.ConflictHappened += HandleConflictHappened;

            DocumentUploadSyncHelper.UploadDocumentFailHappened -= HandUploadDocumentFailHappened;
            DocumentUploadSyncHelper.UploadDocumentFailHappened += HandUploadDocumentFailHappened;
        }

        /// <summary>
        /// Empty hook for derived activities to show or hide footer menu, tabs and banner.
        /// </summary>
        public virtual void ManageFooterView(bool hideMenu, bool hasTab, bool isHideBanner = false)
        {
        }

        /// <summary>
        /// Handles the pressed event on the back key.
        /// </summary>
        public override void OnBackPressed()
        {
            // A detail screen opened with a project name in the app state clears that state,
            // closes every activity and starts a fresh MainActivity with a fade, instead of going
            // back normally.
            if (this is DocumentDetailActivity && !string.IsNullOrEmpty(MyApplication.Current.UrlProjectName))
            {
                MyApplication.Current.UrlProjectName = string.Empty;
                MyApplication.Current.DocumentId = 0;
                MyApplication.Current.KillAllActivity();
                Intent intent = new Intent(this, typeof(MainActivity));
                StartActivity(intent);
                OverridePendingTransition(Resource.Animation.Call_Detail_fadein, Resource.Animation.Call_Detail_fadeout);
                this.Finish();
            }
            else if (this is DocumentDetailActivity || this is SyncQueueManagerActivity
               || this is PublicationSpaceRevisionFileActivity || this is LoginActivity || this is PublicationSpaceActivity
               || this is PublicationSpaceDocActivity || this is DocAttachmentActivity || this is MapActivity ||
               this is LORDAVIO.Client.Android.Activitys.QRCodeScanResultActivity || this is LORDAVIO.Client.Android.Activitys.DocumentListActivity)
            {
                // Secondary screens pop one fragment if any are stacked, otherwise go back
                // normally.
                if (FragmentManager.BackStackEntryCount == 0)
                {
                    base.OnBackPressed();
                }
                else
                {
                    FragmentManager.PopBackStack();
                }
            }
            else
            {
                // Any other screen needs two presses to exit: the first shows a toast and records
                // the time.
                if (FragmentManager.BackStackEntryCount == 0)
                {
                    // Measured before the MinValue check; on a first press the large value goes
                    // unused because that branch wins.
                    double duringTime = Math.Abs((DateTime.Now - lastPressTime).TotalMilliseconds);
                    if (lastPressTime == DateTime.MinValue)
                    {
                        Common.ShowToastInCentre(this, "Press again and Exit!", ToastLength.Short);
                        lastPressTime = DateTime.Now;
                    }
                    else if (duringTime > 500 && duringTime < 1500)
                    {
                        base.OnBackPressed();
                    }
                    else
                    {
                        // A press outside the window resets the state, so the next press shows the
                        // toast again rather than exiting.
                        lastPressTime = DateTime.MinValue;
                    }
                }
                else
                {
                    FragmentManager.PopBackStack();
                }
            }
        }

        /// <summary>
        /// Must run after a layout holding these header ids is set; the back text's parent must be
        /// a RelativeLayout, because its click handler is attached through that cast.
        /// </summary>
        protected virtual void InitCommonTitle()
        {
            CommonTitle = FindViewById<TextView>(Resource.Id.tv_header_title);

            BackText = FindViewById<TextView>(Resource.Id.header_left_tv);
            BackArrow = FindViewById<ImageView>(Resource.Id.back_args_arrow); // header back Arrow
            RightImg = FindViewById<ImageView>(Resource.Id.header_right_iv);
            RightText = FindViewById<TextView>(Resource.Id.header_right_tv);
            lockBtn = FindViewById<RadioButton>(Resource.Id.lockBtn);
            BackContentParent = BackText.Parent as RelativeLayout;
            BackContentParent.Click += HandleBackPress;

            // Defaults show the left back area and hide both right items; derived screens turn on
            // what they need.
            BackText.Visibility = ViewStates.Visible;
            BackArrow.Visibility = ViewStates.Visible;
            RightImg.Visibility = ViewStates.Gone;
            RightText.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Header taps go through OnBackPressed, so they follow the same rules as the hardware back
        /// key.
        /// </summary>
        protected virtual void HandleBackPress(object sender, EventArgs e)
        {
            OnBackPressed();
        }

        /// <summary>
        /// progress is a fraction from 0 to 1, shown as a truncated percent, e.g. 0.426 becomes
        /// 42%.
        /// </summary>
        protected internal void ShowDownLoadProgressBar(string showMessage, float progress = 0.0f)
        {
            RunOnUiThread(() =>
            {
                // First call builds the dialog, marks a download as running and sizes the content
                // to 65% of screen width, e.g. 702 px on a 1080 px screen.
                if (downLoadProgressView == null)
                {
                    isDownLoading = true;
                    downLoadProgressView = new Dialog(this, Resource.Style.SignatureDialog);
                    View downLoadProgressLayout = View.Inflate(this, Resource.Layout.downLoadProcessLayout, null);
                    acp = downLoadProgressLayout.FindViewById<TextView>(Resource.Id.download_title_text);
                    messageView = downLoadProgressLayout.FindViewById<TextView>(Resource.Id.dialog_message);
                    progressBar = downLoadProgressLayout.FindViewById<ProgressBar>(Resource.Id.dialog_progressbar);
                    bottomBtn = downLoadProgressLayout.FindViewById<TextView>(Resource.Id.dismiss_btn);
                    RelativeLayout parent = acp.Parent as RelativeLayout;
                    var scale = parent.LayoutParameters;


                    acp.Text = showMessage;
                    messageView.Text = "Downloading...... 0%";
                    // Dismiss only hides the dialog; the object stays so later calls and the
                    // parameterless overload can show it again.
                    bottomBtn.Click += (s, e) => { downLoadProgressView.Dismiss(); };
                    downLoadProgressView.SetCancelable(false);

                    progressBar.Progress = 0;
                    progressBar.Max = 100;

                    if (progress > 0)
                    {
                        var percent = (int)(progress * 100);
                        messageView.Text = string.Format("Downloading...... {0}%", percent.ToString());
                        progressBar.Progress = percent;
                    }

                    downLoadProgressView.Window.SetGravity(GravityFlags.Center);

                    var dis = Resources.DisplayMetrics.WidthPixels * 0.65;
                    scale.Width = (int)dis;
                    parent.LayoutParameters = scale;

                    downLoadProgressView.SetContentView(downLoadProgressLayout);
                    downLoadProgressView.Show();
                }
                else
                {
                    // After a finished download (isDownLoading false) a call with zero progress
                    // resets the text and bar to 0%.
                    if (!isDownLoading && progress == 0)
                    {
                        messageView.Text = "Downloading...... 0%";
                        progressBar.Progress = 0;
                    }
                    else
                    {
                        var percent = (int)(progress * 100.0f);
                        messageView.Text = string.Format("Downloading...... {0}%", percent);
                        progressBar.Progress = percent;
                    }

                    this.acp.Text = showMessage;
                    this.downLoadProgressView.Show();
                }
            });
        }

        protected internal void UpdateDownloadProgressBar(float precent, bool isFinished)
        {
            // Returns early while hidden, finishing, or before any dialog exists, so this never
            // builds the dialog itself.
            if (IsHidden || IsFinishing || downLoadProgressView == null)
            {
                return;
            }

            RunOnUiThread(() =>
            {
                var percent = (int)(precent * 100);
                messageView.Text = string.Format("Downloading...... {0}%", percent);
                progressBar.Progress = percent;

                // Finishing clears the running flag and hides the dialog but keeps it for reuse.
                if (isFinished)
                {
                    this.isDownLoading = false;
                    this.downLoadProgressView.Dismiss();
                }
            });
        }

        /// <summary>
        /// Shows the dialog again if a download is still running but the dialog was hidden, e.g.
        /// after its dismiss button was used.
        /// </summary>
        protected void ShowDownLoadProgressBar()
        {
            RunOnUiThread(() =>
            {
                // isDownLoading is set in the same step that creates the dialog, so the field is
                // non-null whenever this condition is checked.
                if (isDownLoading && !this.downLoadProgressView.IsShowing)
                {
                    this.downLoadProgressView.Show();
                }
            });
        }
        protected void SetStatusBarView(Color? color, int statusBarHeight)
        {
            //https://developer.android.com/about/versions/marshmallow/android-6.0-changes.html#behavior-theme
            //android M(API 23) onward, use root view to add
            var statusBarView = rootView.FindViewById(Resource.Id.statusBarId);
            // Layouts without the status bar view leave this method with nothing to do.
            if (statusBarView != null)
            {
                // A null color keeps the current background and changes only the size.
                if (color.HasValue)
                    statusBarView.SetBackgroundColor(color.Value);

                var lp = statusBarView.LayoutParameters;
                // Full width; the height comes from the caller in pixels.
                lp.Width = -1;
                lp.Height = statusBarHeight;
                statusBarView.LayoutParameters = lp;
            }
        }

        protected void ShowStatusBarView(bool show)
        {
            // Invisible rather than gone, so the view keeps its height in the layout.
            var statusBarView = rootView.FindViewById(Resource.Id.statusBarId);
            if (statusBarView != null)
            {
                statusBarView.Visibility = show ? ViewStates.Visible : ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Returns true only on ConnectionResult.Success; with isShowerror set, the platform's
        /// resolution dialog is shown for errors the user can fix.
        /// </summary>
        public bool IsGooglePlayServicesInstalled(bool isShowerror = false)
        {
            GoogleApiAvailability googleAPI = GoogleApiAvailability.Instance;
            int queryResult = googleAPI.IsGooglePlayServicesAvailable(this);
            if (queryResult == ConnectionResult.Success)
            {
                return true;
            }

            if (isShowerror && GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
            {
                Dialog errorDialog = googleAPI.GetErrorDialog(this, queryResult, 2404);
                errorDialog.Show();
            }

            return false;
        }
        /// <summary>
        /// Results are passed to the ZXing permission handler once for each camera entry that was
        /// granted; the base method always runs.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            for (int i = 0; i < permissions.Length; i++)
            {
                if (permissions[i].Equals(global::Android.Manifest.Permission.Camera) && grantResults[i] == Permission.Granted)
                {
                    PermissionsHandler.OnRequestPermissionsResult(requestCode, permissions, grantResults);
                }
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public void ScanQRCode()
        {
            // Runtime permissions start at API 23; older versions already hold the camera
            // permission at install time, so the scan starts directly.
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                PermissionHelper permissionHelper = new PermissionHelper();
                permissionHelper.OnRequestPermissionResult += (requestCode, permissions, grantResults, resultType) =>
                {
                    // Scans if no request was needed; if the rationale path is reported, offers
                    // the settings screen; otherwise scans only when every requested permission
                    // was granted.
                    if (resultType == PermissionRequestResultType.NoNeedRequest)
                    {
                        ScanStart();
                    }
                    else if (resultType == PermissionRequestResultType.NoPermissionRationale)
                    {
                        var alert = new AlertView("Permissions Required", "Contoso CX needs to access your camera to scan QR code. \r\n Please go to settings to grant access", null, new string[] { "Cancel", "Go to Settings" }, null, this, AlertViewStyle.Alert, (s, e) =>
                        {
                            // Button index 1 is "Go to Settings"; index 0 simply closes the alert.
                            if (e == 1) // settting
                            {
                                PermissionHelper.LaunchAppSetting(this);
                            }
                        });
                        alert.Show();
                    }
                    else if (grantResults.All(x => x == Permission.Granted))
                    {
                        ScanStart();
                    }
                };
                permissionHelper.CheckPermissions(this, new string[] { global::Android.Manifest.Permission.Camera });
            }
            else
            {
                ScanStart();
            }
        }

        /// <summary>
        /// Shows the ZXing scanner with a custom overlay and hands any decoded text to
        /// QRCodeScanResultActivity under the "value" extra.
        /// </summary>
        private async void ScanStart()
        {
            MobileBarcodeScanner scanner = new MobileBarcodeScanner();
            scanner.UseCustomOverlay = true;
            var customView = this.LayoutInflater.Inflate(Resource.Layout.scan_custom_overlay, null, false);
            var scanRect = customView.FindViewById<View>(Resource.Id.ScanRect);
            var param = scanRect.LayoutParameters;
            // The scan area fills the whole overlay, so ScanBorder's bounds are the full overlay
            // size.
            param.Height = -1;
            param.Width = -1;
            scanRect.Background = new ScanBorder(this);

            scanner.CustomOverlay = customView;

            try
            {
                var result = await scanner.Scan();
                // A null result (e.g. the scan was cancelled) starts nothing.
                if (result != null)
                {
                    String category = result.Text;
                    Intent intent = new Intent(this, typeof(LORDAVIO.Client.Android.Activitys.QRCodeScanResultActivity));
                    intent.PutExtra("value", category);
                    StartActivityForResult(intent, 1024);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Overlay drawable: a half-transparent white wash with a clear square cut-out and black
        /// corner brackets marking the scan target.
        /// </summary>
        class ScanBorder : global::Android.Graphics.Drawables.Drawable
        {
            private readonly Paint paint;

            global::Android.Graphics.PorterDuffXfermode xfermode;
            float drawOffset;
            public ScanBorder(Context context)
            {
                paint = new Paint(PaintFlags.AntiAlias);
                paint.SetStyle(Paint.Style.Fill);
                // 5 dp stroke converted to pixels; drawOffset is half of it, e.g. 10 px and 5 px
                // at density 2.
                paint.StrokeWidth = global::Android.Util.TypedValue.ApplyDimension(global::Android.Util.ComplexUnitType.Dip, 5, context.Resources.DisplayMetrics);
                paint.Color = Color.Black;
                xfermode = new PorterDuffXfermode(PorterDuff.Mode.Clear);
                drawOffset = paint.StrokeWidth / 2;
            }

            public override int Opacity
            {
                get
                {
                    return (int)Format.Rgba8888;
                }
            }

            public override void Draw(global::Android.Graphics.Canvas canvas)
            {
                // Empty bounds draw nothing, because the square is sized from them.
                if (Bounds == null || Bounds.IsEmpty)
                    return;

                canvas.DrawColor(Color.Argb(127, 255, 255, 255));
                // The square is 80% of the shorter side and centred, with brackets one eighth of
                // its length, e.g. 1000x1600 bounds give an 800 px square at left 100, top 400,
                // right 900, bottom 1200, with 100 px brackets.
                float rectSize = Math.Min(Bounds.Width(), Bounds.Height()) * 0.8f;
                float lengthOffset = rectSize / 8;
                float left = (Bounds.Width() - rectSize) / 2;
                float right = rectSize + left;
                float top = (Bounds.Height() - rectSize) / 2;
                float bottom = rectSize + top;

                // Clear mode erases the wash inside the square so the camera shows through; the
                // area grows by half a stroke so it reaches the outer edge of the brackets.
                paint.SetXfermode(xfermode);
                canvas.DrawRect(left - drawOffset, top - drawOffset, right + drawOffset, bottom + drawOffset, paint);
                // Reset so the brackets are drawn in normal black, not as further clearing.
                paint.SetXfermode(null);

                //top left
                canvas.DrawLine(left, top + lengthOffset, left, top - drawOffset, paint);
                canvas.DrawLine(left, top, left + lengthOffset, top, paint);
                //top right
                canvas.DrawLine(right - lengthOffset, top, right, top, paint);
                canvas.DrawLine(right, top - drawOffset, right, top + lengthOffset, paint);
                //bottom right
                canvas.DrawLine(right - lengthOffset, bottom, right, bottom, paint);
                canvas.DrawLine(right, bottom - lengthOffset, right, bottom + drawOffset, paint);
                //bottom left
                canvas.DrawLine(left + lengthOffset, bottom, left, bottom, paint);
                canvas.DrawLine(left, bottom + drawOffset, left, bottom - lengthOffset, paint);
            }

            public override void SetAlpha(int alpha)
            {
                // Alpha affects the paint used for clearing and brackets, not the DrawColor wash.
                paint.Alpha = alpha;
            }

            public override void SetColorFilter(ColorFilter colorFilter)
            {

            }
        }
        #endregion
    }
}
