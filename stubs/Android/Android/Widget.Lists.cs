// The Android stand-in: adapters and adapter views. A list lays out its rows (adapter.GetView) on the UI thread after
// each change, a window of rows from FirstVisiblePosition, as a phone does (each row laid out 1/20 of the screen tall, the list filling the screen); the device picks rows by position.
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        int ViewTypeCount { get; }
        int GetItemViewType(int position);
        bool HasStableIds { get; }
        bool IsEmpty { get; }
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        private readonly List<DataSetObserver> observers = new List<DataSetObserver>();
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
        public virtual bool HasStableIds => false;
        public virtual bool IsEmpty => Count == 0;
        public virtual bool AreAllItemsEnabled() => true;
        public virtual bool IsEnabled(int position) => true;
        /// <summary>
        /// A second registration of the same observer is kept here and then notified twice, unlike
        /// Android, which throws on a null or already registered observer.
        /// </summary>
        public virtual void RegisterDataSetObserver(DataSetObserver observer) { lock (observers) observers.Add(observer); }
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) { lock (observers) observers.Remove(observer); }
        public virtual void NotifyDataSetChanged() { foreach (var o in Observers()) o.OnChanged(); }
        private DataSetObserver[] Observers() { lock (observers) return observers.ToArray(); }
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T this[int position] { get; }
        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object ?? (this[position] is T v && v != null ? new Java.Lang.ValueHolder<T>(v) : null);
    }

    public class HeaderViewListAdapter : Java.Lang.Object, IListAdapter
    {
        private readonly IList<View> headers, footers;
        public HeaderViewListAdapter(IList<View> headers, IList<View> footers, IListAdapter adapter) { this.headers = headers; this.footers = footers; WrappedAdapter = adapter; }
        public IListAdapter WrappedAdapter { get; }
        /// <summary>The header and footer views added as not selectable.</summary>
        internal ICollection<View> Unselectable { get; init; } = new List<View>();
        public int Count => headers.Count + (WrappedAdapter?.Count ?? 0) + footers.Count;
        private int Inner(int position) => position - headers.Count;
        private bool IsInner(int position) => Inner(position) >= 0 && Inner(position) < (WrappedAdapter?.Count ?? 0);
        /// <summary>
        /// Header and footer rows give null in this stub, unlike Android, which returns the data
        /// object that was passed in with that header or footer.
        /// </summary>
        public Java.Lang.Object GetItem(int position) => IsInner(position) ? WrappedAdapter.GetItem(Inner(position)) : null;
        public long GetItemId(int position) => IsInner(position) ? WrappedAdapter.GetItemId(Inner(position)) : -1;
        public View GetView(int position, View convertView, ViewGroup parent) =>
            position < headers.Count ? headers[position] : IsInner(position) ? WrappedAdapter.GetView(Inner(position), convertView, parent) : footers[position - headers.Count - WrappedAdapter.Count];
        public int ViewTypeCount => WrappedAdapter?.ViewTypeCount ?? 1;
        public int GetItemViewType(int position) => IsInner(position) ? WrappedAdapter.GetItemViewType(Inner(position)) : -2;
        public bool HasStableIds => WrappedAdapter?.HasStableIds ?? false;
        public bool IsEmpty => WrappedAdapter?.IsEmpty ?? true;
        /// <summary>
        /// The answer comes from the wrapped adapter alone here, unlike Android, which also gives
        /// false, when an adapter is wrapped, if any header or footer was added as not selectable.
        /// </summary>
        public bool AreAllItemsEnabled() => WrappedAdapter?.AreAllItemsEnabled() ?? true;
        public bool IsEnabled(int position) => IsInner(position) ? WrappedAdapter.IsEnabled(Inner(position)) : !Unselectable.Contains(GetView(position, null, null));
        public void RegisterDataSetObserver(DataSetObserver observer) => WrappedAdapter?.RegisterDataSetObserver(observer);
        public void UnregisterDataSetObserver(DataSetObserver observer) => WrappedAdapter?.UnregisterDataSetObserver(observer);
    }

    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public IOnItemClickListener OnItemClickListener { get; set; }
        public View EmptyView { get; set; }
        public virtual int FirstVisiblePosition { get; protected set; }
        public virtual int LastVisiblePosition => FirstVisiblePosition + ChildCount - 1;

        internal abstract IAdapter RawAdapter { get; }
        public int Count => RawAdapter?.Count ?? 0;
        public long GetItemIdAtPosition(int position) => RawAdapter?.GetItemId(position) ?? -1;

        /// <summary>What a tap on row <paramref name="position"/> does.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
            if (ItemClick != null) { ItemClick(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public interface IOnItemClickListener : Android.Runtime.IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract T Adapter { get; set; }
        internal override IAdapter RawAdapter => Adapter;
    }

    /// <summary>Lists and grids: rows are children, laid out (adapter.GetView) in a posted layout pass after a change.</summary>
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        /// <summary>How many rows the device's screen shows at once.</summary>
        public const int ScreenRows = 20;
        /// <summary>Every row is laid out this tall, stacked from the list's top (the screen's height over <see cref="ScreenRows"/>).</summary>
        private static int RowHeight => Android.Device.AndroidDevice.Current.Metrics.HeightPixels / ScreenRows;
        private IListAdapter adapter;
        private readonly Observer observer;
        private bool layoutPending;
        private IOnScrollListener scrollListener;

        protected AbsListView(Context context) : base(context) { observer = new Observer(this); }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { observer = new Observer(this); }
        protected AbsListView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { observer = new Observer(this); }

        public event EventHandler<ScrollEventArgs> Scroll;
        public void SetOnScrollListener(IOnScrollListener l) => scrollListener = l;
        public Android.Graphics.Color CacheColorHint { get; set; }
        public ChoiceMode ChoiceMode { get; set; }
        public int VisibleItemCount => ChildCount;
        public const int InvalidPosition = -1;

        /// <summary>The adapter position of the row under a point: rows stack from the top, each as tall as it is laid out.</summary>
        public int PointToPosition(int x, int y)
        {
            // Only y is checked and x is ignored, unlike Android, which also needs the point
            // inside the row's bounds. Example: rows 48 pixels tall with FirstVisiblePosition 10
            // put y = 100 in the third child, so the result is 12.
            int top = 0;
            for (int i = 0; i < ChildCount; i++)
            {
                top += GetChildAt(i).Height;
                if (y < top) return FirstVisiblePosition + i;
            }
            return InvalidPosition;
        }
        /// <summary>
        /// Both SetSelector overloads do nothing in this stub, unlike Android, which sets the
        /// drawable shown behind the pressed or selected row.
        /// </summary>
        public void SetSelector(int resId) { }
        public void SetSelector(Android.Graphics.Drawables.Drawable selector) { }

        internal IListAdapter ListAdapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                FirstVisiblePosition = 0;
                RequestRowLayout();
            }
        }

        public virtual void SetSelection(int position)
        {
            FirstVisiblePosition = Math.Max(0, position);
            RequestRowLayout();
        }

        /// <summary>Scrolls by a distance in pixels: the first visible row moves on by as many rows (of the first row's measured height) as it covers.</summary>
        public void SmoothScrollBy(int distance, int duration)
        {
            // The duration is ignored and the list jumps by whole rows at once, unlike Android,
            // which animates the pixel distance over duration milliseconds. A distance of 100 with
            // 48-pixel rows moves two rows, and any distance under one row moves nothing.
            int rowHeight = ChildCount > 0 ? GetChildAt(0).Height : 0;
            if (rowHeight > 0) SetSelection(FirstVisiblePosition + distance / rowHeight);
        }

        /// <summary>Lays out the rows now (the device calls this before it reads the screen).</summary>
        internal void LayoutRows()
        {
            layoutPending = false;
            var screen = Android.Device.AndroidDevice.Current.Metrics;
            SetMeasuredDimension(screen.WidthPixels, screen.HeightPixels);
            RemoveAllViews();
            var a = Adapter;
            int count = a?.Count ?? 0;
            if (FirstVisiblePosition >= count) FirstVisiblePosition = Math.Max(0, count - 1);
            for (int i = FirstVisiblePosition; i < count && i < FirstVisiblePosition + ScreenRows; i++)
            {
                var row = a.GetView(i, null, this);
                if (row == null) continue;
                if (row.Parent is ViewGroup p) p.RemoveView(row);
                row.PlaceRow(ChildCount * RowHeight, Width, RowHeight);
                AddView(row);
            }
            if (EmptyView != null) EmptyView.Visibility = count == 0 ? ViewStates.Visible : ViewStates.Gone;
            Scroll?.Invoke(this, new ScrollEventArgs(this, FirstVisiblePosition, ChildCount, count));
            scrollListener?.OnScroll(this, FirstVisiblePosition, ChildCount, count);
        }

        internal bool LayoutPending => layoutPending;

        private void RequestRowLayout()
        {
            if (layoutPending) return;
            layoutPending = true;
            Post(() => { if (layoutPending && Window is { Dismissed: false }) LayoutRows(); });
        }

        /// <summary>The row view at an adapter position, laying it out first when it is off the screen.</summary>
        internal View RowAt(int position)
        {
            if (layoutPending || position < FirstVisiblePosition || position > LastVisiblePosition)
            {
                if (position < FirstVisiblePosition || position > LastVisiblePosition) FirstVisiblePosition = Math.Max(0, position);
                LayoutRows();
                scrollListener?.OnScrollStateChanged(this, ScrollState.Idle);
            }
            return GetChildAt(position - FirstVisiblePosition);
        }

        private sealed class Observer : DataSetObserver
        {
            private readonly AbsListView list;
            public Observer(AbsListView list) { this.list = list; }
            public override void OnChanged() => list.RequestRowLayout();
            public override void OnInvalidated() => list.RequestRowLayout();
        }

        public interface IOnScrollListener : Android.Runtime.IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }
        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount) { View = view; FirstVisibleItem = firstVisibleItem; VisibleItemCount = visibleItemCount; TotalItemCount = totalItemCount; }
            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }
    }

    public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }
    public enum ChoiceMode { None = 0, Single = 1, Multiple = 2 }

    public class ListView : AbsListView
    {
        private readonly List<View> headers = new List<View>();
        private readonly List<View> footers = new List<View>();
        private IListAdapter inner;
        private readonly HashSet<View> unselectable = new HashSet<View>();

        public ListView(Context context) : base(context) { }
        public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// The defStyleAttr argument is dropped here, unlike Android, which applies that style to
        /// the list.
        /// </summary>
        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected ListView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override IListAdapter Adapter
        {
            get => ListAdapter;
            set { inner = value; ListAdapter = headers.Count + footers.Count > 0 ? new HeaderViewListAdapter(headers, footers, value) { Unselectable = unselectable } : value; }
        }
        public Android.Graphics.Drawables.Drawable Divider { get; set; }
        public int DividerHeight { get; set; }
        public Android.Graphics.Drawables.Drawable OverscrollFooter { get; set; }
        public int HeaderViewsCount => headers.Count;
        public void AddHeaderView(View v) { headers.Add(v); Adapter = inner; }
        /// <summary>
        /// This overload and the matching AddFooterView overload drop the data argument, unlike
        /// Android, which keeps it for that row.
        /// </summary>
        public void AddHeaderView(View v, Java.Lang.Object data, bool isSelectable) { if (!isSelectable) unselectable.Add(v); AddHeaderView(v); }
        public void AddFooterView(View v) { footers.Add(v); Adapter = inner; }
        public void AddFooterView(View v, Java.Lang.Object data, bool isSelectable) { if (!isSelectable) unselectable.Add(v); AddFooterView(v); }
        public void SetFooterDividersEnabled(bool enabled) { }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context) { }
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public override IListAdapter Adapter { get => ListAdapter; set => ListAdapter = value; }
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}
