/*
 * Converts annotations between the server model (CxAnnotation, AnnotationType, PointF lists) and
 * the drawing view's DrawObject, in both directions. Going out, ConvertToAnnotationType,
 * ConvertPoints and ConvertColor turn a drawn object into a type, points and a hex colour,
 * dividing coordinates by the display ratios. Coming in, ConvertCxAnnotationToDrawObject computes
 * those ratios from the source image file's pixel size against the displayed bitmap, multiplies
 * stored points by them, and builds paints, rectangles, pins, QR bitmaps and freehand paths.
 * GetPinTextSize shrinks pin label text until it fits. The ratios returned through the out
 * parameters are the ones the caller should pass back to ConvertPoints.
 */
using LORDAVIO.Client.Android.Views;
using Java.Lang;
using Lordavio.Client.Core.MarkUp;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using Android.Graphics;
using static Android.Graphics.BitmapFactory;

namespace LORDAVIO.Client.Android.Manager;


/// <summary>
/// helper class for Annotation
/// </summary>
public class CxAnnonationHelper
{
    /// <summary>
    /// convert draw type to annotation type
    /// </summary>
    /// <param name="drawObject"></param>
    /// <returns></returns>
    public static AnnotationType ConvertToAnnotationType(PCDrawingImageView.DrawObject drawObject)
    {
        // Mirror of ConvertToDrawType; RECT and RECTANGLE, and Freehand and Polygon, are the pairs
        // whose names differ.
        switch (drawObject.DrawType)
        {
            case DrawType.QRCODE: return AnnotationType.QRCODE;
            case DrawType.RECT: return AnnotationType.RECTANGLE;
            case DrawType.TEXT: return AnnotationType.TEXT;
            case DrawType.ARROW: return AnnotationType.ARROW;
            case DrawType.ELLIPSE: return AnnotationType.ELLIPSE;
            case DrawType.SNAP: return AnnotationType.SNAP;
            case DrawType.Freehand: return AnnotationType.Polygon;
            // Any draw type not listed is saved as an arrow rather than rejected.
            default: return AnnotationType.ARROW;
        }
    }

    /// <summary>
    /// convert annotation type to draw type
    /// </summary>
    /// <param name="annotation"></param>
    /// <returns></returns>
    public static DrawType ConvertToDrawType(CxAnnotation annotation)
    {
        switch (annotation.Type)
        {
            case AnnotationType.QRCODE: return DrawType.QRCODE;
            case AnnotationType.RECTANGLE: return DrawType.RECT;
            case AnnotationType.TEXT: return DrawType.TEXT;
            case AnnotationType.ARROW: return DrawType.ARROW;
            case AnnotationType.ELLIPSE: return DrawType.ELLIPSE;
            case AnnotationType.SNAP: return DrawType.SNAP;
            case AnnotationType.Polygon: return DrawType.Freehand;
            // Unknown annotation types are drawn as arrows, matching the fallback in the other
            // direction.
            default: return DrawType.ARROW;
        }
    }

    /// <summary>
    /// convert draw object to cxpoints.
    /// </summary>
    /// <param name="drawObject"></param>
    /// <param name="ratioX"></param>
    /// <param name="ratioY"></param>
    /// <returns></returns>
    public static List<Connector.CXApi.PointF> ConvertPoints(PCDrawingImageView.DrawObject drawObject, float ratioX, float ratioY)
    {
        var points = new List<Connector.CXApi.PointF>();
        if (drawObject.DrawType == DrawType.ARROW)
        {
            // Arrows keep only their two end points, start (left, top) and end (right, bottom),
            // converted back to source pixels by dividing by the ratios; e.g. left 200 at ratioX
            // 0.5 gives x 400.
            points.Add(new Connector.CXApi.PointF { x = drawObject.DrawRect.Left / ratioX, y = drawObject.DrawRect.Top / ratioY });
            points.Add(new Connector.CXApi.PointF { x = drawObject.DrawRect.Right / ratioX, y = drawObject.DrawRect.Bottom / ratioY });
        }
        else if (drawObject.DrawType == DrawType.Freehand)
        {
            // Freehand returns the draw object's own points list unchanged: it is not a new list
            // and no ratio is applied.
            points = drawObject.points;
        }
        else
        {
            // Other shapes give four corners in the order top-left, top-right, bottom-right,
            // bottom-left; the loader later reads index 0 and index 2 as the opposite corners.
            points.Add(new Connector.CXApi.PointF { x = drawObject.DrawRect.Left / ratioX, y = drawObject.DrawRect.Top / ratioY });
            points.Add(new Connector.CXApi.PointF { x = drawObject.DrawRect.Right / ratioX, y = drawObject.DrawRect.Top / ratioY });
            points.Add(new Connector.CXApi.PointF { x = drawObject.DrawRect.Right / ratioX, y = drawObject.DrawRect.Bottom / ratioY });
            points.Add(new Connector.CXApi.PointF { x = drawObject.DrawRect.Left / ratioX, y = drawObject.DrawRect.Bottom / ratioY });
        }
        return points;
    }


