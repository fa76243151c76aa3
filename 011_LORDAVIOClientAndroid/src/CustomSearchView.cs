/*
 * Search bar view that starts hidden and opens itself whenever its Visibility is set to Visible.
 * Initialize inflates the layout, caches the child views and the input method service, then calls
 * HandlView(0), which hides the view and clears the query. Showing the view goes through
 * HandlView(1), which reveals the query row, focuses the edit box and raises the soft keyboard;
 * the cancel button calls HandlView(0) to hide it again. Every text change, including clearing, is
 * passed on to HandleQuery.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;

namespace LORDAVIO.Client.Android
{
    public class CustomSearchView : FrameLayout, View.IOnClickListener
    {
        LinearLayout searchView_click;
        LinearLayout searchView_queryView;
        TextView searchView_cancel;
        EditText searchView_query;
        ImageView searchView_clearImg;
        InputMethodManager inputMethod;
        /// <summary>
        /// Raised after every edit with the current text; clearing the query raises it with an
        /// empty string.
        /// </summary>
        public  EventHandler<string> HandleQuery;

        public CustomSearchView(Context context) :
            base(context)
        {
            Initialize(context);
        }

        public CustomSearchView(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize(context);
        }

        public CustomSearchView(Context context, IAttributeSet attrs, int defStyle) :
            base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        void Initialize(Context context)
        {
            Inflate(context, Resource.Layout.SearchView1, this);
            inputMethod = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
            searchView_click = FindViewById<LinearLayout>(Resource.Id.searchView_click);
            searchView_clearImg = FindViewById<ImageView>(Resource.Id.searchView_clearImg);
            searchView_cancel = FindViewById<TextView>(Resource.Id.searchView_cancel);
            searchView_query = FindViewById<EditText>(Resource.Id.searchView_query);
            searchView_queryView = FindViewById<LinearLayout>(Resource.Id.searchView_queryView);
            searchView_click.Visibility = ViewStates.Gone;
            searchView_queryView.Visibility = ViewStates.Visible;
            HandlView(0);
            searchView_clearImg.SetOnClickListener(this);
            searchView_cancel.SetOnClickListener(this);
            searchView_query.AfterTextChanged += (s, e) =>
            {
                // Concatenating with an empty string turns a null Editable into "", so subscribers
                // never receive null.
                string query = e.Editable + "";
                if (string.IsNullOrEmpty(query))
                {
                    searchView_clearImg.Visibility = ViewStates.Gone;
                }
                else
                {
                    searchView_clearImg.Visibility = ViewStates.Visible;
                }
                HandleQuery?.Invoke(s, query);
            };
        }

        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case Resource.Id.searchView_click:
                    HandlView(1);
                    break;
                case Resource.Id.searchView_clearImg:
                    ClearQuery();
                    break;
                case Resource.Id.searchView_cancel:
                    HandlView(0);
                    break;
            }
        }

        private void HandlView(int whichShow)
        {
            // 0 hides and resets the search view, 1 opens it for typing, and any other value does
            // nothing.
            if (whichShow == 0)
            {
                // This goes through the overridden Visibility setter; because the value is Gone,
                // it does not loop back into HandlView(1).
                Visibility = ViewStates.Gone;
                searchView_queryView.Visibility = ViewStates.Gone;
                // Clearing fires AfterTextChanged, so HandleQuery subscribers see the empty query.
                ClearQuery();
                CloseInputMethod();
            }
            else if (whichShow == 1)
            {
                searchView_click.Visibility = ViewStates.Gone;
                searchView_queryView.Visibility = ViewStates.Visible;
                searchView_query.RequestFocus();
                //激活输入法
                if (inputMethod != null && inputMethod.IsActive)
                {
                    // If the input method is already active, its soft keyboard is toggled first;
                    // ShowSoftInput then forces the keyboard up for the query box.
                    inputMethod?.ToggleSoftInput(0, HideSoftInputFlags.NotAlways);
                }
                inputMethod?.ShowSoftInput(searchView_query, ShowFlags.Forced);
            }
        }

        public void CloseInputMethod()
        {
            //关闭输入法
            inputMethod?.HideSoftInputFromWindow(searchView_query.WindowToken, HideSoftInputFlags.None);
        }

        void ClearQuery()
        {
            searchView_query.Text = null;
        }

        public override ViewStates Visibility
        {
            get { return base.Visibility; }
            set
            {
                // A request to show the view first prepares the query row and keyboard, then
                // applies the visibility.
                if (value == ViewStates.Visible)
                {
                    HandlView(1);
                }
                base.Visibility = value;
            }
        }

        public void HideCancelButton()
        {
            searchView_cancel.Visibility=ViewStates.Gone;
        }
    }
}
