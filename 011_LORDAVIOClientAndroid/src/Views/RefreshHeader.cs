/*
 * Header for a pull-to-refresh list. It shows an arrow, a spinner and hint text that follow the
 * state given to SetState, plus a line saying how long ago the last successful refresh was. A
 * caller sizes it with SetVisiableHeight and moves it through the states with SetState. Reaching
 * STATE_SUCCESS saves the current time in the default shared preferences, and
 * RefreshUpdatedAtValue reads that value back under the same key to build the elapsed-time text.
 */
using Android.Content;
using Android.Preferences;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;

namespace LORDAVIO.Client.Android.Views
{
    public class RefreshHeader : LinearLayout
    {

        private LinearLayout mContainer;
        private ImageView mArrowImageView;
        private ProgressBar mProgressBar;
        private TextView mHintTextView;
        /// <summary>
        /// Last state applied by SetState. It starts at STATE_NORMAL, so a first
        /// SetState(STATE_NORMAL) does nothing.
        /// </summary>
        private int mState = 0;
        private Animation mRotateUpAnim;
        private Animation mRotateDownAnim;
        private const int ROTATE_ANIM_DURATION = 180;
        public const int STATE_NORMAL = 0;
        public const int STATE_READY = 1;
        public const int STATE_REFRESHING = 2;
        public const int STATE_SUCCESS = 3;
        /// <summary>
        /// Appended to the preference key. It stays -1 in this class, so the key is "updated_at-1".
        /// </summary>
        int mId = -1;
        TextView xlistview_header_time;
        /// <summary>
        /// The L suffix makes each product long; in int arithmetic, 30 * 24 * 60 * 60 * 1000 =
        /// 2,592,000,000 would overflow. A month counts as 30 days and a year as 360.
        /// </summary>
        public const long ONE_MINUTE = 60L * 1000;
        public const long ONE_HOUR = 60L * 60 * 1000;
        public const long ONE_DAY = 24L * 60 * 60 * 1000;
        public const long ONE_MONTH = 30L * 24 * 60 * 60 * 1000;
        public const long ONE_YEAR = 12L * 30 * 24 * 60 * 60 * 1000;
        
        private ISharedPreferences preferences;
        private long lastUpdateTime;
        private const string UPDATED_AT = "updated_at";
        
        public RefreshHeader(Context context) : base(context)
        {
            Initialize(context);
        }

        public RefreshHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }
        

        public RefreshHeader(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        private void Initialize(Context context)
        {
            preferences = PreferenceManager.GetDefaultSharedPreferences(context);

            // Initial set header view height 0

            var lp = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, 0);
            mContainer = (LinearLayout)LayoutInflater.From(context).Inflate(Resource.Layout.layout_xlistview_pull_header, null);
            AddView(mContainer, lp);
            SetGravity(GravityFlags.Bottom);

            // These lookups search the inflated layout, now a child, so the ids must exist in
            // layout_xlistview_pull_header.
            mArrowImageView = (ImageView)FindViewById(Resource.Id.xlistview_header_arrow);
            mHintTextView = (TextView)FindViewById(Resource.Id.xlistview_header_hint_textview);
            mProgressBar = (ProgressBar)FindViewById(Resource.Id.xlistview_header_progressbar);
            xlistview_header_time = (TextView)FindViewById(Resource.Id.xlistview_header_time);

            // Setting arrow rotate animation.
            mRotateUpAnim = new RotateAnimation(0.0f, -180.0f,
                    Dimension.RelativeToSelf, 0.5f,
                    Dimension.RelativeToSelf, 0.5f);
            mRotateUpAnim.Duration = ROTATE_ANIM_DURATION;
            // FillAfter keeps the arrow at its final angle after the 180 ms turn. The up animation
            // turns it from 0 to -180 degrees about its centre, and the down animation turns it
            // back.
            mRotateUpAnim.FillAfter = true;

            mRotateDownAnim = new RotateAnimation(-180.0f, 0,
                     Dimension.RelativeToSelf, 0.5f,
                    Dimension.RelativeToSelf, 0.5f);
            mRotateDownAnim.Duration = ROTATE_ANIM_DURATION;
            mRotateDownAnim.FillAfter = true;


        }

