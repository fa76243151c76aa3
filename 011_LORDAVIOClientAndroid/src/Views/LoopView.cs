/*
 * Draws a picker wheel of strings and turns vertical drags into a selected index. Scrolling is
 * kept as a pixel offset, totalScrollY, relative to initPosition; OnDraw and ItemSelected both
 * divide it by the line height to find the middle item. Lifting the finger starts SmoothScroll on
 * a Java timer, and messages to handler redraw the view (1000) or fix the selection and raise
 * LoopEventHandler (3000).
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Java.Util;
using Timer = Java.Util.Timer;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// A wheel that scrolls through a list of strings, one line per item; the line at the middle
    /// is the selected one. When a scroll ends, MTimer moves the wheel onto the nearest line and
    /// LoopEventHandler tells the selected index.
    /// </summary>
    public class LoopView : View
    {
        private const int VISIBLE_ITEMS = 7;

        public event EventHandler<int> LoopEventHandler;
        public Handler handler;
        public int totalScrollY;
        public float lineSpacingMultiplier = 2.0F;
        public int maxTextHeight;
        public bool EnableScroll { get; set; } = true;

        private ArrayList arrayList = new ArrayList();
        private int initPosition;
        private int selectedItem;
        private float textSize = 15;
        private readonly Paint paintCenterText = new Paint(PaintFlags.AntiAlias);
        private readonly Paint paintOuterText = new Paint(PaintFlags.AntiAlias);
        private Timer timer;
        private float previousY;

        public LoopView(Context context) : base(context) { Init(); }
        public LoopView(Context context, IAttributeSet attrs) : base(context, attrs) { Init(); }
        public LoopView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(); }

        private void Init()
        {
            // Bound to the main looper, so a message sent from any thread, such as a timer task's,
            // is handled on the UI thread.
            handler = new Handler(Looper.MainLooper, msg =>
            {
                if (msg.What == 1000)
                    Invalidate();
                else if (msg.What == 3000)
                    ItemSelected();
            });
            MeasureTextHeight();
        }

        public void setTextSize(float size)
        {
            if (size > 0)
            {
                // Size is taken in dp: at density 2, setTextSize(15) gives 30 px text.
                // Non-positive sizes are ignored.
                textSize = Context.Resources.DisplayMetrics.Density * size;
                paintCenterText.TextSize = textSize;
                paintOuterText.TextSize = textSize;
                MeasureTextHeight();
            }
        }

        public void setArrayList(ArrayList list)
        {
            arrayList = list ?? new ArrayList();
            Invalidate();
        }

        public void setInitPosition(int position)
        {
            initPosition = position;
            totalScrollY = 0;
            selectedItem = Clamp(position);
            Invalidate();
        }

        public int SelectedItem => selectedItem;

        public void cancelFuture()
        {
            if (timer != null)
            {
                timer.Cancel();
                timer = null;
            }
        }

        private void MeasureTextHeight()
        {
            var fm = paintCenterText.GetFontMetrics();
            // Full line height from font top to bottom, rounded up; ItemHeight is twice this.
            maxTextHeight = (int)Math.Ceiling(fm.Bottom - fm.Top);
        }

        private float ItemHeight => lineSpacingMultiplier * maxTextHeight;

        private int Clamp(int position)
        {
            int size = arrayList.Size();
            if (size == 0) return 0;
            return Math.Max(0, Math.Min(size - 1, position));
        }

        /// <summary>The item at the middle line after the scroll so far.</summary>
        private void ItemSelected()
        {
            // Rounds to the nearest line: with ItemHeight 40 and totalScrollY 70, 1.75 gives 2, so
            // from initPosition 3 item 5 is selected. Math.Round sends halves to the even number,
            // so 60 gives 2 and 20 gives 0.
            int change = ItemHeight > 0 ? (int)Math.Round(totalScrollY / ItemHeight) : 0;
            selectedItem = Clamp(initPosition + change);
            Invalidate();
            LoopEventHandler?.Invoke(this, selectedItem);
        }

        /// <summary>Starts moving the wheel onto the nearest line (MTimer steps it every 10 ms).</summary>
        private void SmoothScroll()
        {
            cancelFuture();
            // How far past its last whole line the wheel stands; the C# remainder keeps the sign
            // of totalScrollY, so -50 with ItemHeight 40 gives -10.
            int offset = ItemHeight > 0 ? (int)(totalScrollY % ItemHeight) : 0;
            timer = new Timer();
            // No delay and a 10 ms period; the earlier timer is cancelled first so only one runs.
            timer.ScheduleAtFixedRate(new MTimer(this, offset), 0, 10);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning false leaves the gesture to other views when scrolling is off or there is
            // nothing to show.
            if (!EnableScroll || arrayList.Size() == 0) return false;
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // Touching the wheel stops a wheel that is still settling.
                    cancelFuture();
                    previousY = e.RawY;
                    break;
                case MotionEventActions.Move:
                    // A finger moving up gives a positive dy, which moves toward later items.
                    float dy = previousY - e.RawY;
                    previousY = e.RawY;
                    totalScrollY = (int)(totalScrollY + dy);
                    // The wheel stops at its first and last items.
                    float top = -initPosition * ItemHeight;
                    // With 10 items, initPosition 3 and ItemHeight 40, the offset stays between
                    // -120 (item 0) and 240 (item 9).
                    float bottom = (arrayList.Size() - 1 - initPosition) * ItemHeight;
                    totalScrollY = (int)Math.Max(top, Math.Min(bottom, totalScrollY));
                    Invalidate();
                    break;
                default:
                    SmoothScroll();
                    break;
            }
            return true;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (arrayList.Size() == 0) return;
            // Unlike ItemSelected this truncates, so while dragging the middle line changes only
            // after a full line: 70 over 40 draws item initPosition + 1.
            int change = ItemHeight > 0 ? (int)(totalScrollY / ItemHeight) : 0;
            int preSelected = Clamp(initPosition + change);
            float centerY = Height / 2F;
            // Seven lines: the middle item and three on each side, skipping indexes outside the
            // list.
            for (int i = -VISIBLE_ITEMS / 2; i <= VISIBLE_ITEMS / 2; i++)
            {
                int index = preSelected + i;
                if (index < 0 || index >= arrayList.Size()) continue;
                string text = arrayList.Get(index)?.ToString();
                var paint = i == 0 ? paintCenterText : paintOuterText;
                canvas.DrawText(text, (Width - paint.MeasureText(text)) / 2F, centerY + i * ItemHeight, paint);
            }
        }
    }
}
