using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	/// <summary>
	/// Row whose first child is the content and whose other children are the menu behind it;
	/// sliding moves the content's left margin, down to minus the menu's width when open.
	/// </summary>
	public class SlideItemLayout : LinearLayout
	{
		public bool EnableSlide { get; set; } = true;

		public bool IsMenuOpen { get; private set; }

		public SlideItemLayout(Context context) : base(context)
		{
		}

		public SlideItemLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		public SlideItemLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
		}

		protected SlideItemLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public int GetMenuWidth()
		{
			int width = 0;
			for (int i = 1; i < ChildCount; i++)
				width += GetChildAt(i).Width;
			return width;
		}

		public void SetLeftMargin(int margin)
		{
			if (ChildCount == 0) return;
			// The content never moves right of its place nor further left than the menu is wide.
			margin = Math.Max(-GetMenuWidth(), Math.Min(0, margin));
			var content = GetChildAt(0);
			var lp = content.LayoutParameters as ViewGroup.MarginLayoutParams
				?? new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			lp.LeftMargin = margin;
			content.LayoutParameters = lp;
		}

		public void SmoothOpenMenu()
		{
			SetLeftMargin(-GetMenuWidth());
			IsMenuOpen = true;
		}

		public void SmoothCloseMenu()
		{
			SetLeftMargin(0);
			IsMenuOpen = false;
		}
	}
}
