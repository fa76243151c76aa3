/*
 * A search bar that switches between a read-only hint row and an editable row. It inflates the
 * search_bar layout into one child view and adds that to this RelativeLayout. EnableSearch moves
 * between the hint row and the edit row, and EnableAddImgOrCancelText switches between the add
 * icon and the cancel text. Every text change, whether typed or set in code, raises
 * OnSearchHandler with the full current text. The cancel and add taps raise their own events with
 * null arguments. The Visibility override also collapses the inflated child's height, so a hidden
 * bar takes no space.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using Java.Lang;

using System;

using Android;
using Android.Text;
namespace LORDAVIO.Client.Android.Views
{
    public class CXSearchBar : RelativeLayout, View.IOnClickListener, ITextWatcher
    {
        private LinearLayout readSearchLayout, searchLayout;
        private TextView cancelText;
        private ImageView deleteView, addView;
        private EditText searchEdit;
        private InputMethodManager mIMMService;
        private View view;
        private TextView searchHintText;
        public event EventHandler<string> OnSearchHandler;

        public event EventHandler OnCancleHandler;

        public event EventHandler OnAddEdithandler;

        /// <summary>
        /// Write-only property. A null or empty value falls back to the text "Search".
        /// </summary>
        public string SearchHinText
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    searchHintText.Text = "Search";
                }
                else
                {
                    searchHintText.Text = value;
                }
            }
        }

        /// <summary>
        /// Setting Text runs AfterTextChanged, so OnSearchHandler fires with this text. The cursor
        /// is then placed at the end. The text must not be null, because its Length is read.
        /// </summary>
        public void InitSearchText(string text)
        {
            searchEdit.Text = text;
            searchEdit.SetSelection(text.Length);
        }
        public CXSearchBar(Context context) : base(context)
        {
            Initialize(context);
        }

        public CXSearchBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public CXSearchBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }
        /// <summary>
        /// Besides the base visibility, this sets the height of the inflated child's layout params.
        /// Gone and Invisible set it to 0 and Visible sets it back to wrap-content. Those params
        /// come from AddView in Initialize.
        /// </summary>
        public override ViewStates Visibility
        {
            get
            {
                return base.Visibility;
            }
            set
            {
                base.Visibility = value;
                if (value == ViewStates.Gone || value == ViewStates.Invisible)
                {
                    view.LayoutParameters.Height = 0;
                }
                else if (value == ViewStates.Visible)
                {
                    view.LayoutParameters.Height = WindowManagerLayoutParams.WrapContent;
                }
            }
        }
        /// <summary>
        /// enable search
        /// </summary>
        /// <param name="enable"></param>
        public void EnableSearch(bool enable)
        {
            // Enabled shows the edit row and the cancel text in place of the hint row. Disabled
            // goes back to the hint row, with the cancel text made Invisible so its space is kept.
            // The add icon is hidden in both cases.
            if (enable)
            {
                readSearchLayout.Visibility = ViewStates.Gone;
                searchLayout.Visibility = ViewStates.Visible;
                cancelText.Visibility = ViewStates.Visible;
            }
            else
            {
                readSearchLayout.Visibility = ViewStates.Visible;
                searchLayout.Visibility = ViewStates.Gone;
                cancelText.Visibility = ViewStates.Invisible;

            }
            addView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// enable add or cancel 
        /// </summary>
        /// <param name="enableCancelText"></param>
        public void EnableAddImgOrCancelText(bool enableCancelText)
        {
            // The cancel text and the add icon are never shown together by this method.
            if (enableCancelText)
            {
                cancelText.Visibility = ViewStates.Visible;
                addView.Visibility = ViewStates.Gone;
            }
            else
            {
                cancelText.Visibility = ViewStates.Gone;
                addView.Visibility = ViewStates.Visible;
            }
        }

        private void Initialize(Context context)
        {
            // The layout is inflated with no root, so it is added to this view by hand at the end
            // of this method, with match-parent width params.
            view = View.Inflate(context, Resource.Layout.search_bar, null);
            readSearchLayout = (LinearLayout)view.FindViewById(Resource.Id.layout__search_bar_readSearched);
            searchLayout = (LinearLayout)view.FindViewById(Resource.Id.layout__search_bar_searched);
            cancelText = (TextView)view.FindViewById(Resource.Id.layout__search_bar_cancel);
            deleteView = (ImageView)view.FindViewById(Resource.Id.layout__search_bar_delete);
            searchEdit = (EditText)view.FindViewById(Resource.Id.layout__search_bar_edit);
            addView = (ImageView)view.FindViewById(Resource.Id.layout__search_bar_add);
            searchHintText = (TextView)view.FindViewById(Resource.Id.layout__search_bar_readSearch_text);
            mIMMService = (InputMethodManager)context.GetSystemService(Context.InputMethodService);

            // Starting state: the hint row is showing, and the delete icon is Invisible rather
            // than Gone, so it keeps its space while the text is empty.
            readSearchLayout.Visibility = ViewStates.Visible;
            searchLayout.Visibility = ViewStates.Gone;
            cancelText.Visibility = ViewStates.Gone;
            deleteView.Visibility = ViewStates.Invisible;
            addView.Visibility = ViewStates.Gone;
            cancelText.SetOnClickListener(this);
            deleteView.SetOnClickListener(this);
            searchEdit.AddTextChangedListener(this);
            addView.SetOnClickListener(this);
            // The keyboard's Search action only closes the keyboard. Search results come from the
            // text-change events, not from this action.
            searchEdit.EditorAction += (s, e) =>
            {
                if (e.ActionId == ImeAction.Search)
                {
                    CloseInputMethod();
                }
            };

            ViewGroup.MarginLayoutParams param = new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            AddView(view, param);
        }

        /// <summary>
        /// Dispatches on the id of the tapped view. In Initialize this listener is set on the
        /// cancel, delete and add views.
        /// </summary>
        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.layout__search_bar_readSearch_text:
                    {
                        searchEdit.RequestFocus();
                        mIMMService.ShowSoftInput(searchEdit, 0);
                    }
                    break;
                case Resource.Id.layout__search_bar_add:
                    {
                        if (OnAddEdithandler != null) OnAddEdithandler(this, null);

                        break;
                    }
                case Resource.Id.layout__search_bar_cancel:
                    {
                        // The keyboard is hidden before OnCancleHandler runs, so handlers see the
                        // bar without the soft input.
                        CloseInputMethod();
                        if (OnCancleHandler != null) OnCancleHandler(this, null);
                        break;
                    }
                case Resource.Id.layout__search_bar_delete:
                    {
                        // Clearing the text goes through AfterTextChanged. That hides the delete
                        // icon and sends an empty string to OnSearchHandler.
                        searchEdit.Text = "";
                    }
                    break;
                default:
                    break;
            }
        }

        public void ShowInputMethond()
        {
            searchEdit.RequestFocus();
            // If the input method is already active it is toggled first, and then a forced show is
            // requested for the edit field.
            if (mIMMService.IsActive)
            {
                mIMMService.ToggleSoftInput(0, HideSoftInputFlags.NotAlways);
            }
            mIMMService.ShowSoftInput(searchEdit, ShowFlags.Forced);
        }

        public void CloseInputMethod()
        {
            // Uses the edit field's window token, so the call has an effect only while the field
            // is attached to a window.
            mIMMService.HideSoftInputFromWindow(searchEdit.WindowToken, 0);
        }

        /// <summary>
        /// The delete icon is shown only when there is text, and Invisible keeps the row from
        /// shifting when it hides. The search event then fires on every change, including an empty
        /// result.
        /// </summary>
        public void AfterTextChanged(IEditable s)
        {
            // text change
            if (TextUtils.IsEmpty(s.ToString()))
            {
                deleteView.Visibility = ViewStates.Invisible;
            }
            else
            {
                deleteView.Visibility = ViewStates.Visible;
            }

            if (OnSearchHandler != null)
            {
                OnSearchHandler(this, s.ToString());
            }
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
        }

        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
        }
    }
}
