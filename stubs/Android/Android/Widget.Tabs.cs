// The Android stand-in: Android.Widget's TabHost and TabWidget — a tab strip whose children are the tabs.
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context) { }
        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TabHost : FrameLayout
    {
        public TabHost(Context context) : base(context) { TabWidget = new TabWidget(context); }
        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { TabWidget = new TabWidget(context); }
        public TabWidget TabWidget { get; }
        public int CurrentTab { get; set; }
    }
}
