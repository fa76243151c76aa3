/*
 * Builds the settings screen: it fills in the user, project and app-version labels and lets the
 * user pick options for update checks, upload and download image resolution, and photo timestamps.
 * OnActivityCreated first runs InitView, which finds the views, wires click handlers and marks
 * each option row from the current CXApplication values. It then runs LoadSettingsInfo, which
 * fetches user and version data on a background task and posts UpdateUI back to the UI thread.
 * Each option row's click goes to a Change… handler that picks an enum value and passes it to the
 * matching Set…UI method. That method redraws the row's selection icons, stores the value in the
 * key chain and sets it on CXApplication.Current. OnDestroy removes the handlers that tie the
 * shared sync spinner and the header views to this fragment.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.App;
using Android.Content.PM;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector;
using System.ComponentModel;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Settings page fragment; every view field below is null until InitView runs from
    /// OnActivityCreated.
    /// </summary>
    public class SettingFragment : BaseFragment
    {
        /// <summary>
        /// Label views filled by UpdateUI; projectNameText and singOutText also act as buttons for
        /// changing project and signing out.
        /// </summary>
        TextView userNaemText;
        TextView projectNameText;
        TextView userProjectText;
        TextView appVersionText;
        TextView singOutText;
        RelativeLayout settingHead, settingSupport;
        /// <summary>
        /// Each option row is a RelativeLayout whose second child (index 1) is the ImageView used
        /// as its selection indicator.
        /// </summary>
        RelativeLayout checkUpdateOption1, checkUpdateOption2, checkUpdateOption3;
        RelativeLayout uploadResolutionDefault, uploadResolutionHigh, uploadResolutionNative;
        RelativeLayout downloadResolutionDefault, downloadResolutionHigh, downloadResolutionNative;
        RelativeLayout showTimestampYes, showTimestampNo;
        /// <summary>
        /// Static, so one flag covers every instance; it blocks opening the sync queue screen twice
        /// until this fragment's OnDestroy clears it.
        /// </summary>
        public static bool IsClickedFullSyn = false;

        /// <summary>
        /// These three properties are written on a background task in LoadSettingsInfo and read on
        /// the UI thread by UpdateUI.
        /// </summary>
        public string UserName { get; set; }
        public string ProjectName { get; set; }
        public string CurrentVersion { get; set; }

        public override string TagTitle => "Setting";

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The last argument is false because the fragment manager attaches the returned view
            // to the container itself.
            return inflater.Inflate(Resource.Layout.view_setting, container, false);
        }

        /// <summary>
        /// Handler for the shared sync spinner; it opens SyncQueueManagerActivity with a slide-in
        /// animation when the static flag is not yet set.
        /// </summary>
        public void SynButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Checking and setting the flag before StartActivity means repeated taps during
                // the transition open the sync queue screen only once.
                if (!IsClickedFullSyn)
                {
                    IsClickedFullSyn = true;
                    var intent = new Intent(Activity, typeof(SyncQueueManagerActivity));
                    Activity.StartActivity(intent);
                    Activity.OverridePendingTransition(Resource.Animation.trans_left_in, Resource.Animation.trans_left_out);
                }

            }
            catch (Exception e1)
            {
                ;
            }
        }

        /// <summary>
        /// Loads the header data off the UI thread; with no session it does nothing and the labels
        /// keep their layout defaults.
        /// </summary>
        void LoadSettingsInfo()
        {
            if (CXApplication.Current.Session == null)
            {
                return;
            }

            Task.Run(() =>
            {
                // The version text is built from the package's VersionName; for example, "2.3.1"
                // becomes "V2.3.1".
                var info = Activity.PackageManager.GetPackageInfo(Activity.PackageName, 0);
                CurrentVersion = string.Format("{0}{1}", "V", info.VersionName);
                LORDAVIO.Client.Connector.CXApi.PrjUser prjUser = Ioc.Resolve<IPrjUserService>().GetPrjUser(CXApplication.Current.Session.PrjUserId);
                // Falls back to the project user code when the global display name is null or
                // empty.
                UserName = String.IsNullOrEmpty(prjUser.GlobalUser.DisplayName) ? prjUser.PrjUserCode : prjUser.GlobalUser.DisplayName;
                ProjectName = CXApplication.Current.Session.PrjUser.ProjectName;

                // The fragment may have been detached or its activity may be closing by the time
                // the background work ends, so the UI update is posted only while the activity is
                // still alive.
                if (Activity != null && !Activity.IsFinishing)
                {
                    // View properties may only be changed on the UI thread, so UpdateUI is
                    // marshalled there rather than called from the task.
                    Activity.RunOnUiThread(UpdateUI);
                }
            });

        }

        /// <summary>
        /// Copies the values gathered by LoadSettingsInfo into the labels; the project name appears
        /// in two places.
        /// </summary>
        void UpdateUI()
        {
            userNaemText.Text = UserName;
            userProjectText.Text = ProjectName;
            projectNameText.Text = ProjectName;
            appVersionText.Text = CurrentVersion;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // InitView must run first, because UpdateUI, posted by LoadSettingsInfo, writes to the
            // label fields that InitView assigns.
            InitView();
            LoadSettingsInfo();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Clears the static guard so a later settings page can open the sync queue again.
            IsClickedFullSyn = false;
            // The spinner is a singleton that outlives this fragment, so leaving the handler
            // attached would keep this fragment alive and reachable through its click event.
            SyncSpinnerManager.Instance.Clicked -= SynButton_Click;

            projectNameText.Click -= HandleProjectChange;
            singOutText.Click -= HandleSingOut;
            settingSupport.Click -= HandleSupportPage;
        }

        /// <summary>
        /// The header labels and rows are looked up through Activity, while the option rows are
        /// looked up in this fragment's own root View, which exists because OnCreateView has
        /// already returned.
        /// </summary>
        void InitView()
        {
            userNaemText = Activity.FindViewById<TextView>(Resource.Id.settings_username);
            userProjectText = Activity.FindViewById<TextView>(Resource.Id.setting_project_tv2);

            projectNameText = Activity.FindViewById<TextView>(Resource.Id.settings_projectid);
            appVersionText = Activity.FindViewById<TextView>(Resource.Id.settings_version);
            singOutText = Activity.FindViewById<TextView>(Resource.Id.settings_signout);

            settingHead = Activity.FindViewById<RelativeLayout>(Resource.Id.settingHead);
            settingSupport = Activity.FindViewById<RelativeLayout>(Resource.Id.fg_setting_support);

            checkUpdateOption1 = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_ck_update1);
            checkUpdateOption2 = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_ck_update2);
            checkUpdateOption3 = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_ck_update3);

            checkUpdateOption1.Click += ChangeCheckUpdateOption;
            checkUpdateOption2.Click += ChangeCheckUpdateOption;
            checkUpdateOption3.Click += ChangeCheckUpdateOption;

            // Each Set…UI call at startup both marks the stored choice and writes that same value
            // back to the key chain.
            SetCheckupdateUI(CXApplication.Current.CheckForUpdate);

            //Upload Image Resolution
            uploadResolutionDefault = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_upload_resolution_default);
            uploadResolutionHigh = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_upload_resolution_high);
            uploadResolutionNative = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_upload_resolution_native);
            uploadResolutionDefault.Click += ChangeUploadResolutionOption;
            uploadResolutionHigh.Click += ChangeUploadResolutionOption;
            uploadResolutionNative.Click += ChangeUploadResolutionOption;
            SetUploadResolutionUI(CXApplication.Current.UploadResolution);

            //Download Image Resolution
            downloadResolutionDefault = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_download_resolution_default);
            downloadResolutionHigh = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_download_resolution_high);
            downloadResolutionNative = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_download_resolution_native);
            downloadResolutionDefault.Click += ChangeDownloadResolutionOption;
            downloadResolutionHigh.Click += ChangeDownloadResolutionOption;
            downloadResolutionNative.Click += ChangeDownloadResolutionOption;
            SetDownloadResolutionUI(CXApplication.Current.DownloadResolution);

            // This label is looked up but not used further in this method.
            var showTimestampOnPhotoLabel = View.FindViewById<TextView>(Resource.Id.show_timestamp_on_photo_label);
            showTimestampYes = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_show_timestamp_on_photo_yes);
            showTimestampNo = View.FindViewById<RelativeLayout>(Resource.Id.fg_setting_show_timestamp_on_photo_no);
            showTimestampYes.Click += ChangeFormlayoutOption;
            showTimestampNo.Click += ChangeFormlayoutOption;
            SetShowTimestampOnPhotoUI(CXApplication.Current.ShowTimestampOnPhoto);

            projectNameText.Click += HandleProjectChange;
            singOutText.Click += HandleSingOut;
            settingSupport.Click += HandleSupportPage;

            // Layout for the spinner: a 20-unit square with a 15-unit right margin, both converted
            // by Utility.dip2px, pinned to the right edge and centred vertically in the header.
            RelativeLayout.LayoutParams p = new RelativeLayout.LayoutParams(Utility.dip2px(Activity, 20), Utility.dip2px(Activity, 20));
            p.RightMargin = Utility.dip2px(Activity, 15);
            p.AddRule(LayoutRules.AlignParentRight);
            p.AddRule(LayoutRules.CenterVertical);

            // An Android view can have only one parent, so the shared spinner is detached from
            // wherever it was last shown before being added here; otherwise AddView throws. The
            // cast assumes that parent is a RelativeLayout.
            if (SyncSpinnerManager.Instance.Parent != null)
            {
                (SyncSpinnerManager.Instance.Parent as RelativeLayout).RemoveView(SyncSpinnerManager.Instance);
            }
            settingHead.AddView(SyncSpinnerManager.Instance, p);
            // Removing before adding keeps exactly one subscription even if InitView runs more
            // than once for the same instance.
            SyncSpinnerManager.Instance.Clicked -= SynButton_Click;
            SyncSpinnerManager.Instance.Clicked += SynButton_Click;
        }

        /// <summary>
        /// Maps the clicked row to a resolution by reference equality; any sender other than the
        /// Default or High rows is treated as Native.
        /// </summary>
        void ChangeUploadResolutionOption(object sender, EventArgs e)
        {
            if (sender.Equals(uploadResolutionDefault))
            {
                SetUploadResolutionUI(AttachmentImageResolution.Default);
            }
            else if (sender.Equals(uploadResolutionHigh))
            {
                SetUploadResolutionUI(AttachmentImageResolution.High);
            }
            else
            {
                SetUploadResolutionUI(AttachmentImageResolution.Native);
            }
        }

        /// <summary>
        /// Same mapping as for upload, applied to the download rows; anything that is not Default
        /// or High falls through to Native.
        /// </summary>
        void ChangeDownloadResolutionOption(object sender, EventArgs e)
        {
            if (sender.Equals(downloadResolutionDefault))
            {
                SetDownloadResolutionUI(AttachmentImageResolution.Default);
            }
            else if (sender.Equals(downloadResolutionHigh))
            {
                SetDownloadResolutionUI(AttachmentImageResolution.High);
            }
            else
            {
                SetDownloadResolutionUI(AttachmentImageResolution.Native);
            }
        }

        /// <summary>
        /// Only the Yes row maps to Yes; any other sender selects No.
        /// </summary>
        void ChangeFormlayoutOption(object sender, EventArgs e)
        {
            if (sender.Equals(showTimestampYes))
            {
                SetShowTimestampOnPhotoUI(ShowTimestampOnPhoto.Yes);
            }
            else
            {
                SetShowTimestampOnPhotoUI(ShowTimestampOnPhoto.No);
            }
        }

        /// <summary>
        /// Row 1 means check uploads and app, row 2 means app only, and anything else means never
        /// check.
        /// </summary>
        void ChangeCheckUpdateOption(object sender, EventArgs e)
        {
            if (sender.Equals(checkUpdateOption1))
            {
                SetCheckupdateUI(CheckForUpdateType.forUploadAndApp);
            }
            else if (sender.Equals(checkUpdateOption2))
            {
                SetCheckupdateUI(CheckForUpdateType.forApp);
            }
            else
            {
                SetCheckupdateUI(CheckForUpdateType.neverCheck);
            }
        }

        void HandleProjectChange(object sender, EventArgs e)
        {
            var intent = new Intent(Activity, typeof(ProjectListActivity));
            // The extra tells ProjectListActivity that it was opened from settings; the result for
            // request code 0 goes back to the hosting activity.
            intent.PutExtra("isFromSetting", true);
            Activity.StartActivityForResult(intent, 0);
            Activity.OverridePendingTransition(Resource.Animation.trans_left_in, Resource.Animation.trans_left_out);
        }

        void HandleSingOut(object sender, EventArgs e)
        {
            // Logs out before the login screen starts, and Finish then takes the current activity
            // off the back stack so Back cannot return to it.
            MyApplication.Current.Logout();
            Activity.StartActivity(typeof(LoginActivity));
            Activity.OverridePendingTransition(Resource.Animation.trans_left_in, Resource.Animation.trans_left_out);
            Activity.Finish();
        }

        void HandleSupportPage(object sender, EventArgs e)
        {
            var supportPageFragment = new SupportPageFragment();
            // Shows the support page through the fragment manager under the tag "support".
            supportPageFragment.Show(FragmentManager, "support");
        }

        /// <summary>
        /// Radio-style update: all three indicators are reset to the plain circle, then the chosen
        /// one gets the selected icon. The default branch covers neverCheck and any other value.
        /// </summary>
        private void SetCheckupdateUI(CheckForUpdateType updateType)
        {
            ImageView ct1 = checkUpdateOption1.GetChildAt(1) as ImageView;
            ImageView ct2 = checkUpdateOption2.GetChildAt(1) as ImageView;
            ImageView ct3 = checkUpdateOption3.GetChildAt(1) as ImageView;

            ct1.SetImageResource(Resource.Drawable.icon_circle);
            ct2.SetImageResource(Resource.Drawable.icon_circle);
            ct3.SetImageResource(Resource.Drawable.icon_circle);

            switch (updateType)
            {
                case CheckForUpdateType.forUploadAndApp:
                    ct1.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                case CheckForUpdateType.forApp:
                    ct2.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                default:
                    ct3.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
            }

            try
            {
                // The enum is saved as its integer text under a key that joins the user code and
                // project id; for example, user "U01" in project "42" gives the key "U0142".
                KeyChainManager.SetChainValueForKey(sharePreference, ((int)updateType).ToString(), CXApplication.Current.Session.PrjUser.PrjUserCode + CXApplication.Current.Session.PrjUser.ProjectId);
                CXApplication.Current.CheckForUpdate = updateType;
            }
            catch (Exception e)
            {
                // If saving fails, for instance because there is no session, the choice still
                // applies in memory for the current run.
                CXApplication.Current.CheckForUpdate = updateType;
            }
        }

        /// <summary>
        /// Same pattern as SetCheckupdateUI; an unrecognised value leaves all three indicators
        /// unselected.
        /// </summary>
        private void SetUploadResolutionUI(AttachmentImageResolution resolution)
        {
            ImageView ct1 = uploadResolutionDefault.GetChildAt(1) as ImageView;
            ImageView ct2 = uploadResolutionHigh.GetChildAt(1) as ImageView;
            ImageView ct3 = uploadResolutionNative.GetChildAt(1) as ImageView;

            ct1.SetImageResource(Resource.Drawable.icon_circle);
            ct2.SetImageResource(Resource.Drawable.icon_circle);
            ct3.SetImageResource(Resource.Drawable.icon_circle);

            switch (resolution)
            {
                case AttachmentImageResolution.Default:
                    ct1.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                case AttachmentImageResolution.High:
                    ct2.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                case AttachmentImageResolution.Native:
                    ct3.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                default:
                    break;
            }

            try
            {
                // The key adds a suffix after the user code and project id, for example
                // "U0142_UploadResolution", so the upload and download choices do not overwrite
                // the update-check value.
                KeyChainManager.SetChainValueForKey(sharePreference, ((int)resolution).ToString(), String.Format("{0}{1}_UploadResolution", CXApplication.Current.Session.PrjUser.PrjUserCode, CXApplication.Current.Session.PrjUser.ProjectId));
                CXApplication.Current.UploadResolution = resolution;
            }
            catch (Exception e)
            {
                // Keeps the in-memory setting in step with the UI even when the key-chain write
                // throws.
                CXApplication.Current.UploadResolution = resolution;
            }
        }

        /// <summary>
        /// Mirrors SetUploadResolutionUI for the download rows and stores the choice under a
        /// "_DownloadResolution" suffixed key.
        /// </summary>
        private void SetDownloadResolutionUI(AttachmentImageResolution resolution)
        {
            ImageView ct1 = downloadResolutionDefault.GetChildAt(1) as ImageView;
            ImageView ct2 = downloadResolutionHigh.GetChildAt(1) as ImageView;
            ImageView ct3 = downloadResolutionNative.GetChildAt(1) as ImageView;

            ct1.SetImageResource(Resource.Drawable.icon_circle);
            ct2.SetImageResource(Resource.Drawable.icon_circle);
            ct3.SetImageResource(Resource.Drawable.icon_circle);

            switch (resolution)
            {
                case AttachmentImageResolution.Default:
                    ct1.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                case AttachmentImageResolution.High:
                    ct2.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                case AttachmentImageResolution.Native:
                    ct3.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                default:
                    break;
            }

            try
            {
                KeyChainManager.SetChainValueForKey(sharePreference, ((int)resolution).ToString(), $"{CXApplication.Current.Session.PrjUser.PrjUserCode}{CXApplication.Current.Session.PrjUser.ProjectId}_DownloadResolution");
                CXApplication.Current.DownloadResolution = resolution;
            }
            catch (Exception e)
            {
                CXApplication.Current.DownloadResolution = resolution;
            }
        }

        /// <summary>
        /// Two-row version of the same pattern; unlike the other options, this one is saved under a
        /// fixed key that is not tied to any user or project.
        /// </summary>
        private void SetShowTimestampOnPhotoUI(ShowTimestampOnPhoto showTimestamp)
        {
            ImageView ct1 = showTimestampYes.GetChildAt(1) as ImageView;
            ImageView ct2 = showTimestampNo.GetChildAt(1) as ImageView;

            ct1.SetImageResource(Resource.Drawable.icon_circle);
            ct2.SetImageResource(Resource.Drawable.icon_circle);

            switch (showTimestamp)
            {
                case ShowTimestampOnPhoto.Yes:
                    ct1.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                case ShowTimestampOnPhoto.No:
                    ct2.SetImageResource(Resource.Drawable.icon_circle_selected);
                    break;
                default:
                    break;
            }

            try
            {
                // The in-memory value is set before the key-chain write, so it still applies if
                // saving throws; the empty catch then discards that failure.
                CXApplication.Current.ShowTimestampOnPhoto = showTimestamp;
                KeyChainManager.SetChainValueForKey(sharePreference, ((int)showTimestamp).ToString(), "ShowTimestampOnPhoto");
            }
            catch (Exception e)
            {
            }
        }

    }
}
