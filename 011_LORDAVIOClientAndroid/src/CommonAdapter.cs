using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// 通用 ListView 适配器
    /// </summary>
    /// <typeparam name="T">T:数据项类</typeparam>
    public abstract class CommonAdapter<T> : BaseAdapter
    {

        /// <summary>
        /// 布局转换器
        /// </summary>
        protected LayoutInflater mInflater;
        /// <summary>
        /// 上下文
        /// </summary>
        protected Context mContext;
        /// <summary>
        /// 数据列表
        /// </summary>
        protected List<T> mDatas;
        /// <summary>
        /// 布局文件id
        /// </summary>
        protected int mItemLayoutId;

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="context"></param>
        /// <param name="mDatas"></param>
        /// <param name="itemLayoutId"></param>
        public CommonAdapter(Context context, List<T> mDatas, int itemLayoutId)
        {
            this.mContext = context;
            this.mInflater = LayoutInflater.From(mContext);
            // Only the caller's list reference is stored. Later changes to that list show up after
            // NotifyDataSetChanged.
            this.mDatas = mDatas;
            this.mItemLayoutId = itemLayoutId;
        }

        /// <summary>
        /// 实现父类方法
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        /// <summary>
        /// 获取数据项
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public T GetDataItem(int position)
        {
            // Throws ArgumentOutOfRangeException for a position outside mDatas.
            return mDatas[position];
        }

        /// <summary>
        /// 实现父类方法
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override long GetItemId(int position)
        {
            // Ids are positions, so an item's id changes when the list is reordered.
            return position;
        }

        /// <summary>
        /// 实现父类方法
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A matching holder is taken from convertView's Tag, so convert only rebinds views
            // instead of inflating a new row.
            ViewHolder viewHolder = getViewHolder(position, convertView, parent);
            convert(viewHolder, GetDataItem(position));
            return viewHolder.getConvertView();
        }

        /// <summary>
        /// 返回数据数量
        /// </summary>
        public override int Count
        {
            get
            {
                // This must stay in step with GetDataItem, because the list view asks for every
                // position below this count.
                return mDatas.Count;
            }
        }

        /// <summary>
        /// 获取ViewHolder
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        private ViewHolder getViewHolder(int position, View convertView, ViewGroup parent)
        {
            return ViewHolder.get(mContext, convertView, parent, mItemLayoutId, position);
        }
        /// <summary>
        /// 数据和视图的绑定
        /// </summary>
        /// <param name="helper">辅助类</param>
        /// <param name="item">数据项</param>
        public abstract void convert(ViewHolder helper, T item);


    }

    /// <summary>
    /// 通用 ViewHolder
    /// </summary>
    public class ViewHolder : Java.Lang.Object
    {
        /// <summary>
        /// 视图缓存容器
        /// </summary>
        private global::Android.Util.SparseArray<View> cacheViews;
        /// <summary>
        /// 当前位置
        /// </summary>
        private int position;
        /// <summary>
        /// 视图转换器
        /// </summary>
        private View convertView;
        /// <summary>
        /// 视图布局文件
        /// </summary>
        private int layoutId;

        /// <summary>
        /// 实例化
        /// </summary>
        private ViewHolder(Context context, ViewGroup parent, int layoutId, int position)
        {
            this.position = position;
            this.layoutId = layoutId;
            this.cacheViews = new global::Android.Util.SparseArray<View>();
            this.convertView = LayoutInflater.From(context).Inflate(layoutId, parent, false);
            // The Tag stores the holder so get can recover it from a recycled convertView.
            this.convertView.Tag = this;
        }

        /// <summary>
        /// 获取ViewHolder实例
        /// </summary>
        /// <param name="context">上下文</param>
        /// <param name="convertView">转换视图</param>
        /// <param name="parent">父级容器</param>
        /// <param name="layoutId">ItemView布局文件</param>
        /// <param name="position">当前位置</param>
        /// <returns></returns>
        public static ViewHolder get(Context context, View convertView, ViewGroup parent, int layoutId, int position)
        {
            ViewHolder holder = null;
            if (convertView == null)
            {
                holder = new ViewHolder(context, parent, layoutId, position);
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
                // A recycled view with no holder, or one inflated from another layout, is not
                // reused; a fresh row is inflated instead.
                if (holder == null || holder.layoutId != layoutId)
                {
                    holder = new ViewHolder(context, parent, layoutId, position);
                }
                // Refreshed on every reuse so getPosition reports the row currently bound, not the
                // one first inflated.
                holder.position = position;

            }
            return holder;
        }

        /// <summary>
        /// 获取转换视图
        /// </summary>
        /// <returns></returns>
        public View getConvertView()
        {
            return convertView;
        }

        /// <summary>
        /// 获取子视图
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="viewId">视图id</param>
        /// <returns></returns>
        public T getView<T>(int viewId) where T : View
        {
            // SparseArray.Get returns null for an unknown id, which triggers the lookup below.
            View view = cacheViews.Get(viewId);
            if (view == null)
            {
                view = convertView.FindViewById(viewId);
                // A null lookup result is cached as null, so a missing id is searched again on
                // every call.
                cacheViews.Put(viewId, view);
            }
            return (T)view;
        }

        /// <summary>
        /// 设置TextView文本
        /// </summary>
        /// <param name="viewId"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public ViewHolder setText(int viewId, string text)
        {
            TextView tv = getView<TextView>(viewId);
            tv.Text = text;
            // Returns this so setter calls can be chained.
            return this;
        }

        /// <summary>
        /// 设置ImageView图像
        /// </summary>
        /// <param name="viewId">布局视图</param>
        /// <param name="drawableId">Drawable资源id</param>
        /// <returns></returns>
        public ViewHolder setImageResource(int viewId, int drawableId)
        {
            ImageView imageView = getView<ImageView>(viewId);
            imageView.SetImageResource(drawableId);
            return this;
        }


        /// <summary>
        /// 设置ImageView的imagebitmap
        /// </summary>
        /// <param name="viewId"></param>
        /// <param name="bm"></param>
        /// <returns></returns>
        public ViewHolder setImageBitmap(int viewId, Bitmap bm)
        {
            ImageView imageView = getView<ImageView>(viewId);
            imageView.SetImageBitmap(bm);
            return this;
        }

        /// <summary>
        /// 设置网络图片 为了避免从网络下载图片时导致的程序性能问题，
        /// 可以把网络图片下载到SD卡保存起来，然后由应用程序从SD卡中读取这些图片显示在ImageView中
        /// 当然也可以开启新线程和使用HTTPClient下载网络图片
        /// </summary>
        /// <param name="viewId"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public ViewHolder setImageByUrl(int viewId, string url)
        {
            // The argument is passed to DecodeFile, so it must be a local file path. A missing or
            // undecodable file yields a null bitmap, which clears the image.
            Bitmap bitmap = BitmapFactory.DecodeFile(url);
            this.getView<ImageView>(viewId).SetImageBitmap(bitmap);
            return this;
        }

        /// <summary>
        /// 获取位置
        /// </summary>
        /// <returns></returns>
        public int getPosition()
        {
            return position;
        }
    }

}
