/*
 * A three-button segmented control that keeps one selected index: left is 0, right is 1 and mid is
 * 2. Button clicks reach OnClick, which dispatches by view id to one handler per button. Each
 * handler returns early if its index is already selected. Otherwise it resets all three buttons to
 * the unpressed style through initButton, highlights its own button, stores the index and raises
 * SegmentValueChange. Setting SelectSegment in code runs the same handlers, so it also raises the
 * event. The Visibility override resizes the inflated container along with the view's visibility.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android
{
    public class SegmentHeaderView : LinearLayout, View.IOnClickListener
    {
        /// <summary>
        /// Raised with the new index (0, 1 or 2) only when the selection actually changes, from
        /// either a click or the SelectSegment setter.
        /// </summary>
        public event EventHandler<int> SegmentValueChange;

        public int SelectSegment
        {
            get
            {
                return selectSegment;
            }
            set
            {
                // Values 0 to 2 go through the click handlers, so restyling and the event happen
                // exactly as for a tap.
                if (selectSegment != value)
                {
                    switch (value)
                    {
                        case 0:
                            HandleLeftButtonClick();
                            break;
                        case 1:
                            HandleRightButtonClick();
                            break;
                        case 2:
                            HandleMidButtonClick();
                            break;
                    }
                }

                // A value outside 0 to 2, such as 5, runs no handler, restyles nothing and raises
                // no event, but it is still stored.
                selectSegment = value;
            }
        }

        public bool EnableMidButton 
        { 
            get
            {
                return enableMidButton;
            }
            set
            {
                enableMidButton = value;
                // Gone, not Invisible, so the mid button takes no space and the other two fill the
                // row.
                MidButton.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public string RightButtonText
        {
            set
            {
                RightButton.Text = value;
            }
        }

        public string LeftButtonText
        {
            set
            {
                LeftButton.Text = value;
            }
        }

        public string MidButtonText
        {
            set
            {
                MidButton.Text = value;
            }
        }

        public bool ShowUnderLine
        {
            set
            {
                if (value)
                {
                    UnderLine.Visibility = ViewStates.Visible;
                }
                else
                {
                    UnderLine.Visibility = ViewStates.Gone;
                }
            }
        }

        private Button RightButton;
        private Button LeftButton;
        private Button MidButton;
        private LinearLayout ContentContainer;
        private View UnderLine;
        /// <summary>
        /// Starts at 0, so the left handler does nothing until another segment has been selected,
        /// even though no button has been highlighted yet.
        /// </summary>
        private int selectSegment;
        private bool enableMidButton;

        public SegmentHeaderView(Context context) : base(context)
        {
            Initialize();
        }

        public SegmentHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public SegmentHeaderView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        void Initialize()
        {
            // The container starts at zero height and gets its real height only when the
            // Visibility override is set to Visible.
            var layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0);                
            // Inflated with a null root, so the XML root's layout params are not applied and
            // AddView supplies them instead.
            ContentContainer = (LinearLayout)LinearLayout.Inflate(Context, Resource.Layout.SegmentHeaderView, null);
            AddView(ContentContainer, layoutParams);

            // These lookups search descendants, so they must come after AddView has attached the
            // inflated container.
            RightButton = base.FindViewById<Button>(Resource.Id.BtnRight);
            LeftButton = base.FindViewById<Button>(Resource.Id.BtnLeft);
            MidButton = base.FindViewById<Button>(Resource.Id.BtnMid);
            UnderLine = base.FindViewById<View>(Resource.Id.UnderLineView);

            RightButton.SetOnClickListener(this);
            LeftButton.SetOnClickListener(this);
            MidButton.SetOnClickListener(this);
        }

        public void OnClick(View v)
        {
            switch(v.Id)
            {
                case Resource.Id.BtnLeft:
                    HandleLeftButtonClick();                    
                    break;
                case Resource.Id.BtnRight:
                    HandleRightButtonClick();
                    break;
                case Resource.Id.BtnMid:
                    HandleMidButtonClick();
                    break;
            }
        }

        void HandleLeftButtonClick()
        {
            if (selectSegment != 0)
            {
                // Every button is reset before one is highlighted, so only one button looks
                // pressed at a time.
                initButton();
                LeftButton.SetTextColor(Resources.GetColor(Resource.Color.white_color, null));
                LeftButton.SetBackgroundResource(Resource.Drawable.button_left);
                // The field is updated before the event fires, so a subscriber that reads
                // SelectSegment sees the new value.
                selectSegment = 0;
                SegmentValueChange?.Invoke(this, 0);
            }
        }

        void HandleRightButtonClick()
        {           
            if (selectSegment != 1)
            {
                initButton();
                RightButton.SetTextColor(Resources.GetColor(Resource.Color.white_color, null));
                RightButton.SetBackgroundResource(Resource.Drawable.button_right);
                selectSegment = 1;
                SegmentValueChange?.Invoke(this, 1);
            }
        }

        /// <summary>
        /// Applies the unpressed text colour and background to all three buttons, whichever one was
        /// selected before.
        /// </summary>
        void initButton()
        {
            LeftButton.SetTextColor(Resources.GetColor(Resource.Color.wtam_label_color, null));
            LeftButton.SetBackgroundResource(Resource.Drawable.button_unpress_left);
            RightButton.SetTextColor(Resources.GetColor(Resource.Color.wtam_label_color, null));
            RightButton.SetBackgroundResource(Resource.Drawable.button_unpress_right);
            MidButton.SetTextColor(Resources.GetColor(Resource.Color.wtam_label_color, null));
            MidButton.SetBackgroundResource(Resource.Drawable.button_unpress_mid);
        }

        void HandleMidButtonClick()
        {           
            if (selectSegment != 2)
            {
                initButton();
                MidButton.SetTextColor(Resources.GetColor(Resource.Color.white_color, null));
                MidButton.SetBackgroundResource(Resource.Drawable.button_mid);
                selectSegment = 2;
                SegmentValueChange?.Invoke(this, 2);
            }
        }
        public override ViewStates Visibility 
        { 
            get
            {
                return base.Visibility;
            }
            set
            {
                base.Visibility = value;
                // Both Gone and Invisible set the inflated container's height to 0. Visible sets
                // it to Utility.dip2px(Context, 30f). Any other value only changes the base
                // visibility.
                if (value == ViewStates.Gone || value == ViewStates.Invisible)
                {
                    // Only the height field of the existing layout params is changed here; the
                    // params object itself is not replaced.
                    ContentContainer.LayoutParameters.Height = 0;
                }
                else if (value == ViewStates.Visible)
                {
                    ContentContainer.LayoutParameters.Height =  Utility.dip2px(Context, 30f);
                }
            }
        }
    }
}
