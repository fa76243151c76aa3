using Android.Content;
using Com.Evrencoskun.Tableview.Adapter;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Base for TableView adapters that use a single view type for cells, column headers and row
    /// headers. Subclasses only supply data and bind views.
    /// </summary>
    public abstract class BaseTableViewAdapter : AbstractTableAdapter
    {
        public BaseTableViewAdapter(Context context) : base(context)
        {
        }

        public override int GetCellItemViewType(int position)
        {
            // It is not necessary to create different view type in this sample.
            return 0;
        }

        public override int GetColumnHeaderItemViewType(int position)
        {
            // It is not necessary to create different view type in this sample.
            return 0;
        }

        public override int GetRowHeaderItemViewType(int position)
        {
            // It is not necessary to create different view type in this sample.
            return 0;
        }

        public override global::Android.Views.View OnCreateCornerView()
        {
            // A null root means no parent layout parameters are applied to the inflated corner
            // view.
            return global::Android.Views.LayoutInflater.From(Context).Inflate(Resource.Layout.tableview_corner_layout, null);
        }
    }

}
