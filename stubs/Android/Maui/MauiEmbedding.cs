// The Android stand-in: MAUI's Android half, which the net10.0-android build of MAUI has and plain net10.0 lacks.
// UseMauiEmbedding registers the app and a dispatcher that posts to the Android UI thread; AndroidMauiContext is a
// MauiContext over an Android Context; ToPlatform shows a MAUI view as Android views (labels as TextViews, buttons
// as Buttons, entries as EditTexts, check boxes, images, layouts as LinearLayouts). A tap on a view runs its MAUI
// tap gestures or click; typing sets the entry's text. The Android views follow the MAUI tree as it changes.
using System.ComponentModel;
using System.Reflection;
using Android.Content;
using Android.OS;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Hosting;
using AView = Android.Views.View;
using ALinearLayout = Android.Widget.LinearLayout;
using ATextView = Android.Widget.TextView;
using AEditText = Android.Widget.EditText;
using AImageView = Android.Widget.ImageView;

namespace Microsoft.Maui.Embedding
{
    public static class EmbeddingExtensions
    {
        public static MauiAppBuilder UseMauiEmbedding<TApp>(this MauiAppBuilder builder) where TApp : class, IApplication
        {
            DispatcherProvider.SetCurrent(new Microsoft.Maui.Platform.LooperDispatcherProvider());
            builder.UseMauiApp<TApp>();
            return builder;
        }
    }
}

namespace Microsoft.Maui.Platform
{
    public class AndroidMauiContext : MauiContext
    {
        public AndroidMauiContext(IServiceProvider services, Context context) : base(services) { Context = context; }

        public Context Context { get; }
    }

    public static class AndroidViewExtensions
    {
        /// <summary>
        /// Returns a LinearLayout host that mirrors the view, unlike MAUI, whose ToPlatform creates
        /// the element's handler and returns that handler's platform view.
        /// </summary>
        public static AView ToPlatform(this View view, AndroidMauiContext context) => new MauiViewHost(context.Context, view);
    }

    /// <summary>Every thread's dispatcher is the Android UI thread's (inline when no main looper runs).</summary>
    public class LooperDispatcherProvider : IDispatcherProvider
    {
        private LooperDispatcher dispatcher;

        public IDispatcher GetForCurrentThread() => dispatcher ??= new LooperDispatcher();
    }

    public class LooperDispatcher : IDispatcher
    {
        private static Handler Handler => Looper.MainLooper == null ? null : new Handler(Looper.MainLooper);

        public bool IsDispatchRequired => Looper.MainLooper != null && Looper.MyLooper() != Looper.MainLooper;

        public bool Dispatch(Action action)
        {
            if (Handler is { } h) return h.Post(action);
            action();
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action)
        {
            if (Handler is { } h) return h.PostDelayed(action, (long)delay.TotalMilliseconds);
            System.Threading.Tasks.Task.Delay(delay).ContinueWith(_ => action());
            return true;
        }

        public IDispatcherTimer CreateTimer() => new LooperDispatcherTimer(this);

        private sealed class LooperDispatcherTimer : IDispatcherTimer
        {
            private readonly LooperDispatcher dispatcher;
            private int generation;

            public LooperDispatcherTimer(LooperDispatcher dispatcher) { this.dispatcher = dispatcher; }

            public TimeSpan Interval { get; set; }
            public bool IsRepeating { get; set; } = true;
            public bool IsRunning { get; private set; }
            public event EventHandler Tick;

            public void Start()
            {
                if (IsRunning) return;
                IsRunning = true;
                Schedule(++generation);
            }

            public void Stop()
            {
                IsRunning = false;
                generation++;
            }

            private void Schedule(int gen) => dispatcher.DispatchDelayed(Interval, () =>
            {
                if (gen != generation || !IsRunning) return;
                Tick?.Invoke(this, EventArgs.Empty);
                if (IsRepeating && IsRunning) Schedule(gen); else IsRunning = false;
            });
        }
    }

