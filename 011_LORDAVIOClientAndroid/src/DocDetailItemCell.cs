/*
 * Form row view with a title, a value, an optional right arrow, a check icon, an underline and an
 * AutoLinesLayout child. Initialize inflates the layout, looks up these children and then defaults
 * Accessory to Arrow, so the lookups must come before that assignment. The Accessory setter
 * adjusts the value's right margin to fit the arrow, and SetLockedState restyles the value text
 * for the locked and unlocked states.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Android.Views;
using Shape = Android.Graphics.Drawables.Shapes.Shape;

namespace LORDAVIO.Client.Android
{
    public class DocDetailItemCell : RelativeLayout
    {
        public TextView ModuleItem_Title { get; set; }
        public TextView ModuleItem_Value { get; set; }
        private ImageView ModuleItem_RightArrow;
        public ImageView CheckIcon { get; set; }
        public View UnderLine { get; set; }
        public ListViewItemAccessory Accessory
        {
            set
            {
                // Arrow shows the arrow and passes 30 through Utility.dip2px for the value's right
                // margin so the text stays clear of it; every other accessory hides the arrow and
                // uses 10.
                var rl_param = (RelativeLayout.LayoutParams)ModuleItem_Value.LayoutParameters;
                switch (value)
                {
                    default:
                        ModuleItem_RightArrow.Visibility = ViewStates.Gone;
                        rl_param.RightMargin = Utility.dip2px(Context, 10);
                        break;
                    case ListViewItemAccessory.Arrow:
                        ModuleItem_RightArrow.Visibility = ViewStates.Visible;
                        rl_param.RightMargin = Utility.dip2px(Context, 30);
                        break;
                }
                // Assigning the params back makes the view pick up the changed margin.
                ModuleItem_Value.LayoutParameters = rl_param;
            }
        }

        public bool UserInteractionEnabled { get; set; }

        public LORDAVIO.Client.Android.Views.AutoLinesLayout AutoLayout {get;set;}

        public DocDetailItemCell(Context context) :
            base(context)
        {
            Initialize();
        }

        public DocDetailItemCell(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
            Initialize();
        }

        public DocDetailItemCell(Context context, IAttributeSet attrs, int defStyle) :
            base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            Inflate(Context, Resource.Layout.DetailItemCell, this);
            ModuleItem_Title = FindViewById<TextView>(Resource.Id.ModuleItem_Title);
			ModuleItem_Value = FindViewById<TextView>(Resource.Id.ModuleItem_Value);
			ModuleItem_RightArrow = FindViewById<ImageView>(Resource.Id.ModuleItem_RightArrow);

			UnderLine=FindViewById(Resource.Id.UnderLine);

            CheckIcon = FindViewById<ImageView>(Resource.Id.ic_check);

            Accessory = ListViewItemAccessory.Arrow;

            AutoLayout = this.FindViewById<AutoLinesLayout>(Resource.Id.autoLayout);

        }

        public void SetLockedState(bool isLock)
        {
            if (isLock)
            {
                // Locked rows get the lock text color over a rounded, filled background; unlocked
                // rows restore the normal color and drop the background.
                ModuleItem_Value.SetTextColor(Context.Resources.GetColor(Resource.Color.formLockTextColor));
                ModuleItem_Value.Background=GetLockedStateBackground();
            }
            else
            {
                ModuleItem_Value.SetTextColor(Context.Resources.GetColor(Resource.Color.font_value_color));
                ModuleItem_Value.Background = null;
            }
        }

        private Drawable GetLockedStateBackground()
        {
            // The eight radii are x/y pairs for the four corners, so every corner is rounded by 20
            // px; the null inner arguments give a solid shape rather than a ring.
            var drawable = new ShapeDrawable { Shape = new global::Android.Graphics.Drawables.Shapes.RoundRectShape(new float[] { 20, 20, 20, 20, 20, 20, 20, 20 }, null, null) };
            drawable.Paint.Color = Context.Resources.GetColor(Resource.Color.FormLockStateColor);

            drawable.Paint.SetStyle(Paint.Style.Fill);
            return drawable;

        }
    }
}
