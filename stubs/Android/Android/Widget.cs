// The Android stand-in: Android.Widget — text, buttons, check state, layouts, lists with adapter rows, toasts and popups.
// Views keep their state; the device's taps and typing raise the same events a phone raises.
using System.Linq;
using Android.Content;
using Android.Device;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation { Horizontal = 0, Vertical = 1 }
    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        private string text = string.Empty;
        private Java.Lang.ICharSequence formatted;
        private readonly List<ITextWatcher> watchers = new List<ITextWatcher>();

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TextView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public virtual string Text
        {
            get => text;
            set => SetTextCore(value ?? string.Empty, null);
        }
        public Java.Lang.ICharSequence TextFormatted
        {
            get => formatted ?? new Java.Lang.String(text);
            set => SetTextCore(value?.ToString() ?? string.Empty, value);
        }
        public void SetText(string value, BufferType type) => Text = value;
        public void SetText(Java.Lang.ICharSequence value, BufferType type) => TextFormatted = value;
        public void SetText(int resId) => Text = Context.GetString(resId);
        public int Length() => text.Length;

        private void SetTextCore(string value, Java.Lang.ICharSequence span)
        {
            var old = text;
            var seq = new Java.Lang.String(old);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(seq, 0, old.Length, value.Length));
            foreach (var w in watchers.ToArray()) w.BeforeTextChanged(seq, 0, old.Length, value.Length);
            text = value;
            formatted = span;
            SelectionStart = SelectionEnd = value.Length;
            var now = new Java.Lang.String(value);
            TextChanged?.Invoke(this, new TextChangedEventArgs(now, 0, old.Length, value.Length));
            foreach (var w in watchers.ToArray()) w.OnTextChanged(now, 0, old.Length, value.Length);
            var editable = new SpannableStringBuilder(value);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
            foreach (var w in watchers.ToArray()) w.AfterTextChanged(editable);
        }

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);

        /// <summary>The keyboard's action key (Next, Done, Search); true when the app handled it.</summary>
        public bool OnEditorAction(Android.Views.InputMethods.ImeAction action)
        {
            var args = new EditorActionEventArgs(true, action);
            if (EditorAction == null) return false;
            EditorAction(this, args);
            return args.Handled;
        }

        public string Hint { get; set; }
        public InputTypes InputType { get; set; } = InputTypes.ClassText;
        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }
        public float TextSize { get; set; } = 14;
        public Typeface Typeface { get; set; }
        public GravityFlags Gravity { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public TextUtils.TruncateAt Ellipsize { get; set; }
        public Android.Text.Method.IMovementMethod MovementMethod { get; set; }
        public Android.Text.Method.IKeyListener KeyListener { get; set; }
        public Android.Content.Res.ColorStateList TextColors { get; private set; } = Android.Content.Res.ColorStateList.ValueOf(Color.Black);
        public Paint Paint { get; } = new Paint();
        public bool IsCursorVisible { get; private set; } = true;
        public int MaxLines { get; private set; } = int.MaxValue;
        /// <summary>
        /// Always null in this stub, unlike Android, which returns the text's layout once the view
        /// has been laid out.
        /// </summary>
        public new Layout Layout => null;

        public void SetTextColor(Color color) => TextColors = Android.Content.Res.ColorStateList.ValueOf(color);
        public void SetTextColor(Android.Content.Res.ColorStateList colors) => TextColors = colors;
        /// <summary>
        /// The unit is ignored and the size is stored as given, unlike Android, which converts it
        /// to pixels, so that TextSize reads back in pixels there.
        /// </summary>
        public void SetTextSize(Android.Util.ComplexUnitType unit, float size) => TextSize = size;
        /// <summary>
        /// The style argument is dropped, unlike Android, which applies that style to the typeface.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;
        public void SetTypeface(Typeface tf) => Typeface = tf;
        public void SetSingleLine() => MaxLines = 1;
        public void SetSingleLine(bool singleLine) => MaxLines = singleLine ? 1 : int.MaxValue;
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        /// <summary>
        /// SetMaxWidth and both SetCompoundDrawablesWithIntrinsicBounds overloads do nothing here,
        /// unlike Android, which limits the view's width and sets the drawables around the text.
        /// </summary>
        public void SetMaxWidth(int maxPixels) { }
        public void SetCursorVisible(bool visible) => IsCursorVisible = visible;
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) { }
        /// <summary>
        /// An index outside the text is clamped into 0 to Length here, and the two-argument
        /// overload below stores any values unchecked, unlike Android, which throws for a position
        /// past the text. Example: index 9 on "abc" gives 3.
        /// </summary>
        public void SetSelection(int index) { SelectionStart = SelectionEnd = Math.Min(Math.Max(0, index), text.Length); }
        public void SetSelection(int start, int stop) { SelectionStart = start; SelectionEnd = stop; }
        public void Append(string value) => Text = text + value;

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId) { Handled = handled; ActionId = actionId; }
            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
        }
    }


    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Focusable = FocusableInTouchMode = Clickable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = FocusableInTouchMode = Clickable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Focusable = FocusableInTouchMode = Clickable = true; }
        protected EditText(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected Button(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public abstract class CompoundButton : Button
    {
        private bool isChecked;
        protected CompoundButton(Context context) : base(context) { }
        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected CompoundButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }
        public virtual void Toggle() => Checked = !Checked;
        /// <summary>
        /// Both SetButtonDrawable overloads do nothing in this stub, unlike Android, which sets the
        /// check mark or radio circle drawable.
        /// </summary>
        public void SetButtonDrawable(int resId) { }
        public void SetButtonDrawable(Drawable d) { }

        /// <summary>A tap toggles, then the click listeners run (as on a phone).</summary>
        public override bool PerformClick() { Toggle(); base.PerformClick(); return true; }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) { IsChecked = isChecked; }
            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>A radio button is checked by a tap, never unchecked by one.</summary>
        public override void Toggle() { if (!Checked) Checked = true; }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context) : base(context) { }
        public ToggleButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ImageView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Drawable Drawable { get; private set; }
        public Matrix ImageMatrix { get; set; } = new Matrix();
        public int ImageResource { get; private set; }
        /// <summary>
        /// No image is loaded here. The drawable is a transparent color that only records resId,
        /// unlike Android, which loads the drawable for that resource.
        /// </summary>
        public virtual void SetImageResource(int resId) { ImageResource = resId; Drawable = new ColorDrawable(Color.Transparent) { ResourceId = resId }; }
        public virtual void SetImageBitmap(Bitmap bm) => Drawable = bm == null ? null : new BitmapDrawable(bm);
        public virtual void SetImageDrawable(Drawable drawable) => Drawable = drawable;
        /// <summary>
        /// SetScaleType and the SetColorFilter overloads do nothing here, unlike Android, which
        /// sets how the image fits the view and tints it.
        /// </summary>
        public void SetScaleType(ScaleType scaleType) { }

        /// <summary>How an image fits its view (nothing is drawn on this device).</summary>
        public sealed class ScaleType : Java.Lang.Object
        {
            private ScaleType() { }
            public static readonly ScaleType Center = new ScaleType(), CenterCrop = new ScaleType(), CenterInside = new ScaleType(), FitCenter = new ScaleType(),
                FitEnd = new ScaleType(), FitStart = new ScaleType(), FitXy = new ScaleType(), Matrix = new ScaleType();
        }        public void SetColorFilter(Color color) { }
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
        public void SetColorFilter(ColorFilter cf) { }
    }


    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ProgressBar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual int Max { get; set; } = 100;
        /// <summary>
        /// Any value is stored as given, unlike Android, which clamps progress into 0 to Max.
        /// Setting 150 with Max 100 reads back 150 here but 100 there.
        /// </summary>
        public virtual int Progress { get; set; }
        public bool Indeterminate { get; set; }
    }

    public class SeekBar : AbsSeekBar
    {
        public SeekBar(Context context) : base(context) { }
        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// The defStyleAttr argument is dropped, unlike Android, which applies that style.
        /// </summary>
        public SeekBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs) { }
        protected SeekBar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        /// <summary>
        /// ProgressChanged is raised on every set, even when the value is unchanged, unlike
        /// Android, which reports only a change. fromUser is always false here.
        /// </summary>
        public override int Progress { get => base.Progress; set { base.Progress = value; ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, false)); } }
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser) { SeekBar = seekBar; Progress = progress; FromUser = fromUser; }
            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }
    }

    public abstract class AbsSeekBar : ProgressBar
    {
        protected AbsSeekBar(Context context) : base(context) { }
        protected AbsSeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSeekBar(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected LinearLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Orientation Orientation { get; set; }
        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float weight) : base(width, height) { Weight = weight; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context) { }
        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected RelativeLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public GravityFlags Gravity { get; private set; }
        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public new class LayoutParams : MarginLayoutParams
        {
            private readonly Dictionary<LayoutRules, int> rules = new Dictionary<LayoutRules, int>();
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public void AddRule(LayoutRules verb) => rules[verb] = -1;
            public void AddRule(LayoutRules verb, int subject) => rules[verb] = subject;
            public bool AlignWithParent { get; set; }
        }
    }

    public enum LayoutRules { LeftOf = 0, RightOf = 1, Above = 2, Below = 3, AlignParentLeft = 9, AlignParentTop = 10, AlignParentRight = 11, AlignParentBottom = 12, CenterInParent = 13, CenterHorizontal = 14, CenterVertical = 15 }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context) { }
        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected FrameLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, GravityFlags gravity) : base(width, height) { Gravity = gravity; }
            public LayoutParams(ViewGroup.LayoutParams source) : base(source) { }
            public GravityFlags Gravity { get; set; }
        }
    }

    /// <summary>A frame whose one child scrolls; the device shows all of it, so it scrolls nothing.</summary>
    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context) { }
        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
    }

    public class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
    }

    public class SearchView : LinearLayout
    {
        public SearchView(Context context) : base(context) { }
        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        /// <summary>
        /// Nothing sets Query in this stub, so it stays empty, unlike Android, where it holds the
        /// text typed into the search field.
        /// </summary>
        public string Query { get; private set; } = string.Empty;
        public class QueryTextSubmitEventArgs : EventArgs { public QueryTextSubmitEventArgs(bool handled, string query) { Handled = handled; Query = query; } public bool Handled { get; set; } public string Query { get; } }
    }

    public class Toast : Java.Lang.Object
    {
        private Toast(Context context, string text, ToastLength duration) { Context = context; Text = text; Duration = duration; }
        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }
        public View View { get; set; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context, context.GetString(resId), duration);
        public void SetText(string text) => Text = text;
        /// <summary>
        /// The gravity and offsets are ignored, unlike Android, which places the toast by them.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }
        public void Show() => AndroidDevice.Current.ShowToast(this);
        public void Cancel() => AndroidDevice.Current.CancelToast(this);
    }

    /// <summary>A popup over the current screen; the device prints and taps it like a dialog.</summary>
    public class PopupWindow : Java.Lang.Object
    {
        public PopupWindow() { }
        public PopupWindow(Context context) { Context = context; }
        public PopupWindow(View contentView) { ContentView = contentView; }
        public PopupWindow(View contentView, int width, int height) { ContentView = contentView; Width = width; Height = height; }
        /// <summary>The listener that sees the touches on the window first (the device touches no popup outside its views).</summary>
        public void SetTouchInterceptor(View.IOnTouchListener l) => TouchInterceptor = l;
        internal View.IOnTouchListener TouchInterceptor { get; private set; }
        public PopupWindow(View contentView, int width, int height, bool focusable) : this(contentView, width, height) { Focusable = focusable; }
        public PopupWindow(int width, int height) { Width = width; Height = height; }
        protected PopupWindow(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal Context Context { get; }
        public View ContentView { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool Focusable { get; set; }
        public bool Touchable { get; set; } = true;
        public bool OutsideTouchable { get; set; }
        public bool IsShowing { get; private set; }
        public SoftInput SoftInputMode { get; set; }
        public int AnimationStyle { get; set; }
        public Drawable Background { get; private set; }
        public event EventHandler DismissEvent;

        public void SetBackgroundDrawable(Drawable background) => Background = background;
        public void ShowAsDropDown(View anchor) => Show(anchor);
        /// <summary>
        /// The offsets and gravity are dropped, unlike Android, which shifts the popup by them from
        /// its place under anchor.
        /// </summary>
        public void ShowAsDropDown(View anchor, int xoff, int yoff) => Show(anchor);
        public void ShowAsDropDown(View anchor, int xoff, int yoff, GravityFlags gravity) => Show(anchor);
        /// <summary>
        /// Does nothing in this stub, unlike Android, which applies changed settings to a showing
        /// popup.
        /// </summary>
        public void Update() { }
        public void Update(int width, int height) { Width = width; Height = height; }
        /// <summary>The popup's own window: its content hangs in it while it shows.</summary>
        internal Window Window { get; private set; }
        private void Show(View anchor)
        {
            if (IsShowing || ContentView == null) return;
            IsShowing = true;
            Window = new Window(ContentView.Context ?? anchor.Context);
            if (ContentView.Parent is ViewGroup p) p.RemoveView(ContentView);
            Window.SetContentView(ContentView);
            AndroidDevice.Current.ShowPopup(this);
        }
        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            (ContentView?.Parent as ViewGroup)?.RemoveView(ContentView);
            AndroidDevice.Current.HidePopup(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
