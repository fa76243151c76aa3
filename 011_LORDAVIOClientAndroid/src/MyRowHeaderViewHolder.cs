/*
 * Holds the text view and container of a row header cell, found by id in the inflated layout;
 * OnBindRowHeaderViewHolder fills the text and colors the background by the row's Disable flag.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Evrencoskun.Tableview.Adapter.Recyclerview.Holder;

namespace LORDAVIO.Client.Android
{
    internal class MyRowHeaderViewHolder : AbstractViewHolder
    {
        internal readonly TextView cell_textView;
        internal readonly LinearLayout container;
        internal bool Disable { get; set; } = false;
        internal MyRowHeaderViewHolder(View itemView) : base(itemView)
        {
            container = itemView.FindViewById<LinearLayout>(Resource.Id.container);
            cell_textView = itemView.FindViewById<TextView>(Resource.Id.column_header_textView);
        }
    }
}
