/*
 * Lets a user draw markup (rectangles, ovals, arrows, freehand strokes, wrapped text and pins)
 * over a zoomable photo, keeps it per page, and renders it into bitmaps. Touches arrive in
 * OnTouch, which in edit mode reloads the display-matrix values and passes the event to
 * ProcessTouchEvent for shapes, ProcessMoveObject for pin dragging or the gesture detector while
 * the text editor is open. Events that drawing does not claim go to the PhotoViewAttacher for pan
 * and zoom. Markup is stored in image pixels by inverting the display matrix, and OnDraw
 * concatenates the image matrix so it follows zoom. drawObjectList holds finished markup,
 * drawObject the one in progress, and undoObjectList the entries that Revoke pops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Lordavio.Client.Core.MarkUp;
using ImageViews.Photo;
using System.Diagnostics;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Android.UIHelper;
using Android.OS;
using JavaOutOfMemoryError = Java.Lang.OutOfMemoryError;
using JavaString = Java.Lang.String;
using PointF = LORDAVIO.Client.Connector.CXApi.PointF;
using Path = Android.Graphics.Path;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// The view registers itself as its own touch, global-layout and scale-change listener in
    /// Custominit, so the framework calls these interface methods on it.
    /// </summary>
    public class PCDrawingImageView : PhotoView, View.IOnTouchListener, ViewTreeObserver.IOnGlobalLayoutListener, PhotoViewAttacher.IOnScaleChangeListener
    {
        #region fields

        /// <summary>
        /// Current tool; it decides which branch ProcessTouchEvent, PhotoTapHandler, DrawOnTouch
        /// and DrawOnMove take.
        /// </summary>
        private DrawType _seletedToolType;
        private Color _selectedColor;
        private float _thickness;
        private bool _isEditMode;
        /// <summary>
        /// Shared live paint for the shape being drawn; committed objects get their own copy, so
        /// later color or thickness changes leave them as they were.
        /// </summary>
        private Paint drawPaint;
        /// <summary>
        /// Markup being created, dragged or text-edited right now; each gesture sets it back to
        /// null when it ends.
        /// </summary>
        private DrawObject drawObject;
        /// <summary>
        /// Markup for all pages, in image coordinates; the CurrentPageNumber filter is applied when
        /// drawing, hit-testing and exporting.
        /// </summary>
        private List<DrawObject> drawObjectList;
        /// <summary>
        /// Start of the gesture in image coordinates, the fixed corner for rectangles and ovals and
        /// the tail of arrows.
        /// </summary>
        private float downX;
        private float downY;
        /// <summary>
        /// Latest touch point: first in screen pixels so CheckBound can clamp it, then overwritten
        /// with image coordinates in DrawOnMove.
        /// </summary>
        private float moveX;
        private float moveY;
        /// <summary>
        /// View size captured on global layout; it is 0 before the first layout, which
        /// SetImageDrawable checks before it computes a fit scale.
        /// </summary>
        private int width;
        private int height;
        /// <summary>
        /// The 9 entries of the display matrix, reloaded on each edit-mode touch; indexes 0 and 4
        /// are the x and y scale and 2 and 5 the x and y translation, as in Android's Matrix
        /// layout.
        /// </summary>
        private float[] values;
        public bool IsFirstLoadForMarkup;
        /// <summary>
        /// Floating editor for the Text tool, positioned over the image by its margins; it is
        /// created in Custominit but joins the parent only in OnGlobalLayout.
        /// </summary>
        private EditText textInput;
        private ViewGroup.MarginLayoutParams textLayoutParam;
        private InputMethodManager inputManager;
        private const int TEXTSIZE = 6;
        /// <summary>
        /// Copy of the last Pin or Text touch made with MotionEvent.Obtain, because the framework
        /// reuses the original; PhotoTapHandler and the tool setter read it after the event has
        /// been delivered.
        /// </summary>
        private MotionEvent lastMotionEvent;
        /// <summary>
        /// Outline width for pins in move mode, taken from the live stroke width each time an image
        /// is set.
        /// </summary>
        private float standarBoundWidth;
        private int activePointerIndex;
        /// <summary>
        /// Set when a second finger lands; it stops Move from drawing and lets the attacher treat
        /// the gesture as a zoom until the next Down clears it.
        /// </summary>
        private bool invalidPointerDown;
        /// <summary>
        /// True only once a drag has passed touchSlop or a pin drag has begun; it decides whether
        /// the gesture is committed and whether OnTouch still forwards events to the attacher.
        /// </summary>
        private bool isDrawing;
        /// <summary>
        /// Distance in screen pixels a finger must travel before a drag counts as drawing rather
        /// than a tap.
        /// </summary>
        private float touchSlop;
        private float lastTouchX;
        private float lastTouchY;
        /// <summary>
        /// Used only while the text editor is visible, to catch the taps that close it.
        /// </summary>
        private GestureDetector gestureDetector;
        /// <summary>
        /// Previous freehand point in image coordinates; each move adds a segment that starts here.
        /// </summary>
        private float lastDetectedX;
        private float lastDetectedY;

        #endregion fields

        #region Properties
        const string TAG = "DrawingImageView";

        public DrawType SeletedToolType
        {
            get
            {
                return _seletedToolType;
            }

            set
            {
                _seletedToolType = value;
                // Leaving the Text tool while the editor is open sends the saved event to
                // ToggleInputText, which closes the editor and commits or drops the typed text.
                if (value != DrawType.Text && textInput.Visibility == ViewStates.Visible)
                    ToggleInputText(lastMotionEvent);
                // Redrawn so the move-mode pin outlines appear or vanish with the tool.
                PostInvalidate();
            }
        }

        public Color SelectedColor
        {
            get => _selectedColor;
            set
            {
                _selectedColor = value;
                // Both the live paint and the editor text take the color, so typed text previews
                // in the color it is committed with.
                drawPaint.Color = value;
                textInput.SetTextColor(value);
            }
        }

        public float Thickness
        {
            get
            {
                return _thickness;
            }
            set
            {
                // Paint values are only recomputed on a real change. They are divided by BaseScale
                // so the stroke keeps the chosen width on screen at the fitted zoom; thickness 5
                // at BaseScale 0.5 gives a 10-pixel image stroke and ArrowHeight 40.
                if (value != _thickness)
                {
                    _thickness = value;
                    drawPaint.StrokeWidth = value / BaseScale;
                    ArrowHeight = (int)(value * 4 / BaseScale);
                }
            }
        }

        public bool IsEditMode
        {
            get => _isEditMode;
            set
            {
                _isEditMode = value;
                // Leaving edit mode drops any open text edit without saving: the editor is cleared
                // and hidden, and a text object hidden for editing shows again with its old text.
                if (!value)
                {
                    textInput.Visibility = ViewStates.Gone;
                    textInput.Text = string.Empty;
                    inputManager.HideSoftInputFromWindow(textInput.WindowToken, 0);
                    if (drawObject != null)
                        drawObject.Hide = false;
                    drawObject = null;
                }
                PostInvalidate();
            }
        }

        /// <summary>
        /// True when edit mode is on with the MoveText tool, the mode that drags pins and outlines
        /// them.
        /// </summary>
        internal bool IsMoveMode => IsEditMode && _seletedToolType == DrawType.MoveText;

        /// <summary>
        /// Fit scale from image pixels to view pixels, set in SetImageDrawable; it stays 1 until
        /// the view has a size.
        /// </summary>
        public float BaseScale { get; private set; }

        #endregion Properties

        /// <summary>
        /// Arrow head length in image pixels, copied into each new arrow on Down; it is four times
        /// the thickness divided by BaseScale.
        /// </summary>
        public int ArrowHeight = 15;
        /// <summary>
        /// Multiplier applied to every arrow path coordinate in DrawArrow.
        /// </summary>
        public float Ratio = 1;

        /// <summary>
        /// Inset in screen pixels that CheckBound keeps between a drag point and the edge of the
        /// displayed image.
        /// </summary>
        private readonly int strokeWidth = 5;
        /// <summary>
        /// Undo stack. It holds newly committed objects themselves, and for pin drags it holds
        /// snapshot copies with the pin's rectangles from before the drag.
        /// </summary>
        private List<DrawObject> undoObjectList = new List<DrawObject>();

        private Drawable draftPin;
        /// <summary>
        /// Loaded on first use and dropped in OnDetachedFromWindow, so it is reloaded after the
        /// view is reattached.
        /// </summary>
        private Drawable DraftPin
        {
            get
            {
                if (draftPin == null)
                {
                    draftPin = Resources.GetDrawable(Resource.Drawable.PinDraft);
                }

                return draftPin;
            }
        }

        /// <summary>
        /// -1 means no tracked pointer; Down sets it and Up or Cancel resets it.
        /// </summary>
        private int activePointerId = -1;

        /// <summary>
        /// Page whose markup is drawn, hit-tested and exported; each new DrawObject is tagged with
        /// it.
        /// </summary>
        public int CurrentPageNumber { get; set; }

        /// <summary>
        /// Runs on every layout pass and keeps the view size, editor attachment and scale in step
        /// with the layout.
        /// </summary>
        public void OnGlobalLayout()
        {
            ((PhotoViewAttacher)IPhotoViewImplementation).OnGlobalLayout();
            width = Width;
            height = Height;

            // The editor is added to the parent only if it has no parent yet and the parent is not
            // a LinearLayout; an editor with no parent cannot be seen.
            if (!(Parent is LinearLayout) && textInput.Parent == null)
                ((ViewGroup)Parent).AddView(textInput, textLayoutParam);

            // Reapplying the last drawable recomputes BaseScale and the paint sizes with the new
            // width and height.
            if (_drawable is not null)
                SetImageDrawable(_drawable);
        }

        /// <summary>
        /// Wraps an existing Java peer for the runtime; unlike the other constructors it does not
        /// run Custominit.
        /// </summary>
        protected PCDrawingImageView(IntPtr ptr, JniHandleOwnership jniShip) : base(ptr, jniShip)
        {
        }

        public PCDrawingImageView(Context context)
            : this(context, null)
        {
        }

        public PCDrawingImageView(Context context, IAttributeSet attrs)
            : this(context, attrs, 0)
        {
        }

        /// <summary>
        /// The public constructors all end here, so an instance built from code or from a layout
        /// runs Custominit once.
        /// </summary>
        public PCDrawingImageView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Custominit();
        }

        protected void Custominit()
        {
            // The view listens to its own touches so OnTouch can choose between drawing and the
            // attacher's pan and zoom.
            SetOnTouchListener(this);
            if (ViewTreeObserver != null)
            {
                ViewTreeObserver.AddOnGlobalLayoutListener(this);
            }

            drawPaint = new Paint()
            {
                Color = Color.Red,
                AntiAlias = true
            };

            // Shapes are stroked by default; the Text tool switches the paint to Fill.
            drawPaint.SetStyle(Paint.Style.Stroke);
            BaseScale = 1;
            drawObjectList = new List<DrawObject>();

            textInput = new EditText(Context);
            textInput.SetPadding(0, 0, 0, 0);
            textInput.Visibility = ViewStates.Gone;
            textInput.SetMinimumWidth(50);
            textInput.SetBackgroundResource(Resource.Drawable.StrokeEditText);
            // -2 is WRAP_CONTENT for both sides; ToggleInputText later places the editor by
            // setting margins.
            textLayoutParam = new ViewGroup.MarginLayoutParams(-2, -2);
            inputManager = (InputMethodManager)Context.GetSystemService(Context.InputMethodService);
            // Editor text follows the current zoom, and OnScaleChange repeats this as the zoom
            // changes.
            textInput.SetTextSize(ComplexUnitType.Sp, 18 * Scale);
            // Paint text size is in image pixels, so the sp size is divided by BaseScale, which is
            // still 1 here.
            drawPaint.TextSize = Sp2Px(Context, 18 / BaseScale);
            SetOnScaleChangeListener(this);
            MaximumScale = 15f;
            touchSlop = ViewConfiguration.Get(Context).ScaledTouchSlop;

            // Removing the handler first means only one subscription exists even if Custominit
            // runs again.
            base.PhotoTap -= PhotoTapHandler;
            base.PhotoTap += PhotoTapHandler;

            gestureDetector = new GestureDetector(new CustomGestureListener(this));

            CurrentPageNumber = 1;
            // Keeps the keyboard from switching to a full-screen editor, so the image under the
            // editor stays in view.
            textInput.ImeOptions = ImeAction.ImeFlagNoFullscreen;
        }

        /// <summary>
        /// This view's own tap event, raised only for taps that do not create markup, so listeners
        /// do not see the taps that place pins or open the editor.
        /// </summary>
        public event EventHandler<PhotoViewAttacher.PhotoTapEventArgs> PhotoTap;

        /// <summary>
        /// Raised when a shape, pin placement, pin drag or text commit finishes; for a pin drag the
        /// sender is the DrawObject, otherwise it is the view.
        /// </summary>
        public event EventHandler DrawingTouchEnd;

        /// <summary>
        /// Raised each time the text editor opens, before the keyboard is shown.
        /// </summary>
        public event EventHandler BeforeDrawText;

        /// <summary>
        /// Finishes the tap tools once the attacher reports a tap; it relies on lastMotionEvent and
        /// values, which OnTouch and ProcessTouchEvent set earlier in the same gesture.
        /// </summary>
        private void PhotoTapHandler(object sender, PhotoViewAttacher.PhotoTapEventArgs e)
        {
            if (IsEditMode)
            {
                if (SeletedToolType == DrawType.Pin)
                {
                    // A tap inside an existing pin's DisplayRect is reported as a normal tap
                    // instead of placing a second pin on top of it.
                    if (GetDrawObjects().Any(x => x.DrawType == DrawType.Pin))
                    {
                        // The saved touch is mapped into image coordinates with the matrix values
                        // read on that touch.
                        var pointX = (lastMotionEvent.GetX(0) - values[2]) / values[0];
                        var pointY = (lastMotionEvent.GetY(0) - values[5]) / values[4];

                        if (GetDrawObjects().Any(x => x.DrawType == DrawType.Pin && x.DisplayRect.Contains(pointX, pointY)))
                        {
                            PhotoTap?.Invoke(sender, e);
                            drawObject = null;
                            return;
                        }
                    }

                    // DrawOnTouch builds the pin from the same saved event; a pin is committed at
                    // once, with no drag phase.
                    DrawOnTouch(lastMotionEvent);

                    // A fresh bold paint is used for the pin label; DrawMarkup sets its size,
                    // style and color when it draws.
                    drawObject.DrawPaint = new Paint(PaintFlags.AntiAlias) { FakeBoldText = true };
                    drawObjectList.Add(drawObject);
                    undoObjectList.Add(drawObject);
                    drawObject = null;
                    DrawingTouchEnd?.Invoke(this, null);
                }
                else if (SeletedToolType == DrawType.Text)
                {
                    // Fill style makes committed text solid; ToggleInputText copies drawPaint into
                    // the object when the editor closes.
                    drawPaint.SetStyle(Paint.Style.Fill);
                    drawPaint.SetTypeface(Typeface.Default);
                    ToggleInputText(lastMotionEvent);
                    activePointerId = -1;
                }
                else
                {
                    // Taps with any other tool are passed on unchanged.
                    PhotoTap?.Invoke(sender, e);
                }
            }
            else
            {
                PhotoTap?.Invoke(sender, e);
            }
        }

        private void textInputChange(object sender, AfterTextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Reads the pointer at activePointerIndex and falls back to the event's first pointer if
        /// the indexed read throws.
        /// </summary>
        private float GetActiveX(MotionEvent ev)
        {
            try
            {
                return ev.GetX(activePointerIndex);
            }
            catch (Exception)
            {
                return ev.GetX();
            }
        }
        private float GetActiveY(MotionEvent ev)
        {
            try
            {
                return ev.GetY(activePointerIndex);
            }
            catch (Exception)
            {
                return ev.GetY();
            }
        }
        /// <summary>
        /// Extracts the pointer index from a packed action; for 0x0105 (second pointer down),
        /// (0x0105 &amp; 0xFF00) &gt;&gt; 8 gives 1.
        /// </summary>
        protected int GetPointerIndex(int action)
        {
            return ((int)action & (int)MotionEventActions.PointerIndexMask) >> (int)MotionEventActions.PointerIndexShift;
        }

        /// <summary>
        /// Inverts the display matrix; with scale 2 and translation 100, screen x 300 maps to image
        /// x (300 - 100) / 2 = 100.
        /// </summary>
        private float[] ConvertPoint(float sourceX, float sourceY)
        {
            float[] point = new float[2];
            point[0] = (sourceX - values[2]) / values[0];
            point[1] = (sourceY - values[5]) / values[4];
            return point;
        }

        /// <summary>
        /// Draws one object in image coordinates, either onto the view canvas (matrix already
        /// applied) or onto an export bitmap. Hidden objects are skipped, so text being edited is
        /// not drawn under the editor, and drawTag controls pin labels.
        /// </summary>
        private void DrawMarkup(DrawObject dobj, Canvas canvas, bool drawTag = true)
        {
            if (dobj.Hide)
                return;
            switch (dobj.DrawType)
            {
                case DrawType.Rectangle:
                    canvas.DrawRect(dobj.DrawRect, dobj.DrawPaint);
                    break;
                case DrawType.Circle:
                    canvas.DrawOval(dobj.DrawRect, dobj.DrawPaint);
                    break;
                case DrawType.Arrow:
                    DrawArrow(dobj, canvas);
                    break;
                case DrawType.Text:
                    DrawWrappedString(canvas, dobj);
                    break;
                case DrawType.QRCode:
                    DrawQRCode(dobj, canvas);
                    break;
                case DrawType.FreeHand:
                    DrawFreeHand(dobj, canvas);
                    break;
                case DrawType.Cloud:
                    break;
                case DrawType.Pin:
                    // In move mode each pin gets a red outline of the DisplayRect that
                    // ProcessMoveObject hit-tests. The paint is changed in place, and the label
                    // branch below sets style and color again.
                    if (IsMoveMode)
                    {
                        dobj.DrawPaint.SetStyle(Paint.Style.Stroke);
                        dobj.DrawPaint.Color = Color.Red;
                        dobj.DrawPaint.StrokeWidth = standarBoundWidth;

                        canvas.DrawRect(dobj.DisplayRect, dobj.DrawPaint);
                    }
                    if (dobj.Drawable != null)
                    {
                        // DisplayRect is rebuilt on every draw from DrawRect: 96/BaseScale wide,
                        // centered on DrawRect, and 96/BaseScale tall (64 times 1.5), with its
                        // bottom on DrawRect's bottom. At BaseScale 0.5 that is a 192 by 192 box,
                        // replacing the smaller box set during touches.
                        var bottomCoe = 1.5f;

                        var center = (dobj.DrawRect.Left + dobj.DrawRect.Right) / 2;

                        dobj.DisplayRect = new RectF(center - 48 / BaseScale,
                            (int)dobj.DrawRect.Bottom - (64 * bottomCoe / BaseScale),
                            center + (48 / BaseScale), (int)dobj.DrawRect.Bottom);

                        dobj.Drawable.SetBounds((int)dobj.DisplayRect.Left, (int)dobj.DisplayRect.Top,
                            (int)dobj.DisplayRect.Right, (int)dobj.DisplayRect.Bottom);

                        dobj.Drawable.Draw(canvas);
                    }
                    if (drawTag && !string.IsNullOrEmpty(dobj.Tag))
                    {
                        // Label size comes from the helper; the label is then centered
                        // horizontally in the pin's display box.
                        dobj.DrawPaint.TextSize = CxAnnonationHelper.GetPinTextSize(dobj, 150f);

                        var label = dobj.Tag;
                        dobj.DrawPaint.SetStyle(Paint.Style.Fill);
                        dobj.DrawPaint.Color = dobj.TextColor;
                        dobj.DrawPaint.FakeBoldText = true;
                        var fontMetrics = dobj.DrawPaint.GetFontMetrics();
                        var width = dobj.DrawPaint.MeasureText(label);
                        var h = fontMetrics.Bottom - fontMetrics.Top;
                        var x = dobj.DisplayRect.Left + (dobj.DisplayRect.Width() - width) / 2;
                        var centerY = dobj.DisplayRect.Top + (dobj.DisplayRect.Bottom - dobj.DisplayRect.Top) / 2;
                        // Subtracting fontMetrics.Top, which is negative, turns the box center
                        // into a baseline that centers the text vertically; the label is then
                        // raised by a tenth of the box height.
                        var y = centerY - h / 2 - fontMetrics.Top - dobj.DisplayRect.Height() * 0.1f;
                        canvas.DrawText(label, (float)x, (float)y, dobj.DrawPaint);
                    }
                    break;
            }
        }
        private void DrawQRCode(DrawObject drawObject, Canvas canvas)
        {
            // The bitmap is drawn unscaled with its top-left corner at DrawRect's top-left.
            canvas.DrawBitmap(drawObject.QRCode, drawObject.DrawRect.Left, drawObject.DrawRect.Top, drawObject.DrawPaint);
        }
        private void DrawCloud(DrawObject drawObject, Canvas canvas)
        {
            canvas.DrawPath(drawObject.FreeHandPath, drawObject.DrawPaint);
        }
        private void DrawFreeHand(DrawObject drawObject, Canvas canvas)
        {
            // The path already holds every segment added in DrawOnMove, so one call draws the
            // whole stroke.
            canvas.DrawPath(drawObject.FreeHandPath, drawObject.DrawPaint);
        }

        /// <summary>
        /// Returns false only for a Down outside the displayed image, leaving that gesture to the
        /// attacher; later events of an accepted gesture are handled wherever they land.
        /// </summary>
        private bool ProcessTouchEvent(MotionEvent ev)
        {
            RectF rect = DisplayRect;
            float[] eventPoint = { ev.GetX(), ev.GetY() };
            int action = (int)ev.Action;
            int actionMaked = action & (int)MotionEventActions.Mask;
            if (actionMaked != (int)MotionEventActions.Down
                || (actionMaked == (int)MotionEventActions.Down && rect.Contains(eventPoint[0], eventPoint[1])))
            {
                // MoveText drags pins and has its own handler.
                if (SeletedToolType == DrawType.MoveText)
                {
                    return ProcessMoveObject(ev);
                }
                // Pin and Text act on taps: the event is only saved here, and the work is done in
                // PhotoTapHandler once the attacher recognises the tap.
                if (SeletedToolType == DrawType.Pin || SeletedToolType == DrawType.Text)
                {
                    if (ev.ActionMasked == MotionEventActions.Down)
                        activePointerId = ev.GetPointerId(0);

                    lastMotionEvent = MotionEvent.Obtain(ev);
                    isDrawing = false;
                    return true;
                }

                // Shapes are stroked; the Text tool may have left the paint set to Fill.
                drawPaint.SetStyle(Paint.Style.Stroke);

                switch (ev.ActionMasked)
                {
                    case MotionEventActions.Down:

                        // DrawOnTouch creates the object at once, but it is kept only if the drag
                        // later passes the slop.
                        activePointerId = ev.GetPointerId(0);
                        lastTouchX = GetActiveX(ev);
                        lastTouchY = GetActiveY(ev);

                        isDrawing = false;
                        invalidPointerDown = false;

                        DrawOnTouch(ev);
                        break;

                    case MotionEventActions.PointerDown:
                        // A second finger turns the gesture into a zoom, so Move stops extending
                        // the shape.
                        invalidPointerDown = true;
                        PostInvalidate();
                        break;

                    case MotionEventActions.Move:
                        if (invalidPointerDown)
                            break;

                        // Without an object from Down there is nothing to extend.
                        if (drawObject == null)
                            break;

                        var x = GetActiveX(ev);
                        var y = GetActiveY(ev);


                        var dx = x - lastTouchX;
                        var dy = y - lastTouchY;

                        // The slop is measured from the Down point; with a slop of 24, a move of
                        // dx 10, dy 20 is about 22.4 and is still a tap.
                        if (!isDrawing)
                            isDrawing = System.Math.Sqrt(dx * dx + dy * dy) >= touchSlop;

                        if (isDrawing)
                            DrawOnMove(ev);
                        break;

                    case MotionEventActions.Cancel:
                        activePointerId = -1;
                        break;

                    case MotionEventActions.Up:
                        // Only a drag that passed the slop is committed; a plain tap drops the
                        // object made on Down.
                        activePointerId = -1;

                        if (isDrawing)
                        {
                            // Objects marked IsEdit are skipped. A new object gets its own copy of
                            // the paint, so later color or thickness changes leave it unchanged.
                            if (drawObject != null && !drawObject.IsEdit)
                            {
                                drawObject.DrawPaint = new Paint(drawPaint);
                                drawObjectList.Add(drawObject);
                                undoObjectList.Add(drawObject);
                                DrawingTouchEnd?.Invoke(this, null);
                            }

                            PostInvalidate();
                        }
                        drawObject = null;
                        isDrawing = false;
                        break;

                    case MotionEventActions.PointerUp:
                        int pointerIndex = GetPointerIndex((int)ev.Action);
                        int pointerId = ev.GetPointerId(pointerIndex);

                        break;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drags an existing saved pin: Down picks it and pushes an undo snapshot, Move re-anchors
        /// it to the finger, and Up reports the move or drops the snapshot.
        /// </summary>
        private bool ProcessMoveObject(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    isDrawing = false;
                    invalidPointerDown = false;

                    downX = (e.GetX(0) - values[2]) / values[0];
                    downY = (e.GetY(0) - values[5]) / values[4];

                    // Only saved pins (DocumentId above zero) on the current page that already
                    // have a DisplayRect can be picked; the first hit wins.
                    var pins = drawObjectList.Where(x => x.DrawType == DrawType.Pin && x.DocumentId > 0
                        && x.PageNumber == CurrentPageNumber && x.DisplayRect != null);
                    foreach (var pin in pins)
                    {
                        if (pin.DisplayRect.Contains(downX, downY))
                        {
                            drawObject = pin;
                            // The snapshot copies the rectangles rather than sharing them, so
                            // Revoke can later restore the pin's position from before the drag.
                            undoObjectList.Add(new DrawObject()
                            {
                                DisplayRect = new RectF(drawObject.DisplayRect),
                                DrawRect = new RectF(drawObject.DrawRect),
                                DrawType = DrawType.Pin,
                                DocumentId = drawObject.DocumentId,
                                TextColor = drawObject.TextColor
                            });
                            break;
                        }
                    }
                    break;

                case MotionEventActions.PointerDown:
                    invalidPointerDown = true;
                    PostInvalidate();
                    break;

                case MotionEventActions.Move:
                    if (drawObject != null)
                    {
                        isDrawing = true;
                        // The pin is re-anchored with its bottom center at the finger: DrawRect is
                        // 24 by 32 image pixels and DisplayRect is 48 by 64 divided by BaseScale,
                        // both ending at curY.
                        float curX = (e.GetX(0) - values[2]) / values[0];
                        float curY = (e.GetY(0) - values[5]) / values[4];

                        // IsEdit marks the pin as moved, for GetEditedDrawChild and Revoke, and
                        // keeps OnDraw from giving it the live paint.
                        drawObject.IsEdit = true;
                        //center pin
                        var rectLeft = curX - 12;
                        var rectRight = curX + 12;
                        var rectTop = curY - 32;

                        if (drawObject.DrawRect is not null)
                        {
                            drawObject.DrawRect.Set(rectLeft, rectTop, rectRight, curY);
                        }
                        else
                        {
                            drawObject.DrawRect = new RectF(rectLeft, rectTop, rectRight, curY);
                        }
                        var displayLeft = curX - 24 / BaseScale;
                        var displayRight = curX + 24 / BaseScale;
                        var displayTop = curY - 64 / BaseScale;

                        if (drawObject.DisplayRect is null)
                        {
                            drawObject.DisplayRect = new RectF(displayLeft, displayTop, displayRight, curY);
                        }
                        else
                        {
                            drawObject.DisplayRect.Set(displayLeft, displayTop, displayRight, curY);
                        }

                        // Both boxes are pushed back inside the image before the redraw.
                        CheckPinBound(drawObject);
                        PostInvalidate();
                    }
                    break;

                case MotionEventActions.Cancel:
                    activePointerId = -1;
                    drawObject = null;
                    break;

                case MotionEventActions.Up:
                    activePointerId = -1;

                    // A drag is reported with the pin as sender. A touch that never moved removes
                    // the snapshot pushed on Down, so a plain tap leaves the undo stack unchanged.
                    if (isDrawing)
                    {
                        if (drawObject != null && drawObject.IsEdit) DrawingTouchEnd?.Invoke(drawObject, null);

                        PostInvalidate();
                    }
                    else if (drawObject != null)
                    {
                        var obj = undoObjectList.LastOrDefault(x => x.DocumentId == drawObject.DocumentId);
                        if (obj != null)
                            undoObjectList.Remove(obj);
                    }
                    drawObject = null;
                    isDrawing = false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Last non-null drawable, kept so OnGlobalLayout can reapply it once the size is known.
        /// </summary>
        private Drawable _drawable;
        /// <summary>
        /// Sets the image and derives BaseScale and the paint sizes from the image and view sizes.
        /// </summary>
        public override void SetImageDrawable(Drawable drawable)
        {
            base.SetImageDrawable(drawable);

            if (drawable != null)
            {
                _drawable = drawable;

                // Setting IsEditMode to true here only posts a redraw, because the setter's reset
                // branch runs only for false.
                if (IsFirstLoadForMarkup && _isEditMode)
                    IsEditMode = true;
                // Before the first layout width is 0, so no fit can be computed; BaseScale stays 1
                // with a fixed 10-pixel text size.
                if (width == 0)
                {
                    BaseScale = 1;
                    drawPaint.TextSize = 10f;
                    drawPaint.StrokeWidth = _thickness / BaseScale;
                    standarBoundWidth = drawPaint.StrokeWidth;
                    ArrowHeight = (int)(_thickness * 4 / BaseScale);
                }
                else
                {
                    // Fit scale: a 1080 by 1920 view and a 2160 by 2880 image give 0.5 and 0.667,
                    // so BaseScale is 0.5.
                    var scaleX = width * 1f / drawable.IntrinsicWidth;
                    var scaleY = height * 1f / drawable.IntrinsicHeight;
                    BaseScale = Math.Min(scaleX, scaleY);
                    drawPaint.TextSize = Sp2Px(Context, 18 / BaseScale);
                    drawPaint.StrokeWidth = _thickness / BaseScale;
                    standarBoundWidth = drawPaint.StrokeWidth;
                    ArrowHeight = (int)(_thickness * 4 / BaseScale);
                }
            }
        }

        /// <summary>
        /// Draws the photo, then the current page's markup and any shape in progress in image
        /// coordinates.
        /// </summary>
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            // When there is nothing to draw, the canvas transform is skipped entirely.
            if (!isDrawing && !drawObjectList.Any(x => x.PageNumber == CurrentPageNumber))
                return;

            int saveCount = canvas.SaveCount;
            canvas.Save();
            // Concatenating the image matrix makes markup stored in image pixels follow pan and
            // zoom; the save and restore keep that transform from reaching later drawing.
            var matrix = ImageMatrix;
            if (matrix != null)
                canvas.Concat(matrix);

            if (drawObjectList.Any(x => x.PageNumber == CurrentPageNumber))
            {
                foreach (var dobj in drawObjectList.Where(x => x.PageNumber == CurrentPageNumber))
                {
                    var paths = dobj.Paths;
                    DrawMarkup(dobj, canvas);
                }
            }

            if (isDrawing && drawObject != null)
            {
                // The shape in progress uses the shared paint so it previews the current color and
                // thickness; a dragged pin keeps its own paint.
                if (!drawObject.IsEdit)
                    drawObject.DrawPaint = drawPaint;
                DrawMarkup(drawObject, canvas);
            }

            canvas.RestoreToCount(saveCount);
        }

        /// <summary>
        /// Draws text inside DrawRect. It shrinks the object's paint until the whole string fits
        /// the width, then draws one character at a time, moving down a line at each newline or
        /// overflow.
        /// </summary>
        private void DrawWrappedString(Canvas c, DrawObject dobj)
        {
            string drawString = dobj.DrawText;
            var rect = dobj.DrawRect;
            var paint = dobj.DrawPaint;

            float textWidth = 0;

            var startx = rect.Left;
            var endx = rect.Right;
            var curx = startx;

            var curY = rect.Top;

            var nextStartX = startx;

            // The shrink changes the stored paint, so it lasts; text measuring 230 wide in a
            // 200-wide box loses 1 size unit per pass until it measures 200 or less.
            if (endx - startx > 0)
            {
                while (paint.MeasureText(drawString) > endx - startx)
                {
                    paint.TextSize -= 1f;
                }
            }

            var fontMetrics = paint.GetFontMetrics();
            var shiftOffset = fontMetrics.Bottom - fontMetrics.Top;
            var rectHeight = rect.Height();

            // Bottom is set to one line height below Top; this changes the stored rectangle, which
            // ToggleInputText hit-tests later.
            rect.Bottom = rect.Top + shiftOffset;

            for (int i = 0; i < drawString.Length; ++i)
            {
                textWidth = paint.MeasureText(drawString, i, i + 1);

                // A newline or a character that would pass the right edge starts a new line at the
                // left edge, one line height plus one pixel lower; newlines themselves are not
                // drawn.
                if (drawString[i] == '\n' || (startx + textWidth > endx))
                {
                    curx = Math.Max(startx, curx);
                    startx = nextStartX;
                    curY += shiftOffset + 1;

                    if (drawString[i] == '\n')
                        continue;
                }


                // Subtracting the negative font top puts the baseline one ascent below the line's
                // top.
                c.DrawText(drawString[i] + "", startx, curY - fontMetrics.Top, paint);
                startx += textWidth;
            }
        }
        #region Touch Events
        /// <summary>
        /// Routes each touch; the return value tells the framework whether the event was used.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            // Starts as isDrawing, so outside edit mode an unfinished drawing still counts as
            // handled unless the attacher's result replaces it.
            bool handled = isDrawing;
            bool isUp = false;

            if (IsEditMode)
            {
                values = new float[9];
                // Values are reloaded on every event so each coordinate conversion uses the
                // current zoom and pan.
                DisplayMatrix.GetValues(values);

                // While the editor is open, taps go only to the gesture detector, so no drawing or
                // zoom happens until it closes.
                if (_seletedToolType == DrawType.Text && textInput.Visibility == ViewStates.Visible)
                    return gestureDetector.OnTouchEvent(e);

                // Captured before ProcessTouchEvent, which clears isDrawing on Up.
                isUp = e.ActionMasked == MotionEventActions.Up && isDrawing;
                handled = ProcessTouchEvent(e);
            }

            if (!isUp)
            {
                // The attacher gets every event except the Up that ends a drawing, and only while
                // nothing is being drawn or after a second finger, so a drag stops panning once it
                // becomes a drawing.
                if (!isDrawing || invalidPointerDown) // Down
                    handled = ((PhotoViewAttacher)IPhotoViewImplementation).OnTouch(v, e);
            }

            return handled;
        }

        /// <summary>
        /// Clamps moveX and moveY, in screen pixels, to the displayed image inset by strokeWidth. A
        /// 1080-wide view showing an 800-wide image gives left = 140 + 5 = 145 and a maximum of 145
        /// + 800 - 10 = 935; a wider image is clamped to the view edges instead.
        /// </summary>
        private void CheckBound()
        {
            var scaleWidth = (int)DisplayRect.Width();
            var scaleHeight = (int)DisplayRect.Height();

            if (scaleWidth <= width)
            {
                var left = (width - scaleWidth) / 2 + strokeWidth;
                if (moveX < left)
                {
                    moveX = left;
                }
                if (moveX > left + scaleWidth - 2 * strokeWidth)
                {
                    moveX = left + scaleWidth - 2 * strokeWidth;
                }
            }
            else
            {
                if (moveX < strokeWidth)
                {
                    moveX = strokeWidth;
                }
                if (moveX > width - strokeWidth)
                {
                    moveX = width - strokeWidth;
                }
            }
            if (scaleHeight <= height)
            {
                var top = (height - scaleHeight) / 2 + strokeWidth;
                if (moveY < top)
                {
                    moveY = top;
                }
                if (moveY > scaleHeight + top - 2 * strokeWidth)
                {
                    moveY = scaleHeight + top - 2 * strokeWidth;
                }
            }
            else
            {
                if (moveY < strokeWidth)
                {
                    moveY = strokeWidth;
                }
                if (moveY > height - strokeWidth)
                {
                    moveY = height - strokeWidth;
                }
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// With isOnlyRefresh it only redraws. isClear keeps only objects whose IsNew is false and
        /// empties the undo stack. Otherwise the top undo entry is popped.
        /// </summary>
        public void Revoke(bool isOnlyRefresh = false, bool isClear = false)
        {
            if (!isOnlyRefresh)
            {
                if (isClear)
                {
                    drawObjectList = drawObjectList.Where(x => !x.IsNew).ToList();
                    undoObjectList.Clear();
                }
                else if (undoObjectList.Count > 0)
                {
                    var index = undoObjectList.Count - 1;
                    var removeObj = undoObjectList[index];
                    // A non-pin entry, or a pin that is itself in the list (a newly placed pin),
                    // is removed outright; any other pin entry is a drag snapshot.
                    if (removeObj.DrawType != DrawType.Pin || drawObjectList.Contains(removeObj))
                    {
                        drawObjectList.Remove(removeObj);
                        undoObjectList.Remove(removeObj);
                    }
                    else
                    {
                        var obj = drawObjectList.FirstOrDefault(x => x.DrawType == DrawType.Pin && x.DocumentId == removeObj.DocumentId);
                        if (obj != null)
                        {
                            // The live pin gets back its position from before the drag; after two
                            // drags, one undo returns it to where the first drag left it.
                            obj.DisplayRect.Set(removeObj.DisplayRect);
                            obj.DrawRect.Set(removeObj.DrawRect);
                        }
                        undoObjectList.Remove(removeObj);
                        // IsEdit stays true only while older snapshots of the same pin remain, so
                        // undoing every drag marks it unmoved again.
                        if (obj != null)
                            obj.IsEdit = undoObjectList.Any(x => x.DocumentId == obj.DocumentId);
                    }
                }
            }

            PostInvalidate();
        }

        public Bitmap GetImageBitmap(bool isSetBackGroundColor = false)
        {
            // Exports every object on the current page, pin labels left out.
            return GetMarkupImage(false, false, isSetBackGroundColor);
        }
        #endregion
        #region Helper Methods

        /// <summary>
        /// Extends the current shape to the finger; it is called only after the drag has passed the
        /// slop.
        /// </summary>
        private void DrawOnMove(MotionEvent e)
        {
            moveX = e.GetX(0);
            moveY = e.GetY(0);

            // Clamping happens in screen pixels, before the point is converted to image
            // coordinates.
            CheckBound();

            moveX = (moveX - values[2]) / values[0];
            moveY = (moveY - values[5]) / values[4];

            switch (SeletedToolType)
            {
                case DrawType.Circle:
                    // Rectangles and ovals are normalised so the box is valid in any drag
                    // direction; dragging from (50, 80) to (20, 100) gives left 20, top 80, right
                    // 50, bottom 100.
                    drawObject.DrawRect.Set(downX < moveX ? downX : moveX,
                        downY < moveY ? downY : moveY,
                        downX < moveX ? moveX : downX,
                        downY < moveY ? moveY : downY);
                    break;
                case DrawType.Rectangle:
                    drawObject.DrawRect.Set(downX < moveX ? downX : moveX,
                        downY < moveY ? downY : moveY,
                        downX < moveX ? moveX : downX,
                        downY < moveY ? moveY : downY);
                    break;
                case DrawType.Arrow:
                    MakePathForArrow(downX, downY, moveX, moveY);
                    break;
                case DrawType.Text:
                    var add = System.Math.Min(DisplayRect.Width(), Width);
                    drawObject.DrawRect.Left = moveX;
                    drawObject.DrawRect.Top = moveY;
                    drawObject.DrawRect.Right = add;
                    break;
                case DrawType.FreeHand:
                    // Each move adds a separate segment from the previous point and records the
                    // point in the list.
                    drawObject.DrawRect.Set(0, 0, DisplayRect.Width(), DisplayRect.Height());
                    drawObject.FreeHandPath.MoveTo(lastDetectedX, lastDetectedY);
                    drawObject.FreeHandPath.LineTo(moveX, moveY);
                    drawObject.points.Add(new PointF { x = moveX, y = moveY });

                    lastDetectedX = moveX;
                    lastDetectedY = moveY;
                    break;
            }
            PostInvalidate();
        }

        /// <summary>
        /// Converts the Down point to image coordinates and starts a new object for the current
        /// page, shaped by the selected tool.
        /// </summary>
        private void DrawOnTouch(MotionEvent e)
        {
            downX = (e.GetX(0) - values[2]) / values[0];
            downY = (e.GetY(0) - values[5]) / values[4];

            drawObject = new DrawObject(CurrentPageNumber);
            drawObject.DrawType = SeletedToolType;
            switch (SeletedToolType)
            {
                case DrawType.Circle:
                    // Box tools start as a zero-size box at the touch point, which DrawOnMove then
                    // grows.
                    drawObject.DrawRect = new RectF(downX, downY, downX, downY);
                    break;
                case DrawType.Rectangle:
                    drawObject.DrawRect = new RectF(downX, downY, downX, downY);
                    break;
                case DrawType.Arrow:
                    // The arrow keeps the head length from when it was started.
                    drawObject.ArrowHeight = ArrowHeight;
                    drawObject.DrawRect = new RectF(downX, downY, downX, downY);
                    break;
                case DrawType.Text:
                    drawObject.DrawRect = new RectF(downX, downY, downX, downY);
                    break;
                case DrawType.Pin:
                    // The pin's DrawRect is 24 by 32 image pixels with its bottom center at the
                    // tap; its DisplayRect is 48 by 64 divided by BaseScale, then both are clamped
                    // and given the draft pin image.
                    var downXTemp = (e.GetX(0) - values[2]) / values[0];
                    var downYTemp = (e.GetY(0) - values[5]) / values[4];

                    //center pin
                    var rectLeft = downXTemp - 12;
                    var rectRight = downXTemp + 12;
                    var rectTop = downYTemp - 32;
                    drawObject.DrawRect = new RectF(rectLeft, rectTop, rectRight, downYTemp);

                    var displayLeft = downXTemp - 24 / BaseScale;
                    var displayRight = downXTemp + 24 / BaseScale;
                    var displayTop = downYTemp - 64 / BaseScale;
                    var displayRect = new RectF(displayLeft, displayTop, displayRight, downYTemp);

                    drawObject.DisplayRect = displayRect;
                    CheckPinBound(drawObject);
                    drawObject.Drawable = DraftPin;
                    break;
                case DrawType.FreeHand:
                    // The list and path are created here; DrawOnMove fills them and resets
                    // DrawRect to the image size.
                    drawObject.DrawRect = DisplayRect;
                    drawObject.points = new List<PointF>();

                    if (drawObject.FreeHandPath == null)
                        drawObject.FreeHandPath = new Path();
                    lastDetectedX = downX;
                    lastDetectedY = downY;
                    drawObject.points.Add(new PointF { x = downX, y = downY });
                    break;
            }
        }

        /// <summary>
        /// this method is to check whether the markup document has already been modified
        /// </summary>
        [Obsolete("would replace with HasDrawChild")]
        public bool HasDrawOnImage(bool ignorePin = true)
        {
            return HasDrawChild(ignorePin);
        }

        /// <summary>
        /// Reports whether any object with IsNew set exists, optionally counting pins and
        /// optionally limited to one page.
        /// </summary>
        public bool HasDrawChild(bool ignorePin = true, int? pageNumber = null)
        {
            if (pageNumber != null)
            {
                if (!ignorePin)
                {
                    return drawObjectList.Any(x =>
                    x.IsNew
                    && x.PageNumber == pageNumber);
                }
                else
                {
                    return drawObjectList.Any(x =>
                    x.DrawType != DrawType.Pin
                    && x.IsNew
                    && x.PageNumber == pageNumber);
                }
            }
            else
            {
                if (!ignorePin)
                {
                    return drawObjectList.Any(x =>
                    x.IsNew);
                }
                else
                {
                    return drawObjectList.Any(x =>
                    x.DrawType != DrawType.Pin &&
                    x.IsNew);
                }
            }
        }

        /// <summary>
        /// Returns pins that were not created in this view but have been dragged.
        /// </summary>
        public IList<DrawObject> GetEditedDrawChild()
        {
            return drawObjectList
                .Where(x => x.DrawType == DrawType.Pin
                    && !x.IsNew
                    && x.IsEdit)
                .ToList();
        }

        /// <summary>
        /// Stores the tail in Left/Top and the head in Right/Bottom without normalising, so the box
        /// can be inverted and still keep the direction.
        /// </summary>
        private void MakePathForArrow(float startX, float starY, float endX, float endY)
        {
            drawObject.DrawRect.Set(startX, starY, endX, endY);
        }

        /// <summary>
        /// The angle b points from head to tail. The shaft is shortened by arrowHeight at each end,
        /// and a filled triangle has its tip at the head. Horizontally from x 0 to 100 with height
        /// 40 (b = pi), the shaft runs from 40 to 60 and the triangle has its tip at (100, 0) and
        /// base corners at (60, -20) and (60, 20); every coordinate is then multiplied by Ratio.
        /// </summary>
        private void DrawArrow(DrawObject drawObject, Canvas canvas)
        {

            if (drawObject.Paths == null)
            {
                // The two paths are created once and then reset on each draw, so nothing builds up
                // across frames.
                drawObject.Paths = new[] { new Path(), new Path() };
            }
            else
            {
                drawObject.Paths[0].Reset();
                drawObject.Paths[1].Reset();
            }
            var left = drawObject.DrawRect.Left;
            var top = drawObject.DrawRect.Top;
            var right = drawObject.DrawRect.Right;
            var bottom = drawObject.DrawRect.Bottom;
            var arrowHeight = drawObject.ArrowHeight;

            var b = Math.Atan2(top - bottom, left - right);
            var sinB = Math.Sin(b);
            var cosB = Math.Cos(b);
            drawObject.Paths[0].MoveTo((float)(left - arrowHeight * cosB) * Ratio, (float)(top - arrowHeight * sinB) * Ratio);
            drawObject.Paths[0].LineTo((float)(right + arrowHeight * cosB) * Ratio, (float)(bottom + arrowHeight * sinB) * Ratio);
            //Bottom triangle
            drawObject.Paths[1].MoveTo((float)(right) * Ratio, (float)bottom * Ratio);
            drawObject.Paths[1].LineTo((float)((right + ((arrowHeight * cosB) - ((arrowHeight / 2d) * sinB)))) * Ratio, (float)((bottom + ((arrowHeight * sinB) + ((arrowHeight / 2d) * cosB)))) * Ratio);
            drawObject.Paths[1].LineTo((float)((right + ((arrowHeight * cosB) + ((arrowHeight / 2d) * sinB)))) * Ratio, (float)((bottom - (((arrowHeight / 2d) * cosB) - ((arrowHeight) * sinB)))) * Ratio);
            drawObject.Paths[1].Close();

            canvas.DrawPath(drawObject.Paths[0], drawObject.DrawPaint);
            //End Arrow Head
            drawObject.DrawPaint.SetStyle(Paint.Style.Fill);
            canvas.DrawPath(drawObject.Paths[1], drawObject.DrawPaint);
            drawObject.DrawPaint.SetStyle(Paint.Style.Stroke);
        }

        /// <summary>
        /// Keeps the editor's text size in step with the zoom.
        /// </summary>
        public void OnScaleChange(float scaleFactor, float focusX, float focusY)
        {
            textInput.SetTextSize(ComplexUnitType.Sp, 18 * Scale);
        }

        /// <summary>
        /// Converts sp to pixels with rounding; 18 sp at scaled density 3 gives 54 + 0.5, truncated
        /// to 54.
        /// </summary>
        private int Sp2Px(Context context, float spValue)
        {
            float fontScale = context.Resources.DisplayMetrics.ScaledDensity;
            return (int)(spValue * fontScale + 0.5f);
        }

        public IList<DrawObject> GetDrawObjects()
        {
            // Returns the live list itself, so callers' changes affect what is drawn.
            return drawObjectList;
        }
        /// <summary>
        /// A shorter incoming list is ignored. Otherwise the contents are replaced in place,
        /// keeping the same list instance, and undo history is cleared.
        /// </summary>
        public void SetDrawObjects(IList<DrawObject> drawObjects)
        {
            if (drawObjects.Count < this.drawObjectList.Count)
                return;

            this.drawObjectList.Clear();
            this.drawObjectList.AddRange(drawObjects);
            this.undoObjectList.Clear();
        }

        public Bitmap GetPinDrawable(bool drawTag = false)
        {
            // Exports only objects with IsNew set on the current page, pins included.
            return GetMarkupImage(true, drawTag);
        }

        /// <summary>
        /// Returns null without an object or image. Otherwise it copies the image into an RGB_565
        /// bitmap, draws the current page's new non-pin markup, and then the given pin.
        /// </summary>
        public Bitmap GetPinDrawable(DrawObject drawObject, bool draftStatus = true, bool drawTag = false)
        {
            Drawable drawble = Drawable;

            if (drawObject != null && drawble != null)
            {
                try
                {
                    Bitmap bitmap = ((BitmapDrawable)drawble).Bitmap;
                    Bitmap copyBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Rgb565);
                    Canvas canvas = new Canvas(copyBitmap);
                    canvas.DrawBitmap(bitmap, 0, 0, null);
                    var objs = drawObjectList.Where(x => x.DrawType != DrawType.Pin && x.IsNew && x.PageNumber == CurrentPageNumber);
                    foreach (var dobj in objs)
                        DrawMarkup(dobj, canvas, drawTag);
                    // In draft mode the pin's own image is swapped for the draft pin only for this
                    // draw and then restored.
                    if (draftStatus)
                    {
                        var draftDrawable = drawObject.Drawable;
                        drawObject.Drawable = this.DraftPin;
                        DrawMarkup(drawObject, canvas, drawTag);
                        drawObject.Drawable = draftDrawable;
                    }
                    else
                        DrawMarkup(drawObject, canvas, drawTag);
                    return copyBitmap;
                }
                catch (JavaOutOfMemoryError e)
                {
                    // Out-of-memory is logged and rethrown, so the caller still sees the failure.
                    e.PrintStackTrace();
                    throw e;
                }
            }
            else
                return null;

        }

        /// <summary>
        /// Renders the current page's markup onto an RGB_565 copy of the image; onlyLatestPinMarkup
        /// limits it to objects with IsNew set.
        /// </summary>
        private Bitmap GetMarkupImage(bool onlyLatestPinMarkup = false, bool drawTag = false, bool setBackgroundColor = false)
        {
            Drawable drawble = Drawable;

            if (drawble is null)
                return null;
            Bitmap bitmap = ((BitmapDrawable)drawble).Bitmap;

            try
            {
                if (drawObjectList.Any(x => x.PageNumber == CurrentPageNumber))
                {
                    Bitmap copyBitmap = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Rgb565);
                    Canvas canvas = new Canvas(copyBitmap);
                    canvas.DrawBitmap(bitmap, 0, 0, null);

                    if (setBackgroundColor)
                    {
                        // The white fill covers the copied image, so the markup that follows is
                        // drawn on plain white.
                        canvas.DrawColor(Color.White);
                    }

                    if (onlyLatestPinMarkup)
                    {
                        var drawObjects = drawObjectList.Where(x => x.IsNew && x.PageNumber == CurrentPageNumber);
                        foreach (var drawObject in drawObjects)
                        {
                            if (drawObject is not null)
                                DrawMarkup(drawObject, canvas, drawTag);
                        }
                    }
                    else
                    {
                        var objs = drawObjectList.Where(x => x.PageNumber == CurrentPageNumber);
                        foreach (var dobj in objs)
                            DrawMarkup(dobj, canvas, drawTag);
                    }

                    return copyBitmap;
                }
                else
                {
                    // With no markup on the page the drawable's own bitmap is returned, not a
                    // copy.
                    return bitmap;
                }
            }
            catch (JavaOutOfMemoryError e)
            {
                e.PrintStackTrace();
                throw e;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Opens the editor if it is hidden, otherwise closes it and commits, updates or deletes
        /// the text object.
        /// </summary>
        private void ToggleInputText(MotionEvent ev)
        {
            if (textInput.Visibility == ViewStates.Gone)
            {
                // The tap is converted to image coordinates so it can hit-test stored text.
                var point = ConvertPoint(GetActiveX(ev), GetActiveY(ev));
                downX = point[0];
                downY = point[1];
                // Right margin is half the horizontal gap between the view and the displayed
                // image.
                int right = (int)Math.Abs(DisplayRect.Width() - Width) / 2;

                if (drawObjectList.Any(x => x.DrawType == DrawType.Text && x.IsNew))
                {
                    // A tap inside new text on this page reopens that text for editing.
                    drawObject = drawObjectList.FirstOrDefault(x => x.DrawType == DrawType.Text && x.IsNew
                        && x.PageNumber == CurrentPageNumber && x.DrawRect.Contains(downX, downY));
                }

                if (drawObject != null)
                {
                    (textInput.LayoutParameters as ViewGroup.MarginLayoutParams)
                        .SetMargins((int)(drawObject.DrawRect.Left * values[0] + values[2]), (int)(drawObject.DrawRect.Top * values[4] + values[5]),
                    right, 0);

                    textInput.Text = drawObject.DrawText;
                    if (!string.IsNullOrEmpty(drawObject.DrawText))
                    {
                        textInput.SetSelection(drawObject.DrawText.Length);
                    }
                    // The object is hidden while it is edited so it is not drawn under the editor;
                    // Revoke(true) only redraws.
                    drawObject.Hide = true;

                    Revoke(true);
                }
                else
                {
                    // New text starts at the tap, with the editor placed at the screen tap point.
                    drawObject = new DrawObject(this.CurrentPageNumber);
                    drawObject.DrawType = SeletedToolType;
                    drawObject.DrawRect = new RectF(downX, downY, downX, downY);
                    int y = (int)GetActiveY(ev);
                    (textInput.LayoutParameters as ViewGroup.MarginLayoutParams)
                            .SetMargins((int)GetActiveX(ev), y, right, 0);
                }

                textInput.Visibility = ViewStates.Visible;
                // The handler is unsubscribed on close, so a later reopen subscribes it only once.
                textInput.AfterTextChanged += textInputChange;
                textInput.BringToFront();
                textInput.RequestFocus();

                BeforeDrawText?.Invoke(this, null);

                // The keyboard is shown after the editor has focus and the listeners have been
                // told.
                inputManager.ShowSoftInput(textInput, ShowFlags.Forced);

            }
            else
            {
                textInput.Visibility = ViewStates.Gone;
                textInput.AfterTextChanged -= textInputChange;

                // Handles text that was typed or an existing object that was reopened; a new
                // object left empty is simply dropped.
                if (!string.IsNullOrEmpty(textInput.Text) || drawObject.Hide == true)
                {
                    if (string.IsNullOrEmpty(textInput.Text))
                    {
                        // Reopened text cleared to empty is deleted from the page and from the
                        // undo stack.
                        drawObjectList.Remove(drawObject);
                        undoObjectList.Remove(drawObject);
                        Revoke(true);
                    }
                    else
                    {
                        drawObject.Hide = false;

                        drawObject.DrawText = textInput.Text;
                        var inputWidth = Math.Min(DisplayRect.Width(), this.Width);
                        inputWidth = (inputWidth + DisplayRect.Left - values[2]) / values[0];

                        // Width is the text measured with the current paint, starting at the
                        // stored left edge.
                        drawObject.DrawRect.Right = drawObject.DrawRect.Left
                            + drawPaint.MeasureText(textInput.Text);
                        // The object gets its own paint copy; it is added and pushed on the undo
                        // stack only the first time it is committed.
                        drawObject.DrawPaint = new Paint(drawPaint);

                        if (!drawObjectList.Contains(drawObject))
                        {
                            drawObjectList.Add(drawObject);
                            undoObjectList.Add(drawObject);
                        }

                        PostInvalidate();
                    }

                    DrawingTouchEnd?.Invoke(this, null);
                }
                // Every close clears the editor state and hides the keyboard, whether or not
                // anything was committed.
                drawObject = null;

                textInput.Text = string.Empty;
                inputManager.HideSoftInputFromWindow(textInput.WindowToken, 0);
            }
        }

        protected override void OnDetachedFromWindow()
        {
            // If the keyboard is still up when the view leaves the window, it is toggled off.
            if (UIHelper.Utility.IsSoftInputShowing((global::Android.App.Activity)Context))
            {
                inputManager.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
            }

            // Dropping the cached pin makes DraftPin load it again on next use.
            draftPin = null;
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Moves the rectangle, without resizing it, to stay between 0 and the drawable's right and
        /// bottom bounds, and returns whether it moved. A box from -10 to 38 goes to 0 to 48; one
        /// ending at 1010 with a bound of 1000 moves 10 left.
        /// </summary>
        private bool CheckPinBound(RectF rect)
        {
            var result = false;
            var bound = this.Drawable.Bounds;
            if (rect.Left < 0)
            {
                rect.OffsetTo(0, rect.Top);
                result = true;
            }
            if (rect.Top < 0)
            {
                rect.OffsetTo(rect.Left, 0);
                result = true;
            }

            if (rect.Right > bound.Right)
            {
                var offsetX = rect.Right - bound.Right;
                rect.OffsetTo(rect.Left - offsetX, rect.Top);
                result = true;
            }

            if (rect.Bottom > bound.Bottom)
            {
                var offsetY = rect.Bottom - bound.Bottom;
                rect.OffsetTo(rect.Left, rect.Top - offsetY);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Clamps both pin boxes. If the display box had to move and is larger than DrawRect,
        /// DrawRect is rebuilt 24 by 32 at the display box's bottom center so the two stay aligned.
        /// </summary>
        private void CheckPinBound(DrawObject drawObject)
        {
            CheckPinBound(drawObject.DrawRect);

            var result = CheckPinBound(drawObject.DisplayRect);

            if (result)
            {
                if (drawObject.DisplayRect.Width() > drawObject.DrawRect.Width() ||
                    drawObject.DisplayRect.Height() > drawObject.DrawRect.Height())
                {
                    var rect = drawObject.DisplayRect;
                    var centerX = rect.CenterX();
                    var rectLeft = centerX - 12;
                    var rectRight = centerX + 12;
                    var rectTop = rect.Bottom - 32;
                    drawObject.DrawRect.Set(rectLeft, rectTop, rectRight, rect.Bottom);
                }
            }
        }
        #endregion
        #region Custom Classes

        /// <summary>
        /// Gesture listener used only while the text editor is open; a single or double tap closes
        /// the editor through ToggleInputText.
        /// </summary>
        private class CustomGestureListener : GestureDetector.SimpleOnGestureListener
        {

            private PCDrawingImageView imageView;
            public override bool OnDown(MotionEvent e)
            {
                // Returning true on Down lets the detector keep following the gesture so that it
                // can report taps.
                return true;
            }

            public CustomGestureListener(PCDrawingImageView imageView)
            {
                this.imageView = imageView;
            }
            public override bool OnDoubleTap(MotionEvent e)
            {
                // activePointerId is set just for this call and reset afterwards.
                imageView.activePointerId = 0;
                imageView.ToggleInputText(e);
                imageView.activePointerId = -1;
                return true;
            }
            public override bool OnSingleTapUp(MotionEvent e)
            {
                return base.OnSingleTapUp(e);
            }
            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                imageView.activePointerId = 0;
                imageView.ToggleInputText(e);
                imageView.activePointerId = -1;
                return true;
            }
        }

        /// <summary>
        /// One markup item in image coordinates, holding its shape, paint, page and pin data.
        /// </summary>
        public class DrawObject
        {
            public Paint DrawPaint;
            public DrawType DrawType;
            public RectF DrawRect;
            /// <summary>
            /// Shaft and head paths for arrows, reused across draws.
            /// </summary>
            internal Path[] Paths;
            internal int ArrowHeight;
            public string DrawText;
            public bool Hide;
            public Drawable Drawable;
            /// <summary>
            /// Identifier of a saved pin; only pins with a value above zero can be dragged, and
            /// undo snapshots are matched to pins by it.
            /// </summary>
            public long DocumentId;
            /// <summary>
            /// Pin hit and drawing box, recomputed by touches and by each draw.
            /// </summary>
            public RectF DisplayRect;
            /// <summary>
            /// Set for every object made here; HasDrawChild, Revoke and the exports use it to tell
            /// new objects from those whose flag is cleared.
            /// </summary>
            public bool IsNew;
            public int PageNumber;
            /// <summary>
            /// Marks a pin moved by dragging; OnDraw keeps such an object's own paint.
            /// </summary>
            internal bool IsEdit;
            public string Tag;
            public Bitmap QRCode;
            public Path FreeHandPath;
            public List<PointF> points;
            /// <summary>
            /// Color used for pin labels.
            /// </summary>
            public Color TextColor = Color.White;

            public DrawObject(int pageNumber = 1)
            {
                IsNew = true;
                this.PageNumber = pageNumber;
            }
        }
        #endregion
    }
}
