/*
 * A ListView with a pull-to-refresh header. The header is measured and added with negative top
 * padding equal to its height, so it starts hidden. OnTouchEvent moves a state machine between
 * DONE, PULL_To_REFRESH, RELEASE_To_REFRESH and REFRESHING based on drag distance divided by
 * RATIO, and ChangeHeaderViewByState updates the arrow, progress bar and text for each state.
 * Pulling counts only while the first item is at the top, which OnScroll tracks. Releasing past
 * the header height starts REFRESHING and calls the handlers; the owner must then call
 * onRefreshComplete.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	public class RefreshListView1: ListView, AbsListView.IOnScrollListener
	{
		Context context;
		//声明header观察五种状态的ui
		private const int RELEASE_To_REFRESH = 0;
		private const int PULL_To_REFRESH = 1;
		private const int REFRESHING = 2;
		private const int DONE = 3;
		private const int LOADING = 4;

		private LayoutInflater inflater;

		private LinearLayout headerView;

		private TextView lvHeaderTipsTv;
		private TextView lvHeaderLastUpdatedTv;


		private ImageView lvHeaderArrowIv;

		private ProgressBar lvHeaderProgressBar;

		/// <summary>
		/// Measured header height: the hidden offset and the pull threshold.
		/// </summary>
		private int headerContentHeight;


		private RotateAnimation animation;
		private RotateAnimation reverseAnimation;

		/// <summary>
		/// Y where the current pull began; isRecored marks that it has been set for this gesture.
		/// </summary>
		private int startY;
		private int state;

		/// <summary>
		/// Set on entering RELEASE_To_REFRESH, so that dropping back to PULL_To_REFRESH plays the
		/// reverse arrow animation.
		/// </summary>
		private bool isBack;

		private bool isRecored;
		private bool isRefreshable;

		#region 事件接口

		/// <summary>
		/// Private, so SetOnRefreshHandler is the only way to subscribe.
		/// </summary>
		private event System.Action OnRefreshHandler;
		public event System.EventHandler<OnScrollEventArg> OnScrollHandler;

		#endregion 事件接口

		public RefreshListView1(Context context) : base (context)
		{
			this.context = context;
			Initialize();
		}

		public RefreshListView1(Context context, IAttributeSet attrs) : base (context, attrs)
		{
			this.context = context;
			Initialize();
		}

		public RefreshListView1(Context context, IAttributeSet attrs, int defStyle): base (context, attrs, defStyle)
		{
			this.context = context;

			Initialize();
		}

		protected RefreshListView1(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		void Initialize()
		{
			CacheColorHint = Color.Transparent;

			inflater = LayoutInflater.FromContext(Context);

			// Inflated with no root, so the header has no layout params, and MeasureView falls
			// back to MatchParent by WrapContent.
			headerView = (LinearLayout)inflater.Inflate(Resource.Layout.lv_header, null);

			lvHeaderTipsTv = headerView.FindViewById<TextView>(Resource.Id.lvHeaderTipsTv);
			lvHeaderLastUpdatedTv = headerView.FindViewById<TextView>(Resource.Id.lvHeaderLastUpdatedTv);

			lvHeaderArrowIv = headerView.FindViewById<ImageView>(Resource.Id.lvHeaderArrowIv);
			//needed for some devices - otherwise the drawables cannot be loaded and image is not visible
			lvHeaderArrowIv.SetMinimumWidth(70);
			lvHeaderArrowIv.SetMinimumHeight(50);

			lvHeaderProgressBar = headerView.FindViewById<ProgressBar>(Resource.Id.lvHeaderProgressBar);

			// Measured before attaching so its height is known in time to hide it.
			MeasureView(headerView);
			headerContentHeight = headerView.MeasuredHeight;

			headerView.SetPadding(0, -1 * headerContentHeight, 0, 0);
			headerView.Invalidate();

			// false makes the header unselectable.
			AddHeaderView(headerView, null, false);
			// The list listens to its own scrolling to update isRefreshable.
			SetOnScrollListener(this);

			// FillAfter keeps the arrow at its final rotation after each animation ends.
			animation = new RotateAnimation(180f, 360f, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
			animation.Interpolator = new LinearInterpolator();
			animation.Duration = 250;
			animation.FillAfter = true;

			reverseAnimation = new RotateAnimation(0, 180, Dimension.RelativeToSelf, 0.5f, Dimension.RelativeToSelf, 0.5f);
			reverseAnimation.Interpolator = new LinearInterpolator();
			reverseAnimation.Duration = 200;
			reverseAnimation.FillAfter = true;
			state = DONE;
			isRefreshable = false;

			this.Divider = Resources.GetDrawable(global::Android.Resource.Drawable.DividerHorizontalDark);
			SetFooterDividersEnabled(true);
		}

		public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
		{

		}

		public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
		{
			// Refresh is armed only while item 0 is first visible; firstVisibleItem counts the
			// header.
			if (firstVisibleItem == 0)
			{
				isRefreshable = true;
			}
			else
			{
				isRefreshable = false;
			}
			if (OnScrollHandler != null)
			{
				OnScrollHandler(this, new OnScrollEventArg() {
					FirstVisibleItem = firstVisibleItem,
					TotalItemCoun = totalItemCount,
					VisibleItemCount = visibleItemCount,

				});
			}
		}

		public override bool OnTouchEvent(MotionEvent e)
		{
			// Away from the top, touches skip the state machine but still reach the base list.
			if (isRefreshable)
			{
				switch (e.Action)
				{
					case MotionEventActions.Down:
						if (!isRecored)
						{
							isRecored = true;
							startY = (int)e.GetY();

						}
						break;

					case MotionEventActions.Up:

						// Releasing short of the threshold returns to DONE; releasing past it
						// starts the refresh and fires the handlers.
						if (state != REFRESHING && state != LOADING)
						{
							if (state == PULL_To_REFRESH)
							{
								state = DONE;
								ChangeHeaderViewByState();

							}
							if (state == RELEASE_To_REFRESH)
							{
								state = REFRESHING;
								ChangeHeaderViewByState();
								OnLvRefresh();

							}
						}
						// Resets per-gesture flags so the next Down records a new start.
						isRecored = false;
						isBack = false;

						break;

					case MotionEventActions.Move:
						int tempY = (int)e.GetY();

						//ontouch回调会稍微慢于ondown事件，所以会出现return true之后然后才查到isrecored = false;
						if (!isRecored)
						{
							// A Move that arrives before the Down was recorded starts the gesture
							// here.
							isRecored = true;
							startY = tempY;
						}
						// Moves are ignored while a refresh is running.
						if (state != REFRESHING && isRecored && state != LOADING)
						{
							if (state == RELEASE_To_REFRESH)
							{
								// Keeps the list pinned to the top while the header is being
								// pulled.
								SetSelection(0);
								// With RATIO 3 and a 60px header, a 150px drag gives 50, under 60,
								// so the state falls back to PULL_To_REFRESH.
								if (((tempY - startY) / RATIO < headerContentHeight) && (tempY - startY) > 0)
								{
									state = PULL_To_REFRESH;
									ChangeHeaderViewByState();
								}
								else if (tempY - startY <= 0)
								{
									state = DONE;
									ChangeHeaderViewByState();

								}
							}
							if (state == PULL_To_REFRESH)
							{
								SetSelection(0);
								// A 180px drag gives 60 ≥ 60, so releasing now will refresh.
								if ((tempY - startY) / RATIO >= headerContentHeight)
								{
									state = RELEASE_To_REFRESH;
									isBack = true;
									ChangeHeaderViewByState();

								}
								else if (tempY - startY <= 0)
								{
									state = DONE;
									ChangeHeaderViewByState();

								}

							}
							//done状态下
							if (state == DONE)
							{
								// Any downward movement from the resting state starts a pull.
								if (tempY - startY > 0)
								{
									state = PULL_To_REFRESH;
									ChangeHeaderViewByState();
								}
							}
							if (state == PULL_To_REFRESH)
							{
								// Reveals the header by drag / RATIO: a 90px drag gives -60 + 30 =
								// -30, so 30px of a 60px header show.
								headerView.SetPadding(0, -1 * headerContentHeight + (tempY - startY) / RATIO, 0, 0);
							}
							if (state == RELEASE_To_REFRESH)
							{
								// Past the threshold, the padding turns positive: a 240px drag
								// gives 80 - 60 = 20px of extra space above the header.
								headerView.SetPadding(0, (tempY - startY) / RATIO - headerContentHeight, 0, 0);
							}
						}
						break;
				}
			}
			// Always forwards the event, so normal list scrolling keeps working during a pull.
			return base.OnTouchEvent(e);
		}

		void ChangeHeaderViewByState()
		{
			switch (state)
			{
				case RELEASE_To_REFRESH:
					lvHeaderArrowIv.Visibility = ViewStates.Visible;
					lvHeaderProgressBar.Visibility = ViewStates.Gone;
					lvHeaderTipsTv.Visibility = ViewStates.Visible;
					lvHeaderLastUpdatedTv.Visibility = ViewStates.Visible;

					lvHeaderArrowIv.ClearAnimation();
					lvHeaderArrowIv.StartAnimation(animation);

					lvHeaderTipsTv.Text = "Release to refresh";

					break;
				case PULL_To_REFRESH:
					lvHeaderProgressBar.Visibility = ViewStates.Gone;
					lvHeaderTipsTv.Visibility = ViewStates.Visible;
					lvHeaderLastUpdatedTv.Visibility = ViewStates.Visible;
					lvHeaderArrowIv.ClearAnimation();
					lvHeaderArrowIv.Visibility = ViewStates.Visible;
					//是由RELEASE_To_REFRESH状态转变来的
					if (isBack)
					{
						isBack = false;
						lvHeaderArrowIv.ClearAnimation();
						lvHeaderArrowIv.StartAnimation(reverseAnimation);

						lvHeaderTipsTv.Text = "Pull to refresh";
					}
					else
					{
						lvHeaderTipsTv.Text = "Pull to refresh";
					}
					break;

				case REFRESHING:
					// Zero padding shows the whole header while refreshing.
					headerView.SetPadding(0, 0, 0, 0);
					lvHeaderProgressBar.Visibility = ViewStates.Visible;
					lvHeaderArrowIv.ClearAnimation();
					lvHeaderArrowIv.Visibility = ViewStates.Gone;
					lvHeaderTipsTv.Text = "Refresh...";
					lvHeaderLastUpdatedTv.Visibility = ViewStates.Visible;

					break;
				case DONE:
					// Hides the header again and resets the arrow image.
					headerView.SetPadding(0, -1 * headerContentHeight, 0, 0);

					lvHeaderProgressBar.Visibility = ViewStates.Gone;
					lvHeaderArrowIv.ClearAnimation();
					lvHeaderArrowIv.SetImageResource(global::Android.Resource.Drawable.StatSysUpload);
					lvHeaderTipsTv.Text = "Pull to refresh";
					lvHeaderLastUpdatedTv.Visibility = ViewStates.Visible;
					break;
			}
		}

		/// <summary>
		/// Measures a detached view: width against a zero-size unspecified parent, and height exact
		/// if positive, otherwise unspecified so it reports its natural height.
		/// </summary>
		void MeasureView(View child)
		{
			ViewGroup.LayoutParams p = child.LayoutParameters;
			if (p == null)
			{
				p = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			}
			int childWidthSpec = ViewGroup.GetChildMeasureSpec(0, 0, p.Width);
			int height = p.Height;

			int childHeightSpec;
			if (height > 0)
			{
				childHeightSpec = MeasureSpec.MakeMeasureSpec(height, MeasureSpecMode.Exactly);
			}
			else
			{
				childHeightSpec = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			}
			child.Measure(childWidthSpec, childHeightSpec);
		}

		/// <summary>
		/// Must be called by the refresh owner; it stamps the local time and returns to DONE, which
		/// hides the header.
		/// </summary>
		public void onRefreshComplete()
		{

			state = DONE;
			lvHeaderLastUpdatedTv.Text = string.Format("last updated: {0}", System.DateTime.Now.ToLocalTime());
			ChangeHeaderViewByState();
		}

		void OnLvRefresh()
		{
			if (OnRefreshHandler != null)
			{
				OnRefreshHandler();
			}
		}

		public override IListAdapter Adapter
		{
			get
			{
				return base.Adapter;
			}
			set
			{
				base.Adapter = value;
			}
		}

		/// <summary>
		/// The header moves one pixel for every three pixels dragged.
		/// </summary>
		private const int RATIO = 3;

		/// <summary>
		/// Null is ignored. Registering arms refresh at once, and handlers accumulate, so adding
		/// one twice fires it twice.
		/// </summary>
		public void SetOnRefreshHandler(Action handler)
		{
			if (handler != null)
			{
				OnRefreshHandler += handler;
				isRefreshable = true;
			}
		}
	}

}
