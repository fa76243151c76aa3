using System;

using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using LORDAVIO.Client.Android.UIHelper;

namespace LORDAVIO.Client.Android.Views
{
	/// <summary>
	/// Dialog with an optional title and message and a row of buttons (Alert) or a bottom sheet of
	/// buttons (ActionSheet). A tapped button dismisses it and reports its index to the callback:
	/// the destructive buttons first, then the other buttons, and -1 for the cancel button.
	/// </summary>
	public class AlertView : global::Android.App.Dialog
	{
		private readonly Context _context;
		private readonly Action<object, int> _onItemClick;
		private readonly LinearLayout _itemsContainer;
		private readonly List<int> _positions = new List<int>();
		private TextView _messageView;
		private readonly int _itemHeight;

		public event EventHandler onDismissListener;

		public AlertView(string title, string msg, string cancel, string[] destructive, string[] others, Context context,
			AlertViewStyle style = AlertViewStyle.Alert, Action<object, int> onItemClick = null, bool cancelable = true)
			: base(context, global::Android.Resource.Style.ThemeTranslucentNoTitleBar)
		{
			_context = context;
			_onItemClick = onItemClick;
			_itemHeight = Utility.dip2px(context, 35f);

			var view = new LinearLayout(context) { Orientation = Orientation.Vertical };
			if (!string.IsNullOrEmpty(title))
			{
				var titleView = new TextView(context) { Text = title, Gravity = GravityFlags.Center };
				titleView.SetTextSize(ComplexUnitType.Sp, 16);
				view.AddView(titleView);
			}
			if (!string.IsNullOrEmpty(msg))
			{
				_messageView = new TextView(context) { Text = msg, Gravity = GravityFlags.Center };
				_messageView.SetTextSize(ComplexUnitType.Sp, 14);
				view.AddView(_messageView);
			}

			// An alert puts its buttons side by side; an action sheet stacks them.
			_itemsContainer = new LinearLayout(context) { Orientation = style == AlertViewStyle.Alert ? Orientation.Horizontal : Orientation.Vertical };
			view.AddView(_itemsContainer);
			int index = 0;
			foreach (var item in destructive ?? new string[0])
			{
				AddItem(item, index++);
			}
			foreach (var item in others ?? new string[0])
			{
				AddItem(item, index++);
			}
			if (!string.IsNullOrEmpty(cancel))
			{
				AddItem(cancel, -1);
			}

			DismissEvent += (s, e) => onDismissListener?.Invoke(this, EventArgs.Empty);
			SetCancelable(cancelable);
			SetContentView(view, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
		}

		private void AddItem(string itemName, int position)
		{
			Button button = new Button(_context);
			button.SetTextSize(ComplexUnitType.Sp, 14);
			button.Text = itemName;
			_positions.Add(position);
			button.Click += (s, e) =>
			{
				Dismiss();
				_onItemClick?.Invoke(this, position);
			};
			_itemsContainer.AddView(button, new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, _itemHeight));
		}

		/// <summary>
		/// Replaces the message; the characters from start to end are shown in red when highlight is set.
		/// </summary>
		public void SetMsg(string msg, int start, int end, bool highlight)
		{
			if (_messageView == null)
			{
				return;
			}
			var span = new global::Android.Text.SpannableString(msg);
			if (highlight)
			{
				span.SetSpan(new global::Android.Text.Style.ForegroundColorSpan(global::Android.Graphics.Color.Red), start, end, global::Android.Text.SpanTypes.ExclusiveExclusive);
			}
			_messageView.SetText(span, TextView.BufferType.Spannable);
		}

		/// <summary>
		/// Disables the buttons at these indexes (as the callback numbers them; -1 is the cancel button).
		/// </summary>
		public void SetDisableButton(int[] positions)
		{
			for (int i = 0; i < _itemsContainer.ChildCount; i++)
			{
				var child = _itemsContainer.GetChildAt(i);
				child.Enabled = !positions.Contains(_positions[i]);
			}
		}
	}
}
