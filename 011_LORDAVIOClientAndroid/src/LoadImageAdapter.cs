/*
 * Shows a grid of images described by (file name, selected) pairs, each with a marker for the
 * selected ones. convert builds each image path from dirPath and the pair's key. UpdateDataSource
 * swaps in a new list and directory, then tells the view to redraw.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Annotations;
using System.Collections.Generic;

namespace LORDAVIO.Client.Android
{
	// adpter
	internal class LoadImageAdapter : CommonAdapter<KeyValuePair<string, bool>>
	{

		// 用户选择的文件夹路径
		private string dirPath;

		public LoadImageAdapter(Context context, List<KeyValuePair<string, bool>> mDatas, int itemLayoutId, string dirPath) : base(context, mDatas, itemLayoutId)
		{
			this.dirPath = dirPath;
		}

		public override void convert(ViewHolder helper, KeyValuePair<string, bool> item)
		{
			// The loading placeholder is set first, then the real image is requested from its
			// path.
			helper.setImageResource(Resource.Id.id_item_image, Resource.Drawable.image_loading);
			// With dirPath "/sdcard/DCIM" and key "a.jpg" the path is "/sdcard/DCIM/a.jpg"; with
			// null or empty dirPath the key is used as the full path.
			helper.setImageByUrl(Resource.Id.id_item_image, string.IsNullOrEmpty(dirPath) ? item.Key : dirPath + "/" + item.Key);

			ImageView mImageView = helper.getView<ImageView>(Resource.Id.id_item_image);
			// Clears any color filter left on this image view.
			mImageView.SetColorFilter(null);

			mImageView = helper.getView<ImageView>(Resource.Id.id_item_select);
			// Gone hides the selection marker without keeping space for it.
			mImageView.Visibility = item.Value ? ViewStates.Visible : ViewStates.Gone;
		}

		[UiThread]
		public void UpdateDataSource(List<KeyValuePair<string, bool>> datas, string dirPath)
		{
			// The adapter keeps the passed list itself rather than a copy.
			this.mDatas = datas;
			this.dirPath = dirPath;

			/* 新的数据集合重新渲染 */
			this.NotifyDataSetChanged();
		}
	}
}
