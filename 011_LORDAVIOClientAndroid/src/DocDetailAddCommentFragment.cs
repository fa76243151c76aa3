/*
 * Shows a full-screen dialog where the user types a comment for a document and hands it back to
 * SourceFragment. The layout is inflated in OnCreateView, but the title bar and views are wired in
 * OnActivityCreated, once View is available. OnResume restores an offline draft from
 * SourceFragment.MyComment, and the submit button is enabled only while the text is non-empty and
 * saving is allowed. Submitting stores the comment as HTML on SourceFragment, hides the keyboard,
 * calls OnSubmitComment and dismisses.
 */
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using System;

namespace LORDAVIO.Client.Android
{
    public class DocDetailAddCommentFragment : BaseFragment
    {
        TextView submitText;
        EditText editCommentText;
        ListView commentListView;
        View commonTitleBar;
        const string PLACE_HOLDER = "Enter your comment here";
        /// <summary>
        /// Obtained in OnCreate from the activity and used to hide the soft keyboard on submit.
        /// </summary>
        InputMethodManager inputMethonManager;

        public override string TagTitle
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// SourceFragment and Adapter must be set before the dialog is shown: OnResume and submit
        /// read SourceFragment, and InitView attaches Adapter to the list.
        /// </summary>
        public DocDetailTabFragment SourceFragment { get; set; }
        public DocDetailCommentAdapter Adapter { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Normal dialog style with a light no-title-bar theme; Cancelable lets cancel actions
            // such as back dismiss it.
            SetStyle((int)global::Android.App.DialogFragmentStyle.Normal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            Cancelable = true;
            inputMethonManager = Activity.GetSystemService(global::Android.Content.Context.InputMethodService).JavaCast<InputMethodManager>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.addcomment_tab, container, false);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            commonTitleBar = View.FindViewById(Resource.Id.comment_detail_titlebar);
            InitCommonTitle(commonTitleBar);

            InitView();
        }

        void InitView()
        {
            submitText = View.FindViewById<TextView>(Resource.Id.text_edit_comment);
            editCommentText = View.FindViewById<EditText>(Resource.Id.text_comment);
            commentListView = View.FindViewById<ListView>(Resource.Id.comment_listview);

            // Submit starts disabled and is re-evaluated by HandleEditTextChange on each text
            // change.
            submitText.Enabled = false;
            editCommentText.AfterTextChanged += HandleEditTextChange;
            submitText.Click += HandleSubmitTextClick;

            commentListView.Adapter = Adapter;
        }

        void CloseInputMethod()
        {

            // The keyboard is hidden only when the input method is active; NotAlways leaves a
            // keyboard that was forced open.
            if (inputMethonManager.IsActive)
            {
                inputMethonManager.HideSoftInputFromWindow(editCommentText.WindowToken, HideSoftInputFlags.NotAlways);
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // When offline with a pending comment, the stored HTML is shown as plain text with the
            // cursor at its end so editing continues; otherwise the field only gets the
            // placeholder hint.
            if (!LORDAVIO.Client.QueueManager.RunTime.SyncConnectionManager.NetworkConnected && SourceFragment.MyComment != null)
            {
                editCommentText.Text = Utility.GetNoHTMLString(SourceFragment.MyComment);
                editCommentText.SetSelection(editCommentText.Text.Length);
            }
            else
                editCommentText.Hint = PLACE_HOLDER;

        }

        void HandleSubmitTextClick(object sender, EventArgs e)
        {
            // Text equal to the placeholder counts as no comment; anything else is converted to
            // HTML before SourceFragment receives it.
            if (editCommentText.Text == PLACE_HOLDER)
                SourceFragment.MyComment = String.Empty;
            else
                SourceFragment.MyComment = Utility.GetHTMLString(editCommentText.Text);
            commentListView = null;
            // The keyboard is hidden before Dismiss removes the edit field's window.
            CloseInputMethod();
            SourceFragment.OnSubmitComment();
            ChangeTheEditComentText();
            Dismiss();
        }

        public void ChangeTheEditComentText()
        {
            // Clears the field only when online, so an offline comment stays in the text box.
            if (LORDAVIO.Client.QueueManager.RunTime.SyncConnectionManager.NetworkConnected)
                editCommentText.Text = string.Empty;
        }

        void HandleEditTextChange(object sender, AfterTextChangedEventArgs e)
        {

            // Enabling needs both non-empty text and the host DocumentDetailActivity's
            // ViewModel.EnableSave; the button colour follows the enabled state.
            if (!string.IsNullOrEmpty(e.Editable.ToString()) && (Activity as DocumentDetailActivity).ViewModel.EnableSave)
            {
                submitText.Enabled = true;
                submitText.SetTextColor(Resources.GetColorStateList(Resource.Color.action_button_comments));
            }
            else
            {
                submitText.Enabled = false;
                submitText.SetTextColor(Resources.GetColor(Resource.Color.label_text_color));
            }

        }

        /// <summary>
        /// Applies the same rule as HandleEditTextChange for callers outside the text watcher, with
        /// enable in place of EnableSave.
        /// </summary>
        public void SetSubmitEnable(bool enable)
        {
            if (!string.IsNullOrEmpty(editCommentText.Text.ToString()) && enable)
            {
                submitText.Enabled = true;
                submitText.SetTextColor(Resources.GetColorStateList(Resource.Color.action_button_comments));
            }
            else
            {
                submitText.Enabled = false;
                submitText.SetTextColor(Resources.GetColor(Resource.Color.label_text_color));
            }
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);

            BackArrow.Visibility = ViewStates.Gone;
            BackText.Text = "Close";

            CommonTitle.Text = "Details";
        }

        /// <summary>
        /// Back closes the dialog without writing anything to SourceFragment.
        /// </summary>
        protected override void HandleBackPress(object sender, EventArgs e)
        {
            Dismiss();
        }
    }
}
