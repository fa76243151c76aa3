/*
 * Hosts the project screen's five bottom tabs, each backed by a fragment that is added once into
 * content_frame and afterwards only shown or hidden. OnCreate wires up the tab views and
 * re-attaches fragments that the fragment manager still holds by tag. It then opens the Favorites
 * or Me tab, registers a local broadcast receiver that jumps to Favorites, and opens a document
 * whose id and project were left in MyApplication. Every tab switch goes through SwitchContent,
 * which hides all fragments and clears every tab's selection before showing or creating the chosen
 * one. OnResume shows a blocking upgrade dialog while MyApplication asks for it, and OnBackPressed
 * pops the back stack of whichever tab is showing.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.PM;
using Android.Net;

using ZXing.Mobile;

using AndroidX.LocalBroadcastManager.Content;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Fragments;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.Project;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.Views;

namespace LORDAVIO.Client.Android
{
    [Activity(Theme = "@android:style/Theme.Light.NoTitleBar", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : BaseActivity, View.IOnClickListener
    {
        /// <summary>
        /// Intent action that LocalReceiver's filter is built with; a local broadcast carrying it
        /// marks a new favourite and switches to the Favorites tab.
        /// </summary>
        public const string TO_FAVOURITE = "ToFavouriteView";

        /// <summary>
        /// Tab fragments stay null until InitFragments finds them by tag, or SwitchContent or
        /// LocalReceiver creates them; the tags used in both places must match.
        /// </summary>
        SettingFragment settingPage;
        ModuleTabFragment moduleTab;
        MeTabFragment meTab;
        FavoritesViewTabFragment favoriteTab;
        DrawingViewFragment drawingViewTab;

        /// <summary>
        /// Bottom bar container and the five tab views, all found in InitView before anything else
        /// touches them.
        /// </summary>
        LinearLayout menuGroups;
        LinearLayout meTabLayout;
        LinearLayout moduleTabLayout;
        LinearLayout favouriteTabLayout;
        LinearLayout settingTabLayout;
        /// <summary>
        /// Registered in OnCreate and unregistered in OnDestroy with the same instance.
        /// </summary>
        LocalReceiver receiver;
        LinearLayout drawingViewTabLayout;
        /// <summary>
        /// Built on the first resume that needs it and reused after that; dismissed and cleared in
        /// OnDestroy.
        /// </summary>
        private AlertView apiUpgradeDialog;

        /// <summary>
        /// Raises the create event.
        /// </summary>
        /// <param name="bundle">Bundle.</param>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.ProjectsPage);
            InitView();
            InitFragments();
            // Defaults to false when the extra is absent, which opens the Me tab.
            bool toFav = Intent.GetBooleanExtra("isToFav", false);

            if (toFav == true)
            {
                // Calls SwitchContent directly, skipping the visibility check that OnClick makes.
                SwitchContent(Resource.Id.favouriteTabLayout);
            }
            else
            {
                // Passes the Me tab view so OnClick resolves its id and skips the switch if the Me
                // fragment is already visible.
                OnClick(meTabLayout);
            }
            receiver = new LocalReceiver(this);
            IntentFilter filter = new IntentFilter(MainActivity.TO_FAVOURITE);
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(receiver, filter);


            // Opens a linked document only when a project name and a positive id are waiting and
            // the session's project, upper-cased, equals that name. The stored name is compared as
            // it is, so it has to be upper case to match.
            if (!string.IsNullOrEmpty(MyApplication.Current.UrlProjectName) && MyApplication.Current.DocumentId > 0 && CXApplication.Current.Session.PrjUser.ProjectName.ToUpper() == MyApplication.Current.UrlProjectName)
            {

                var document = Ioc.Resolve<IDocumentService>().GetDocument(MyApplication.Current.DocumentId);
                // The document counts as unusable if it is missing, or if it has no setting either
                // attached or found by its PrjDocSettingId.
                if (document == null || (document.PrjDocSetting == null && Ioc.Resolve<IDocumentSettingService>().GetPrjDocSetting(document.PrjDocSettingId) == null))
                {
                    MyApplication.Current.UrlProjectName = string.Empty;
                    MyApplication.Current.DocumentId = 0;
                }
                else
                {
                    DocumentDetailActivity.StartActivity(this, MyApplication.Current.DocumentId, document.PrjDocSettingId);
                }

            }
            // Cleared on every path so the link is used at most once and a later OnCreate does not
            // reopen the document.
            MyApplication.Current.UrlProjectName = string.Empty;
            MyApplication.Current.DocumentId = 0;

        }

        /// <summary>
        /// Raises the resume event.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            // Checked on every resume, so the dialog comes back each time the activity returns
            // while the upgrade flag is set.
            ShowApiUpgradeDialog();

            // Logs the session's current project name each time the activity resumes.
            QueueManager.RunTime.SyncManager.Current.Logger.PrintLog("Enter project : " + CXApplication.Current.Session.PrjUser.ProjectName + " ");
        }

        /// <summary>
        /// Raises the pause event.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Raises the destroy event.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Removes the receiver registered in OnCreate so broadcasts stop reaching this
            // destroyed activity.
            LocalBroadcastManager.GetInstance(this).UnregisterReceiver(receiver);

            // Dismissed before the field is cleared so the dialog window is not left attached to
            // the destroyed activity.
            if (apiUpgradeDialog != null)
            {
                apiUpgradeDialog.Dismiss();
            }
            apiUpgradeDialog = null;
        }
        void InitView()
        {
            // find and assign controls
            menuGroups = FindViewById<LinearLayout>(Resource.Id.menuGroups);
            meTabLayout = FindViewById<LinearLayout>(Resource.Id.meTabLayout);
            moduleTabLayout = FindViewById<LinearLayout>(Resource.Id.moduleTabLayout);
            favouriteTabLayout = FindViewById<LinearLayout>(Resource.Id.favouriteTabLayout);
            settingTabLayout = FindViewById<LinearLayout>(Resource.Id.settingTabLayout);
            drawingViewTabLayout = FindViewById<LinearLayout>(Resource.Id.drawingViewTabLayout);

            // The first matching state set wins: selected tabs get the highlight color, and the
            // empty set, listed last, matches every other state with the normal color.
            ColorStateList textColors = new ColorStateList(
                new int[][] { new int[] { global::Android.Resource.Attribute.StateSelected }, new int[] { } }, new int[] {
                    (int)Resources.GetColor (Resource.Color.app_tab_bottom_back_text_highlight, null),
                       (int)Resources.GetColor(Resource.Color.app_tab_bottom_back_text_normal,null)
                });

            // Each tab layout is expected to hold its icon at child 0 and its label at child 1, as
            // SetTabApperance casts them.
            SetTabApperance(meTabLayout, textColors, Resource.Mipmap.navigation_profile);
            SetTabApperance(moduleTabLayout, textColors, Resource.Mipmap.navigation_projects);
            SetTabApperance(favouriteTabLayout, textColors, Resource.Mipmap.navigation_favorites);
            SetTabApperance(settingTabLayout, textColors, Resource.Mipmap.navigation_settings);
            SetTabApperance(drawingViewTabLayout, textColors, Resource.Mipmap.navigation_drawingview);

            // All five tabs share this activity as listener; OnClick tells them apart by view id.
            meTabLayout.SetOnClickListener(this);
            moduleTabLayout.SetOnClickListener(this);
            favouriteTabLayout.SetOnClickListener(this);
            settingTabLayout.SetOnClickListener(this);
            drawingViewTabLayout.SetOnClickListener(this);
        }

        void InitFragments()
        {
            // After the activity is recreated, the fragment manager can still hold the tab
            // fragments under these tags. Looking them up keeps the fields pointing at those
            // instances instead of letting SwitchContent add duplicates.
            moduleTab = (ModuleTabFragment)SupportFragmentManager.FindFragmentByTag("Modules");

            settingPage = (SettingFragment)SupportFragmentManager.FindFragmentByTag("Setting");
            meTab = (MeTabFragment)SupportFragmentManager.FindFragmentByTag("Me");
            favoriteTab = (FavoritesViewTabFragment)SupportFragmentManager.FindFragmentByTag("Favorites");
            drawingViewTab = (DrawingViewFragment)SupportFragmentManager.FindFragmentByTag("DrawingView");

            // Begin a new fragment transaction
            var ft = SupportFragmentManager.BeginTransaction();

            // Each found fragment is hidden, or added and then hidden if it is not attached yet,
            // so no tab shows until SwitchContent picks one.
            if (moduleTab != null)
            {
                if (moduleTab.IsAdded)
                {
                    ft.Hide(moduleTab);
                }
                else
                {
                    ft.Add(Resource.Id.content_frame, moduleTab, "Modules").Hide(moduleTab);
                }
            }
            if (settingPage != null)
            {
                if (settingPage.IsAdded)
                {
                    ft.Hide(settingPage);
                }
                else {
                    ft.Add(Resource.Id.content_frame, settingPage, "Setting").Hide(settingPage);
                }
            }

            if (meTab != null)
            {
                if (meTab.IsAdded)
                {
                    ft.Hide(meTab);
                }
                else {
                    ft.Add(Resource.Id.content_frame, meTab, "Me").Hide(meTab);
                }
            }

            if (favoriteTab != null)
            {
                if (favoriteTab.IsAdded)
                {
                    ft.Hide(favoriteTab);
                }
                else {
                    ft.Add(Resource.Id.content_frame, favoriteTab, "Favorites").Hide(favoriteTab);
                }
            }

            if (drawingViewTab != null)
            {
                if (drawingViewTab.IsAdded)
                {
                    ft.Hide(drawingViewTab);
                }
                else
                {
                    ft.Add(Resource.Id.content_frame, drawingViewTab, "DrawingView").Hide(drawingViewTab);
                }
            }
            ft.Commit();
        }

        /// <summary>
        /// Uses two transactions. ResetTabStatus commits one that hides every added fragment and
        /// deselects all tabs, and then this one shows or adds only the chosen fragment. An id
        /// matching no case leaves every tab hidden and unselected.
        /// </summary>
        internal void SwitchContent(int id)
        {
            ResetTabStatus();
            var ft = SupportFragmentManager.BeginTransaction();
            //check if fragment already been created before
            //if yes,change the current fragment and wait for update
            switch (id)
            {
                case Resource.Id.meTabLayout:
                    meTabLayout.Selected = true;
                    // A new fragment is added with its tag so InitFragments can find it after
                    // recreation; an existing one was added earlier and only needs Show.
                    if (meTab == null)
                    {
                        meTab = new MeTabFragment();
                        ft.Add(Resource.Id.content_frame, meTab, "Me");
                    }
                    else {
                        ft.Show(meTab);
                    }
                    break;
                case Resource.Id.moduleTabLayout:
                    moduleTabLayout.Selected = true;
                    if (moduleTab == null)
                    {
                        moduleTab = new ModuleTabFragment();
                        ft.Add(Resource.Id.content_frame, moduleTab, "Modules");
                    }
                    else {
                        ft.Show(moduleTab);
                    }
                    break;
                case Resource.Id.favouriteTabLayout:
                    favouriteTabLayout.Selected = true;
                    // Favorites also checks IsAdded because LocalReceiver can create this fragment
                    // without adding it; in that case it is added here rather than shown.
                    if (favoriteTab == null || !favoriteTab.IsAdded)
                    {
                        if (favoriteTab == null)
                        {
                            favoriteTab = new FavoritesViewTabFragment();
                        }
                        ft.Add(Resource.Id.content_frame, favoriteTab, "Favorites");
                    }
                    else {
                        ft.Show(favoriteTab);
                    }
                    break;
                case Resource.Id.settingTabLayout:
                    settingTabLayout.Selected = true;
                    if (settingPage == null)
                    {
                        settingPage = new SettingFragment();
                        ft.Add(Resource.Id.content_frame, settingPage, "Setting");
                    }
                    else {
                        ft.Show(settingPage);
                    }
                    break;
                case Resource.Id.drawingViewTabLayout:
                    drawingViewTabLayout.Selected = true;
                    if (drawingViewTab == null)
                    {
                        drawingViewTab = new DrawingViewFragment();
                        ft.Add(Resource.Id.content_frame, drawingViewTab, "DrawingView");
                    }
                    else
                    {
                        ft.Show(drawingViewTab);
                    }
                    break;
            }
            // Commit the transaction
            ft.Commit();
        }

        /// <summary>
        /// Builds a two-state icon for one tab, a copy tinted in the highlight color when selected
        /// and the plain drawable otherwise, and gives the label the shared color list.
        /// </summary>
        void SetTabApperance(global::Android.Views.ViewGroup tabContainer, ColorStateList textColor, int imageRes)
        {
            StateListDrawable imageCol = new StateListDrawable();

            imageCol.AddState(new int[] { global::Android.Resource.Attribute.StateSelected },
                LORDAVIO.Client.Android.Common.TintDrawable(Resources.GetDrawable(imageRes, null),
                    Resources.GetColor(Resource.Color.app_tab_bottom_back_text_highlight, null)));

            // Must stay after the selected state: an empty state set matches any state, and
            // StateListDrawable uses the first match.
            imageCol.AddState(new int[] { }, Resources.GetDrawable(imageRes, null));

            ((TextView)tabContainer.GetChildAt(1)).SetTextColor(textColor);
            ((ImageView)tabContainer.GetChildAt(0)).SetImageDrawable(imageCol);

        }

        /// <summary>
        /// Hides only fragments already added, since the others are not in the container yet.
        /// </summary>
        void ResetTabStatus()
        {
            var ft = SupportFragmentManager.BeginTransaction();

            if (meTab != null && meTab.IsAdded)
            {
                ft.Hide(meTab);
            }

            if (moduleTab != null && moduleTab.IsAdded)
            {
                ft.Hide(moduleTab);
            }

            if (favoriteTab != null && favoriteTab.IsAdded)
            {
                ft.Hide(favoriteTab);
            }

            if (settingPage != null && settingPage.IsAdded)
            {
                ft.Hide(settingPage);
            }

            if (drawingViewTab != null && drawingViewTab.IsAdded)
            {
                ft.Hide(drawingViewTab);
            }

            ft.Commit();

            // Every tab is deselected here so SwitchContent can leave exactly one selected.
            meTabLayout.Selected = false;
            moduleTabLayout.Selected = false;
            favouriteTabLayout.Selected = false;
            settingTabLayout.Selected = false;
            drawingViewTabLayout.Selected = false;
        }

        /// <summary>
        /// implement the OnBottomNavigation Clicked event
        /// </summary>
        /// <param name="v">V.</param>
        public void OnClick(View v)
        {
            // Ignores a tap on the tab whose fragment is already visible, so it is not hidden and
            // shown again. A tab whose fragment is still null always goes on to SwitchContent,
            // which creates it.
            switch (v.Id)
            {
                case Resource.Id.meTabLayout:
                    if (meTab != null && meTab.IsVisible) return;
                    break;
                case Resource.Id.moduleTabLayout:
                    if (moduleTab != null && moduleTab.IsVisible) return;
                    break;
                case Resource.Id.favouriteTabLayout:
                    if (favoriteTab != null && favoriteTab.IsVisible) return;
                    break;
                case Resource.Id.settingTabLayout:
                    if (settingPage != null && settingPage.IsVisible) return;
                    break;
                case Resource.Id.drawingViewTabLayout:
                    if (drawingViewTab != null && drawingViewTab.IsVisible) return;
                    break;
            }

            SwitchContent(v.Id);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        public override void ManageFooterView(bool hideMenu, bool hasTab, bool isHideBanner = false)
        {
            // Gone removes the bottom bar from layout entirely, so it takes no space.
            menuGroups.Visibility = hideMenu ? ViewStates.Gone : ViewStates.Visible;

            // The banner offset is 0, or the 50 dp tab height converted to pixels by dip2px when
            // hasTab is true.
            int value = 0;
            if (hasTab)
            {
                value= UIHelper.Utility.dip2px(this, 50f);
            }

            base.UpdateFooterBanner(value, isHideBanner);
        }

        private void ShowApiUpgradeDialog()
        {
            // Nothing is shown unless MyApplication has raised the upgrade flag.
            if (MyApplication.Current.ShowApiUpgradeWindow == false)
            {
                return;
            }

            if (apiUpgradeDialog == null)
            {
                // The Install button opens the Play Store's URL handler for this package. If that
                // launch throws, for example when the store app is not installed and no launch
                // intent comes back, the catch opens the same listing as a web link instead.
                apiUpgradeDialog = new AlertView("Warning", "This app is no longer compatible with your Fabrikam CX Project , Please install the \"Fabrikam CX\" app.", null, new string[] { "Install" }, null, this, AlertViewStyle.Alert,
                    (object s, int e) =>
                    {

                        try
                        {
                            Intent i = this.PackageManager.GetLaunchIntentForPackage("com.android.vending");
                            ComponentName componentName = new ComponentName("com.android.vending", "com.google.android.finsky.activities.LaunchUrlHandlerActivity");
                            i.SetComponent(componentName);
                            i.SetData(global::Android.Net.Uri.Parse("market://details?id=" + this.PackageName));
                            this.StartActivity(i);
                        }
                        catch (Exception)
                        {
                            this.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + this.PackageName)));
                        }
                    }, false);
            }
            // Cannot be dismissed by touching outside or by Back, so the user can only leave it
            // through Install.
            apiUpgradeDialog.SetCanceledOnTouchOutside(false);
            apiUpgradeDialog.SetCancelable(false);
            apiUpgradeDialog.Show();
        }

        /// <summary>
        /// Checks the Modules, Favorites and Me tabs in that order and acts on the first one not
        /// hidden. It pops one entry from that tab's back stack, or falls back to the default
        /// behavior when the stack is empty. Modules and Me pop the manager that holds them,
        /// Favorites pops its own child manager, and the Setting and Drawing View tabs always get
        /// the default.
        /// </summary>
        public override void OnBackPressed()
        {
            if (moduleTab != null && !moduleTab.IsHidden)
            {
                if (moduleTab.FragmentManager.BackStackEntryCount > 0)
                {
                    moduleTab.FragmentManager.PopBackStack();
                }
                else
                {
                    base.OnBackPressed();
                }
            }
            else if (favoriteTab != null && !favoriteTab.IsHidden)
            {
                if (favoriteTab.ChildFragmentManager.BackStackEntryCount > 0)
                {
                    favoriteTab.ChildFragmentManager.PopBackStack();
                }
                else
                {
                    base.OnBackPressed();
                }
            }
            else if (meTab != null && !meTab.IsHidden)
            {
                if (meTab.FragmentManager.BackStackEntryCount > 0)
                {
                    meTab.FragmentManager.PopBackStack();
                }
                else
                {
                    base.OnBackPressed();
                }
            }
            else
            {
                base.OnBackPressed();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // An Ok result for request code 0 closes this activity as well; every result is still
            // passed on to the base class.
            if (requestCode == 0 && resultCode == Result.Ok)
            {
                this.Finish();
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// implement the BroadcastReceiver 
        /// </summary>
        class LocalReceiver : BroadcastReceiver
        {
            /// <summary>
            /// The owning activity, kept so OnReceive can reach its private tab fields; the context
            /// argument of OnReceive is not used.
            /// </summary>
            MainActivity context;

            public LocalReceiver(MainActivity context)
            {
                this.context = context;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                // The fragment may be created here without being added; SwitchContent then sees
                // that it is not added and adds it.
                if (this.context.favoriteTab == null)
                {
                    this.context.favoriteTab = new FavoritesViewTabFragment();
                }
                // Set before the switch, on the same instance that SwitchContent will then show or
                // add.
                this.context.favoriteTab.NewFavoriteAdded = true;

                this.context.SwitchContent(Resource.Id.favouriteTabLayout);
            }
        }
    }
}
