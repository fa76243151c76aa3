/*
 * Holds the views of one thumbnail row, found once in the inflated item layout so that binding
 * does not search the view tree again. The constructor also gives the image a light gray rounded
 * outline and the count badge a gray oval background. IsImageReady records whether the adapter
 * found the image file at the last bind.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace LORDAVIO.Client.Android
{
    internal class MyRecyclerviewHolder : RecyclerView.ViewHolder
    {
        public ImageView ImageView { get; private set; }
        public TextView TextView { get; private set; }

        public ProgressBar LoadingView { get; private set; }

        public TextView CountText { get; private set; }

        public bool IsImageReady { get; set; }

        public MyRecyclerviewHolder(global::Android.Views.View itemView) : base(itemView)
        {
            ImageView = itemView.FindViewById<ImageView>(Resource.Id.imgView)!;
            TextView = itemView.FindViewById<TextView>(Resource.Id.txtView)!;
            LoadingView = itemView.FindViewById<ProgressBar>(Resource.Id.loadingView)!;
            CountText = ItemView.FindViewById<TextView>(Resource.Id.txtCount)!;

            var imageBackground = new ShapeDrawable();
            // The eight values are an x and y radius for each of the four corners, all 8. Passing
            // null for the inset and inner radii draws one plain rounded outline.
            imageBackground.Shape = new RoundRectShape(new float[] { 8, 8, 8, 8, 8, 8, 8, 8 }, null, null);
            imageBackground.Paint.Color = Color.LightGray;
            imageBackground.Paint.SetStyle(Paint.Style.Stroke);
            imageBackground.Paint.StrokeWidth = 3;
            ImageView.Background = imageBackground;

            imageBackground = new ShapeDrawable();
            imageBackground.Shape = new OvalShape();
            imageBackground.Paint.Color = Color.Gray;
            CountText.Background = imageBackground;

        }
    }
}
