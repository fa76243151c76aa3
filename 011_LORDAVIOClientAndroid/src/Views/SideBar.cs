/*
 * Lays IndexLetters out in equal bands down the view's height and maps a touch's vertical position
 * to the band it falls in, raising HandleTouchLetterChanged. OnDraw and OnTouchEvent divide Height
 * by the same letter count. SelectedIndex keeps the chosen band for the rest of one gesture.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace LORDAVIO.Client.Android.Views
{
    /// <summary>
    /// The index strip beside a contact or document list: the letters stand one above the other; touching one
    /// selects it and raises HandleTouchLetterChanged with that letter.
    /// </summary>
    public class SideBar : View
    {
        private readonly Paint paint = new Paint();

        public string[] IndexLetters { get; set; } = new string[0];

        public int SelectedIndex { get; private set; } = -1;

        public event EventHandler<string> HandleTouchLetterChanged;

        public SideBar(Context context) : base(context)
        {
        }

        public SideBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            if (IndexLetters.Length == 0)
            {
                return;
            }
            float letterHeight = (float)Height / IndexLetters.Length;
            for (int i = 0; i < IndexLetters.Length; i++)
            {
                canvas.DrawText(IndexLetters[i], Width / 2f, letterHeight * (i + 1), paint);
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (IndexLetters.Length == 0 || Height <= 0)
            {
                return false;
            }
            // With Height 260 and 26 letters, y = 135 gives 13.5, so index 13. y = -5 truncates
            // toward zero to 0. A y of 260 or more is out of range and ignored.
            int index = (int)(e.GetY() / Height * IndexLetters.Length);
            if (index >= 0 && index < IndexLetters.Length && (index != SelectedIndex || e.Action == MotionEventActions.Down))
            {
                SelectedIndex = index;
                HandleTouchLetterChanged?.Invoke(this, IndexLetters[index]);
                Invalidate();
            }
            if (e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Cancel)
            {
                // Cleared only after the check above, so an Up on a new band still reports that
                // letter.
                SelectedIndex = -1;
            }
            return true;
        }
    }
}
