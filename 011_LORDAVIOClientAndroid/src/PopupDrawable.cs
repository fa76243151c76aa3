/*
 * Drawable that fills a rounded rectangle with a small upward-pointing triangle near its top-right
 * corner, sized from the canvas on each draw. Draw rebuilds the outline with GeneratePath and
 * fills it with an anti-aliased paint; alpha and color filter changes go to that paint and request
 * a redraw.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Path = Android.Graphics.Path;

namespace LORDAVIO.Client.Android
{
    public class PopupDrawable : Drawable
    {
        Paint drawablePaint;
        Path drawablePath;
        int Radius = 40;
        float paddingTop;
        RectF radiusRectf;

        public PopupDrawable()
        {
            Initialize();
        }

        public override int Opacity => -3;

        void Initialize()
        {
            drawablePaint = new Paint(PaintFlags.AntiAlias);
            drawablePaint.SetStyle(Paint.Style.Fill);
            drawablePaint.Color = Color.ParseColor("#007AFF");
            drawablePath = new Path();
            // sin 30° is 0.5, so with Radius 40 the body starts 0.5 × 3 × 40 = 60 px below the
            // top, which is also the triangle's height.
            paddingTop = (float)(Math.Sin(30 * Math.PI / 180) * 3 * Radius);
            radiusRectf = new RectF();
        }

        public override void Draw(Canvas canvas)
        {
            GeneratePath(canvas);
            canvas.DrawPath(drawablePath, drawablePaint);
        }

        public override void SetAlpha(int alpha)
        {
            drawablePaint.Alpha = alpha;
            InvalidateSelf();
        }

        public override void SetColorFilter(ColorFilter cf)
        {
            drawablePaint.SetColorFilter(cf);
            InvalidateSelf();
        }

        void GeneratePath(Canvas canvas)
        {
            // The path and rect are reused across draws; without Reset, each draw would append to
            // the previous outline.
            drawablePath.Reset();//重置位置

            drawablePath.MoveTo(Radius, paddingTop);
            // The triangle's base runs from width − 160 to width − 40, with its tip at width − 100
            // and y 0; on a 400 px canvas that is 240 to 360, with the tip at 300.
            drawablePath.LineTo(canvas.Width - Radius - 3 * Radius, paddingTop);
            drawablePath.LineTo(canvas.Width - Radius - 1.5f * Radius, 0);
            drawablePath.LineTo(canvas.Width - Radius, paddingTop);

            radiusRectf.Set(canvas.Width - 2 * Radius, paddingTop, canvas.Width, paddingTop + 2 * Radius);
            // Corners are quarter arcs inside 80 px squares, taken clockwise from the top-right;
            // the last arc ends back at the start point (40, 60).
            drawablePath.ArcTo(radiusRectf, 270, 90, false);

            drawablePath.LineTo(canvas.Width, canvas.Height - Radius);

            radiusRectf.Set(canvas.Width - 2 * Radius, canvas.Height - 2 * Radius, canvas.Width, canvas.Height);
            drawablePath.ArcTo(radiusRectf, 0, 90, false);

            drawablePath.LineTo(Radius, canvas.Height);

            radiusRectf.Set(0, canvas.Height - 2 * Radius, 2 * Radius, canvas.Height);
            drawablePath.ArcTo(radiusRectf, 90, 90, false);

            drawablePath.LineTo(0, Radius + paddingTop);

            radiusRectf.Set(0, paddingTop, 2 * Radius, 2 * Radius + paddingTop);
            drawablePath.ArcTo(radiusRectf, 180, 90, false);

            drawablePath.Close();
        }
    }
}
