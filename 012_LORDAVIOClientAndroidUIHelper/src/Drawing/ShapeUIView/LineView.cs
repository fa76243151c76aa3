/*
 * Draws a straight line between StartPoint and MoveTo for any shape definition, in the shape's
 * colour and Thickness.
 */
using Android.Graphics;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;

namespace LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView
{
    public class LineView : UIViewShapeBase
    {
        /// <summary>
        /// The cast accepts every ShapeDefinitionBase, so only a null Shape skips drawing. Text and
        /// free-hand shapes added through CxLayerAndroid.DrawLine use this view.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            var line = Shape as ShapeDefinitionBase;
            if (line == null)
            {
                return;
            }
            this.mPaint.Alpha = 1;
            this.mPaint.SetStyle(Paint.Style.Fill);
            this.mPaint.StrokeWidth = this.Shape.Thickness;
            this.mPaint.Color = Color.Rgb((int)this.Shape.Color.R, (int)this.Shape.Color.G, (int)this.Shape.Color.B);
            canvas.DrawLine(this.StartPoint.X, this.StartPoint.Y, this.MoveTo.X, this.MoveTo.Y, mPaint);
        }
        public LineView(ShapeDefinitionBase shape) : base(shape)
        {
        }
    }
}
