/*
 * Draws an arrow from StartPoint to MoveTo as a stroked shaft plus a filled triangular head at
 * MoveTo, with every coordinate multiplied by Ratio. Both paths are rebuilt from the current
 * points on each Draw.
 */
using Android.Graphics;
using Lordavio.Client.Core.MarkUp.ShapeDefinition;
using System;

namespace LORDAVIO.Client.Android.UIHelper.Drawing.ShapeUIView
{
    public class ArrowView : UIViewShapeBase
    {
        /// <summary>
        /// Head size in point units before Ratio: HEIGHT is the head's length along the shaft and
        /// WIDTH the width of its base.
        /// </summary>
        private static int WIDTH = 30;
        private static int HEIGHT = 30;

        public Path mPath1;

        public Path mPath;

        private double slopy;

        private double cosy;

        private double siny;

        public ArrowView(ShapeDefinitionBase shape) : base(shape)
        {
            mPath = new Path();
            mPath1 = new Path();
        }

        /// <summary>
        /// Needs an ArrowDefinition with both points set. A selected view uses SelectedColor
        /// instead of the arrow colour, and the stroke width is Thickness.
        /// </summary>
        public override void Draw(Canvas canvas)
        {
            var arrow = Shape as ArrowDefinition;
            if (arrow == null)
            {
                return;
            }

            if (IsSelected)
            {
                mPaint.Color = Color.Rgb((int)SelectedColor.R, (int)SelectedColor.G, (int)SelectedColor.B);
            }
            else
            {
                mPaint.Color = Color.Rgb((int)arrow.Color.R, (int)arrow.Color.G, (int)arrow.Color.B);
            }

            mPaint.StrokeWidth = arrow.Thickness;

            this.drawArrow();
            mPaint.SetStyle(Paint.Style.Stroke);
            canvas.DrawPath(mPath, mPaint);
            mPaint.SetStyle(Paint.Style.Fill);
            canvas.DrawPath(mPath1, mPaint);

        }

        private void drawArrow()
        {
            // Angle of the vector from the tip back to the start, so (cosy, siny) points from
            // MoveTo toward StartPoint.
            slopy = Math.Atan2(this.StartPoint.Y - this.MoveTo.Y, this.StartPoint.X - this.MoveTo.X);
            cosy = Math.Cos(slopy);
            siny = Math.Sin(slopy);
            mPath.Reset();
            // The shaft starts HEIGHT in from StartPoint and stops HEIGHT short of the tip, where
            // the head's base lies. Example: start (0,0) and end (100,0) give cosy -1 and siny 0,
            // so the shaft runs from x 30 to x 70.
            mPath.MoveTo((float)(this.StartPoint.X - HEIGHT * cosy) * Ratio, (float)(this.StartPoint.Y - HEIGHT * siny) * Ratio);
            mPath.LineTo((float)(this.MoveTo.X + HEIGHT * cosy) * Ratio, (float)(this.MoveTo.Y + HEIGHT * siny) * Ratio);

            mPath1.Reset();
            // Head: the tip is at MoveTo and the base corners sit HEIGHT back and WIDTH/2 to each
            // side; in the example above they are (70,-15) and (70,15).
            mPath1.MoveTo(this.MoveTo.X * Ratio, this.MoveTo.Y * Ratio);
            mPath1.LineTo((float)(this.MoveTo.X + (HEIGHT * cosy - WIDTH / 2d * siny)) * Ratio, (float)(this.MoveTo.Y + (HEIGHT * siny + WIDTH / 2d * cosy)) * Ratio);
            mPath1.LineTo((float)(this.MoveTo.X + (HEIGHT * cosy + WIDTH / 2d * siny)) * Ratio, (float)(this.MoveTo.Y - (WIDTH / 2d * cosy - HEIGHT * siny)) * Ratio);
            mPath1.Close();
        }
    }
}
