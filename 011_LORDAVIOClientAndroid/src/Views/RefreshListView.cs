/*
 * Adds pull-to-refresh and load-more to a ListView by watching raw touch positions. A
 * RefreshHeader is added as the first header row; dragging down at the top grows it, and on
 * release it either starts a refresh, when taller than 60 dp, or collapses. The flags
 * mPullRefreshing and mPullLoading stop a second start until StopRefresh or StopLoadMore clear
 * them.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android.Views
{
	/// <summary>
	/// ListView with a pull-down RefreshHeader: pulling past the header's height and letting go
	/// starts a refresh (OnRefreshHandler) until StopRefresh; pulling up at the end starts a load
	/// (OnLoadMoreHandler) until StopLoadMore.
	/// </summary>
	public class RefreshListView : ListView
	{
		/// <summary>
		/// Drag is damped: 90 px of finger movement grows the header by 50 px.
		/// </summary>
		private const float OFFSET_RADIO = 1.8f;
		private const int PULL_LOAD_MORE_DELTA = 50;

		/// <summary>
		/// -1 means no touch position is known; the first event after a reset records one, even
		/// when its Down was not seen.
		/// </summary>
		protected float mLastY = -1;
		private RefreshHeader mHeaderView;
		private int mHeaderViewHeight;
		private bool mEnablePullRefresh = true;
		private bool mPullRefreshing = false;
		private bool mEnablePullLoad;
		private bool mPullLoading;

		public event EventHandler OnRefreshHandler;
		public event EventHandler OnLoadMoreHandler;
		public event EventHandler<OnScrollEventArg> OnScrollChangeHandler;

		public bool HideDefaultFooterView { get; set; } = true;
		public bool EnableAutoLoadMore { get; set; }

		public RefreshListView(Context context) : base(context)
		{
			Initialize(context);
		}

		public RefreshListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(context);
		}

		public RefreshListView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize(context);
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object; it skips Initialize, so no header
		/// is added.
		/// </summary>
		protected RefreshListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		private void Initialize(Context context)
		{
			mHeaderView = new RefreshHeader(context);
			mHeaderViewHeight = UIHelper.Utility.dip2px(context, 60);
			AddHeaderView(mHeaderView);
			Scroll += (s, e) => OnScrollChangeHandler?.Invoke(this, new OnScrollEventArg { FirstVisibleItem = e.FirstVisibleItem, VisibleItemCount = e.VisibleItemCount, TotalItemCoun = e.TotalItemCount });
		}

		public void SetPullRefreshEnable(bool enable)
		{
			mEnablePullRefresh = enable;
			// Invisible keeps the header row in the list while hiding it.
			mHeaderView.Visibility = enable ? ViewStates.Visible : ViewStates.Invisible;
		}

		public void SetPullLoadEnable(bool enable)
		{
			mEnablePullLoad = enable;
			if (!enable)
				mPullLoading = false;
		}

		public void StopRefresh()
		{
			if (mPullRefreshing)
			{
				mPullRefreshing = false;
				mHeaderView.SetState(RefreshHeader.STATE_SUCCESS);
				// Collapsing the header to 0 ends the refresh; until then it stays at the height
				// it was pulled to.
				mHeaderView.SetVisiableHeight(0);
			}
		}

		public void StopLoadMore()
		{
			mPullLoading = false;
		}

		private void StartRefresh()
		{
			mPullRefreshing = true;
			mHeaderView.SetState(RefreshHeader.STATE_REFRESHING);
			OnRefreshHandler?.Invoke(this, EventArgs.Empty);
		}

		private void StartLoadMore()
		{
			mPullLoading = true;
			OnLoadMoreHandler?.Invoke(this, EventArgs.Empty);
		}

		public override bool OnTouchEvent(MotionEvent ev)
		{
			if (mLastY == -1)
				mLastY = ev.RawY;

			switch (ev.Action)
			{
				case MotionEventActions.Down:
					mLastY = ev.RawY;
					break;
				case MotionEventActions.Move:
					float deltaY = ev.RawY - mLastY;
					mLastY = ev.RawY;
					// Only at the top of the list and while no refresh runs; once the header
					// shows, upward moves (negative deltaY) shrink it again.
					if (mEnablePullRefresh && !mPullRefreshing && FirstVisiblePosition == 0 && (mHeaderView.GetVisiableHeight() > 0 || deltaY > 0))
					{
						mHeaderView.SetVisiableHeight((int)(deltaY / OFFSET_RADIO) + mHeaderView.GetVisiableHeight());
						// Ready once it passes 60 dp, so releasing then starts a refresh.
						mHeaderView.SetState(mHeaderView.GetVisiableHeight() > mHeaderViewHeight ? RefreshHeader.STATE_READY : RefreshHeader.STATE_NORMAL);
					}
					break;
				default:
					mLastY = -1;
					if (FirstVisiblePosition == 0 && mEnablePullRefresh && !mPullRefreshing)
					{
						if (mHeaderView.GetVisiableHeight() > mHeaderViewHeight)
							StartRefresh();
						else
							mHeaderView.SetVisiableHeight(0);
					}
					if (mEnablePullLoad && !mPullLoading && Adapter != null && LastVisiblePosition >= Adapter.Count - 1 && ev.RawY + PULL_LOAD_MORE_DELTA < mLastY)
						StartLoadMore();
					break;
			}
			// The base handling still runs, so the list scrolls normally under the pull.
			return base.OnTouchEvent(ev);
		}
	}
}
