/*
 * Arranges TextView children in rows like wrapped words, moving a child to a new row when it would
 * pass the available width. OnMeasure and OnLayout use the same wrap rule, so the line count
 * behind the measured height matches the rows that layout places. Child width comes from painting
 * the text, while row height and gaps come from the setters.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
    public class AutoLineFeedView : ViewGroup
    {
        private int childHeight;
        private int childWidthRatio;
        private int chidlWidthSpace;
        private int childHeightSpace;

        /// <summary>
        /// Each child is offset by the width gap and the height gap; a wrapped row starts at the
        /// previous row's bottom, so rows sit childHeightSpace apart.
        /// </summary>
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            int maxWidth = r - l;
            int x = 0;
            int y = 0;

            int childCount = this.ChildCount;
            for (int i = 0; i < childCount; i++)
            {
                // The cast requires every child to be a TextView.
                TextView view = (TextView)this.GetChildAt(i);
                int width = GetWidth(view);
                int height = this.childHeight;

                int left = x + chidlWidthSpace;
                int top = y + childHeightSpace;
                int right = left + width;
                int bottom = top + height;

                // A child wider than the whole row still wraps and overflows, and OnMeasure counts
                // that extra line the same way.
                if (right > maxWidth)
                {
                    x = 0;
                    y = bottom;

                    left = x + chidlWidthSpace;
                    top = y + childHeightSpace;
                    right = left + width;
                    bottom = top + height;
                }

                x = right;
                view.Layout(left, top, right, bottom);
                view.Visibility = ViewStates.Visible;
            }
        }
        public AutoLineFeedView(Context context) : base(context)
        {
            Initialize();
        }

        public AutoLineFeedView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public AutoLineFeedView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {

        }

        public void SetChildHeight(int childHeight)
        {
            this.childHeight = childHeight;
        }

        public void SetChildWidthRatio(int childWidthRatio)
        {
            this.childWidthRatio = childWidthRatio;
        }

        public void SetChildViewWidthSpace(int childViewWidthSpace)
        {
            this.chidlWidthSpace = childViewWidthSpace;
            this.RequestLayout();
        }

        public void SetChildHeightSpace(int childHeightSpace)
        {
            this.childHeightSpace = childHeightSpace;
            this.RequestLayout();
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int maxWidth = MeasureSpec.GetSize(widthMeasureSpec);

            int childCount = this.ChildCount;
            int lineCount = 1;
            int x = 0;

            for (int i = 0; i < childCount; i++)
            {
                TextView view = (TextView)this.GetChildAt(i);
                int width = GetWidth(view);
                // Example: width 300, gap 10, three texts 120 wide give x of 130, 260, then 390,
                // which wraps to 130 and makes lineCount 2.
                x += chidlWidthSpace + width;

                if (x > maxWidth)
                {
                    x = 0;
                    x += chidlWidthSpace + width;

                    lineCount++;
                }
            }

            // A gap sits above each row and below the last, so 2 lines of height 40 with gap 10
            // give 80 + 30 = 110.
            int height = childHeight * lineCount + (lineCount + 1) * childHeightSpace;
            this.SetMeasuredDimension(maxWidth, height);
        }

        int GetWidth(TextView view)
        {
            // Only the painted text width counts, not padding or the TextView's own measured size.
            int width = (int)view.Paint.MeasureText(view.Text);
            return width;
        }
    }
}