    /// <summary>The Android view of a MAUI view: a mirror of its visual tree, rebuilt on the UI thread when the tree changes.</summary>
    public class MauiViewHost : ALinearLayout
    {
        private static readonly MethodInfo SendTapped = typeof(TapGestureRecognizer).GetMethod("SendTapped", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        private readonly List<(BindableObject element, PropertyChangedEventHandler handler)> watched = new List<(BindableObject, PropertyChangedEventHandler)>();
        private bool pending;

        public MauiViewHost(Context context, View view) : base(context)
        {
            VirtualView = view;
            Orientation = Android.Widget.Orientation.Vertical;
            view.DescendantAdded += (s, e) => Refresh();
            view.DescendantRemoved += (s, e) => Refresh();
            Rebuild();
        }

        public View VirtualView { get; }

        private void Refresh()
        {
            if (pending) return;
            pending = true;
            if (Looper.MainLooper == null) Rebuild();
            else new Handler(Looper.MainLooper).Post(Rebuild);
        }

        private void Rebuild()
        {
            pending = false;
            foreach (var (element, handler) in watched) element.PropertyChanged -= handler;
            watched.Clear();
            RemoveAllViews();
            AddView(Mirror(VirtualView, null));
        }

        private AView Mirror(Element element, Action inheritedTap)
        {
            AView view;
            switch (element)
            {
                case Label label:
                    var text = new ATextView(Context) { Text = LabelText(label) };
                    Watch(label, p => { if (p == Label.TextProperty.PropertyName || p == Label.FormattedTextProperty.PropertyName) text.Text = LabelText(label); });
                    view = text;
                    break;
                case Button button:
                    var b = new Android.Widget.Button(Context) { Text = button.Text ?? string.Empty };
                    Watch(button, p => { if (p == Button.TextProperty.PropertyName) b.Text = button.Text ?? string.Empty; });
                    b.Click += (s, e) => button.SendClicked();
                    view = b;
                    break;
                case ImageButton imageButton:
                    view = new Android.Widget.ImageButton(Context);
                    view.Click += (s, e) => imageButton.SendClicked();
                    break;
                case InputView input:
                    var edit = new AEditText(Context) { Text = input.Text ?? string.Empty, Hint = input.Placeholder };
                    Watch(input, p => { if (p == InputView.TextProperty.PropertyName && edit.Text != (input.Text ?? string.Empty)) edit.Text = input.Text ?? string.Empty; });
                    edit.TextChanged += (s, e) => { if (input.Text != edit.Text) input.Text = edit.Text; };
                    if (input is SearchBar search) edit.EditorAction += (s, e) => search.OnSearchButtonPressed();
                    if (input is Entry entry) edit.EditorAction += (s, e) => entry.SendCompleted();
                    view = edit;
                    break;
                case CheckBox checkBox:
                    // Only check changes made on the Android side reach the MAUI CheckBox, and a
                    // later IsChecked set in MAUI is not mirrored here, unlike MAUI's check box
                    // handler, which maps IsChecked onto the platform view.
                    var check = new Android.Widget.CheckBox(Context) { Checked = checkBox.IsChecked };
                    check.CheckedChange += (s, e) => checkBox.IsChecked = check.Checked;
                    view = check;
                    break;
                case Image _:
                    // The ImageView is left without a picture because the Image's Source is never
                    // loaded here, unlike MAUI's image handler, and the ImageButton above likewise
                    // shows no image.
                    view = new AImageView(Context);
                    break;
                case View swipeable when swipeable.GestureRecognizers.OfType<SwipeGestureRecognizer>().Any():
                    view = new MauiSwipeView(Context, swipeable) { Orientation = Android.Widget.Orientation.Vertical };
                    break;
                default:
                    // Every other element, such as a Grid, ScrollView or Border, becomes a
                    // LinearLayout that stacks its visual children one after another, so there are
                    // no columns, spacing, scrolling or sizing as MAUI's layout handlers give.
                    view = new ALinearLayout(Context) { Orientation = element is StackLayout { Orientation: StackOrientation.Horizontal } || element is HorizontalStackLayout ? Android.Widget.Orientation.Horizontal : Android.Widget.Orientation.Vertical };
                    break;
            }

            var taps = element is View mauiView ? mauiView.GestureRecognizers.OfType<TapGestureRecognizer>().ToList() : new List<TapGestureRecognizer>();
            Action tap = taps.Count > 0 ? () => { foreach (var t in taps) SendTapped?.Invoke(t, SendTapped.GetParameters().Length == 1 ? new object[] { element } : new object[] { element, null }); } : inheritedTap;
            if (tap != null && !(element is Button || element is ImageButton || element is InputView || element is CheckBox))
                view.Click += (s, e) => tap();

            if (view is ALinearLayout layout && !(element is InputView))
                foreach (var child in ((IVisualTreeElement)element).GetVisualChildren().OfType<Element>())
                    layout.AddView(Mirror(child, tap));

            if (element is VisualElement visual)
            {
                view.Visibility = visual.IsVisible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                view.Enabled = visual.IsEnabled;
                Watch(visual, p =>
                {
                    if (p == VisualElement.IsVisibleProperty.PropertyName) view.Visibility = visual.IsVisible ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                    else if (p == VisualElement.IsEnabledProperty.PropertyName) view.Enabled = visual.IsEnabled;
                });
            }
            return view;
        }

        /// <summary>The mirror of a MAUI view with swipe recognizers (a pull-to-refresh, a list): a finger moved down over it (the device's `pull`) swipes down, moved up (a `drag` upward) swipes up; a swipe it doesn't take goes on to the swipe view inside it.</summary>
        public class MauiSwipeView : ALinearLayout
        {
            private readonly View element;
            private float downY;

            public MauiSwipeView(Context context, View element) : base(context)
            {
                this.element = element;
            }

            public override bool OnTouchEvent(Android.Views.MotionEvent e)
            {
                if (e.Action == Android.Views.MotionEventActions.Down) downY = e.GetY();
                if (e.Action != Android.Views.MotionEventActions.Up || e.GetY() == downY) return false;
                return Swipe(e.GetY() > downY ? SwipeDirection.Down : SwipeDirection.Up);
            }

            private bool Swipe(SwipeDirection direction)
            {
                var swipes = element.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(x => x.Direction.HasFlag(direction)).ToList();
                foreach (var swipe in swipes)
                    swipe.SendSwiped(element, direction);
                return swipes.Count > 0 || Inner(this)?.Swipe(direction) == true;
            }

            private static MauiSwipeView Inner(Android.Views.ViewGroup group)
            {
                foreach (var child in group.Children.Where(c => c.Visibility == Android.Views.ViewStates.Visible))
                    if ((child as MauiSwipeView ?? (child is Android.Views.ViewGroup g ? Inner(g) : null)) is { } inner) return inner;
                return null;
            }
        }

        /// <summary>
        /// Formatted text is shown as plain text, with none of its spans' styles, which MAUI's
        /// label handler does apply.
        /// </summary>
        private static string LabelText(Label label) => label.Text ?? label.FormattedText?.ToString() ?? string.Empty;

        private void Watch(BindableObject element, Action<string> changed)
        {
            PropertyChangedEventHandler handler = (s, e) =>
            {
                if (Looper.MainLooper == null || Looper.MyLooper() == Looper.MainLooper) changed(e.PropertyName);
                else new Handler(Looper.MainLooper).Post(() => changed(e.PropertyName));
            };
            element.PropertyChanged += handler;
            watched.Add((element, handler));
        }
    }
}
