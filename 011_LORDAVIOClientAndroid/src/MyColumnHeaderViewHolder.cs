/*
 * Holds the text view and container of one column header cell, found by id in the inflated header
 * layout; the adapter sets the text, width and Disable flag and chooses the background from that
 * flag.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Evrencoskun.Tableview.Adapter;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview.Holder;

namespace LORDAVIO.Client.Android
{
    internal class MyColumnHeaderViewHolder : AbstractViewHolder
    {
        internal readonly TextView cell_textView;
        internal readonly LinearLayout container;
        internal bool Disable { get; set; } = false;
        internal MyColumnHeaderViewHolder(View itemView) : base(itemView)
        {
            container = itemView.FindViewById<LinearLayout>(Resource.Id.container);
            cell_textView = itemView.FindViewById<TextView>(Resource.Id.column_header_textView);
        }
    }
}
