/*
 * Wraps an inflated document title layout and exposes its title, reference and issue text views. A
 * write-only flag lets the caller collapse the title line.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    public class DocDetailTitleItemCell : LinearLayout
    {
        LinearLayout itemContainer;

        public TextView TitleText { get; set; }
        public TextView ReferenceText { get; set; }
        public TextView IssueText { get; set; }

        /// <summary>
        /// True sets the title to Gone, which frees its layout space; false makes it visible again.
        /// </summary>
        public bool HasNoTitle
        {
            set
            {
                if (value)
                {
                    TitleText.Visibility = ViewStates.Gone;
                }
                else
                {
                    TitleText.Visibility = ViewStates.Visible;
                }
            }
        }

        public DocDetailTitleItemCell(Context context) : base(context)
        {
            Initialize();
        }

        public DocDetailTitleItemCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public DocDetailTitleItemCell(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.docdetail_title_item, this);

            TitleText = FindViewById<TextView>(Resource.Id.text_title);
            ReferenceText = FindViewById<TextView>(Resource.Id.text_reference);
            IssueText = FindViewById<TextView>(Resource.Id.text_issue);
            // global:: is needed because inside this namespace a bare Android would resolve to
            // LORDAVIO.Client.Android; this looks up the framework content id, not an app
            // resource.
            itemContainer = FindViewById<LinearLayout>(global::Android.Resource.Id.Content);
        }
    }
}
