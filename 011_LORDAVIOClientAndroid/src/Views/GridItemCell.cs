/*
 * A compound view that inflates a grid cell layout into itself and exposes its icon, text and
 * action children as properties; each of the three constructors runs the same setup.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    public class GridItemCell : LinearLayout
    {
        public GridTextView CellData { get; set; }
        public ImageView CellIcon { get; set; }

        public ImageView CellAction { get; set; }

        public GridItemCell(Context context) : base(context)
        {
            Initialize();
        }

        public GridItemCell(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public GridItemCell(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Passing this as the root attaches the inflated children to the cell, so the
            // FindViewById lookups below search them.
            Inflate(Context, Resource.Layout.grid_item_cell, this);
            CellIcon = FindViewById<ImageView>(Resource.Id.cellIcon);
            CellData = FindViewById<GridTextView>(Resource.Id.cellData);
            CellAction = FindViewById<ImageView>(Resource.Id.cellAction);
        }

        /// <summary>
        /// Returning false leaves touches unconsumed, so they pass on to the parent view.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }
    }
}
