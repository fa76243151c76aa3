/*
 * Shows a bottom-sheet style dialog: an inflated layout holds a container of buttons and a cancel
 * button. AddTitle and AddItem fill the container, and calls can come in any order, because the
 * title is always inserted at index 0. Show runs PrepareShow first, which picks backgrounds for
 * the first and last children from the title state and the item count. Tapping cancel calls
 * OnCancel if it is set, and only dismisses when it is not.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Runtime;

using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android.Views
{
	public class ActionSheet : global::Android.App.Dialog
	{
	    public LinearLayout ItemsContainer { get; private set; }

	    private TextView _titleView;
		private Context _context;
		private Button _cancelButton;

		/// <summary>
		/// 35 dip converted to pixels by Utility.dip2px. Used as the fixed height of the title and
		/// of each item.
		/// </summary>
		private int _itemHeight;
		public EventHandler OnCancel { get; set; }

		public ActionSheet(Context context) : this(context, Android.Resource.Style.ThemeTranslucentNoTitleBar)
		{
		}
		/// <summary>
		/// Holds item names only so PrepareShow can count them. The buttons themselves live in
		/// ItemsContainer.
		/// </summary>
		private readonly IList<string> _items = new List<string>();
		public ActionSheet(Context context, int themeId) : base(context, themeId)
		{
			Init(context);
		}
		void Init(Context context)
		{
			_context = context;
			var wm = context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();
			_itemHeight = Utility.dip2px(context, 35f);

			var view = LayoutInflater.Inflate(Resource.Layout.widget_actionsheet, null);
			// The minimum width is three quarters of the display width, e.g. a 1080 px display
			// gives 810.
			view.SetMinimumWidth((int)(wm.DefaultDisplay.Width * 0.75));
			this.ItemsContainer = view.FindViewById<LinearLayout>(Resource.Id.container_items);
			// Clears any children the layout declares, so the container holds only the title and
			// items added later.
			this.ItemsContainer.RemoveAllViews();
			_cancelButton = view.FindViewById<Button>(Resource.Id.button_cancel);
			// A set OnCancel replaces the default dismissal, so that handler has to dismiss the
			// dialog itself.
			_cancelButton.Click += (s, e) =>
			{
				if (OnCancel != null)
					OnCancel.Invoke(this, null);
				else
					this.Dismiss();
			};
			ViewGroup.LayoutParams layoutParams = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
			SetContentView(view, layoutParams);
		}

        public void AddTitle(string title)
		{
		    // A second call only replaces the text, so there is never more than one title view.
		    if (this._titleView != null)
		    {
                _titleView.Text = title;
                return;
		    }
			_titleView = new TextView(_context);
			var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, _itemHeight);
			layoutParams.Gravity = GravityFlags.Center;
			_titleView.SetBackgroundResource(Resource.Drawable.bg_selector_title);
			_titleView.SetTextColor(_context.Resources.GetColor(Resource.Color.Gray));
			_titleView.SetTextSize(ComplexUnitType.Sp, 12);
			_titleView.Text = title;
			_titleView.Gravity = GravityFlags.Center;
			ItemsContainer.AddView(_titleView, 0, layoutParams);
		}

		public void AddItem(string itemName, EventHandler onClick)
		{
			_items.Add(itemName);
			Button button = new Button(_context);
			button.SetBackgroundResource(Resource.Drawable.bg_selector_item);
			button.SetTextColor(_context.Resources.GetColor(Resource.Color.DarkGray));
			button.SetTextSize(ComplexUnitType.Sp, 12);
			button.Text = itemName;
			// A supplied handler replaces auto-dismissal, so that item leaves the sheet open
			// unless the handler closes it.
			if (onClick != null)
			{
				button.Click += onClick;
			}
			else
			{
				button.Click += (s, e) =>
					{
						Dismiss();
					};
			}

			var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, _itemHeight);
			layoutParams.Gravity = GravityFlags.Center;
			this.ItemsContainer.AddView(button, layoutParams);
		}

		public override void Show()
		{
			PrepareShow();
			base.Show();
		}

		/// <summary>
		/// Middle items keep the item background that AddItem set. Only the first and last children
		/// are restyled.
		/// </summary>
		private void PrepareShow()
		{
			if (this._titleView == null && _items.Count == 1)
			{
				var child = ItemsContainer.GetChildAt(0);
				child.SetBackgroundResource(Resource.Drawable.bg_selector_action_sheet_single);
					
			}
			else if (this._titleView == null && _items.Count > 1)
			{
				// With no title and three items, child 0 gets the title background and child 2
				// gets the single background.
				this.ItemsContainer.GetChildAt(0).SetBackgroundResource(Resource.Drawable.bg_selector_title);
				var child = ItemsContainer.GetChildAt(_items.Count - 1);
				child.SetBackgroundResource(Resource.Drawable.bg_selector_action_sheet_single);
			}
			else
			{
				// Reached with a title, or with no items. With a title and two items, ChildCount
				// is 3 and child 2 is restyled. The null-conditional skips an empty container.
				var child = ItemsContainer.GetChildAt(ItemsContainer.ChildCount - 1);
				child?.SetBackgroundResource(Resource.Drawable.bg_selector_action_sheet_single);
			}
		}
	}
}
