// The Android stand-in: the TableView library (com.evrencoskun.tableview) as the app calls it. The table keeps its
// column headers, row headers and cells in the adapter; on each change it lays out one row of cell views per row
// (each cell's view inside a TableView.CellFrame, which the device can tap) and a tap raises CellClicked.
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Evrencoskun.Tableview.Adapter;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview.Holder;

namespace Com.Evrencoskun.Tableview
{
    public class TableView : LinearLayout
    {
        private AbstractTableAdapter adapter;

        public TableView(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public TableView(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }

        public event EventHandler<CellEventArgs> CellClicked;
        /// <summary>
        /// Only stored; this stub has no cell selection or selection colours, unlike the library.
        /// </summary>
        public bool IgnoreSelectionColors { get; set; }
        public bool SupportSeparatorRowColor { get; set; }
        public int RowHeaderWidth { get; private set; }
        /// <summary>
        /// The width is only stored; no row header is drawn here to use it.
        /// </summary>
        public void SetRowHeaderWidth(int width) => RowHeaderWidth = width;

        public AbstractTableAdapter Adapter
        {
            get => adapter;
            set { adapter = value; adapter.TableView = this; Relayout(); }
        }

        public CellRecyclerView GetCellRecyclerView() => new CellRecyclerView(adapter?.GetCellRecyclerViewAdapter());

        /// <summary>Lays the table out again from the adapter's items: a header row, then one row per cell row.</summary>
        internal void Relayout()
        {
            // Every change rebuilds all the views and calls the create and bind methods again for
            // each item, unlike the library's recycler views, which bind only the rows on screen
            // and reuse holders.
            RemoveAllViews();
            if (adapter == null) return;
            var header = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
            for (int c = 0; c < adapter.ColumnHeaders.Count; c++)
            {
                var holder = adapter.OnCreateColumnHeaderViewHolder(header, adapter.GetColumnHeaderItemViewType(c));
                adapter.OnBindColumnHeaderViewHolder(holder, adapter.ColumnHeaders[c], c);
                header.AddView(holder.ItemView);
            }
            // No row header column or corner view is built here, so OnCreateRowHeaderViewHolder,
            // OnBindRowHeaderViewHolder and OnCreateCornerView are never called; the library shows
            // both.
            AddView(header);
            for (int r = 0; r < adapter.Cells.Count; r++)
            {
                var row = new LinearLayout(Context) { Orientation = Orientation.Horizontal };
                var cells = adapter.Cells[r];
                for (int c = 0; c < cells.Count; c++)
                {
                    var frame = new CellFrame(Context);
                    var holder = adapter.OnCreateCellViewHolder(frame, adapter.GetCellItemViewType(c));
                    adapter.OnBindCellViewHolder(holder, cells[c], c, r);
                    frame.AddView(holder.ItemView);
                    int column = c, rowIndex = r;
                    frame.Click += (s, e) => { if (holder.CanClick) CellClicked?.Invoke(this, new CellEventArgs(holder, column, rowIndex)); };
                    row.AddView(frame);
                }
                AddView(row);
            }
        }

        /// <summary>The frame around one cell's view.</summary>
        public class CellFrame : FrameLayout
        {
            public CellFrame(Context context) : base(context) { }
        }

        public class CellEventArgs : EventArgs
        {
            public CellEventArgs(AbstractViewHolder cellView, int column, int row) { CellView = cellView; Column = column; Row = row; }
            public AbstractViewHolder CellView { get; }
            public int Column { get; }
            public int Row { get; }
        }
    }
}

namespace Com.Evrencoskun.Tableview.Adapter
{
    public interface ICell { object GetData(); }
    public interface IColumnHeader { object GetData(); }
    public interface IRowHeader { object GetData(); }

    public abstract class AbstractTableAdapter : Java.Lang.Object
    {
        internal TableView TableView;
        internal IList<IColumnHeader> ColumnHeaders = new List<IColumnHeader>();
        internal IList<IRowHeader> RowHeaders = new List<IRowHeader>();
        internal IList<IList<ICell>> Cells = new List<IList<ICell>>();

        protected AbstractTableAdapter(Context context) { Context = context; }
        public Context Context { get; }

