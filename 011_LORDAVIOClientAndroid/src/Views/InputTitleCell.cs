/*
 * Inflates a layout holding a text field and a delete icon, then wires the two together. The icon
 * is shown only while the field is enabled and holds text, and tapping it empties the field. Each
 * text change is passed on to subscribers as a plain string. The Done keyboard action closes the
 * keyboard and drops focus.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Text;
using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android.Views
{
	public class InputTitleCell : LinearLayout
	{
		private ImageView deleteIcon;

		public EditText inputText { get; set; }

		public string HintString {
			get {
				return inputText.Hint;
			}
			set
			{
				inputText.Hint = value;
			}
		}

		public event EventHandler<string> AfterTextChanged;

		public InputTitleCell(Context context) : base(context)
		{
			Initialize();
		}

		public InputTitleCell (Context context, global::Android.Util.IAttributeSet attrs): base(context, attrs)
		{
			Initialize ();
		}

		public InputTitleCell (Context context, global::Android.Util.IAttributeSet attrs, int defStyle): base(context, attrs, defStyle)
		{
			Initialize ();
		}

		private void Initialize()
		{
			Inflate(Context, Resource.Layout.InputTitleCell, this);
			inputText = FindViewById<EditText>(Resource.Id.inputText);
			deleteIcon = FindViewById<ImageView>(Resource.Id.imageViewDeleteIcon);
			deleteIcon.Visibility = ViewStates.Invisible;
			inputText.Focusable = true;
			inputText.FocusableInTouchMode = true;
			inputText.AfterTextChanged += (s, e) =>
			{
				// Enabled is checked only here, so disabling the field later leaves a visible icon
				// showing until the next edit.
				if (e.Editable.ToString().Length > 0 && inputText.Enabled)
				{
					deleteIcon.Visibility = ViewStates.Visible;
				}
				else
				{
					deleteIcon.Visibility = ViewStates.Invisible;
				}
				AfterTextChanged?.Invoke(this, e.Editable.ToString());
			};
			deleteIcon.Click += (s, e) =>
			{
				// Clearing fires the text handler above, which hides the icon and notifies
				// subscribers with an empty string.
				inputText.Text = string.Empty;
			};
			inputText.EditorAction += (s, e) =>
			{
				if (e.ActionId == ImeAction.Done)
				{
					Utility.CloseKeybord (inputText, Context);
					inputText.ClearFocus ();
				}
			};
			inputText.FocusChange += (sender, e) => {
				if (e.HasFocus) {
					if (Utility.IsSoftInputShowing (Context as global::Android.App.Activity)) {
						if (!string.IsNullOrEmpty (inputText.Text)) {
							// Gaining focus while the keyboard is up puts the cursor after the
							// existing text.
							inputText.SetSelection (inputText.Text.Length);
						}
					}
				}
			};
		}
	}
}
