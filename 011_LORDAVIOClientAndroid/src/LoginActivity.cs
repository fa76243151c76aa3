/*
 * Drives the sign-in screen: it fills the fields from stored login data, checks and completes the
 * typed API address, and starts either a password login or a single sign-on login. The login
 * itself runs on a worker thread through the shared session manager. Its outcome comes back
 * through login events registered in InitView, whose handlers post their UI work with
 * RunOnUiThread. A 60-second timer offers a retry dialog when the login is slow. On success,
 * control passes to a project's home, a deep-linked document or the project list, and the
 * credentials and API address are stored for the next automatic login.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Views;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.Contact;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Core.DocumentConfig;
using LORDAVIO.Client.QueueManager.RunTime;
using String = Java.Lang.String;
using LORDAVIO.Mobile.Common;
using System.Timers;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Mobile.Common.Authentication;
using SessionManager = LORDAVIO.Mobile.Common.SessionManager;

namespace LORDAVIO.Client.Android
{
    [Activity(Theme = "@style/Theme.Splash", WindowSoftInputMode = SoftInput.AdjustResize,
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity: BaseActivity
    {
        /// <summary>
        /// Texts for the failure dialogs; GetLoginMessage and GetLoginTitle pick among them by
        /// ValidationType, and Login uses the first for an empty email.
        /// </summary>
        private const string LOGIN_INVALID_DETAILS = "Please enter your login details.";

        private const string LOGIN_INVALID_PASSWORD =
            "Looks like you entered a wrong password. Please try again";

        private const string LOGIN_INVALID_USER = "Your email did not match a SiteLink account. Please try again";

        private const string LOGIN_LOCK_DELETED =
            "Your account is not valid for this Project. Please contact ProjectCentre support.";

        private const string LOGIN_NOT_ENABLED =
            "Your account has been disabled. Please contact ProjectCentre support.";

        private const string LOGIN_NOT_IN_PCMOBILE =
            "You do not have access to any projects that support mobile access. Please contact your Project Admin.";

        private const string LOGIN_OFFLINE_FAIL_MESSAGE =
            "Please connect to a Wi-fi or cellular data network to use SiteLink.";

        private const string LOGIN_INVALID_DEFAULT_TITLE = "Access denied";
        private const string LOGIN_INVALID_OFFLINE_TITLE = "No Internet connection";

        /// <summary>
        /// Shown by ShowOfflineMessage when a login succeeds without a network; its single button
        /// continues into the app offline.
        /// </summary>
        private const string AUTOLOGIN_NETWORK_CHECK_ALERT_VIEW_MESSAGE =
            "You can still use SiteLink in offline mode,creating new documents or edit documents that have already been synched.Documents will be uploaded when you have an internet connection";

        private const string POOR_INTERNET_CONNECTION_TITLE = "Poor internet connection";

        private const string POOR_INTERNET_CONNECTION =
            "It seems to be taking a long time to log in. Please check your network connection";

        private const string LOGIN_ERROR_TITLE = "Wrong API Connection";

        private const string LOGIN_ERROR_MESSAGE =
            "You are trying to connect to an API that does not exist. Please check the API and try again";

        private const string LOGIN_FAILED_TITLE = "Login Failed";

        private const string SSO_LOGIN_FAILED =
            "The company that this account is registered under has not turned on Single Sign-On capability. Please contact your project admin";

        #region UI_MEMBERS

        private EditText login_email;
        private EditText login_password;
        private Button login_button;
        private Button login_company_button;
        private Button api_other_button;
        private TextView api_location_textview;
        private string _projectName = string.Empty;
        /// <summary>
        /// Started only by an online Login; each handler that reports an outcome stops it, and
        /// StopPoorNetworkAlert also drops the reference so the next Login builds a new one.
        /// </summary>
        private System.Timers.Timer _loginSlowTimer;
        /// <summary>
        /// Rebuilt on every UpdateUIAfterLogin call; HandleLoggedInPasswordExpire checks it so a
        /// second failure dialog is not stacked on a showing one.
        /// </summary>
        private AlertView _loginFaildAlertView;
        /// <summary>
        /// Built once by PopFormForNetworkProblem and reused until StopPoorNetworkAlert nulls it.
        /// </summary>
        private AlertView _poorConnectionAlertView;
        private AlertView _loginErrorAlertView;
        private ProgressBar _loginProgress;
        private EditSpinner login_serverSpinner;
        private string _userEmail = string.Empty;
        private string _password = string.Empty;
        /// <summary>
        /// Display name to API address map; it becomes the spinner's items in InitView, so it must
        /// be filled before InitView runs.
        /// </summary>
        private Dictionary<string, string> apiUrls = new Dictionary<string, string>();
        /// <summary>
        /// Passed to LoginAsync and to the project list screen; Login sets it to true only for the
        /// prefixed password form it recognizes.
        /// </summary>
        private bool _isGetUserList = true;
        /// <summary>
        /// Set by AutoLogin from whether a default session exists; it chooses between reopening
        /// that session's project and showing the project list after success, and it is passed to
        /// the SSO sign-in.
        /// </summary>
        private bool _hasDefaultSessin = true;
        private ImageView login_email_delete;
        private ImageView login_password_delete;
        private ToggleButton can_see_password;
        private TextView hideText;
        private LinearLayout login_failed_container;
        private TextView login_failed_text;
        private TextView login_failed_title;
        /// <summary>
        /// Lets the timer's Elapsed handler, which runs off the UI thread, skip raising a second
        /// retry dialog while one is open.
        /// </summary>
        private bool _isPoorConnectionAlertViewShowing;

        protected SessionManager _sessionManger;
        protected ISharedPreferences sharePreference;
        /// <summary>
        /// API version read from the built-in default address; AutoProcessLoginUrl writes it into
        /// typed host names and raises older versions in full addresses to it.
        /// </summary>
        private float? apiVersion;
        /// <summary>
        /// Built on the first offline success and reused after that.
        /// </summary>
        public AlertView CheckNetworkAlertView { get; set; }

        #endregion

        /// <summary>
        /// The order matters. The URL map and preferences must exist before InitView, because the
        /// spinner and GetApiUrl read them. The session manager must be set before InitView
        /// registers the login events on it. AutoLogin runs last because it may start a login at
        /// once.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            ActivityHelper.SetStatusBarColor(this);

            SetContentView(Resource.Layout.activity_login);
            apiUrls.Add("Australia", "https://au.sitelink.example/api/24.12/CXApi.svc");
            sharePreference = GetSharedPreferences("appconfig", FileCreationMode.Private);
            _sessionManger = SessionManager.Current;
            apiVersion = MyApplication.Current.GetApiVersion(apiUrls["Australia"]);
            InitView();

            KeepLastLoginEmail();

            AutoLogin();
        }

        /// <summary>
        /// Hands the activity result to the identity client library, so an interactive sign-in
        /// started by HandleLoginSSO can complete and return its token.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            global::Microsoft.Identity.Client.AuthenticationContinuationHelper
                .SetAuthenticationContinuationEventArgs(requestCode, resultCode, data);
        }

        #region UI_METHODS

        /// <summary>
        /// Binds the views, wires the field and button handlers, loads the saved API address and
        /// subscribes this screen to every login outcome event. It is called once from OnCreate.
        /// </summary>
        private void InitView()
        {
            login_email = FindViewById<EditText>(Resource.Id.userEmail);
            login_password = FindViewById<EditText>(Resource.Id.userPassword);
            _loginProgress = FindViewById<ProgressBar>(Resource.Id.login_progress);

            login_serverSpinner = FindViewById<EditSpinner>(Resource.Id.login_server_spinner);
            login_email_delete = FindViewById<ImageView>(Resource.Id.login_email_delete);
            login_password_delete = FindViewById<ImageView>(Resource.Id.login_password_delete);
            can_see_password = FindViewById<ToggleButton>(Resource.Id.can_see_password);
            hideText = FindViewById<TextView>(Resource.Id.hide_text);
            // Parks focus on the hidden view, so neither input field is focused and their delete
            // icons stay hidden.
            hideText.RequestFocus();

            login_failed_container = FindViewById<LinearLayout>(Resource.Id.login_failed_container);
            // The failure banner's layout is expected to hold the title as child 0 and the message
            // as child 1; these casts depend on that order.
            login_failed_text = (TextView) login_failed_container.GetChildAt(1);
            login_failed_title = (TextView) login_failed_container.GetChildAt(0);


            login_email.EditorAction += HandleEditAction;
            login_password.EditorAction += HandleEditAction;
            // Switches the password field between hidden and visible input types. The caret
            // position is saved first and restored after, so the input type change does not move
            // it.
            can_see_password.CheckedChange += (s, e) =>
            {
                int position = login_password.SelectionStart;

                if (e.IsChecked)
                {
                    can_see_password.SetBackgroundDrawable(this.Resources.GetDrawable(Resource.Drawable.see_password));
                    login_password.InputType = global::Android.Text.InputTypes.TextVariationPassword;
                }
                else
                {
                    can_see_password.SetBackgroundDrawable(this.Resources.GetDrawable(Resource.Drawable
                        .no_see_password));
                    login_password.InputType = global::Android.Text.InputTypes.ClassText |
                                               global::Android.Text.InputTypes.TextVariationPassword;
                }

                login_password.SetSelection(position);
            };

            // The delete icon shows only while the field has text and focus; the FocusChange
            // handlers below keep the same rule when focus moves.
            login_email.AfterTextChanged += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.Editable.ToString()) || login_email.IsFocused == false)
                {
                    login_email_delete.Visibility = ViewStates.Gone;
                }
                else
                {
                    login_email_delete.Visibility = ViewStates.Visible;
                }
            };
            login_password.AfterTextChanged += (s, e) =>
            {
                if (string.IsNullOrEmpty(e.Editable.ToString()) || login_password.IsFocused == false)
                {
                    login_password_delete.Visibility = ViewStates.Gone;
                }
                else
                {
                    login_password_delete.Visibility = ViewStates.Visible;
                }
            };

            login_email.FocusChange += (s, e) =>
            {
                if (e.HasFocus && login_email.Text.Length > 0)
                {
                    login_email_delete.Visibility = ViewStates.Visible;
                }
                else
                {
                    login_email_delete.Visibility = ViewStates.Gone;
                }
            };

            login_password.FocusChange += (s, e) =>
            {
                if (e.HasFocus && login_password.Text.Length > 0)
                {
                    login_password_delete.Visibility = ViewStates.Visible;
                }
                else
                {
                    login_password_delete.Visibility = ViewStates.Gone;
                }
            };

            login_email_delete.Click += (s, e) =>
            {
                login_email.Text = string.Empty;
                login_email_delete.Visibility = ViewStates.Gone;
            };

            login_password_delete.Click += (s, e) =>
            {
                login_password.Text = string.Empty;
                login_password_delete.Visibility = ViewStates.Gone;
            };


            login_button = FindViewById<Button>(Resource.Id.login_button);
            login_button.Click += HandleLoginButtonClick;

            _loginProgress.Visibility = ViewStates.Gone;

            // The items must be set before GetApiUrl selects the saved value, and the location
            // label is then derived from the selected address.
            login_serverSpinner.ItemMap = apiUrls;
            GetApiUrl();
            login_company_button = FindViewById<Button>(Resource.Id.login_company_button);
            login_company_button.Click += HandleLoginCompanyClick;
            
            api_location_textview = FindViewById<TextView>(Resource.Id.api_location);
            api_location_textview.Text = MyApplication.Current.GetApiLocation(login_serverSpinner.SpinnerValue);
            api_other_button = FindViewById<Button>(Resource.Id.api_other_btn);
            api_other_button.Click += HandleApiOtherClick;

            // Each outcome the session manager can report gets its own LoginEvent. Handlers may
            // run off the UI thread, so they post UI changes with RunOnUiThread.
            var loginEvent = new LoginEvent(LoggedEventType.LoggedInSucceeded);
            loginEvent.Event += HandleLoggedInSucceeded;
            _sessionManger.AddLoginEvent(loginEvent);
            var loginfailedEvnet = new LoginEvent(LoggedEventType.LoggedInFailed);
            loginfailedEvnet.Event += HandleLoggedInFailed;
            _sessionManger.AddLoginEvent(loginfailedEvnet);
            var loginErrorEvent = new LoginEvent(LoggedEventType.LoggedInError);
            loginErrorEvent.Event += HandleLoggedInError;
            _sessionManger.AddLoginEvent(loginErrorEvent);

            var loginOutEvet = new LoginEvent(LoggedEventType.LoggedOut);
            loginOutEvet.Event += HandleLoggedOut;
            _sessionManger.AddLoginEvent(loginOutEvet);


            var loginInPasswordExpireEvnet = new LoginEvent(LoggedEventType.LoggedInPasswordExpire);
            loginInPasswordExpireEvnet.Event += HandleLoggedInPasswordExpire;
            _sessionManger.AddLoginEvent(loginInPasswordExpireEvnet);

            //SSO
            var ssoLoginEvnet = new LoginEvent(LoggedEventType.SSOInvalid);
            ssoLoginEvnet.Event += HandleLoginSSO;
            _sessionManger.AddLoginEvent(ssoLoginEvnet);

            // A caller can open this screen with the isPasswordExpire extra to show the expiry
            // notice at once.
            if (Intent != null && Intent.GetBooleanExtra("isPasswordExpire", false))
            {
                RunOnUiThread(() =>
                {
                    var alert = new AlertView("Password Expired",
                        "Your password has expired.Please set a new password online and try again",
                        null, new string[] {"OK"}, null, this,
                        AlertViewStyle.Alert, null, false);
                    alert?.Show();
                });
            }
        }

        /// <summary>
        /// Runs the interactive sign-in and sends the returned token JSON to a token login on the
        /// session manager. An empty result, such as a cancelled sign-in, re-enables the form
        /// because no login event will follow.
        /// </summary>
        private async void HandleLoginSSO(object sender, EventArgs e)
        {
            var json = await AuthenticationManger.SignInOrOut(this, _hasDefaultSessin, true);
            if (!string.IsNullOrEmpty(json))
            {
                _sessionManger.LoginByToken(json, ApiClientType.Other, NetWorkIsConnected());
            }
            else
            {
                SetEnabled(true);
            }
        }

        /// <summary>
        /// Next on the email field moves to the password field, and Done closes the keyboard;
        /// neither action submits the form.
        /// </summary>
        private void HandleEditAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == global::Android.Views.InputMethods.ImeAction.Next)
            {
                login_password.RequestFocus();
                return;
            }
            if (e.ActionId == global::Android.Views.InputMethods.ImeAction.Done)
            {
                Utility.CloseKeybord(login_password, this);
            }
        }

        /// <summary>
        /// The email is uppercased before use; KeepLastLoginEmail later shows a stored address in
        /// lower case.
        /// </summary>
        private void HandleLoginButtonClick(object sender, EventArgs e)
        {
            _userEmail = login_email.Text.ToUpper();
            _password = login_password.Text;

            Login();
        }

        /// <summary>
        /// Single sign-on path. It completes and checks the API address like Login does, points the
        /// proxy at it, then starts the sign-in. When offline it returns before disabling the form,
        /// so nothing is started and the form stays usable.
        /// </summary>
        private void HandleLoginCompanyClick(object sender, EventArgs e)
        {
            if (!login_company_button.Enabled)
            {
                return;
            }

            AutoProcessLoginUrl();
            if (string.IsNullOrEmpty(login_serverSpinner.SpinnerValue) ||
                !MyApplication.IsValidApi(login_serverSpinner.SpinnerValue))
            {
                UpdateUIAfterLogin("Whoops!", "Please enter a valid Api address");
                login_serverSpinner.RequestFocus();
                return;
            }

            hideText.RequestFocus();
            _sessionManger.AppUrl = login_serverSpinner.SpinnerValue;
            CXApplication.ServiceManager.InitializeProxy(
                new WinsMutiRequestProxyInitializer(login_serverSpinner.SpinnerValue));

            if (!NetWorkIsConnected())
            {
                return;
            }

            HandleLoginSSO(null, null);
            SetEnabled(false);
        }

        /// <summary>
        /// Toggles between the read-only location label and the editable server spinner. Going back
        /// to the label refreshes it from whatever address the spinner now holds.
        /// </summary>
        private void HandleApiOtherClick(object sender, EventArgs e)
        {
            if (api_location_textview.Visibility==ViewStates.Visible)
            {
                api_location_textview.Visibility = ViewStates.Invisible;
                api_other_button.Text = "Cancel";
                login_serverSpinner.Visibility = ViewStates.Visible;
              
            }
            else
            {
                api_location_textview.Visibility = ViewStates.Visible;
                api_other_button.Text = "Other";
                login_serverSpinner.Visibility = ViewStates.Gone;
                api_location_textview.Text = MyApplication.Current.GetApiLocation(login_serverSpinner.SpinnerValue);
            }
        }

        /// <summary>
        /// Besides picking the text, it moves focus to the field to correct: email for InvalidUser,
        /// password for the default case. Any type not listed falls to the wrong-password text.
        /// </summary>
        private string GetLoginMessage(LORDAVIO.Client.Connector.CXApi.ValidationType vType)
        {
            switch (vType)
            {
                case ValidationType.NotInPCMobile:
                    return LOGIN_NOT_IN_PCMOBILE;
                case ValidationType.InvalidUser:
                    login_email.RequestFocus();
                    return LOGIN_INVALID_USER;
                case ValidationType.LockDeleted:
                    return LOGIN_LOCK_DELETED;
                case ValidationType.UserNotEnabled:
                    return LOGIN_NOT_ENABLED;
                case ValidationType.NoNetwork:
                    return LOGIN_OFFLINE_FAIL_MESSAGE;
                case ValidationType.InvalidSingleSignOn:
                    return SSO_LOGIN_FAILED;
                default:
                    login_password.RequestFocus();
                    return LOGIN_INVALID_PASSWORD;
            }
        }

        /// <summary>
        /// Matches GetLoginMessage case by case, so a dialog's title and message always describe
        /// the same ValidationType.
        /// </summary>
        private string GetLoginTitle(LORDAVIO.Client.Connector.CXApi.ValidationType vType)
        {
            switch (vType)
            {
                case ValidationType.NotInPCMobile:
                    return LOGIN_INVALID_DEFAULT_TITLE;
                case ValidationType.InvalidUser:
                    return "Wrong Email";
                case ValidationType.LockDeleted:
                    return LOGIN_INVALID_DEFAULT_TITLE;
                case ValidationType.UserNotEnabled:
                    return LOGIN_INVALID_DEFAULT_TITLE;
                case ValidationType.NoNetwork:
                    return LOGIN_INVALID_OFFLINE_TITLE;
                case ValidationType.InvalidSingleSignOn:
                    return LOGIN_FAILED_TITLE;
                default:
                    return "Wrong password";
            }
        }

        #endregion

        #region LOGIN_EVENT_HANDLE

        private void HandleLoggedOut(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A wrong password or a locked account is reported in the inline banner instead of a
        /// dialog. It clears the password, deletes the stored credentials, stops the slow-login
        /// timer and re-enables the form. Every other type gets a dialog built from the title and
        /// message lookups.
        /// </summary>
        private void HandleLoggedInFailed(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (_sessionManger.ValidationType == ValidationType.NotMatchUserProjectPassword ||
                    _sessionManger.ValidationType == ValidationType.LockDeleted)
                {
                    UpdateUIByValidationType();
                    ResetUIAfterLogin();
                    LoginError(_sessionManger.ValidationType);
                    StopPoorNetworkAlert();
                    ResetUIAfterLogin();
                }
                else
                {
                    var title = GetLoginTitle(_sessionManger.ValidationType);
                    var message = GetLoginMessage(_sessionManger.ValidationType);
                    UpdateUIAfterLogin(title, message);
                }

                if (_loginSlowTimer != null)
                {
                    _loginSlowTimer.Stop();
                }
            });
        }

        /// <summary>
        /// Counts attempts against a limit of 8. At 8, or when the account is LockDeleted, it shows
        /// the locked text; at 7, a last-chance warning. Otherwise it shows the attempts left: with
        /// FailedAttempt 3 the text reads "You have 5 attempts left".
        /// </summary>
        private void UpdateUIByValidationType()
        {
            login_password.Text = string.Empty;
            this.login_failed_container.Visibility = ViewStates.Visible;

            if (_sessionManger.FailedAttempt == 8 || _sessionManger.ValidationType == ValidationType.LockDeleted)
            {
                string link = "Call SiteLink Support";
                this.login_failed_title.Text = "ACCOUNT LOCKED";

                string content =
                    $"Your account has been locked,Please contact your administrator or {link}";
                SpannableString span = new SpannableString(content);
                // The span starts one character before the link text, so the space in front of it
                // and the link itself, up to the end of the string, take the colour.
                span.SetSpan(new ForegroundColorSpan(Color.ParseColor("#007AFF")), content.IndexOf(link) - 1,
                    content.Length, SpanTypes.ExclusiveInclusive);

                this.login_failed_text.SetText(span, TextView.BufferType.Spannable);

                return;
            }

            if (_sessionManger.ValidationType == ValidationType.NotMatchUserProjectPassword)
            {
                if (_sessionManger.FailedAttempt == 7)
                {
                    this.login_failed_title.Text = "WARNING";
                    this.login_failed_text.Text =
                        "For security reasons your SiteLink account will be locked if you enter the wrong credentials again. ";
                }
                else
                {
                    this.login_failed_title.Text = "LOGIN FAILED";
                    this.login_failed_text.Text = string.Format(
                        "Invalid Username or Password \r\n You have {0} attempts left",
                        8 - _sessionManger.FailedAttempt);
                }
            }
        }

        /// <summary>
        /// Raised when the API address does not answer as an API; the dialog re-enables the form,
        /// and the timer is stopped so no slow-login prompt follows.
        /// </summary>
        private void HandleLoggedInError(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                PopMessageForAPIUrlProblem(LOGIN_ERROR_TITLE, LOGIN_ERROR_MESSAGE);
                if (_loginSlowTimer != null) _loginSlowTimer.Stop();
            });
        }

        /// <summary>
        /// Skips the notice if a failure dialog is already up. Unlike the other handlers, it also
        /// drops the timer reference, so a later Login starts a fresh one.
        /// </summary>
        private void HandleLoggedInPasswordExpire(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (_loginFaildAlertView != null && _loginFaildAlertView.IsShowing) return;
                UpdateUIAfterLogin("Password Expire",
                    "Your password has expired.Please set a new password online and try again");
                if (_loginSlowTimer != null)
                {
                    _loginSlowTimer.Stop();
                    _loginSlowTimer = null;
                }
            });
        }

        #region LOGIN_SUCCEDD_and_OFFLINE

        /// <summary>
        /// Chooses the next screen inside RunOnUiThread; the three calls after it run on the
        /// calling thread without waiting for that choice. Only with a default session whose
        /// project is in the user's list does it go straight into that project. There, a pending
        /// deep link (project name plus document id) may open the document or switch project. In
        /// every other case the project list screen loads.
        /// </summary>
        private void HandleAfterLoggedInSucceeded()
        {
            RunOnUiThread(() =>
            {
                // Opens the project's home in place of this screen.
                void OpenProjectHome(UserProject project)
                {
                    MyApplication.Current.ChangeProjectInfo(project);
                    StartActivity(new Intent(this, typeof(MainActivity)));
                    OverridePendingTransition(Resource.Animation.new_form_selector_left,
                        Resource.Animation.current_fragment_left);
                    Finish();
                }

                if (_hasDefaultSessin)
                {
                    int defautlPrjID = SessionManager.Current.Session.ProjectId;
                    UserProject currentPrj =
                        MyApplication.Current.GetUserProjects().FirstOrDefault(x => x.ProjectId == defautlPrjID);
                    if (currentPrj != null)
                    {
                        // A deep link counts only with both a project name and a positive document
                        // id. Each branch clears both values once used, so the link is followed
                        // only once.
                        if (!string.IsNullOrEmpty(MyApplication.Current.UrlProjectName) &&
                            MyApplication.Current.DocumentId > 0)
                        {
                            // The uppercased project name is compared as is, so the stored link
                            // name matches only in upper case.
                            if (currentPrj.ProjectName.ToUpper() == MyApplication.Current.UrlProjectName)
                            {
                                CxDocument document =
                                    Ioc.Resolve<IDocumentService>().GetDocument(MyApplication.Current.DocumentId,
                                        false);
                                if (document != null)
                                {
                                    // A document with no setting of its own and none found by its
                                    // setting id cannot be shown in detail, so the link is dropped
                                    // and the project home opens.
                                    if (document.PrjDocSetting == null &&
                                        Ioc.Resolve<IDocumentSettingService>()
                                            .GetPrjDocSetting(document.PrjDocSettingId) == null)
                                    {
                                        MyApplication.Current.UrlProjectName = string.Empty;
                                        MyApplication.Current.DocumentId = 0;
                                        OpenProjectHome(currentPrj);
                                        return;
                                    }

                                    MyApplication.Current.ChangeProjectInfo(currentPrj);
                                    DocumentDetailActivity.StartActivity(this, MyApplication.Current.DocumentId,
                                        document.PrjDocSettingId);
                                    OverridePendingTransition(Resource.Animation.new_form_selector_left,
                                        Resource.Animation.current_fragment_left);
                                    Finish();
                                    return;
                                }

                                // The document was not found locally: the link is cleared and
                                // control falls through to the project home.
                                MyApplication.Current.UrlProjectName = string.Empty;
                                MyApplication.Current.DocumentId = 0;
                            }
                            else
                            {
                                // The link names another project; if the session has it, that
                                // project opens instead of the default one.
                                UserProject usrProject =
                                    CXApplication.Current.Session.UserProjects.FirstOrDefault(x =>
                                        x.ProjectName.ToUpper() == MyApplication.Current.UrlProjectName);

                                // The project was not found in the session's list. "Yes" logs out
                                // and restarts this screen so the user can sign in again; "No"
                                // stays in the current project. The link values are cleared right
                                // after the prompt is shown.
                                if (usrProject == null)
                                {
                                    new AlertView("",
                                        $"This Form is linked to another project. Would you like to login to this project now? ",
                                        null, new string[] {"Yes", "No"}, null, this, AlertViewStyle.Alert,
                                        (s, e) =>
                                        {
                                            if (e == 0)
                                            {
                                                currentPrj = CXApplication
                                                    .Current.Session.UserProjects.FirstOrDefault(x =>
                                                        x.ProjectName.ToUpper() ==
                                                        MyApplication.Current.UrlProjectName);

                                                MyApplication.Current.Logout();
                                                var intent = new Intent(this, typeof(LoginActivity));
                                                StartActivity(intent);
                                                Finish();
                                            }
                                            else
                                            {
                                                OpenProjectHome(currentPrj);
                                            }
                                        }, false).Show();
                                    MyApplication.Current.UrlProjectName = string.Empty;
                                    MyApplication.Current.DocumentId = 0;
                                    return;
                                }
                                else
                                {
                                    currentPrj = usrProject;
                                }

                                MyApplication.Current.UrlProjectName = string.Empty;
                                MyApplication.Current.DocumentId = 0;
                            }
                        }

                        OpenProjectHome(currentPrj);
                        return;
                    }
                }

                // Without a usable default session the project list screen loads. It receives the
                // email, the last project name and the flag Login derived from the password form.
                var intent2 = new Intent(this, typeof(LoadingProjectListActivity));
                intent2.PutExtra("userEmail", _userEmail);
                intent2.PutExtra("projectName", _projectName);
                intent2.PutExtra("isGetUserList", _isGetUserList);
                StartActivity(intent2);
                OverridePendingTransition(Resource.Animation.new_form_selector_left,
                    Resource.Animation.current_fragment_left);
                Finish();
            });

            // Saves the email, password and API address so the next start can log in
            // automatically.
            SetLoginInfoToKeyChain();
            SyncConnectionManager.SetSessionAlive();
            MyApplication.Current.SetContactsCache();
        }

        /// <summary>
        /// When offline, ShowOfflineMessage takes over and the version check is skipped; navigation
        /// then waits for the user to pick Work Offline.
        /// </summary>
        private void HandleLoggedInSucceeded(object sender, EventArgs e)
        {
            if (!ShowOfflineMessage())
            {
                // The server's answer names its API; one newer than the login's address flags the upgrade prompt.
                MyApplication.Current.CheckApiVersionUpgrade(_sessionManger.AppUrl, _sessionManger.Session.LoginInfo.ServerVersion.ApiUrl);
                HandleAfterLoggedInSucceeded();
            }

            if (_loginSlowTimer != null)
            {
                _loginSlowTimer.Stop();
            }
        }

        /// <summary>
        /// Returns true when there is no network, after showing a non-cancellable prompt whose only
        /// button continues into the app. It returns false when online, so the caller goes on at
        /// once.
        /// </summary>
        private bool ShowOfflineMessage()
        {
            if (!NetWorkIsConnected())
            {
                RunOnUiThread(() =>
                {
                    if (CheckNetworkAlertView == null)
                    {
                        CheckNetworkAlertView = new AlertView(LOGIN_INVALID_OFFLINE_TITLE,
                            AUTOLOGIN_NETWORK_CHECK_ALERT_VIEW_MESSAGE,
                            null, new string[] {"Work Offline"}, null, this, AlertViewStyle.Alert,
                            (s, e) =>
                            {
                                HandleAfterLoggedInSucceeded();
                            },
                            false);
                    }

                    CheckNetworkAlertView.SetCanceledOnTouchOutside(false);
                    CheckNetworkAlertView.SetCancelable(false);
                    CheckNetworkAlertView.Show();
                });
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Checks the input, completes the API address and points the proxy at it. It then encodes
        /// the password and queues LoginAsync on the thread pool, disabling the form first; every
        /// early return shows a dialog that re-enables it. The outcome arrives through the events
        /// registered in InitView. When online, a 60-second timer watches for a slow answer.
        /// </summary>
        private void Login()
        {
            SyncManager.Current.Logger.PrintLog("Login app ");
            SetEnabled(false);
            PasswordEncryptor crypt = new PasswordEncryptor();
            AutoProcessLoginUrl();

            if (string.IsNullOrEmpty(_userEmail))
            {
                UpdateUIAfterLogin("Whoops!", LOGIN_INVALID_DETAILS);
                login_email.RequestFocus();
                return;
            }

            if (string.IsNullOrEmpty(_userEmail))
            {
                UpdateUIAfterLogin("Whoops!", "Looks like you forgot to enter an email address");
                login_email.RequestFocus();
                return;
            }

            if (!MyApplication.IsEmail(_userEmail))
            {
                UpdateUIAfterLogin("Whoops!", "Please enter a valid email address");
                login_email.RequestFocus();
                return;
            }

            if (string.IsNullOrEmpty(login_serverSpinner.SpinnerValue) ||
                !MyApplication.IsValidApi(login_serverSpinner.SpinnerValue))
            {
                UpdateUIAfterLogin("Whoops!", "Please enter a valid Api address");
                login_serverSpinner.RequestFocus();
                return;
            }

            // Like the other steps from here on, this needs a valid address: the session's AppUrl
            // and the service proxy must both point at the chosen server before LoginAsync runs.
            hideText.RequestFocus();
            _sessionManger.AppUrl = login_serverSpinner.SpinnerValue;
            CXApplication.ServiceManager.InitializeProxy(
                new WinsMutiRequestProxyInitializer(login_serverSpinner.SpinnerValue));
            string encryptedPassowrd = crypt.GetEncryptedPassword(_password);
            _isGetUserList = false;
            // A password shaped like word-word/rest keeps its prefix in clear text and encodes
            // only the part after the slash; it also asks for the user list. For example,
            // "ab-cd/secret" is sent as "ab-cd/" plus the encoding of "secret". "ab-cd/x/y" splits
            // into three parts, so it is encoded whole and the flag stays false.
            if (Regex.IsMatch(_password, @"(\w+-\w+)/(.+)"))
            {
                var passwordSplit = _password.Split(new char[] {'/'}).ToList<string>();
                if (passwordSplit.Count() == 2)
                {
                    encryptedPassowrd =
                        passwordSplit[0] + "/" + crypt.GetEncryptedPassword(passwordSplit[1]);
                    _isGetUserList = true;
                }
            }

            SessionManager.Current.PassWord = encryptedPassowrd;
            // Stored as email|password, the same shape AutoLogin splits from the default session's
            // LoginString.
            CXApplication.Current.LoginDetail = _userEmail + "|" + _password;
            ThreadPool.QueueUserWorkItem(asy => { _sessionManger.LoginAsync(_userEmail, encryptedPassowrd,
                Utility.GetClientType(), NetWorkIsConnected(), _isGetUserList, _projectName); });

            // No timer is needed offline; the success handler shows the offline prompt instead.
            if (!NetWorkIsConnected())
            {
                return;
            }

            // A System.Timers.Timer repeats by default, so Elapsed runs every 60000 ms (60 s) on a
            // pool thread until a handler stops it. Each run returns early once logged in or while
            // the retry dialog is open.
            _loginSlowTimer = new System.Timers.Timer();
            _loginSlowTimer.Interval = 60000;
            _loginSlowTimer.Elapsed += (object sender, ElapsedEventArgs e) =>
            {
                if (CXApplication.Current.IsLogined)
                {
                    return;
                }

                if (_poorConnectionAlertView != null && _isPoorConnectionAlertViewShowing)
                {
                    return;
                }


                PopFormForNetworkProblem(POOR_INTERNET_CONNECTION_TITLE, POOR_INTERNET_CONNECTION);
            };

            _loginSlowTimer.Start();
        }

        /// <summary>
        /// Selects the API address saved by SetLoginInfoToKeyChain; with none saved, the spinner's
        /// first entry is selected with an empty value.
        /// </summary>
        private void GetApiUrl()
        {
            var usrApi = KeyChainManager.GetLoginApiForKey(sharePreference, "apiurl");
            if (string.IsNullOrEmpty(usrApi))
            {
                login_serverSpinner.SetSelection(0, "");
            }
            else
            {
                login_serverSpinner.SetSelection(0, usrApi);
            }
        }

        /// <summary>
        /// Logs in at once with the credentials of the default stored session, if one exists. The
        /// login string must split on '|' into at least two parts with a non-empty email; otherwise
        /// it only records whether a default session exists.
        /// </summary>
        private void AutoLogin()
        {
            CxSession session = Ioc.Resolve<ISessionService>().GetDefaultSession(null);
            if (session == null)
            {
                _hasDefaultSessin = false;
                return;
            }

            _hasDefaultSessin = true;
            _projectName = session.PrjUser?.Project.Name;
            var index = session.LoginString.Split(new char[] {'|'});
            if (index.Count() < 2)
            {
                return;
            }

            _userEmail = index[0];
            _password = index[1];
            if (string.IsNullOrEmpty(_userEmail))
            {
                return;
            }

            // Reloads the saved API address before Login runs, since Login validates the spinner
            // value and sends the login to it.
            GetApiUrl();
            login_password.Text = _password;
            CXApplication.ServiceManager.InitializeProxy(
                new WinsMutiRequestProxyInitializer(login_serverSpinner.SpinnerValue));
            login_button.RequestFocus();
            Login();
        }

        /// <summary>
        /// Turns a short entry into a full API address before it is checked. A value with no scheme
        /// and no dot is taken as a subdomain of the default host. One with a dot is used as the
        /// host itself. In both cases the version from apiVersion is inserted. An already valid
        /// address whose version is lower than apiVersion is rewritten to that version. The result
        /// is written back into the spinner, which the caller reads next.
        /// </summary>
        private void AutoProcessLoginUrl()
        {
            string apiUrl = login_serverSpinner.SpinnerValue.Trim();
            if (!MyApplication.IsValidApi(apiUrl))
            {
                // Empty values and values that already carry a scheme are left untouched, so the
                // validity check after this call rejects them.
                if (!string.IsNullOrEmpty(apiUrl) && !apiUrl.StartsWith("http") && !apiUrl.StartsWith("https"))
                {
                    string version = apiVersion?.ToString(CultureInfo.InvariantCulture);
                    if (apiUrl.Contains("."))
                    {
                        apiUrl = $"https://{apiUrl}/api/{version}/cxapi.svc";
                    }
                    else
                    {
                        apiUrl = $"https://{apiUrl}.sitelink.example/api/{version}/cxapi.svc";
                    }

                    login_serverSpinner.SetSelection(0, apiUrl);
                }
            }
            else
            {
                var curApiVersion = MyApplication.Current.GetApiVersion(apiUrl);
                if (curApiVersion != null && curApiVersion.HasValue && curApiVersion.Value < apiVersion.Value)
                {
                    apiUrl = MyApplication.Current.SetApiVersion(apiUrl, apiVersion.Value);
                    login_serverSpinner.SetSelection(0, apiUrl);                    
                }
            }
        }

        /// <summary>
        /// Built on first use. "Try Later" stops the timer and re-enables the form. "Keep Trying"
        /// reruns Login with the email and password already held, and clears the dialog so the next
        /// timeout builds a new one.
        /// </summary>
        private void PopFormForNetworkProblem(string title, string message)
        {
            RunOnUiThread(() =>
            {
                if (_poorConnectionAlertView == null)
                {
                    _poorConnectionAlertView = new AlertView(title, message, null,
                        new string[] {"Try Later", "Keep Trying"}, null, this, AlertViewStyle.Alert,
                        (s, e) =>
                        {
                            if (e == 0)
                            {
                                //the button 'Try Later' is clicked                            
                                ResetUIAfterLogin();
                                StopPoorNetworkAlert();
                            }
                            else
                            {
                                ThreadPool.QueueUserWorkItem(asy =>
                                {
                                    RunOnUiThread(() => { Login(); });
                                });
                                StopPoorNetworkAlert();
                            }
                        }, false);
                    _poorConnectionAlertView.SetCanceledOnTouchOutside(false);
                    _poorConnectionAlertView.SetCancelable(false);
                }

                _poorConnectionAlertView.Show();
                _isPoorConnectionAlertViewShowing = true;
            });
        }

        /// <summary>
        /// The dialog is built once, so later calls show the title and message from the first call.
        /// The form is re-enabled right away, and again when Ok is pressed.
        /// </summary>
        private void PopMessageForAPIUrlProblem(string title, string message)
        {
            RunOnUiThread(() =>
            {
                if (_loginErrorAlertView == null)
                {
                    _loginErrorAlertView = new AlertView(title, message, null,
                        new string[] {"Ok"}, null, this, AlertViewStyle.Alert,
                        (s, e) =>
                        {
                            ResetUIAfterLogin();
                        }, false);
                }

                _loginErrorAlertView.SetCanceledOnTouchOutside(false);
                _loginErrorAlertView.Show();
                SetEnabled(true);
            });
        }

        /// <summary>
        /// All callers run this on the UI thread. The form is re-enabled as soon as the dialog
        /// shows. Pressing OK also deletes the stored credentials and stops the slow-login timer.
        /// </summary>
        private void UpdateUIAfterLogin(string title, string msg)
        {
            _loginFaildAlertView = new AlertView(title, msg, null, new string[] {"OK"},
                null, this, AlertViewStyle.Alert, (s, e) =>
                {
                    LoginError(_sessionManger.ValidationType);
                    StopPoorNetworkAlert();
                    ResetUIAfterLogin();
                }, false);
            _loginFaildAlertView.SetCanceledOnTouchOutside(false);
            _loginFaildAlertView.SetCancelable(false);
            _loginFaildAlertView.Show();
            ResetUIAfterLogin();
        }

        private void ResetUIAfterLogin()
        {
            RunOnUiThread(() =>
            {
                SetEnabled(true);
            });
        }

        /// <summary>
        /// Whatever the type, it deletes the stored email and password, so a failed login is not
        /// retried automatically on the next start.
        /// </summary>
        private void LoginError(LORDAVIO.Client.Connector.CXApi.ValidationType vType)
        {
            RunOnUiThread(() =>
            {
                switch (vType)
                {
                    case ValidationType.NoNetwork:
                        break;
                    case ValidationType.InvalidUser:
                        break;
                    case ValidationType.NotMatchUserProjectPassword:
                        break;
                    case ValidationType.NotInPCMobile:
                        break;
                    case ValidationType.LockDeleted:
                        break;
                    case ValidationType.UserNotEnabled:
                        break;
                }

                KeyChainManager.DeleteLoginInfoForKey(sharePreference, "itwocxusernamepassword");
            });
        }

        /// <summary>
        /// Refills the last email, clears the password field and deletes the stored credentials.
        /// </summary>
        private void LogoutWindow()
        {
            RunOnUiThread(() =>
            {
                KeepLastLoginEmail();
                login_password.Text = string.Empty;
                KeyChainManager.DeleteLoginInfoForKey(sharePreference, "itwocxusernamepassword");
            });
        }

        /// <summary>
        /// Fills the email field, lowercased and trimmed, from the last session's login info; if no
        /// session or no email is found, the field stays as it is.
        /// </summary>
        private void KeepLastLoginEmail()
        {
            CxSession session = new CxSession();

            ISessionService service = Ioc.Resolve<ISessionService>();
            session = service.GetLastLoginSession();
            if (session != null)
            {
                int loginInfoId = session.LoginInfoId;
                string email = service.GetLoginInfo(loginInfoId).Email;
                if (!string.IsNullOrEmpty(email))
                {
                    login_email.Text = email.ToLower().Trim();
                }
            }
        }

        /// <summary>
        /// Uses the session's email when this screen never set one, as on the single sign-on path.
        /// An ArgumentNullException while storing ends the saving quietly, so a missing value never
        /// stops navigation.
        /// </summary>
        private void SetLoginInfoToKeyChain()
        {
            try
            {
                string email = _userEmail;
                if (string.IsNullOrEmpty(email))
                {
                    email = _sessionManger.Session.LoginInfo?.Email;
                }

                KeyChainManager.SetLoginInfoForKey(sharePreference, email, _password,
                    "itwocxusernamepassword");
                KeyChainManager.SetLoginApiForKey(sharePreference, login_serverSpinner.SpinnerValue,
                    "apiurl");
            }
            catch (System.ArgumentNullException)
            {

            }
        }

        /// <summary>
        /// Stops and forgets the timer and the retry dialog, so the next Login or timeout starts
        /// fresh; it does not close a dialog that is still showing.
        /// </summary>
        private void StopPoorNetworkAlert()
        {
            if (_loginSlowTimer != null) _loginSlowTimer.Stop();
            _loginSlowTimer = null;
            _poorConnectionAlertView = null;
            _isPoorConnectionAlertViewShowing = false;
        }

        /// <summary>
        /// Locks or unlocks every input together, so no second login can start while one runs. The
        /// disabled state switches the button's look and text and shows the progress bar. The
        /// change is posted to the UI thread, so worker-thread callers can use it.
        /// </summary>
        private void SetEnabled(bool isEnable)
        {
            RunOnUiThread(() =>
            {
                login_email.Enabled = isEnable;
                login_password.Enabled = isEnable;
                login_button.Enabled = isEnable;
                login_serverSpinner.Enabled = isEnable;
                login_company_button.Enabled = isEnable;
                if (isEnable)
                {
                    login_button.SetBackgroundResource(Resource.Drawable.btnLogin);
                    login_button.Text = "Login";
                    _loginProgress.Visibility = ViewStates.Gone;
                }
                else
                {
                    login_button.SetBackgroundResource(Resource.Drawable.btnLoginDisabled);
                    login_button.Text = "Logging in";
                    _loginProgress.Visibility = ViewStates.Visible;
                }
            });
        }

        #endregion
    }
}