        public abstract int GetCellItemViewType(int position);
        public abstract int GetColumnHeaderItemViewType(int position);
        public abstract int GetRowHeaderItemViewType(int position);
        public abstract void OnBindCellViewHolder(AbstractViewHolder holder, ICell cellItemModel, int columnPosition, int rowPosition);
        public abstract void OnBindColumnHeaderViewHolder(AbstractViewHolder holder, IColumnHeader columnHeaderItemModel, int columnPosition);
        public abstract void OnBindRowHeaderViewHolder(AbstractViewHolder holder, IRowHeader rowHeaderItemModel, int rowPosition);
        public abstract AbstractViewHolder OnCreateCellViewHolder(ViewGroup parent, int viewType);
        public abstract AbstractViewHolder OnCreateColumnHeaderViewHolder(ViewGroup parent, int viewType);
        public abstract AbstractViewHolder OnCreateRowHeaderViewHolder(ViewGroup parent, int viewType);
        public abstract View OnCreateCornerView();

        public void SetAllItems(IList<IColumnHeader> columnHeaders, IList<IRowHeader> rowHeaders, IList<IList<ICell>> cells)
        {
            ColumnHeaders = columnHeaders ?? new List<IColumnHeader>();
            RowHeaders = rowHeaders ?? new List<IRowHeader>();
            Cells = cells ?? new List<IList<ICell>>();
            NotifyDataSetChanged();
        }

        public void AddRow(int rowPosition, IRowHeader rowHeader, IList<ICell> cells)
        {
            if (cells == null) return;
            // Inserts without laying the table out again, so the new row shows only after a later
            // notify; the library's AddRow updates the table itself.
            Cells.Insert(Math.Min(rowPosition, Cells.Count), cells);
            if (rowHeader != null) RowHeaders.Insert(Math.Min(rowPosition, RowHeaders.Count), rowHeader);
        }

        public ICell GetCellItem(int columnPosition, int rowPosition) =>
            rowPosition >= 0 && rowPosition < Cells.Count && columnPosition >= 0 && columnPosition < Cells[rowPosition].Count ? Cells[rowPosition][columnPosition] : null;

        public void ChangeCellItem(int columnPosition, int rowPosition, ICell cellModel)
        {
            if (GetCellItem(columnPosition, rowPosition) == null) return;
            Cells[rowPosition][columnPosition] = cellModel;
            NotifyDataSetChanged();
        }

        /// <summary>The cells of one column, row by row.</summary>
        public IList<ICell> GetCellColumnItems(int columnPosition) =>
            Cells.Where(r => columnPosition < r.Count).Select(r => r[columnPosition]).ToList();

        public CellRecyclerViewAdapter GetCellRecyclerViewAdapter() => TableView == null ? null : new CellRecyclerViewAdapter(this);

        public void NotifyDataSetChanged() => TableView?.Relayout();
    }
}

namespace Com.Evrencoskun.Tableview.Adapter.Recyclerview
{
    public class CellRecyclerViewAdapter : Java.Lang.Object
    {
        private readonly AbstractTableAdapter adapter;
        internal CellRecyclerViewAdapter(AbstractTableAdapter adapter) { this.adapter = adapter; }
        public int ItemCount => adapter.Cells.Count;
        public void NotifyItemInserted(int position) => adapter.NotifyDataSetChanged();
        public void NotifyDataSetChanged() => adapter.NotifyDataSetChanged();
    }

    public class CellRecyclerView : Java.Lang.Object
    {
        private readonly CellRecyclerViewAdapter adapter;
        internal CellRecyclerView(CellRecyclerViewAdapter adapter) { this.adapter = adapter; }
        public CellRecyclerViewAdapter GetAdapter() => adapter;
    }
}

namespace Com.Evrencoskun.Tableview.Adapter.Recyclerview.Holder
{
    public abstract class AbstractViewHolder : Java.Lang.Object
    {
        protected AbstractViewHolder(View itemView) { ItemView = itemView; }
        public View ItemView { get; }
        public bool CanClick { get; set; } = true;
        public bool IsValidat { get; set; } = true;
        public void SetBackgroundColor(Android.Graphics.Color color) => ItemView.SetBackgroundColor(color);
    }
}