    /// <summary>
    /// convert annotations to drawobject to draw onto bitmap canvas.
    /// </summary>
    /// <param name="annotations"></param>
    /// <param name="targetBitmap"></param>
    /// <param name="targetScale"></param>
    /// <param name="targetStrokeWidth"></param>
    /// <param name="localBitampPath"></param>
    /// <returns></returns>
    public static List<PCDrawingImageView.DrawObject> ConvertCxAnnotationToDrawObject(IEnumerable<CxAnnotation> annotations, Bitmap targetBitmap,
        float targetScale, float targetStrokeWidth, string localBitampPath, out float ratioX, out float ratioY)
    {

        //adjust position
        var options = new Options { InJustDecodeBounds = true };
        // Decodes only the image header, so the original pixel size is known without loading the
        // pixels into memory.
        DecodeFile(localBitampPath, options);
        var srcWidth = options.OutWidth;
        var srcHeight = options.OutHeight;
        // Display-to-source scale; e.g. a 1000-pixel-wide bitmap from a 2000-pixel-wide file gives
        // ratioX 0.5, so a stored x of 400 is drawn at 200. Both ratios are set even when there
        // are no annotations.
        ratioX = ((float)targetBitmap.Width) / srcWidth;
        ratioY = ((float)targetBitmap.Height) / srcHeight;

        // load settings
        var textSize = UIHelper.Utility.sp2px(MyApplication.Current, 18 / targetScale);
        var drawObjects = new List<PCDrawingImageView.DrawObject>();
        // Caches the pin text size for two label lengths, index 0 for codes of up to 3 characters
        // and index 1 for truncated ones, so the measuring loop runs at most once for each.
        var pinTextSize = new float[2];

        //adjust image size
        foreach (var annotation in annotations)
        {
            // Text annotations with no content are skipped entirely and produce no draw object.
            if (annotation.Type == AnnotationType.TEXT && string.IsNullOrEmpty(annotation.TextContent))
            {
                continue;
            }
            PCDrawingImageView.DrawObject notation = new PCDrawingImageView.DrawObject(annotation.PageNumber)
            {
                DocumentId = annotation.Document != null ? annotation.Document.Id : annotation.DocumentId,
                DrawType = ConvertToDrawType(annotation),
            };

            var paint = new Paint(PaintFlags.AntiAlias);

            // Snap annotations are pins anchored at their first point; they use only that point.
            if (annotation.Type == AnnotationType.SNAP)
            {

                float x;
                float y;
                // Default-created annotations store points in source image pixels; others are
                // scaled first from their container size to the source image size.
                if (annotation.CreatedType == AnnotationCreatedType.Default)
                {
                    x = annotation.Points[0].x * ratioX;
                    y = annotation.Points[0].y * ratioY;
                }
                else
                {
                    //ratio of destination VS source
                    var containerRatioH = srcHeight / annotation.ContainerHeight;
                    var containerRatioW = srcWidth / annotation.ContainerWidth;
                    //offset
                    x = annotation.Points[0].x * containerRatioW * ratioX;
                    y = annotation.Points[0].y * containerRatioH * ratioY;
                }
                // The hit rectangle is 24 wide and 32 high with its bottom edge on the anchor
                // point, so the pin's tip sits on the point.
                notation.DrawRect = new RectF(x - 12f,
                        y - 32f,
                        x + 12f,
                        y
                        );
                // The display rectangle is four times the hit rectangle, 96 by 128, and its width
                // is what GetPinTextSize fits the label into.
                notation.DisplayRect = new RectF(x - 48f,
                       y - 128f,
                       x + 48f,
                       y
                       );
                if (annotation.Document != null)
                {
                    string content = annotation.Document.PrjDocSetting.DocumentSetting.Code;
                    // Codes longer than 3 characters are cut to 3 plus "...", e.g. "ABCDE" becomes
                    // "ABC...".
                    notation.Tag = content.Length > 3 ? content.Substring(0, 3) + "..." : content;
                    int idx = content.Length > 3 ? 1 : 0;
                    paint.FakeBoldText = true;
                    // The paint is attached before sizing, so GetPinTextSize changes this paint
                    // instead of creating its own.
                    notation.DrawPaint = paint;
                    if (pinTextSize[idx] != 0)
                    {
                        paint.TextSize = pinTextSize[idx];
                    }
                    else
                    {
                        pinTextSize[idx] = GetPinTextSize(notation, textSize);
                    }
                }
            }
            else
            {
                paint.SetStyle(Paint.Style.Stroke);
                // A colour of "transparent" is drawn red; any other value is passed to ParseColor
                // as given.
                if (annotation.Color.Equals("transparent"))
                {
                    paint.Color = global::Android.Graphics.Color.ParseColor("#FF0000");
                }
                else
                {
                    paint.Color = global::Android.Graphics.Color.ParseColor(annotation.Color);
                }
                paint.StrokeWidth = targetStrokeWidth;

                var isContainerDefault = annotation.CreatedType == AnnotationCreatedType.Default;

                // Arrows, and any shape with two or fewer points, take their rectangle from points
                // 0 and 1 as start and end.
                if (annotation.Type == AnnotationType.ARROW || annotation.Points.Count <= 2)
                {
                    if (isContainerDefault)
                    {
                        notation.DrawRect = new RectF(
                            annotation.Points[0].x * ratioX,
                            annotation.Points[0].y * ratioY,
                            annotation.Points[1].x * ratioX,
                            annotation.Points[1].y * ratioY);
                    }
                    else
                    {
                        //ratio of destination VS source
                        var containerRatioH = srcHeight / annotation.ContainerHeight;
                        var containerRatioW = srcWidth / annotation.ContainerWidth;
                        //offset
                        notation.DrawRect = new RectF(
                           annotation.Points[0].x * ratioX * containerRatioW,
                            annotation.Points[0].y * ratioY * containerRatioH,
                            annotation.Points[1].x * ratioX * containerRatioW,
                            annotation.Points[1].y * ratioY * containerRatioH);
                    }
                    // The arrow head scales with the line; e.g. stroke width 3 gives an arrow
                    // height of 12.
                    notation.ArrowHeight = (int)(4 * targetStrokeWidth);
                }
                else
                {
                    // Shapes with more points use points 0 and 2, the top-left and bottom-right
                    // corners in the order ConvertPoints writes them.
                    if (isContainerDefault)
                    {
                        notation.DrawRect = new RectF(
                                    annotation.Points[0].x * ratioX,
                                    annotation.Points[0].y * ratioY,
                                    annotation.Points[2].x * ratioX,
                                    annotation.Points[2].y * ratioY);
                    }
                    else
                    {
                        //ratio of destination VS source
                        var containerRatioH = srcHeight / annotation.ContainerHeight;
                        var containerRatioW = srcWidth / annotation.ContainerWidth;
                        //offset
                        notation.DrawRect = new RectF(
                                    annotation.Points[0].x * ratioX * containerRatioW,
                                    annotation.Points[0].y * ratioY * containerRatioH,
                                    annotation.Points[2].x * ratioX * containerRatioW,
                                    annotation.Points[2].y * ratioY * containerRatioH);
                    }
                }

                if (annotation.Type == AnnotationType.TEXT)
                {
                    // Text uses the shared size computed before the loop and is filled rather than
                    // stroked.
                    paint.TextSize = textSize;
                    notation.DrawText = annotation.TextContent;
                    paint.SetStyle(Paint.Style.Fill);
                }
                else if (annotation.Type == AnnotationType.QRCODE)
                {
                    //ratio of destination VS source
                    var containerRatioH = srcWidth / annotation.ContainerWidth;
                    var containerRatioW = srcHeight / annotation.ContainerHeight;
                    //offset
                    var left = annotation.Points[0].x * ratioX * containerRatioH;
                    var top = annotation.Points[0].y * ratioY * containerRatioW;
                    // The QR rectangle's size is taken from the stored point differences without
                    // the display ratios; only its top-left corner is scaled.
                    var right = left + (annotation.Points[1].x - annotation.Points[0].x);
                    var bottom = top + (annotation.Points[2].y - annotation.Points[1].y);
                    notation.DrawRect = new RectF(left, top, right, bottom);

                    // TextContent carries the QR image as Base64; it is decoded and then scaled to
                    // the rectangle size times the container ratios and backImageScaleRatio.
                    byte[] decodedString = global::Android.Util.Base64.Decode(annotation.TextContent, global::Android.Util.Base64Flags.Default);

                    //save image bitmap
                    var bitmap = DecodeByteArray(decodedString, 0, decodedString.Length);
                    notation.QRCode = Bitmap.CreateScaledBitmap(bitmap,
                        (int)(notation.DrawRect.Width() * containerRatioH * (float)ImageManagerFactory.backImageScaleRatio),
                        (int)(notation.DrawRect.Height() * containerRatioW * (float)ImageManagerFactory.backImageScaleRatio),
                        false
                        );
                }
                else if (annotation.Type == AnnotationType.Polygon)
                {
                    //ratio of destination VS source
                    var containerRatioH = srcWidth / annotation.ContainerWidth;
                    var containerRatioW = srcHeight / annotation.ContainerHeight;
                    //offset
                    var path = new global::Android.Graphics.Path();
                    // The path starts from the first point, so the first pass adds a zero-length
                    // segment and each later pass joins a point to the one before it.
                    var previous = annotation.Points[0];
                    foreach (var point in annotation.Points)
                    {
                        path.MoveTo(point.x * containerRatioH * ratioX, point.y * containerRatioW * ratioY);
                        path.LineTo(previous.x * containerRatioH * ratioX, previous.y * containerRatioW * ratioY);
                        previous.x = point.x;
                        previous.y = point.y;
                    }
                    notation.FreeHandPath = path;
                }
            }

            // Every kept annotation gets a paint and is marked as not new.
            notation.DrawPaint = paint;
            notation.IsNew = false;
            drawObjects.Add(notation);
        }
        return drawObjects;
    }

