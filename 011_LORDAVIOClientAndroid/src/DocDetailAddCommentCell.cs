/*
 * Wraps an inflated comment-entry layout and exposes its input and submit text views, leaving any
 * reaction to them to the caller.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    public class DocDetailAddCommentCell : LinearLayout
    {
        public TextView InputText { get; set; }
        public TextView SubmitText { get; set; }

        public DocDetailAddCommentCell(Context context) : base(context)
        {
            Initialize();
        }

        public DocDetailAddCommentCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public DocDetailAddCommentCell(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Inflating with this as root adds the layout's views to this cell, and every
            // constructor sets both properties from them right after.
            Inflate(Context, Resource.Layout.docdetail_addcomment_item, this);

            InputText = FindViewById<TextView>(Resource.Id.text_comment);
            SubmitText = FindViewById<TextView>(Resource.Id.text_submit);
        }
    }
}
