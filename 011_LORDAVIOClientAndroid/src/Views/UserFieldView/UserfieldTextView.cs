/*
 * Lets the user type a value for a text, number or currency field in a half-screen dialog that
 * opens with the soft keyboard showing. The constructor loads the current value and, for Number
 * and CURRENCY, restricts input to digits and a decimal point. SaveUserField reads the box and
 * runs CheckLimit for the form, control-list and grid fragments. It then writes the result to the
 * property for the field type on whichever fragment type opened the dialog, normalising number and
 * currency text through decimal parsing. A failed limit check returns early and leaves the dialog
 * open; otherwise Dismiss closes it and hides the keyboard.
 */
using Android.Content;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LORDAVIO.Mobile.Common.Manager;
using System;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    /// <summary>
    /// Free-text editor for Text, Number and CURRENCY fields, checked against the field's limits on
    /// save.
    /// </summary>
    class UserfieldTextView : UserfieldBaseView
    {
        private EditText userFieldEditText;
        /// <summary>
        /// Fetched once in the constructor and used by CloseInputMethod.
        /// </summary>
        private InputMethodManager inputMethonManager;

        public UserfieldTextView(Context context, BaseFragment fragment, LORDAVIO.Client.Connector.CXApi.UserfieldValue ufValue, bool includeSaveBtn = true) : base(context, fragment, ufValue, includeSaveBtn)
        {
            ContentListView.Visibility = ViewStates.Gone;
            ContentView.LayoutParameters.Height = (int)(SourceFragment.Activity.Resources.DisplayMetrics.HeightPixels * 0.5);
            userFieldEditText = ContentView.FindViewById<EditText>(Resource.Id.userFieldEditText);
            userFieldEditText.Visibility = ViewStates.Visible;
            // SaveUserField reads the text box, not this value.
            SelectedValue = UserfieldValue.Value;
            inputMethonManager = (InputMethodManager)fragment.Activity.GetSystemService(Context.InputMethodService);

            // An empty DisplayText starts the box blank even when Value is set.
            if (string.IsNullOrEmpty(UserfieldValue.DisplayText))
            {
                userFieldEditText.Text = "";
            }
            else
            {
                // CURRENCY edits the stored Value rather than its display text; other types show
                // DisplayText passed through GetNoHTMLString.
                if (UserfieldValue.PrjDocSettingUserField.UserField.Type == LORDAVIO.Client.Connector.CXApi.UserFieldType.CURRENCY)
                {
                    userFieldEditText.Text = UserfieldValue.Value;
                }
                else
                {
                    userFieldEditText.Text = UIHelper.Utility.GetNoHTMLString(UserfieldValue.DisplayText);
                }
            }

            switch (UserfieldValue.PrjDocSettingUserField.UserField.Type)
            {
                case LORDAVIO.Client.Connector.CXApi.UserFieldType.Number:
                case LORDAVIO.Client.Connector.CXApi.UserFieldType.CURRENCY:
                    // DigitsKeyListener(false, true) accepts digits and a decimal point but no
                    // sign, so a minus cannot be typed; Text keeps the default key listener.
                    userFieldEditText.KeyListener = new DigitsKeyListener(false, true);
                    break;
            }

            OpenInputMethod();
        }

        /// <summary>
        /// CheckUserFieldLimit returns a message on failure and an empty or null string on success.
        /// The alert does not block: false is returned at once, and the box is cleared, if
        /// requested, only when the user presses OK.
        /// </summary>
        bool CheckLimit(LORDAVIO.Client.Connector.CXApi.UserfieldValue userfieldValue, string value, bool isCleanTextView = true)
        {
            string checkLimitMsg = ComUserFieldManager.CheckUserFieldLimit(userfieldValue, value);
            if (!string.IsNullOrEmpty(checkLimitMsg))
            {
                new AlertView("Informational Message", checkLimitMsg, null, new string[] { "OK" }, null, SourceFragment.Activity, AlertViewStyle.Alert, (s, e) =>
                {
                    if (isCleanTextView)
                    {
                        userFieldEditText.Text = string.Empty;
                    }
                }, false).Show();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Base dismissal runs first, then the keyboard is hidden.
        /// </summary>
        public override void Dismiss()
        {
            base.Dismiss();
            CloseInputMethod();
        }

        private void CloseInputMethod()
        {
            // The hide call is skipped when the input method manager reports it is not active.
            var isOpen = inputMethonManager.IsActive;
            if (isOpen)
            {
                inputMethonManager.HideSoftInputFromWindow(userFieldEditText.WindowToken, 0);//强制隐藏键盘  
            }
        }

        private void OpenInputMethod()
        {
            userFieldEditText.RequestFocus();
            // The box takes focus and the window asks for the keyboard to show, so typing lands in
            // the box as soon as the dialog opens.
            Window.SetSoftInputMode(SoftInput.StateVisible);
        }

        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }

        /// <summary>
        /// Limits come from each fragment's SeletedUserfieldValue, not from UserfieldValue.
        /// DocumentListFilterViewFragment and PublicationSpaceSearchFragment take the value with no
        /// limit check at all.
        /// </summary>
        public override void SaveUserField()
        {
            string value = userFieldEditText.Text;
            switch (UserfieldValue.PrjDocSettingUserField.UserField.Type)
            {
                case LORDAVIO.Client.Connector.CXApi.UserFieldType.Text:
                    // Text failures keep the typed text so it can be corrected. Number and CURRENCY
                    // pass the default and clear the field instead.
                    if (SourceFragment is DocFormTabFragment)
                    {
                        DocFormTabFragment fragment = SourceFragment as DocFormTabFragment;

                        if (!CheckLimit(fragment.SeletedUserfieldValue, value, false))
                            return;

                        // Text is stored as typed, with no parsing or trimming.
                        fragment.MyUserFieldText = value;
                    }
                    if (SourceFragment is DocumentListFilterViewFragment)
                    {
                        DocumentListFilterViewFragment documentListFilterViewFragment = SourceFragment as DocumentListFilterViewFragment;
                        documentListFilterViewFragment.MyUserFieldText = value;
                    }
                    if (SourceFragment is PublicationSpaceSearchFragment)
                    {
                        PublicationSpaceSearchFragment publicationSpaceSearchFragment = SourceFragment as PublicationSpaceSearchFragment;
                        publicationSpaceSearchFragment.MyUserFieldText = value;
                    }
                    if (SourceFragment is DocControlListFragment)
                    {
                        DocControlListFragment docControlListFragment = SourceFragment as DocControlListFragment;

                        if (!CheckLimit(docControlListFragment.SeletedUserfieldValue, value, false))
                            return;

                        docControlListFragment.MyUserFieldText = value;
                    }
                    if (SourceFragment is DocGridTabFragment)
                    {
                        DocGridTabFragment docTabFragment = SourceFragment as DocGridTabFragment;

                        if (!CheckLimit(docTabFragment.SeletedUserfieldValue, value, false))
                            return;

                        docTabFragment.MyUserFieldText = value;
                    }
                    break;

                case LORDAVIO.Client.Connector.CXApi.UserFieldType.Number:
                    // Parsed with the current culture. In en-US, "007" becomes 7 and is stored as
                    // "7", and "1.50" stays "1.50" because decimal keeps its scale. An empty box
                    // stores "". A non-empty value that fails to parse, such as ".", assigns
                    // nothing, so the fragment keeps its previous number while the dialog still
                    // closes.
                    decimal digit = 0;
                    if (SourceFragment is DocFormTabFragment)
                    {
                        DocFormTabFragment fragment = SourceFragment as DocFormTabFragment;

                        if (!CheckLimit(fragment.SeletedUserfieldValue, value))
                            return;

                        if (decimal.TryParse(value, out digit))
                        {
                            fragment.MyUserFieldNumber = digit.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            fragment.MyUserFieldNumber = value;
                        }
                    }
                    if (SourceFragment is DocumentListFilterViewFragment)
                    {
                        DocumentListFilterViewFragment documentListFilterViewFragment = SourceFragment as DocumentListFilterViewFragment;

                        if (decimal.TryParse(value, out digit))
                        {
                            documentListFilterViewFragment.MyUserFieldNumber = digit.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            documentListFilterViewFragment.MyUserFieldNumber = value;
                        }
                    }
                    if (SourceFragment is PublicationSpaceSearchFragment)
                    {
                        PublicationSpaceSearchFragment publicationSpaceSearchFragment = SourceFragment as PublicationSpaceSearchFragment;

                        if (decimal.TryParse(value, out digit))
                        {
                            publicationSpaceSearchFragment.MyUserFieldNumber = digit.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            publicationSpaceSearchFragment.MyUserFieldNumber = value;
                        }
                    }
                    if (SourceFragment is DocControlListFragment)
                    {
                        DocControlListFragment docControlListFragment = SourceFragment as DocControlListFragment;

                        if (!CheckLimit(docControlListFragment.SeletedUserfieldValue, value))
                            return;

                        if (decimal.TryParse(value, out digit))
                        {
                            docControlListFragment.MyUserFieldNumber = digit.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            docControlListFragment.MyUserFieldNumber = value;
                        }
                    }
                    if (SourceFragment is DocGridTabFragment)
                    {
                        DocGridTabFragment docTabFragment = SourceFragment as DocGridTabFragment;

                        if (!CheckLimit(docTabFragment.SeletedUserfieldValue, value))
                            return;

                        if (decimal.TryParse(value, out digit))
                        {
                            docTabFragment.MyUserFieldNumber = digit.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            docTabFragment.MyUserFieldNumber = value;
                        }
                    }
                    break;

                // Same flow as Number, but the result is written to the money field.
                case LORDAVIO.Client.Connector.CXApi.UserFieldType.CURRENCY:
                    decimal currency = 0;
                    if (SourceFragment is DocFormTabFragment)
                    {
                        DocFormTabFragment fragment = SourceFragment as DocFormTabFragment;

                        if (!CheckLimit(fragment.SeletedUserfieldValue, value))
                            return;

                        // decimal.ToString decides the stored text, so 12.5 is stored as "12.5"
                        // with no currency symbol and no fixed two decimals.
                        if (decimal.TryParse(value, out currency))
                        {
                            fragment.MyUserFieldMoney = currency.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            fragment.MyUserFieldMoney = value;
                        }
                    }
                    if (SourceFragment is DocumentListFilterViewFragment)
                    {
                        DocumentListFilterViewFragment documentListFilterViewFragment = SourceFragment as DocumentListFilterViewFragment;

                        if (decimal.TryParse(value, out currency))
                        {
                            documentListFilterViewFragment.MyUserFieldMoney = currency.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            documentListFilterViewFragment.MyUserFieldMoney = value;
                        }
                    }
                    if (SourceFragment is PublicationSpaceSearchFragment)
                    {
                        PublicationSpaceSearchFragment publicationSpaceSearchFragment = SourceFragment as PublicationSpaceSearchFragment;

                        if (decimal.TryParse(value, out currency))
                        {
                            publicationSpaceSearchFragment.MyUserFieldMoney = currency.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            publicationSpaceSearchFragment.MyUserFieldMoney = value;
                        }
                    }
                    // The pattern variable gives the cast fragment directly; the steps match the
                    // branches above.
                    if (SourceFragment is DocControlListFragment dClfragment)
                    {
                        if (!CheckLimit(dClfragment.SeletedUserfieldValue, value))
                            return;

                        if (decimal.TryParse(value, out currency))
                        {
                            dClfragment.MyUserFieldMoney = currency.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            dClfragment.MyUserFieldMoney = value;
                        }
                    }
                    if (SourceFragment is DocGridTabFragment dgFragment)
                    {
                        if (!CheckLimit(dgFragment.SeletedUserfieldValue, value))
                            return;

                        if (decimal.TryParse(value, out currency))
                        {
                            dgFragment.MyUserFieldMoney = currency.ToString();
                        }
                        else if (string.IsNullOrEmpty(value))
                        {
                            dgFragment.MyUserFieldMoney = value;
                        }
                    }
                    break;
            }
            // Reached only when every applicable limit check passed. It also runs when the field
            // type matches none of the three cases, closing without storing anything.
            Dismiss();
        }
    }
}