    /// <summary>
    /// convert draw color to string.
    /// </summary>
    /// <param name="drawObject"></param>
    /// <returns></returns>
    public static string ConvertColor(PCDrawingImageView.DrawObject drawObject)
    {
        // The default applies when the object or its paint is null.
        string color = "#ed1c24";
        if (drawObject != null && drawObject.DrawPaint != null)
        {
            var c = drawObject.DrawPaint.Color;
            // Only exact matches for red, yellow, black, white and RGB(0,153,0) map to their own
            // hex values; every other colour is saved as "#3f48cc".
            if (c == global::Android.Graphics.Color.Red)
                color = "#ed1c24";
            else if (c == global::Android.Graphics.Color.Yellow)
                color = "#ffc90e";
            else if (c == global::Android.Graphics.Color.Black)
                color = "#000000";
            else if (c == global::Android.Graphics.Color.White)
                color = "#ffffff";
            else if (c == global::Android.Graphics.Color.Rgb(0, 153, 0))
                color = "#22b14c";
            else
                color = "#3f48cc";
        }
        return color;
    }


    /// <summary>
    /// calculate the text size that fits the pin.
    /// </summary>
    /// <param name="drawObject"></param>
    /// <param name="baseTextSize"></param>
    /// <returns></returns>
    public static float GetPinTextSize(PCDrawingImageView.DrawObject drawObject, float baseTextSize)
    {
        if (drawObject.DrawPaint == null)
        {
            drawObject.DrawPaint = new Paint(PaintFlags.AntiAlias)
            {
                FakeBoldText = true,
            };
        }
        var paint = drawObject.DrawPaint;
        paint.TextSize = baseTextSize;
        // The label may use at most 55% of the display width; with the 96-wide pin that is 52.8
        // pixels.
        var targetWidth = drawObject.DisplayRect.Width() * 0.55f;
        // Labels shorter than 3 characters are measured as "DEF", so short codes all get the same
        // size as a 3-letter code.
        var textContent = drawObject.Tag.Length >= 3 ? drawObject.Tag : "DEF";
        var width = paint.MeasureText(textContent);
        // Shrinks the text in 0.5 steps from the base size until the measured width fits.
        while (width > targetWidth)
        {
            paint.TextSize -= 0.5f;
            width = paint.MeasureText(textContent);
        }
        return paint.TextSize;
    }
}
