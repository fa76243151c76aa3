/*
 * Binds a list of image-path and count pairs to a RecyclerView of thumbnails, numbering the rows
 * from one. When a row's file exists it is loaded through the image manager. Otherwise the row
 * shows a spinner and raises TriggerImageEvent so the owner can produce the file and rebind later.
 * Taps are forwarded through OnItemClick, and AddPin raises the count badge for a one-based page
 * number.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using LORDAVIO.Client.Android.Manager;

namespace LORDAVIO.Client.Android
{
    internal class MyRecyclerviewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Private list filled from the constructor's sequence. Each Key is a file path, and each
        /// Value is the badge count, which is shown only when it is above zero.
        /// </summary>
        List<KeyValuePair<string, int>> dataList = new List<KeyValuePair<string, int>>();

        internal Action<MyRecyclerviewHolder, int> TriggerImageEvent;

        internal Action<MyRecyclerviewHolder, int> OnItemClick;

        public MyRecyclerviewAdapter(IEnumerable<KeyValuePair<string, int>> dataList)
        {
            // A null or empty source leaves the list empty, so ItemCount is zero.
            if (dataList != null && dataList.Any())
            {
                this.dataList.AddRange(dataList);
            }
        }

        public override int ItemCount => dataList.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var vh = holder as MyRecyclerviewHolder;
            var item = dataList[position];
            var imagePath = item.Key;

            // The file check runs on every bind, so a file created after a TriggerImageEvent is
            // picked up when that row is rebound.
            if (File.Exists(imagePath))
            {
                ImageManagerFactory.GetManager().LoadImage(vh.ImageView.Context, vh.ImageView, imagePath, true, false, true, null, null);
                vh.IsImageReady = true;
                vh.LoadingView.Visibility = global::Android.Views.ViewStates.Gone;
            }
            else
            {
                vh.IsImageReady = false;
                // The bitmap is cleared so a recycled holder does not keep showing the previous
                // row's image while this one is awaited.
                vh.ImageView.SetImageBitmap(null);
                this.TriggerImageEvent?.Invoke(vh, position);
                vh.LoadingView.Visibility = global::Android.Views.ViewStates.Visible;
            }

            vh.TextView.Text = (position + 1).ToString() ?? "";

            // A new listener is set on each bind and replaces the one from the holder's earlier
            // position. The lambda captures this bind's position, so a click reports the position
            // as of the last bind.
            vh.ItemView.SetOnClickListener(new ClickListenerWrapper((v) =>
            {
                OnItemClick?.Invoke(vh, position);
            }));

            if (item.Value > 0)
            {
                vh.CountText.Text = item.Value.ToString();
                vh.CountText.Visibility = global::Android.Views.ViewStates.Visible;
            }
            else
            {
                vh.CountText.Visibility = global::Android.Views.ViewStates.Gone;
            }

        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(global::Android.Views.ViewGroup parent, int viewType)
        {
            var itemView = global::Android.Views.LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_imagepicker, parent, false);
            return new MyRecyclerviewHolder(itemView);
        }

        public void AddPin(int pageNumber)
        {
            // Pages are one-based, so page 3 updates index 2. Page numbers past the end of the
            // list are ignored.
            int index = pageNumber - 1;

            if (dataList.Count > index)
            {
                var item = dataList[index];

                // KeyValuePair cannot be changed in place, so the entry is replaced by one whose
                // count is one higher, for example 2 becomes 3. NotifyItemChanged then rebinds
                // only that row so the new badge shows.
                dataList[index] = new KeyValuePair<string, int>(item.Key, item.Value + 1);

                this.NotifyItemChanged(index);
            }
        }

        /// <summary>
        /// Wraps a managed delegate as Android's click listener. Deriving from Java.Lang.Object
        /// lets the instance be handed to the Java view.
        /// </summary>
        internal class ClickListenerWrapper : Java.Lang.Object, global::Android.Views.View.IOnClickListener
        {
            private Action<global::Android.Views.View> clickAction;

            public ClickListenerWrapper(Action<global::Android.Views.View> clickAction)
            {
                this.clickAction = clickAction;
            }

            public void OnClick(global::Android.Views.View? v)
            {
                clickAction?.Invoke(v);
            }
        }
    }
}
