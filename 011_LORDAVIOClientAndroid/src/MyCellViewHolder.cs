/*
 * Holds the views of one body cell in the list-control table, looked up once by id from the
 * inflated cell layout: a text view, a type icon, an action icon and the container whose width the
 * adapter resets on each bind. The adapter switches these views on and off for each column and
 * field type.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;
using Com.Evrencoskun.Tableview.Adapter;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview.Holder;
using static Android.Views.View;

namespace LORDAVIO.Client.Android
{
    internal class MyCellViewHolder : AbstractViewHolder
    {
        internal readonly TextView cell_textView;
        internal readonly ImageView cell_icon;
        internal readonly ImageView cell_icon_action;
        internal readonly LinearLayout container;
        internal bool Disable { get; set; } = false;
        internal MyCellViewHolder(View itemView) : base(itemView)
        {
            cell_textView = itemView.FindViewById<TextView>(Resource.Id.cell_textview);
            cell_icon = itemView.FindViewById<ImageView>(Resource.Id.cell_icon);
            container = itemView.FindViewById<LinearLayout>(Resource.Id.cell_container);
            cell_icon_action = itemView.FindViewById<ImageView>(Resource.Id.cell_icon_action);
        }
    }
}
