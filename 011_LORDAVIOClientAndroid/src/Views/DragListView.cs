/*
 * A list that lets a press on the right half of a row start a drag. The row is copied into a
 * bitmap shown in a floating window overlay that follows the finger vertically. As the finger
 * crosses rows, the adapter swaps data, and the list auto-scrolls near its top and bottom edges.
 * Down runs StartDrag and CreateDragPhotoView, Move runs UpdateDragView and UpdateItemView, and Up
 * or Cancel runs StopDrag; the fields carry coordinates between these calls. The adapter must be a
 * DragListAdapter, possibly wrapped in a HeaderViewListAdapter.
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
	public class DragListView : SlideListView
	{
		/// <summary>
		/// Largest auto-scroll step in pixels for a single move event.
		/// </summary>
		private int mMaxDistance = 30;

		private const float DRAG_PHOTO_VIEW_ALPHA = 0.8f;
		private const int SMOOTH_SCROLL_DURATION = 100;

		private bool mIsDraging = false;

		private int mDownX;
		private int mDownY;

		private int mMoveX;
		private int mMoveY;

		/// <summary>
		/// Difference between screen and view-local coordinates at Down, used to place the overlay
		/// window in screen coordinates.
		/// </summary>
		private int mRawOffsetX;
		private int mRawOffsetY;

		/// <summary>
		/// Where the finger grabbed the row, so the overlay keeps the same grab point instead of
		/// jumping its top-left to the finger.
		/// </summary>
		private int mItemOffsetX;
		private int mItemOffsetY;

		/// <summary>
		/// Clamp range for the overlay's screen Y, set in StartDrag and applied by AdjustDragY.
		/// </summary>
		private int mMinDragY;
		private int mMaxDragY;

		private int mDragItemHeight;

		private int mDragPosition;

		/// <summary>
		/// mFromPosition is the row that currently holds the dragged data; mToPosition is the last
		/// valid row under the finger.
		/// </summary>
		private int mFromPosition;
		private int mToPosition;

		private IWindowManager mWindowManager;
		private WindowManagerLayoutParams mWindowLayoutParams;

		private Bitmap mDragPhotoBitmap;
		private ImageView mDragPhotoView;

		public DragListView(Context context) : base(context)
		{
		}

		public DragListView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected DragListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		#region implemented abstract members of View

		public override bool OnTouchEvent(MotionEvent ev)
		{
			if (EnableDrag)
			{
				switch (ev.Action)
				{
					case MotionEventActions.Down:
						mDownX = (int)ev.GetX();
						mDownY = (int)ev.GetY();
						mDragPosition = PointToPosition(mDownX, mDownY);
						// Presses outside any row or on the left half go to the base class, so its
						// own gesture handling still works there.
						if (mDragPosition == AdapterView.InvalidPosition || mDownX < Width / 2)
						{
							return base.OnTouchEvent(ev);
						}
						mIsDraging = true;
						mToPosition = mFromPosition = mDragPosition;

						mRawOffsetX = (int)(ev.RawX - mDownX);
						mRawOffsetY = (int)(ev.RawY - mDownY);
						StartDrag();
						break;
					case MotionEventActions.Move:
						mMoveX = (int)ev.GetX();
						mMoveY = (int)ev.GetY();
						if (mIsDraging)
						{
							UpdateDragView();
							UpdateItemView();
						} else
						{
							//水平滑动，触发事件
							return base.OnTouchEvent(ev);
						}
						break;
					case MotionEventActions.Up:
					case MotionEventActions.Cancel:
						if (mIsDraging)
						{
							StopDrag();
						} else
						{
							//水平滑动，触发事件
							return base.OnTouchEvent(ev);
						}
						break;
				}
				// While drag is enabled, every event not passed to the base class in the cases
				// above is consumed here.
				return true;
			} else
			{
				return base.OnTouchEvent(ev);
			}
		}
		#endregion

		#region Drag

		//开始拖动
		bool StartDrag()
		{
			var itemView = GetItemView(mDragPosition);
			if (itemView == null)
			{
				return false;
			}
			// The drawing cache is enabled only long enough to copy it into a separate bitmap that
			// outlives the cache.
			itemView.DrawingCacheEnabled = true;
			mDragPhotoBitmap = Bitmap.CreateBitmap(itemView.DrawingCache);
			itemView.DrawingCacheEnabled = false;
			//设置 itemView 透明度渐变动画
			Animation anim = new AlphaAnimation(1.0f, DRAG_PHOTO_VIEW_ALPHA);
			anim.Duration = 50;
			// The source row is hidden only after the fade, and only if the drag is still on its
			// starting row; once it has moved, UpdateItemView manages visibility.
			anim.AnimationEnd += (s, e) =>
			{
				//HACK: 为了解决DragPhotoView显示之前ItemView绘图的问题
				if (mIsDraging && ((mToPosition == mDragPosition)))
				{
					itemView.Visibility = ViewStates.Invisible;
				}
			};
			itemView.StartAnimation(anim);

			mItemOffsetX = mDownX - itemView.Left;
			mItemOffsetY = mDownY - itemView.Top;

			mDragItemHeight = itemView.Height;
			mMinDragY = mRawOffsetY;
			// When every item fits on screen, the overlay may go no lower than the top of the
			// child at index Adapter.Count - 2 (0 if that child is missing).
			if (IsShowAll())
			{
				var lastView = GetChildAt(Adapter.Count - 2);
				mMaxDragY = mRawOffsetY + (lastView == null ? 0 : lastView.Top);
			} else
			{
				// Otherwise the overlay's bottom is kept inside the list's height.
				mMaxDragY = mRawOffsetY + Height - mDragItemHeight;
			}
			CreateDragPhotoView();
			return true;
		}

		/// <summary>
		/// Estimates whether every item fits by multiplying the first child's height plus divider
		/// by the item count: rows of 59px with a 1px divider and 10 items give 600, which fits an
		/// 800px list. An empty list counts as fitting.
		/// </summary>
		bool IsShowAll()
		{
			if (ChildCount == 0)
			{
				return true;
			}
			var firstView = GetChildAt(0);
			var itemHeight = firstView.Bottom - firstView.Top + DividerHeight;
			return itemHeight * Adapter.Count < Height;
		}

		void CreateDragPhotoView()
		{
			// The overlay is not touchable or focusable, so the touch stream keeps coming to this
			// list.
			mWindowManager = Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
			mWindowLayoutParams = new WindowManagerLayoutParams();
			mWindowLayoutParams.Width = ViewGroup.LayoutParams.WrapContent;
			mWindowLayoutParams.Height = ViewGroup.LayoutParams.WrapContent;
			mWindowLayoutParams.Gravity = GravityFlags.Start | GravityFlags.Top;
			mWindowLayoutParams.Format = Format.Translucent;
			mWindowLayoutParams.Flags = WindowManagerFlags.NotTouchable | WindowManagerFlags.NotFocusable | WindowManagerFlags.KeepScreenOn | WindowManagerFlags.LayoutInScreen;
			mWindowLayoutParams.WindowAnimations = 0;
			//透明度
			mWindowLayoutParams.Alpha = DRAG_PHOTO_VIEW_ALPHA;
			// X is set once, here; UpdateDragView changes only Y.
			mWindowLayoutParams.X = mDownX + mRawOffsetX - mItemOffsetX;
			mWindowLayoutParams.Y = AdjustDragY(mDownY + mRawOffsetY - mItemOffsetY);
			mDragPhotoView = new ImageView(Context);
			mDragPhotoView.SetImageBitmap(mDragPhotoBitmap);
			mWindowManager.AddView(mDragPhotoView, mWindowLayoutParams);
		}

		int AdjustDragY(int y)
		{
			if (y < mMinDragY)
			{
				return mMinDragY;
			}
			if (y > mMaxDragY)
			{
				return mMaxDragY;
			}
			return y;
		}

		/// <summary>
		/// Converts an adapter position to a child index; returns null for rows scrolled out of
		/// view.
		/// </summary>
		View GetItemView(int position)
		{
			int index = position - FirstVisiblePosition;
			if (position < 0 || index < 0 || index >= ChildCount)
			{
				return null;
			}
			return GetChildAt(index);
		}

		void UpdateDragView()
		{
			if (mDragPhotoView != null)
			{
				// Moves the overlay to the finger's Y, clamped, without changing X.
				mWindowLayoutParams.Y = AdjustDragY(mMoveY + mRawOffsetY - mItemOffsetY);
				mWindowManager.UpdateViewLayout(mDragPhotoView, mWindowLayoutParams);
			}
		}

		//更新 item 的位置
		void UpdateItemView()
		{
			//判断是否要更新 item 位置
			int position = PointToPosition(mMoveX, mMoveY);
			// Over a divider or empty space, the previous target is kept.
			if (position != AdapterView.InvalidPosition)
			{
				mToPosition = position;
			}
			//交换 位置
			if ((mFromPosition != mToPosition) && ExchangePosition())
			{
				//显示原位置的View
				View itemView = GetItemView(mFromPosition);
				// After the swap, the old row shows real data again, and the new row holds the
				// dragged data, so it is hidden behind the overlay.
				if (itemView != null)
				{
					itemView.Visibility = ViewStates.Visible;
				}
				//隐藏新位置的View
				itemView = GetItemView(mToPosition);
				if (itemView != null)
				{
					itemView.Visibility = ViewStates.Invisible;
				}
				mFromPosition = mToPosition;
			}
			//是否下滚
			int itemOffsetY = mMoveY - mItemOffsetY;
			// Near the top, the scroll grows as the row nears the edge. With a row height of 100
			// and itemOffsetY 30: percent = (30-100)/(0-100) = 0.7, so distance = -21.
			if (itemOffsetY < mDragItemHeight)
			{
				int scrollY = Math.Max(0, itemOffsetY);
				float percent = EstimatePercent(mDragItemHeight, 0, scrollY);
				if (percent == -1)
				{
					percent = 0;
				}
				var distance = EstimateInt(0, -mMaxDistance, percent);
				SmoothScrollBy(distance, SMOOTH_SCROLL_DURATION);
				return;
			}
			// Near the bottom, the gap between the row's bottom and the list's bottom drives
			// scrolling. With Height 800, row 100 and itemOffsetY 650: the gap is 50, percent 0.5,
			// distance 15.
			if (itemOffsetY > (Height - 2 * mDragItemHeight))
			{
				int scrollY = Math.Max(0, Height - itemOffsetY - mDragItemHeight);
				float percent = EstimatePercent(mDragItemHeight, 0, scrollY);
				if (percent == -1)
				{
					percent = 0;
				}
				var distance = EstimateInt(0, mMaxDistance, percent);
				SmoothScrollBy(distance, SMOOTH_SCROLL_DURATION);
			}
		}

		//停止拖动
		void StopDrag()
		{
			View itemView = GetItemView(mToPosition);
			if (itemView != null)
			{
				itemView.Visibility = ViewStates.Visible;
			}
			// Removes the overlay and releases its bitmap; the null checks keep a repeated Up or
			// Cancel harmless.
			if (mDragPhotoView != null)
			{
				mWindowManager.RemoveView(mDragPhotoView);
				mDragPhotoView.SetImageDrawable(null);
				mDragPhotoBitmap.Recycle();
				mDragPhotoBitmap = null;
				mDragPhotoView = null;
			}
			mIsDraging = false;
		}

		//从 listView 的源位置挪移到目标位置
		bool ExchangePosition()
		{
			// Out-of-range positions skip the swap, and UpdateItemView then leaves visibility
			// unchanged.
			var moveCount = Adapter.Count;
			if (mFromPosition >= 0 && mFromPosition < moveCount && mToPosition >= 0 && mToPosition < moveCount)
			{
				GetAdapter().SwapData(mFromPosition, mToPosition);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Unwraps a header wrapper; any other adapter type throws InvalidCastException at the
		/// cast.
		/// </summary>
		DragListAdapter GetAdapter()
		{
			if (Adapter is HeaderViewListAdapter)
			{
				return (DragListAdapter)((HeaderViewListAdapter)Adapter).WrappedAdapter;
			} else
			{
				return (DragListAdapter)Adapter;
			}
		}

		public bool EnableDrag
		{
			get;
			set;
		}
		#endregion

		#region helper

		/// <summary>
		/// Linear interpolation, truncated toward zero: (0, -30, 0.7) gives -21.
		/// </summary>
		public static int EstimateInt(int start, int end, float percent)
		{
			return (int)(start + percent * (end - start));
		}

		/// <summary>
		/// Fraction of the way from start to end, or -1 when start equals end or value lies outside
		/// the range: (100, 0, 30) gives 0.7.
		/// </summary>
		public static float EstimatePercent(float start, float end, float value)
		{
			if ((start == end) || (value < start && value < end) || (value > start && value > end))
			{
				return -1;
			}
			return (value - start) / (end - start);
		}
		#endregion
	}

	/// <summary>
	/// Base adapter for DragListView: items and IDs are simply their positions, and subclasses
	/// reorder their own data in SwapData.
	/// </summary>
	public abstract class DragListAdapter : BaseAdapter
	{

		#region implemented abstract members of BaseAdapter
		/// <summary>
		/// Returns the position itself, converted to a Java object.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}
		#endregion

		#region abstract method

		public abstract void SwapData(int from, int to);

		public abstract void DeleteData(int position);
		#endregion
	}
}
