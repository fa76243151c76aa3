/*
 * List row showing a radio check image, a title and an optional icon that is hidden by default.
 * Initialize inflates the layout and caches the children. Text and HightLightText both write to
 * the same title view, so whichever is set last is shown. IsSelectedRadioView swaps the check
 * image between the selected and unselected drawables.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;

namespace LORDAVIO.Client.Android
{
    public class RadioListViewItem : RelativeLayout
    {
        private ImageView RadioCheckImg;
        private TextView RadioItemTite;
        /// <summary>
        /// Initialize hides this view; callers must set its Visibility themselves to show it.
        /// </summary>
        public ImageView ImageView;
        private string _text;
        private ISpanned _hightLightText;
        private bool _isselectedradioview;

        public RadioListViewItem(Context context) : base(context)
        {
            Initialize();
        }

        public RadioListViewItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public RadioListViewItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }
        void Initialize()
        {
            Inflate(Context, Resource.Layout.RadioListViewItem, this);
            RadioCheckImg = FindViewById<ImageView>(Resource.Id.RadioCheckImg);
            RadioItemTite = FindViewById<TextView>(Resource.Id.RadioItemTite);
            ImageView = FindViewById<ImageView>(Resource.Id.RadioIconImg);
            ImageView.Visibility=ViewStates.Gone;
        }
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                RadioItemTite.Text = _text;
            }
        }

        public ISpanned HightLightText
        {
            get
            {
                return _hightLightText;
            }
            set
            {
                _hightLightText = value;
                // The Spannable buffer type keeps the highlight spans as styled text in the title.
                RadioItemTite.SetText(_hightLightText,TextView.BufferType.Spannable);
            }
        }

        public void SetTiteSingleLine(bool isSingleLine)
        {
            RadioItemTite.SetSingleLine(isSingleLine);
        }

        /// <summary>
        /// The getter returns the last assigned flag, not the image state; the field starts false,
        /// but no check image is set until the property is first assigned.
        /// </summary>
        public bool IsSelectedRadioView
        {
            get
            {
                return _isselectedradioview;
            }
            set
            {
                _isselectedradioview = value;
                if (!_isselectedradioview)
                {
                    RadioCheckImg.SetImageResource(Resource.Drawable.RadioNoSelect);
                }
                else
                {
                    RadioCheckImg.SetImageResource(Resource.Drawable.RadioSelect);
                }
            }
        }
    }
}
