/*
 * Builds one comment row by inflating a layout into this frame and caching five TextViews as
 * public properties, which callers then fill in. Both constructors run the same Initialize, so the
 * row works whether it is created in code or from XML.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	public class DocDetailCommentItem : FrameLayout
	{
		public TextView CommentItemUserCode { get; set; }

		public TextView CommentItemStatu { get; set; }

		public TextView CommentItemDueDate { get; set; }

		public TextView CommentItemDescription { get; set; }

		public TextView CommentItemOffline { get; set; }

		public DocDetailCommentItem (Context context) : base (context)
		{
			Initialize ();
		}

		public DocDetailCommentItem (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		void Initialize ()
		{
			// Inflating with this as the root attaches the layout's children to this frame, so the
			// FindViewById calls below can find them; they must run after the inflate.
			Inflate (Context, Resource.Layout.DocDetailCommentItemView, this);
			CommentItemUserCode = FindViewById<TextView> (Resource.Id.CommentItemUserCode);
			CommentItemStatu = FindViewById<TextView> (Resource.Id.CommentItemStatu);
			CommentItemDueDate = FindViewById<TextView> (Resource.Id.CommentItemDueDate);
			CommentItemDescription = FindViewById<TextView> (Resource.Id.CommentItemDescription);
			CommentItemOffline = FindViewById<TextView> (Resource.Id.CommentItemOffline);
		}
	}
}
