/*
 * Static helpers that build and show Android UI pieces from any Context: an OK alert, a centred
 * toast, a dialog inflated from the customdialog layout with up to two buttons, a loading dialog,
 * a tinted drawable, and a tablet check based on the physical screen diagonal. The methods share
 * no state; only the constants are common, and IsTablet compares against LARGE_SCREEN_SIZE.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Views.InputMethods;

// WE USE THIS CLASS BECAUSE SHOWING ALERT IN CATALYST
// CREATES PROBLEMS WHEN VIEW IS PINNED SINCE WE USE OTHER ACTIVITIES.
// DIALOG BOXES HELP US IN BYPASSING THIS ISSUE. THIS REQUIRES SPECIAL 
// HANDLING IF WE WANT TO USE PINNING.

namespace LORDAVIO.Client.Android
{
    sealed class Common
    {
        public delegate void SetCommentBoxText(string commentValue, bool isCancel);

        public const int INF_WIDTH = 4096;
        /// <summary>
        /// These match the Android layout-parameter values for matching the parent (-1) and
        /// wrapping content (-2), so they can be passed wherever a layout width or height is
        /// expected.
        /// </summary>
        public const int FILL_PARENT = -1;
        public const int WRAP_CONTENT = -2;
        /// <summary>
        /// Same value as the Android text input class flag.
        /// </summary>
        public const int TYPE_CLASS_TEXT = 1;
        /// <summary>
        /// Screen diagonal threshold in inches for IsTablet; a diagonal of exactly 7 counts as a
        /// tablet.
        /// </summary>
        public const int LARGE_SCREEN_SIZE = 7;


        public static void ShowMessage(Context context, string title, string message)
        {
            // Alert with a single OK button, shown at once; nothing is returned, so the caller
            // cannot dismiss it later.
            LORDAVIO.Client.Android.Views.AlertView alert = new LORDAVIO.Client.Android.Views.AlertView(
                title,
                message, null,
                new string[] { "OK" },
                null,
                context, Views.AlertViewStyle.Alert, null, false);
            alert.Show();
        }

        public static void ShowToastInCentre(Context context, string message, ToastLength toastDuration)
        {
            var toast = Toast.MakeText(context, message, toastDuration);
            // Zero x and y offsets keep the toast exactly at the centre of the screen.
            toast.SetGravity(global::Android.Views.GravityFlags.Center, 0, 0);
            toast.Show();
        }

        public static TableLayout GetTableLayout(Context context)
        {
            // Each call returns a new, empty TableLayout with default parameters.
            TableLayout layout = new TableLayout(context);
            return layout;
        }

        public static void ShowCommentBox(Context context, string title, String initialValue, SetCommentBoxText setValue, bool multiline = false)
        {
        }


        public static bool IsTablet(Context context)
        {
            bool isTablet = false;
            try
            {
                DisplayMetrics dm = context.Resources.DisplayMetrics;

                // An integer pixel count divided by a float dpi gives inches as a float. Example:
                // 720x1280 at 320 dpi gives 2.25 by 4 inches, so the diagonal is about 4.59 and
                // the result is false; 1200x1920 at 240 dpi gives 5 by 8, so the diagonal is about
                // 9.43 and the result is true.
                float widthInInches = dm.WidthPixels / dm.Xdpi;
                // A zero dpi with a nonzero pixel count divides to infinity rather than throwing,
                // and infinity passes the comparison below.
                float heightInInches = dm.HeightPixels / dm.Ydpi;
                double diagonalInches = Math.Sqrt(
                    Math.Pow(widthInInches, 2) +
                    Math.Pow(heightInInches, 2));
                if (diagonalInches >= LARGE_SCREEN_SIZE)
                {
                    // 7inch device or bigger
                    isTablet = true;
                }
                else
                {
                    isTablet = false;
                }
            }
            catch
            {
                // Any exception while reading the metrics, such as from a null context, is treated
                // as not a tablet.
                isTablet = false;
            }
            return isTablet;
        }



        /// <summary>
        /// Shows dialog
        /// </summary>
        public static Dialog ShowDialog(Context context, string title, string message, 
            string button1, string button2, 
            EventHandler btn1Click,
            EventHandler btn2Click)
        {
            // The customdialog layout must contain txtTitle, txtMessage, btnLeft and btnRight;
            // otherwise FindViewById returns null and the assignments below throw.
            Dialog dialog = new Dialog(context, Resource.Style.thin_dialog);
            var dialogView = View.Inflate(context, Resource.Layout.customdialog, null);
            dialog.SetContentView(dialogView);
            //Title
            TextView txtTitle = dialogView.FindViewById<TextView>(Resource.Id.txtTitle);
            //Message
            TextView txtMessage = dialogView.FindViewById<TextView>(Resource.Id.txtMessage);
            //button1
            Button btnLeft = dialogView.FindViewById<Button>(Resource.Id.btnLeft);
            //button2
            Button btnRight = dialogView.FindViewById<Button>(Resource.Id.btnRight);

            txtTitle.Text = title;
            txtMessage.Text = message;
            // A null or empty label hides the button and attaches no click handler to it.
            if (string.IsNullOrEmpty(button1))
            {
                btnLeft.Visibility = ViewStates.Gone;
            }
            else
            {
                btnLeft.Visibility = ViewStates.Visible;
                btnLeft.Text = button1;
                // The left button alone gets the full yellow shape; with a right button beside it,
                // it turns grey and the right button takes the yellow right-hand shape.
                if (string.IsNullOrEmpty(button2))
                {
                    btnLeft.SetBackgroundResource(Resource.Drawable.dialog_curved_rectangle_yellow);
                }
                else
                {
                    btnLeft.SetBackgroundResource(Resource.Drawable.dialog_curved_rectangle_grey);
                }
                // The caller's handler runs before Dismiss, so it still sees the dialog open; the
                // dialog is dismissed even when no handler was given.
                btnLeft.Click += (s, e) =>
                {
                    if (btn1Click != null)
                    {
                        btn1Click(s, e);
                    }
                    dialog.Dismiss();
                };
            }

            if (string.IsNullOrEmpty(button2))
            {
                btnRight.Visibility = ViewStates.Gone;
            }
            else
            {
                // A lone right button gets the full yellow shape, mirroring the lone-left case.
                if (string.IsNullOrEmpty(button1))
                {
                    btnRight.SetBackgroundResource(Resource.Drawable.dialog_curved_rectangle_yellow);
                }
                else
                {
                    btnRight.SetBackgroundResource(Resource.Drawable.dialog_curved_rectangle_yellow_right);
                }
                btnRight.Visibility = ViewStates.Visible;
                btnRight.Text = button2;
                btnRight.Click += (s, e) =>
                {
                    if (btn2Click != null)
                    {
                        btn2Click(s, e);
                    }
                    dialog.Dismiss();
                };
            }

            // The dialog is shown before it is returned, so the caller receives a visible dialog
            // it can dismiss itself.
            dialog.Show();

            return dialog;
        }

        /// <summary>
        /// Dialog which shows only "Activity Indicator" on the screen
        /// </summary>
        public static Dialog LoadingIndicator(Context context)
        {
           
            // Unlike ShowDialog, this dialog is not shown here; the caller must call Show and
            // later Dismiss.
            Dialog dialog = new Dialog(context, Resource.Style.thin_dialog);
            var dialogView = View.Inflate(context, Resource.Layout.customactivityindicator, null);
            dialog.SetContentView(dialogView);
           
            return dialog;
        }


        public static global::Android.Graphics.Drawables.Drawable TintDrawable(global::Android.Graphics.Drawables.Drawable drawable, global::Android.Graphics.Color color)
        {
            // Mutate gives this drawable its own state, so the filter does not tint other
            // drawables loaded from the same resource.
            global::Android.Graphics.Drawables.Drawable wrapDrawable = drawable.Mutate();
            // SrcAtop paints the colour only where the drawable is opaque, which keeps its shape
            // and alpha.
            wrapDrawable.SetColorFilter(color, global::Android.Graphics.PorterDuff.Mode.SrcAtop);
            return wrapDrawable; ;
        }

    }
}
