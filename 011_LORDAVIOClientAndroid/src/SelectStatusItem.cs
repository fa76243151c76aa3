/*
 * A status choice row, built in code, that shows a check mark only while selected and can show or
 * hide its bottom line.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    public class SelectStatusItem: LinearLayout
    {
        private ImageView CheckImage;
        private bool ischeck = false;
        private View UnderLine;

        public TextView StatusText { get; set; }

        public bool IsChecked
        {
            get { return ischeck; }
            // Selection toggles the visibility of a fixed check-mark image; Gone also frees the
            // image's space while unselected, and the flag is stored after the view changes.
            set
            {
                if (value)
                {
                    CheckImage.Visibility = ViewStates.Visible;
                }
                else
                {
                    CheckImage.Visibility = ViewStates.Gone;
                }

                ischeck = value;
            }
        }

        public SelectStatusItem(Context context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.select_status_item, this);

            StatusText = FindViewById<TextView>(Resource.Id.text_status);
            CheckImage = FindViewById<ImageView>(Resource.Id.check_image);
            // The check-mark drawable is assigned once here, so IsChecked only needs to change
            // visibility.
            CheckImage.SetImageResource(Resource.Drawable.icon_check_mark);
            UnderLine = FindViewById(Resource.Id.under_line);
        }

        public void ShowUnderLine(bool show)
        {
            // Gone rather than Invisible, so a hidden line takes no height.
            UnderLine.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
