// Stand-in for the Syncfusion MAUI pull-to-refresh (Syncfusion.Maui.PullToRefresh): SfPullToRefresh
// shows its PullableContent; a pull (a swipe down on it) while not refreshing sets IsRefreshing and
// raises Refreshing. The owner ends the refresh by setting IsRefreshing back to false.
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.PullToRefresh
{
    public enum PullToRefreshTransitionType
    {
        Push,
        SlideOnTop,
    }

    public class SfPullToRefresh : ContentView
    {
        public SfPullToRefresh()
        {
            GestureRecognizers.Add(new SwipeGestureRecognizer { Direction = SwipeDirection.Down, Command = new Command(Pull) });
        }

        public View PullableContent
        {
            get { return Content; }
            set { Content = value; }
        }

        public bool IsRefreshing { get; set; }

        public double RefreshViewHeight { get; set; }

        public double RefreshViewWidth { get; set; }

        public double RefreshViewThreshold { get; set; }

        public double PullingThreshold { get; set; }

        public PullToRefreshTransitionType TransitionMode { get; set; }

        public event EventHandler<EventArgs> Refreshing;

        private void Pull()
        {
            if (IsRefreshing)
                return;
            IsRefreshing = true;
            Refreshing?.Invoke(this, EventArgs.Empty);
        }
    }
}
