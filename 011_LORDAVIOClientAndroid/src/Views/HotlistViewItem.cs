/*
 * A list row that inflates its own layout at construction and exposes its title, item text and
 * underline for an adapter to fill. Because every constructor calls Initialize, the children are
 * ready as soon as the object exists.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	public class HotlistViewItem : RelativeLayout
	{
		ImageView accessory;

		public TextView HotListGroupTitle { get; set; }
		public TextView HotListGroupItem { get; set; }
		public View UnderLine { get; set; }
		/// <summary>
		/// Write-only: only Arrow shows the image; any other value sets it to Gone, so it takes no
		/// layout space.
		/// </summary>
		public ListViewItemAccessory Accessory {
			set {
				if (value == ListViewItemAccessory.Arrow) {
					accessory.Visibility = ViewStates.Visible;
				} else {
					accessory.Visibility = ViewStates.Gone;
				}
			}
		}

		public HotlistViewItem(Context context) : base(context)
		{
			Initialize();
		}

		public HotlistViewItem(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public HotlistViewItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			// Passing this as root attaches the layout's views as children, so the following
			// lookups find them.
			Inflate(Context, Resource.Layout.hotlist_select_group_view_item, this);
			HotListGroupTitle = FindViewById<TextView>(Resource.Id.textView1);
			HotListGroupItem = FindViewById<TextView>(Resource.Id.textView2);
			accessory = FindViewById<ImageView>(Resource.Id.imageView1);
			UnderLine = FindViewById(Resource.Id.underLine);
		}
	}
}
