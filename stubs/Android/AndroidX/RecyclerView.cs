// The Android stand-in: AndroidX.RecyclerView — the list holds one child per adapter row, made through the adapter's
// OnCreateViewHolder and OnBindViewHolder when the adapter is set and when it says its data changed. Layout managers
// and item decorations keep their settings (nothing is measured or drawn on this device).
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        private readonly List<ItemDecoration> decorations = new List<ItemDecoration>();

        public RecyclerView(Context context) : base(context) { }
        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public Adapter GetAdapter() => adapter;
        private Adapter adapter;
        public LayoutManager GetLayoutManager() => layoutManager;
        private LayoutManager layoutManager;

        public void SetLayoutManager(LayoutManager layout) => layoutManager = layout;
        public void AddItemDecoration(ItemDecoration decor) => decorations.Add(decor);

        public void SetAdapter(Adapter value)
        {
            if (adapter != null) adapter.Owner = null;
            adapter = value;
            if (adapter != null) adapter.Owner = this;
            Rebind();
        }

        /// <summary>Scrolls so that the row at the position shows (every row is a child here).</summary>
        public void ScrollToPosition(int position) { }

        internal void Rebind()
        {
            RemoveAllViews();
            if (adapter == null) return;
            // Creates a view for every adapter row at once, unlike AndroidX, which binds only the
            // rows its layout manager places on screen.
            for (int i = 0; i < adapter.ItemCount; i++) AddView(Bind(i));
        }

        internal void Rebind(int position)
        {
            if (adapter == null || position < 0 || position >= ChildCount) return;
            RemoveView(GetChildAt(position));
            AddView(Bind(position), position);
        }

        private View Bind(int position)
        {
            // Calls OnCreateViewHolder for each bind, with no recycled holders, unlike AndroidX,
            // which reuses holders of the same view type.
            var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(position));
            adapter.OnBindViewHolder(holder, position);
            // The offsets a decoration writes into the Rect are dropped here; AndroidX adds them
            // around the item when laying it out.
            foreach (var d in decorations) d.GetItemOffsets(new Rect(), holder.ItemView, this, new State());
            return holder.ItemView;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner;
            public abstract int ItemCount { get; }
            public virtual int GetItemViewType(int position) => 0;
            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);
            public abstract void OnBindViewHolder(ViewHolder holder, int position);
            public void NotifyDataSetChanged() => Owner?.Post(() => Owner?.Rebind());
            public void NotifyItemChanged(int position) => Owner?.Post(() => Owner?.Rebind(position));
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView) { ItemView = itemView; }
            public View ItemView { get; }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state) { }
        }

        public class State : Java.Lang.Object { }

        public abstract class LayoutManager : Java.Lang.Object { }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout) { Orientation = orientation; ReverseLayout = reverseLayout; }
        public int Orientation { get; }
        public bool ReverseLayout { get; }
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { SpanCount = spanCount; }
        public int SpanCount { get; }
    }
}
