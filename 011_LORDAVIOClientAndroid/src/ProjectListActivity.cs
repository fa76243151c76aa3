/*
 * Shows the signed-in user's projects as a list, filters them by keyword and opens the one the
 * user picks. OnCreate inflates the layout and wires the views in InitView, then shows the loading
 * indicator. It builds the adapter from ProjectList on a background task and attaches it on the UI
 * thread. ProjectList is recomputed on every read from ForSearchString and the search view's
 * visibility, so the adapter, the search handler and the row click handler all use the same
 * filtered list. A tap on a row either warns that the project cannot open offline, or makes it the
 * current project and starts the main screen.
 */
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.QueueManager.RunTime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using AndroidX.Fragment.App;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Views;

namespace LORDAVIO.Client.Android
{
    [Activity(ScreenOrientation = global::Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProjectListActivity : FragmentActivity
    {
        /// <summary>
        /// Title and message of the alert shown when a project is picked while offline and it has
        /// no stored document settings.
        /// </summary>
        private const string LOGIN_OFFLINE_FAIL_MESSAGE = "Please connect to a Wi-fi or cellular data network to use Northwind CX.";
        private const string LOGIN_INVALID_OFFLINE_TITLE = "No Internet connection";

        public ListView projectListView;
        public ImageView searchImg;

        public CustomSearchView projectSearch;
        /// <summary>
        /// Judge whether the text changed is caused by searchView_Search click.
        /// </summary>
        public bool isSearchImagPressed = false;
        /// <summary>
        /// Assigned by the background task in OnCreate; each search replaces its userProjects with
        /// a freshly filtered list.
        /// </summary>
        private ProjectListAdapter listAdapter;
        private TextView logoutText;
        /// <summary>
        /// Read from the "isFromSetting" intent extra. When set, the left button reads "Back" and
        /// only goes back, and picking a project also sets Result.Ok.
        /// </summary>
        private bool isFromSetting;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            ActivityHelper.SetScreenOrientation(this);
            base.OnCreate(savedInstanceState);

            SetTheme(global::Android.Resource.Style.ThemeLightNoTitleBar);
            SetContentView(Resource.Layout.ProjectListLayout);
            if (this.Intent != null)
            {
                isFromSetting = this.Intent.GetBooleanExtra("isFromSetting", false);
            }
            // InitLoadingIndicator has to run before StartLoading, which uses the Indicator field
            // it fills.
            InitLoadingIndicator();
            InitView();

            StartLoading();

            // ProjectList is read on a worker thread. The adapter assignment and the indicator
            // change go through RunOnUiThread because Android views may only be touched on the UI
            // thread.
            Task.Factory.StartNew(() =>
            {
                listAdapter = new ProjectListAdapter(this, ProjectList);
                RunOnUiThread(() =>
                {
                    projectListView.Adapter = listAdapter;
                    // The search icon stays disabled from InitView until this point, because a
                    // search query refreshes listAdapter.
                    searchImg.Enabled = true;
                    StopLoading();
                });
            });
        }

        protected override void OnResume()
        {
            base.OnResume();
            SyncManager.Current.Logger.PrintLog("Login app done");
        }
        #region loadingIndicator

        public View Indicator;
        /// <summary>
        /// Finds the indicator and its text view and starts it hidden; nothing happens if the
        /// layout has no indicator view.
        /// </summary>
        protected void InitLoadingIndicator()
        {
            Indicator = this.FindViewById(Resource.Id.indicator);
            if (Indicator != null)
            {
                indicatorText = Indicator.FindViewById<TextView>(Resource.Id.indicator_txt);
                Indicator.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Requires InitLoadingIndicator to have found the indicator view.
        /// </summary>
        protected virtual void StartLoading()
        {
            Indicator.Visibility = ViewStates.Visible;
        }

        protected void StopLoading()
        {
            Indicator.Visibility = ViewStates.Gone;
        }
        #endregion
protected TextView indicatorText;

        private void InitView()
        {
            projectListView = FindViewById<ListView>(Resource.Id.project_list_view);
            projectSearch = FindViewById<CustomSearchView>(Resource.Id.projectSearch);
            searchImg = FindViewById<ImageView>(Resource.Id.searchImg);
            logoutText = FindViewById<TextView>(Resource.Id.appCommon_leftBtn_txt);
            if (isFromSetting)
            {
                logoutText.Text = "Back";
            }
            // Tapping the icon sets isSearchImagPressed, which turns off keyword highlighting in
            // GetView until the next query arrives. It also reveals the search view if it is
            // hidden.
            searchImg.Click += (s, e) =>
            {
                isSearchImagPressed = true;
                if (projectSearch.Visibility == ViewStates.Visible)
                {
                    return;
                }
                else
                {
                    projectSearch.Visibility = ViewStates.Visible;
                }
            };
            projectListView.DividerHeight = 0;

            searchImg.Enabled = false;
            projectListView.ItemClick += HandleProjectListSelected;
            projectSearch.HandleQuery += HandleSearchQuery;
            // When the screen was opened from settings this only goes back. Otherwise it logs out,
            // opens the login screen and finishes this one.
            logoutText.Click += (s, e) =>
            {
                if (isFromSetting)
                {
                    OnBackPressed();
                }
                else
                {
                    MyApplication.Current.Logout();
                    var intent = new Intent(this, typeof(LoginActivity));
                    StartActivity(intent);
                    Finish();
                }
            };
        }

        /// <summary>
        /// Stores the query and clears the icon flag so that rows highlight the keyword. It then
        /// gives the adapter a newly evaluated ProjectList before notifying it.
        /// </summary>
        private void HandleSearchQuery(object sender, string e)
        {
            var query = e.ToString();
            isSearchImagPressed = false;
            ForSearchString = string.Empty;
            ForSearchString = query;
            listAdapter.userProjects = ProjectList;
            listAdapter.NotifyDataSetChanged();
        } public string ForSearchString { get; set; }

        /// <summary>
        /// An empty ForSearchString returns every project. A non-empty one returns a
        /// case-insensitive substring match on title or name, but only while the search view is
        /// visible; otherwise the list is empty. Example: "Tower" becomes "tower", so a project
        /// titled "North Tower" matches and one titled "Lobby" and named "Annex" does not.
        /// </summary>
        public IList<UserProject> ProjectList
        {
            get
            {
                if (string.IsNullOrEmpty(ForSearchString))
                {
                    return MyApplication.Current.GetUserProjects();
                }
                var arr = new List<UserProject>();
                if (projectSearch.Visibility == ViewStates.Visible)
                {
                    var arr1 = new UserProject();
                    var keywords = ForSearchString.ToLower();
                    // Title and name are each checked for null or empty before matching, so a
                    // project whose name contains the keyword matches even with an empty title.
                    var searchAll = MyApplication.Current.GetUserProjects().Where(x => !string.IsNullOrEmpty(x.ProjectTitle) && x.ProjectTitle.ToLower().Contains(keywords) || !string.IsNullOrEmpty(x.ProjectName) && x.ProjectName.ToLower().Contains(keywords)).ToList();
                    arr = arr.Concat(searchAll).ToList();
                    return arr;
                }
                else
                {
                    return arr;
                }
            }
        }

        /// <summary>
        /// Looks up the tapped row in ProjectList by position, so it relies on the adapter showing
        /// exactly this list in the same order.
        /// </summary>
        private void HandleProjectListSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            var projet = ProjectList[e.Position];
            var syncSettings = Ioc.Resolve<IDocumentSettingService>().GetSimplePrjDocSettings(projet.ProjectId, projet.PrjUserId, true);
            // This is the same test GetView uses to gray a row out. With no network and no
            // document settings for the project, the alert is shown and the user stays on the
            // list.
            if (!SyncConnectionManager.NetworkConnected && syncSettings.FirstOrDefault() == null)
            {
                new AlertView(LOGIN_INVALID_OFFLINE_TITLE, LOGIN_OFFLINE_FAIL_MESSAGE, null,
                    new[] { "OK" }, null, this)
                    .Show();
                return;
            }
            // Hides the soft keyboard before leaving, if the search view is open.
            if (projectSearch.Visibility == ViewStates.Visible)
            {
                projectSearch.CloseInputMethod();
            }
            SyncManager.Current.Logger.PrintLog("Select project : " + projet.ProjectName + " ");
            MyApplication.Current.ChangeProjectInfo(projet);
            StartActivity(typeof(MainActivity));
            if (isFromSetting)
            {
                // The home that opened settings closes on this Ok (MainActivity.OnActivityResult).
                SetResult(Result.Ok);
            }
            Finish();
            // This call comes after Finish, so the zoom animation replaces the fade and slide set
            // by the Finish override.
            this.OverridePendingTransition(Resource.Animation.zoom_enter, Resource.Animation.no_anim);
        }

        private void HandleSearchResult(object sender, SearchView.QueryTextSubmitEventArgs e)
        {
            var query = e.Query.ToLower();
            ForSearchString = string.Empty;
            ForSearchString = query;
            // refresh list, because only when the list refreshs we can change the view of the selected one
            projectListView.Visibility = ViewStates.Gone;
            projectListView.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Every finish uses a fade-in and slide-right-out transition, unless the caller sets
        /// another animation afterwards.
        /// </summary>
        public override void Finish()
        {
            base.Finish();
            this.OverridePendingTransition(global::Android.Resource.Animation.FadeIn, Resource.Animation.base_slide_right_out);
        }

        /// <summary>
        /// Binds rows by position to userProjects. The activity swaps in that list and calls
        /// NotifyDataSetChanged on each search.
        /// </summary>
        private class ProjectListAdapter : BaseAdapter
        {
            private readonly ProjectListActivity context;
            public IList<UserProject> userProjects;
            private global::Android.Content.Res.ColorStateList defaultTitleColors;
            private int defaultArrowHeight;
            public ProjectListAdapter(ProjectListActivity context,
                IList<UserProject> userProjects)
            {
                this.context = context;
                this.userProjects = userProjects;
            }

            public override int Count { get { return userProjects.Count; } }

            /// <summary>
            /// Returns the position rather than the project, so callers index ProjectList
            /// themselves.
            /// </summary>
            public override Java.Lang.Object GetItem(int position)
            {
                return position;
            }

            public override long GetItemId(int position)
            {
                return position;
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var viewHolder = ViewHolder.get(parent.Context, convertView, parent, Resource.Layout.ProjectListItemLayout, position);

                var projectName1 = viewHolder.getView<TextView>(Resource.Id.projectListItemViewfirstline_txt);
                var projectName2 = viewHolder.getView<TextView>(Resource.Id.projectListItemViewsecondline_txt);
                var projectIndicator = viewHolder.getView<ImageView>(Resource.Id.projectListItemViewarrorw);
                // Saves the title colors and arrow height from the first newly inflated row. A
                // recycled row that was grayed out for offline use can then be restored.
                if (convertView == null && defaultTitleColors == null)
                {
                    defaultTitleColors = projectName1.TextColors;
                    defaultArrowHeight = projectIndicator.LayoutParameters.Height;
                }
               

                viewHolder.setText(Resource.Id.projectListItemViewfirstline_txt, userProjects[position].ProjectTitle);
                viewHolder.setText(Resource.Id.projectListItemViewsecondline_txt, userProjects[position].ProjectName);
                //offline
                var syncSettings = Ioc.Resolve<IDocumentSettingService>().GetSimplePrjDocSettings(userProjects[position].ProjectId, userProjects[position].PrjUserId, true);
                // Offline rows get a gray title, a note under the name and a 70dp arrow height.
                // The note is added to text that was just reset above, so it does not pile up on
                // recycled rows.
                if (!SyncConnectionManager.NetworkConnected && syncSettings.FirstOrDefault() == null)
                {
                    projectName1.SetTextColor(Color.Gray);
                    projectName2.Text = projectName2.Text + "\r\n(Not available offline at this time)";
                    projectIndicator.LayoutParameters.Height = UIHelper.Utility.dip2px(context, 70);
                }
                else if (defaultTitleColors != null)
                {
                    projectName1.SetTextColor(defaultTitleColors);
                    projectIndicator.LayoutParameters.Height = defaultArrowHeight;
                }

                //when ever user enter in query it's highlight the keyword.
                if (context.isSearchImagPressed == false && context.projectSearch.Visibility == ViewStates.Visible && !string.IsNullOrEmpty(context.ForSearchString))
                {
                    context.projectListView.SetBackgroundResource(global::Android.Resource.Color.White);

                    if (!string.IsNullOrEmpty(userProjects[position].ProjectTitle))
                    {
                        projectName1.SetText(UIHelper.Utility.HightLightTheKeyword(userProjects[position].ProjectTitle, context.ForSearchString), TextView.BufferType.Spannable);
                    }
                    if (!string.IsNullOrEmpty(userProjects[position].ProjectName))
                    {
                        projectName2.SetText(UIHelper.Utility.HightLightTheKeyword(userProjects[position].ProjectName, context.ForSearchString), TextView.BufferType.Spannable);
                    }
                    context.projectListView.DividerHeight = 2;
                }
                else
                {
                    // Without highlighting, the row parts are made visible again and the list
                    // divider is hidden.
                    projectIndicator.Visibility = ViewStates.Visible;
                    projectName2.Visibility = ViewStates.Visible;
                    projectName1.Visibility = ViewStates.Visible;

                    context.projectListView.SetBackgroundResource(global::Android.Resource.Color.White);
                    projectName1.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                    context.projectListView.DividerHeight = 0;
                }
                return viewHolder.getConvertView();
            }
        }
    }

}
