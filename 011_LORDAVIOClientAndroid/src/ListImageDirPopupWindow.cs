/*
 * Lists image folders in a popup and reports which one the user taps. ListImasgeDirAdapter fills
 * each row with the folder's name, first image and image count. ListImageDirPopupWindow binds that
 * adapter to its ListView and raises OnImageDirSelected with the tapped folder. initEvents uses
 * the ListView that initViews looks up, so initViews must run first.
 */
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android
{
	// list popup
	internal class ListImasgeDirAdapter : CommonAdapter<ImageFolder>
	{
		public ListImasgeDirAdapter(global::Android.Content.Context context, List<ImageFolder> datas, int ItemlayoutId) : base(context, datas, ItemlayoutId) { }

		public override void convert(ViewHolder helper, ImageFolder item)
		{
			// Each row shows the folder name, its first image loaded from FirstImagePath, and its
			// count as text.
			helper.setText(Resource.Id.id_dir_item_name, item.Name);
			helper.setImageByUrl(Resource.Id.id_dir_item_image, item.FirstImagePath);
			helper.setText(Resource.Id.id_dir_item_count, item.Count.ToString() ?? "");
		}
	}

	// choose image directory popup window
	internal class ListImageDirPopupWindow : BasePopupWindowForListView<ImageFolder>
	{
		private ListView mListDir;

		public event EventHandler<ImageFolder> OnImageDirSelected;

		public ListImageDirPopupWindow(int width, int height, List<ImageFolder> datas, View convertView)
				: base(convertView, width, height, true, datas) { }

		protected override void beforeInitWeNeedSomeParams(params object[] objs) { }

		public override void initViews()
		{
			// The cast throws if the view with this id is not a ListView.
			this.mListDir = (ListView)findViewById(Resource.Id.id_list_dir);
			mListDir.Adapter = new ListImasgeDirAdapter(context, mDatas, Resource.Layout.list_dir_item);
			mListDir.SetSelector(Resource.Drawable.listview_selector);
		}

		public override void initEvents()
		{
			this.mListDir.ItemClick += (s, e) =>
			{
				// With no subscriber, a tap does nothing. e.Position indexes mDatas, the same list
				// the adapter renders, so position 2 returns the third folder.
				if (this.OnImageDirSelected != null)
				{
					// call back select item
					this.OnImageDirSelected(this, this.mDatas[e.Position]);
				}
			};
		}

		public override void init() { }
	}
}
