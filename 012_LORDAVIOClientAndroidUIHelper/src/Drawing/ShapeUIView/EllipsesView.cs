/*
 * Paints an ellipse outline inscribed in the box from StartPoint to MoveTo, in the definition's
 * colour, or in SelectedColor when selected.
 */
using Android.Graphics;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView
{
    public class EllipsesView : UIViewShapeBase
    {
        /// <summary>
        /// Returns without drawing unless the shape is an EllipsesDefintion. The stroke width is
        /// the shape's Thickness, and the selected colour replaces the normal one after it is set.
        /// </summary>
        public override void Draw(Canvas cancas)
        {
            var ellip = Shape as EllipsesDefintion;
            if (ellip == null)
            {
                return;
            }

            RectF rect = new RectF(StartPoint.X, StartPoint.Y, MoveTo.X, MoveTo.Y);
            this.mPaint.StrokeWidth = Shape.Thickness;
            this.mPaint.SetStyle(Paint.Style.Stroke);
            mPaint.Color = Color.Rgb((int)ellip.Color.R, (int)ellip.Color.G, (int)ellip.Color.B);
            if (IsSelected)
            {
                mPaint.Color = Color.Rgb((int)SelectedColor.R, (int)SelectedColor.G, (int)SelectedColor.B);
            }
            cancas.DrawOval(rect, mPaint);
        }
        public EllipsesView(ShapeDefinitionBase shape) : base(shape)
        {
        }
    }
}
