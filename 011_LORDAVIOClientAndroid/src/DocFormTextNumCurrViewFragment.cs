/*
 * A dialog that edits a single user-field or filter value in one text box and, when "Done" is
 * tapped, writes the entered text back to the fragment that opened it. The caller sets FormType,
 * FormContent, StrTitle, SourceFragment and FilterType before the dialog is created. OnCreate
 * copies the title, and InitCommonTitle fills the box, limits numeric types to digit input and
 * raises the soft keyboard. On submit, FilterType is checked first, then FormType together with
 * the runtime type of SourceFragment; some targets get a limit check and numbers are normalized
 * through decimal parsing before the dialog dismisses. Every dismissal also hides the keyboard.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Mobile.Common.Manager;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Edits one value and returns it by setting a property on SourceFragment, so it depends on the
    /// concrete fragment types tested in the submit handler.
    /// </summary>
    public class DocFormTextNumCurrViewFragment : BaseFragment
    {
        /// <summary>
        /// Copied from StrTitle in OnCreate, so StrTitle must be set before the fragment is
        /// created; later changes to StrTitle do not reach the title bar.
        /// </summary>
        private string _tagTitle;

        public override string TagTitle => _tagTitle;

        public UserFieldType FormType { get; set; }

        public string FormContent { get; set; }

        public string StrTitle { get; set; }

        public BaseFragment SourceFragment { get; set; }

        /// <summary>
        /// Checked before FormType on submit. For the reference and keyword filters with a
        /// DocumentListFilterViewFragment source, the dialog writes the filter value and returns
        /// without reaching the FormType branch.
        /// </summary>
        public FilterType FilterType;

        private EditText userFieldEditText;

        private InputMethodManager inputMethonManager;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(0, 16973837);
            // Allows the dialog to be cancelled with the back key or an outside touch, as well as
            // through the Cancel text.
            Cancelable = true;
            _tagTitle = StrTitle;
            // The keyboard service is fetched once here and reused by CloseInputMethod. JavaCast
            // converts the returned Java object into the managed InputMethodManager wrapper.
            inputMethonManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService).JavaCast<InputMethodManager>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.user_field_edit_item, container, false);
            // InitCommonTitle needs the inflated view, because it looks up the title parts and the
            // textInput box inside it.
            InitCommonTitle(view);
            return view;
        }

        /// <summary>
        /// Sets up the title bar with Cancel and Done and no back arrow, fills the box, and picks
        /// the key listener for FormType.
        /// </summary>
        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            this.CommonTitle.Text = _tagTitle;
            this.BackArrow.Visibility = ViewStates.Gone;
            this.BackText.Text = "Cancel";
            this.RightText.Text = "Done";
            // The Done click is wired here, so it exists only after the view has been built.
            this.RightText.Click += barItemRightSubmit_Clicked;
            this.RightText.Visibility = ViewStates.Visible;
            userFieldEditText = view.FindViewById<EditText>(Resource.Id.textInput);
            // An empty value shows an empty box in gray. AfterTextChanged later switches the text
            // to black once the user types something.
            if (String.IsNullOrEmpty(FormContent))
            {
                userFieldEditText.Text = "";
                userFieldEditText.SetTextColor(Resources.GetColor(Resource.Color.gray));
            }
            else
            {
                // Stored content may carry HTML, so only the plain text is shown, and the caret is
                // placed after the last character.
                userFieldEditText.Text = Utility.GetNoHTMLString(FormContent);
                userFieldEditText.SetSelection(userFieldEditText.Text.Length);
            }
            switch (FormType)
            {
                case UserFieldType.Text:
                    break;
                case UserFieldType.Number:
                case UserFieldType.Money:
                    {
                        // DigitsKeyListener(false, true) accepts digits and a decimal point but no
                        // sign, so a negative number cannot be typed into Number or Money fields.
                        // Text fields keep the default keyboard.
                        userFieldEditText.KeyListener = new DigitsKeyListener(false, true);
                    }
                    break;
            }
            // The handler is subscribed after the initial text is set, so that assignment does not
            // trigger it; the initial color is chosen by hand just above.
            userFieldEditText.AfterTextChanged += AfterTextChanged;
            // Relies on Dialog being present, so the fragment must be shown as a dialog rather
            // than embedded in a layout.
            OpenInputMethod();
        }

        /// <summary>
        /// Cancel closes the dialog without writing anything back to SourceFragment.
        /// </summary>
        protected override void HandleBackPress(object sender, EventArgs e)
        {
            Dismiss();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            // When the dialog was opened from DocumentListFilterStatusViewFragment, the footer
            // views are restored and the base OnDismiss is not called. Every other source goes
            // through the base handler. In both cases the keyboard is closed afterwards.
            if (SourceFragment is DocumentListFilterStatusViewFragment)
            {
                ((BaseActivity)this.Activity).ManageFooterView(true, true, true);
            }
            else
            {
                base.OnDismiss(dialog);
            }
            CloseInputMethod();
        }

        void CloseInputMethod()
        {
            // Hides the keyboard through the edit box's window token, and only when the input
            // method reports that it is active.
            if (inputMethonManager.IsActive)
            {
                inputMethonManager.HideSoftInputFromWindow(userFieldEditText.WindowToken, HideSoftInputFlags.None);
            }
        }

        void OpenInputMethod()
        {
            userFieldEditText.RequestFocus();
            // Asks the dialog window to show the keyboard while the box has focus, so the user can
            // type right away.
            Dialog.Window.SetSoftInputMode(SoftInput.StateVisible);
        }

        /// <summary>
        /// Returns true when ComUserFieldManager.CheckUserFieldLimit gives back a null or empty
        /// message. Otherwise it shows the message in an alert and returns false at once, without
        /// waiting for the alert. After the alert's OK button, the box is cleared only if
        /// isCleanTextView is true. Text fields pass false and keep their input, while Number and
        /// Money fields use the default and lose it.
        /// </summary>
        private bool CheckLimit(UserfieldValue userfieldValue, string value, bool isCleanTextView = true)
        {
            var warnningMessage = ComUserFieldManager.CheckUserFieldLimit(userfieldValue, value);
            if (!string.IsNullOrEmpty(warnningMessage))
            {
                new LORDAVIO.Client.Android.Views.AlertView("Informational Message", warnningMessage, null, new string[] { "OK" }, null, Activity, Views.AlertViewStyle.Alert, (s, e) => {
                    if (isCleanTextView)
                    {
                        userFieldEditText.Text = string.Empty;
                    }
                }).Show();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the box and writes the value to SourceFragment according to FilterType, then
        /// FormType. Every failed limit check returns early, so the dialog stays open for
        /// correction.
        /// </summary>
        void barItemRightSubmit_Clicked(object sender, EventArgs e)
        {
            string value = userFieldEditText.Text;
            switch (FilterType)
            {
                case FilterType.MyReferenceFilter:
                {
                    if(SourceFragment is DocumentListFilterViewFragment)
                    {
                        DocumentListFilterViewFragment documentListFilterViewFragment = SourceFragment as DocumentListFilterViewFragment;
                        // The reference filter is stored in upper case; the keyword filter below
                        // is stored as typed.
                        documentListFilterViewFragment.MyReference = value?.ToUpper();
                        Dismiss();
                        return;
                    }
                }
                    // If the source is not a DocumentListFilterViewFragment, control falls through
                    // to the FormType switch below.
                    break;
                case FilterType.KeywordFilter:
                {
                    if(SourceFragment is DocumentListFilterViewFragment)
                    {
                        DocumentListFilterViewFragment documentListFilterViewFragment = SourceFragment as DocumentListFilterViewFragment;
                        documentListFilterViewFragment.MyKeyword = value;
                        Dismiss();
                        return;
                    }
                }
                    break;
            }
            // Only DocFormTabFragment and DocControlListFragment targets run CheckLimit. Filter
            // and search targets take the value without a limit check.
            switch (FormType)
            {
                case UserFieldType.Text:
                    {
                        if (SourceFragment is DocFormTabFragment)
                        {
                            var docFormTabFragment = SourceFragment as DocFormTabFragment;
                            // Passing false keeps the rejected text in the box so the user can
                            // edit it.
                            if(!CheckLimit(docFormTabFragment.SeletedUserfieldValue, value, false))
                            {
                                return;
                            }
                            docFormTabFragment.MyUserFieldText = value;
                        }
                        if(SourceFragment is DocumentListFilterViewFragment)
                        {
                            DocumentListFilterViewFragment fragment = SourceFragment as DocumentListFilterViewFragment;
                            fragment.MyUserFieldText = value;
                        }
                        if(SourceFragment is PublicationSpaceSearchFragment)
                        {
                            PublicationSpaceSearchFragment fragment = SourceFragment as PublicationSpaceSearchFragment;
                            fragment.MyUserFieldText = value;
                        }
                        if (SourceFragment is DocControlListFragment)
                        {
                            var docControlListFragment = SourceFragment as DocControlListFragment;
                            if (!CheckLimit(docControlListFragment.SeletedUserfieldValue, value, false))
                            {
                                return;
                            }
                            docControlListFragment.MyUserFieldText = value;
                        }
                    }
                    break;
                case UserFieldType.Number:
                    {
                        // Each target first tries decimal.TryParse with the current culture and
                        // stores number.ToString(), so "007.50" is saved as "7.50". Empty input
                        // fails the parse, and the second check then stores the empty string,
                        // which clears the field. Non-empty text that does not parse, such as a
                        // lone ".", leaves the target property unchanged.
                        decimal number;
                        if (SourceFragment is DocFormTabFragment)
                        {
                            var docFormTabFragment = SourceFragment as DocFormTabFragment;
                            // The default isCleanTextView is used, so after the warning the box is
                            // emptied.
                            if (!CheckLimit(docFormTabFragment.SeletedUserfieldValue, value))
                            {
                                return;
                            }
                            if (decimal.TryParse(value, out number))
                            {
                                docFormTabFragment.MyUserFieldNumber = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                docFormTabFragment.MyUserFieldNumber = value;
                            }
                        }
                        if(SourceFragment is DocumentListFilterViewFragment)
                        {
                            DocumentListFilterViewFragment fragment = SourceFragment as DocumentListFilterViewFragment;
                            if (decimal.TryParse(value, out number))
                            {
                                fragment.MyUserFieldNumber = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                fragment.MyUserFieldNumber = value;
                            }
                        }
                        if(SourceFragment is PublicationSpaceSearchFragment)
                        {
                            PublicationSpaceSearchFragment fragment = SourceFragment as PublicationSpaceSearchFragment;
                            if (decimal.TryParse(value, out number))
                            {
                                fragment.MyUserFieldNumber = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                fragment.MyUserFieldNumber = value;
                            }
                        }
                        if (SourceFragment is DocControlListFragment)
                        {
                            var docControlListFragment = SourceFragment as DocControlListFragment;
                            if (!CheckLimit(docControlListFragment.SeletedUserfieldValue, value))
                            {
                                return;
                            }
                            if (decimal.TryParse(value, out number))
                            {
                                docControlListFragment.MyUserFieldNumber = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                docControlListFragment.MyUserFieldNumber = value;
                            }
                        }
                    }
                    break;
                case UserFieldType.Money:
                    {
                        // Same parse-and-normalize rules as Number, but the result goes to
                        // MyUserFieldMoney.
                        decimal number;
                        if (SourceFragment is DocFormTabFragment)
                        {
                            var docFormTabFragment = SourceFragment as DocFormTabFragment;
                            if (!CheckLimit(docFormTabFragment.SeletedUserfieldValue, value))
                            {
                                return;
                            }
                            if (decimal.TryParse(value, out number))
                            {
                                docFormTabFragment.MyUserFieldMoney = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                docFormTabFragment.MyUserFieldMoney = value;
                            }
                        }
                        if(SourceFragment is DocumentListFilterViewFragment)
                        {
                            DocumentListFilterViewFragment fragment = SourceFragment as DocumentListFilterViewFragment;
                            if (decimal.TryParse(value, out number))
                            {
                                fragment.MyUserFieldMoney = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                fragment.MyUserFieldMoney = value;
                            }
                        }
                        if(SourceFragment is PublicationSpaceSearchFragment)
                        {
                            PublicationSpaceSearchFragment fragment = SourceFragment as PublicationSpaceSearchFragment;
                            if (decimal.TryParse(value, out number))
                            {
                                fragment.MyUserFieldMoney = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                fragment.MyUserFieldMoney = value;
                            }
                        }
                        if (SourceFragment is DocControlListFragment)
                        {
                            var docControlListFragment = SourceFragment as DocControlListFragment;
                            if (!CheckLimit(docControlListFragment.SeletedUserfieldValue, value))
                            {
                                return;
                            }
                            if (decimal.TryParse(value, out number))
                            {
                                docControlListFragment.MyUserFieldMoney = number.ToString();
                            }
                            if (String.IsNullOrEmpty(value))
                            {
                                docControlListFragment.MyUserFieldMoney = value;
                            }
                        }
                    }
                    break;
            }
            // Reached after the FormType writes. It is also reached when neither switch matched
            // the source, in which case the dialog closes without writing anything.
            Dismiss();
        }


        /// <summary>
        /// Keeps the placeholder look in step with the content: gray while the box is empty, black
        /// once it has text.
        /// </summary>
        private void AfterTextChanged(object sender, global::Android.Text.AfterTextChangedEventArgs e)
        {
            if (e.Editable == null || String.IsNullOrEmpty(e.Editable.ToString()))
            {
                userFieldEditText.SetTextColor(Resources.GetColor(Resource.Color.gray));
            }
            else
            {
                userFieldEditText.SetTextColor(Resources.GetColor(Resource.Color.black));
            }
        }
    }
}
