/*
 * Paints a rectangle outline whose opposite corners are StartPoint and MoveTo, in the definition's
 * colour, or in SelectedColor when selected.
 */
using Android.Graphics;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView
{
    public class RectangleView : UIViewShapeBase
    {
        /// <summary>
        /// Skips shapes that are not a RectangleDefinition. The integer corners come straight from
        /// the view's points with no Ratio scaling, and the stroke width is the definition's
        /// Thickness.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            var rect = Shape as RectangleDefinition;
            if (rect == null)
            {
                return;
            }
            Rect targetrect = new Rect(this.StartPoint.X, this.StartPoint.Y, this.MoveTo.X, this.MoveTo.Y);
            this.mPaint.SetStyle(Paint.Style.Stroke);
            this.mPaint.StrokeWidth = rect.Thickness;
            this.mPaint.Color = Color.Rgb((int)rect.Color.R, (int)rect.Color.G, (int)rect.Color.B);
            if (IsSelected)
            {
                mPaint.Color = Color.Rgb((int)SelectedColor.R, (int)SelectedColor.G, (int)SelectedColor.B);
            }
            canvas.DrawRect(targetrect, mPaint);
        }
        public RectangleView(ShapeDefinitionBase shape) : base(shape)
        {
        }
    }
}
