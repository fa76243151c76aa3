/*
 * Defines a small row descriptor and a popup dialog that animates in and out and sizes its own
 * window. A PopupDialog is built through one of the Create overloads. Each sets the content view,
 * makes the dialog cancelable by back press or outside touch, and applies the matching
 * ResizeDialog overload. Show starts the enter animation after the dialog is shown. Dismiss only
 * starts the exit animation, and the real dismissal happens when that animation ends.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Android.UIHelper;
using Android.Text;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Pairs a row index with a PrjDocSettingUserfieldId; both fields are public and start at 0.
    /// </summary>
    public class RowDetail
    {
        public int RowIndex;
        public int PrjDocSettingUserfieldId;

        public RowDetail() { }
    }

    public class PopupDialog : Dialog
    {
        private global::Android.Views.Animations.Animation enterAnimation;
        private global::Android.Views.Animations.Animation outAnimation;
        private View containerView;
        public PopupDialog(Context context) : base(context, Resource.Style.dialog_notitle)
        {
            enterAnimation = global::Android.Views.Animations.AnimationUtils.LoadAnimation(context, Resource.Animation.dialog_enter_anim);
            outAnimation = global::Android.Views.Animations.AnimationUtils.LoadAnimation(context, Resource.Animation.dialog_exit_anim);
            // The window is closed only here, once the exit animation finishes, because the
            // overridden Dismiss just starts the animation.
            outAnimation.AnimationEnd += (s, e) => { base.Dismiss(); };
        }

        public override void SetContentView(View view, ViewGroup.LayoutParams @params)
        {
            base.SetContentView(view, @params);
            // Kept so Show and Dismiss can animate it, which means SetContentView must run before
            // either of them; both Create overloads do this.
            containerView = view;
        }

        public override void Show()
        {
            base.Show();
            containerView.StartAnimation(enterAnimation);
        }

        public override void Dismiss()
        {
            containerView.StartAnimation(outAnimation);
        }

        public static PopupDialog Create(Context context, View contentView)
        {
            var dialog = new PopupDialog(context);
            dialog.SetContentView(contentView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent));
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(true);
            ResizeDialog(context, dialog);
            return dialog;
        }

        public static void ResizeDialog(Context context, PopupDialog popupWindow)
        {
            int dialogHeight = context.Resources.DisplayMetrics.HeightPixels;
            // Width is 75% of the screen width on tablets and 85% otherwise, e.g. 810 or 918
            // pixels on a screen 1080 pixels wide.
            var width = Utility.IsTablet(context) ? (int)(context.Resources.DisplayMetrics.WidthPixels * 0.75) : (int)(context.Resources.DisplayMetrics.WidthPixels * 0.85);
            int dialogY = Utility.dip2px(context, 60);
            WindowManagerLayoutParams p = popupWindow.Window.Attributes;
            // The dialog is anchored to the bottom, lifted by dialogY and given the screen height
            // minus that offset, so it reaches the top and leaves a dialogY gap below; e.g. a
            // 1920-pixel screen with dialogY of 180 gives height 1740.
            p.Gravity = GravityFlags.Bottom;
            p.Y = dialogY;
            p.Height = dialogHeight - dialogY;
            p.Width = width;
            // Assigning the attributes back to the window is what applies the changed gravity,
            // offset and size.
            popupWindow.Window.Attributes = p;
        }

        public static PopupDialog Create(Context context, View contentView, int dialogHeight)
        {
            var dialog = new PopupDialog(context);
            dialog.SetContentView(contentView, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent));
            dialog.SetCancelable(true);
            dialog.SetCanceledOnTouchOutside(true);
            ResizeDialog(context, dialog, dialogHeight);
            return dialog;
        }

        public static void ResizeDialog(Context context, PopupDialog popupWindow, int dialogHeight)
        {
            var width = Utility.IsTablet(context) ? (int)(context.Resources.DisplayMetrics.WidthPixels * 0.75) : (int)(context.Resources.DisplayMetrics.WidthPixels * 0.85);
            int dialogY = Utility.dip2px(context, 60);
            // The caller's height goes through the same Utility.dip2px conversion as the offset,
            // and the dialog is centred at that height instead of filling the screen.
            dialogHeight = Utility.dip2px(context, dialogHeight);
            WindowManagerLayoutParams p = popupWindow.Window.Attributes;
            p.Gravity = GravityFlags.Center;
            p.Height = dialogHeight;
            p.Width = width;
            popupWindow.Window.Attributes = p;
        }

    }
}
