/*
 * A checkable form-type row whose only constructor takes a Context, so it is built in code;
 * IsChecked swaps between the checked and unchecked icons and keeps the state.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    public class SelectFormTypeItem: LinearLayout
    {
        private ImageView CheckImage;
        private bool ischeck = false;

        public TextView formTypeText { get; set; }

        public bool IsChecked
        {
            get { return ischeck; }
            // The icon is updated before the flag is stored; setting the same value again just
            // reloads the same icon.
            set
            {
                if (value)
                {
                    CheckImage.SetImageResource(Resource.Drawable.icon_checked);
                }
                else
                {
                    CheckImage.SetImageResource(Resource.Drawable.icon_unchecked);
                }

                ischeck = value;
            }
        }

        public SelectFormTypeItem(Context context) : base(context)
        {
            Initialize();
        }

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.select_formtype_item, this);

            formTypeText = FindViewById<TextView>(Resource.Id.text_value);
            CheckImage = FindViewById<ImageView>(Resource.Id.check_image);
        }
    }
}
