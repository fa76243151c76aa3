/*
 * Shows a progress bar while the user's project list is fetched, then opens the project list
 * screen and closes itself. OnCreate first reads the intent extras. When the list is not yet
 * marked as fetched, it starts a background login whose succeed, failed and error events all set
 * the shared isHasGetProjectList flag. Two unstarted tasks are then launched together: one fetches
 * the projects if the flag is set when it runs, and the other moves the bar in random steps,
 * slowing or stalling it while the flag is still false. FinishedLoading runs once both tasks have
 * ended.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Security;
using System;
using System.Threading;
using System.Threading.Tasks;
using LORDAVIO.Mobile.Common;
using LORDAVIO.Client.QueueManager.RunTime;
using LORDAVIO.Client.Android.Manager;

namespace LORDAVIO.Client.Android
{
    [Activity(Label = "ShowLoadingProjectList", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoadingProjectListActivity : BaseActivity
    {
        /// <summary>
        /// Progress bar maximum; the loop in StartLoaidng keeps running until start reaches it.
        /// </summary>
        private int total = 1000;
        /// <summary>
        /// Current bar position, written by the progress task and read by the UI-thread updates it
        /// posts.
        /// </summary>
        private int start = 1;

        private ProgressBar progressbar;
        private string projectName=string.Empty;
        private string userEmail=string.Empty;
        /// <summary>
        /// Defaults to true. InitData sets it from the intent and the login handlers set it back to
        /// true; the progress task reads it on every pass to decide how fast to move.
        /// </summary>
        private bool isHasGetProjectList = true;
        private SessionManager _sessionManger;

        public void StartLoaidng()
        {
            // If the flag is still false when this task runs, it completes at once without
            // fetching, so only the progress task holds back FinishedLoading.
            var downloadTask = new Task(() =>
            {
                if (isHasGetProjectList)
                {
                    MyApplication.Current.GetUserProjects();
                }
            });
            var progressTask = new Task(() =>
            {
                var continueWork = true;
                int controlcount = 1;
                SecureRandom r = new SecureRandom();
                // Each pass sleeps 10 ms and, when allowed to move, gains 0 to 9 units. With the
                // flag true, covering 1000 units takes about 220 passes on average, a little over
                // two seconds.
                while (start < total)
                {
                    continueWork = true;
                    // While the login has not reported back, controlcount counts passes since the
                    // last step, and a step waits for a threshold that grows with position. For
                    // example, at start 250 a step needs controlcount above 50, about half a
                    // second of 10 ms passes. Past 950 the bar stops until the flag turns true.
                    if (!isHasGetProjectList)
                    {
                        controlcount += 1;
                        if (start < 100)
                        {
                            continueWork = true;
                        }
                        else if (start < 400)
                        {
                            continueWork = controlcount > 50;
                        }
                        else if (start < 600)
                        {
                            continueWork = controlcount > 70;
                        }
                        else if (start < 700)
                        {
                            continueWork = controlcount > 200;
                        }
                        else if (start < 950)
                        {
                            continueWork = controlcount > 400;
                        }
                        else if (start > 950)
                        {
                            continueWork = false;
                        }
                    }
                    if (continueWork)
                    {
                        // NextInt(10) gives 0 to 9, so a pass can also leave the bar where it is;
                        // controlcount is reset so the next throttled wait starts again from 1.
                        int progressIncr = r.NextInt(10);
                        controlcount = 1;
                        start += progressIncr;

                        // Holds the bar at 950 until the download task has ended, so the loop
                        // cannot reach the end before the projects are fetched.
                        if (!downloadTask.IsCompleted)
                        {
                            if (start >= 950)
                            {
                                start = 950;
                            }
                        }
                        // ProgressBar must be touched on the UI thread; start is read when the
                        // posted action runs, which may be after later increments.
                        RunOnUiThread(() =>
                        {
                            progressbar.Progress = start;
                        });
                    }
                    Thread.Sleep(10);
                }
            });

            // Registered before the tasks start; FinishedLoading runs on a task thread after both
            // have ended, whatever order they finish in.
            var continuation = Task.Factory.ContinueWhenAll(
            new[] { downloadTask, progressTask }, (tasks) =>
            {
                FinishedLoading();
            });

            // Both tasks were created unstarted, so nothing runs until this call starts them.
            Parallel.ForEach(new[] { downloadTask, progressTask },
                (t) => t.Start());

        }
        /// <summary>
        /// loading is success and jump to main page
        /// </summary>
        public void FinishedLoading()
        {

            // go into app and start to do log in
            StartActivity(typeof(ProjectListActivity));
            // Closes the loading screen so Back from the project list does not return to it.
            Finish();
            OverridePendingTransition(Resource.Animation.activity_switch_right_in, Resource.Animation.activity_switch_right_out);
        }
        /// <summary>
        /// find control
        /// </summary>
        void InitializeControls()
        {
            progressbar = FindViewById<ProgressBar>(Resource.Id.progressbar);
            progressbar.Progress = 0;
            progressbar.Max = total;
            // Started only after progressbar is assigned and sized, since the progress task posts
            // updates to it.
            StartLoaidng();
        }

        /// <summary>
        /// Handles the end of the login, successful or not, by marking the project list as fetched.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void HandleLoggedInSucceeded(object sender, EventArgs e)
        {
            SyncManager.Current.Logger.PrintLog("End get project list");
            // Only sets the flag; the progress task sees it on its next pass and lets the bar move
            // freely.
            isHasGetProjectList = true;
        }

        void InitData()
        {
            if (this.Intent != null)
            {
                // A missing extra counts as already fetched, which skips the login below and lets
                // the download task fetch the projects directly.
                isHasGetProjectList = this.Intent.GetBooleanExtra("isGetUserList", true);
                userEmail = this.Intent.GetStringExtra("userEmail");
                projectName = this.Intent.GetStringExtra("projectName");
                if (!isHasGetProjectList)
                {
                    SyncManager.Current.Logger.PrintLog("Start get project list");
                    _sessionManger = SessionManager.Current;
                    LoginEvent loginEvent = new LoginEvent(LoggedEventType.LoggedSucceed);
                    loginEvent.Event += HandleLoggedInSucceeded;
                    _sessionManger.AddLoginEvent(loginEvent);
                    // A failed or broken login ends the wait too, so the list opens with the
                    // projects already on the device.
                    LoginEvent loginFailedEvent = new LoginEvent(LoggedEventType.LoggedInFailed);
                    loginFailedEvent.Event += HandleLoggedInSucceeded;
                    _sessionManger.AddLoginEvent(loginFailedEvent);
                    LoginEvent loginErrorEvent = new LoginEvent(LoggedEventType.LoggedInError);
                    loginErrorEvent.Event += HandleLoggedInSucceeded;
                    _sessionManger.AddLoginEvent(loginErrorEvent);
                    ThreadPool.QueueUserWorkItem(asy =>
                    {
                        // Runs off the UI thread with the stored password; its end reaches this
                        // screen only through the three events registered above.
                        _sessionManger.LoginAsync(userEmail, LORDAVIO.Mobile.Common.SessionManager.Current.PassWord, UIHelper.Utility.GetClientType(), NetWorkIsConnected(), isFromSignInPage: true, projectName: projectName);
                    });
                }
            }
        }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            ActivityHelper.SetScreenOrientation(this);
            base.OnCreate(savedInstanceState);
            // RequestWindowFeature has to be called before SetContentView adds the content.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            this.SetTheme(global::Android.Resource.Style.ThemeLightNoTitleBar);
            SetContentView(Resource.Layout.LoadingProjectList);
            // InitData must run before InitializeControls so the flag is set before the tasks read
            // it.
            InitData();
            InitializeControls();
            ActivityHelper.SetStatusBarColor(this);
        }
    }
}