        public void SetState(int state)
        {
            // Repeating the current state is ignored, so repeated calls while pulling do not
            // restart the arrow animation.
            if (state == mState)
            {
                return;
            }

            // Only the refreshing state shows the spinner; every other state, success included,
            // shows the arrow.
            if (state == STATE_REFRESHING)
            {
                mArrowImageView.ClearAnimation();
                mArrowImageView.Visibility = global::Android.Views.ViewStates.Invisible;
                mProgressBar.Visibility = global::Android.Views.ViewStates.Visible;
            }
            else
            {
                mArrowImageView.Visibility = global::Android.Views.ViewStates.Visible;
                mProgressBar.Visibility = global::Android.Views.ViewStates.Invisible;
            }

            switch (state)
            {
                case STATE_NORMAL:
                    mArrowImageView.SetImageResource(Resource.Drawable.ic_base_arrow_down);
                    // Coming from READY rotates the arrow back down. Coming from REFRESHING clears
                    // any animation so the down image shows unrotated.
                    if (mState == STATE_READY)
                    {
                        mArrowImageView.StartAnimation(mRotateDownAnim);
                    }
                    if (mState == STATE_REFRESHING)
                    {
                        mArrowImageView.ClearAnimation();
                    }
                    mHintTextView.SetText(Resource.String.xlistview_header_hint_normal);
                    break;
                case STATE_READY:
                    if (mState != STATE_READY)
                    {
                        mArrowImageView.ClearAnimation();
                        // Cleared first so the up turn starts from 0 and not from a running down
                        // turn.
                        mArrowImageView.StartAnimation(mRotateUpAnim);
                        mHintTextView.SetText(Resource.String.xlistview_header_hint_ready);
                    }
                    break;
                case STATE_REFRESHING:
                    mHintTextView.SetText(Resource.String.xlistview_header_hint_loading);
                    break;
                case STATE_SUCCESS:
                    mHintTextView.SetText(Resource.String.xlistview_header_hint_success);
                    mArrowImageView.SetImageResource(Resource.Drawable.ic_sync_alert);
                    ISharedPreferencesEditor edit = preferences.Edit();

                    // Milliseconds since DateTime.MinValue in local time, the same scale
                    // RefreshUpdatedAtValue subtracts from. Commit writes the value before the
                    // state is recorded.
                    edit.PutLong(UPDATED_AT + mId, (long)(DateTime.Now - DateTime.MinValue).TotalMilliseconds);

                    edit.Commit();
                    break;

                default:
                    break;
            }

            // Recorded last so the switch above compares against the previous state.
            mState = state;
        }

        public void SetVisiableHeight(int height)
        {
            // Negative heights become 0. GetVisiableHeight returns this layout height as last set,
            // not a measured size.
            if (height < 0)
                height = 0;
            var lp = mContainer.LayoutParameters;
            lp.Height = height;
            mContainer.LayoutParameters = lp;
        }

        public int GetVisiableHeight()
        {
            return mContainer.LayoutParameters.Height;
        }

        public void RefreshUpdatedAtValue()
        {
            // -1 is the default when no success was ever stored, and it selects the
            // not-updated-yet text.
            lastUpdateTime = preferences.GetLong(UPDATED_AT + mId, -1);
            long currentTime = (long)(System.DateTime.Now - DateTime.MinValue).TotalMilliseconds;
            long time = currentTime - lastUpdateTime;
            long timeIntoFormat;
            string updateAtValue;
            // Integer division truncates. Example: 150,000 ms is past one minute but under one
            // hour, so 150000 / 60000 = 2 and "2minute" goes into the time_ago format. A stored
            // time later than now gives a negative difference and the time error text.
            if (lastUpdateTime == -1)
            {
                updateAtValue = this.Resources.GetString(Resource.String.not_updated_yet);
            }
            else if (time < 0)
            {
                updateAtValue = this.Resources.GetString(Resource.String.time_error);
            }
            else if (time < ONE_MINUTE)
            {
                updateAtValue = this.Resources.GetString(Resource.String.updated_just_now);
            }
            else if (time < ONE_HOUR)
            {
                timeIntoFormat = time / ONE_MINUTE;
                string value = timeIntoFormat + "minute";
                updateAtValue = String.Format(this.Resources.GetString(Resource.String.time_ago), value);
            }
            else if (time < ONE_DAY)
            {
                timeIntoFormat = time / ONE_HOUR;
                string value = timeIntoFormat + "hour";
                updateAtValue = String.Format(this.Resources.GetString(Resource.String.time_ago), value);
            }
            else if (time < ONE_MONTH)
            {
                timeIntoFormat = time / ONE_DAY;
                string value = timeIntoFormat + "day";
                updateAtValue = String.Format(this.Resources.GetString(Resource.String.time_ago), value);
            }
            else if (time < ONE_YEAR)
            {
                timeIntoFormat = time / ONE_MONTH;
                string value = timeIntoFormat + "month";
                updateAtValue = String.Format(this.Resources.GetString(Resource.String.time_ago), value);
            }
            else
            {
                timeIntoFormat = time / ONE_YEAR;
                string value = timeIntoFormat + "year";
                updateAtValue = String.Format(this.Resources.GetString(Resource.String.time_ago), value);
            }
            xlistview_header_time.Text = updateAtValue;
        }

    }
}
