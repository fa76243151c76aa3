/*
 * Adds a fixed gap of space pixels below each RecyclerView item by setting only the bottom offset,
 * leaving the other offsets untouched.
 */
using AndroidX.RecyclerView.Widget;

namespace LORDAVIO.Client.Android
{
    internal class SpaceItemDecoration : RecyclerView.ItemDecoration
    {
        int space;

        public SpaceItemDecoration(int space)
        {
            this.space = space;
        }

        public override void GetItemOffsets(global::Android.Graphics.Rect outRect, global::Android.Views.View view, RecyclerView parent, RecyclerView.State state)
        {
            outRect.Bottom = space;
        }
    }
}
