/*
 * A RelativeLayout row, inflated from XML, that exposes two text views and an icon for callers to
 * fill. Lookup runs only in OnFinishInflate, so the properties stay null until inflation finishes,
 * and a view built only through a constructor never sets them.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	public class DocumentFilterUserFieldItem: RelativeLayout
	{
		public TextView TitleText { get; set; }
		public TextView ValueText { get; set; }
		public ImageView CheckIcon { get; set; }

		public DocumentFilterUserFieldItem(Context context) : base(context)
		{
		}

		public DocumentFilterUserFieldItem(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		void Initialize()
		{
			TitleText = FindViewById<TextView>(Resource.Id.textView1);
			ValueText = FindViewById<TextView>(Resource.Id.textView2);
			CheckIcon = FindViewById<ImageView>(Resource.Id.icon_arrow);
		}

		#region implemented abstract members of View

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();
			Initialize();
		}
		#endregion
	}
}
