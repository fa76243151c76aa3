/*
 * Builds a list row by inflating a checkbox-item layout into this RelativeLayout, then exposes its
 * child views through properties that write straight to them. Every constructor runs Initialize,
 * which binds the child fields that all setters rely on. A tap on the checkbox image raises
 * Checked, but the row does not change its own checked state. IsSelectedCheckBox only updates
 * while UserInteractionEnabled is true, so that flag has to be set first. Text and HightLightText
 * both write the same title view, so whichever is set last is what shows.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Content.Res;

namespace LORDAVIO.Client.Android
{
	public class CheckBoxListViewItem : RelativeLayout
	{
		TextView checkBoxItemTitle;
		ImageView checkBoxItemImg;
		ImageView checkBoxItemRightArrow;
		ImageView checkBoxItemCheckMark;
		global::Android.Views.View underLine;
		TextView selectedCountHint;
		/// <summary>
		/// Holds the last plain title. The Text getter returns this field rather than the title
		/// view, so after HightLightText is set it still returns the older plain string.
		/// </summary>
		string _text;
		ISpanned _hightLightText;


		/// <summary>
		/// Write-only. Gone removes the hint from layout, so neighbouring views can take its space.
		/// </summary>
		public bool ShowHint
		{
			set
			{
				if (value)
				{
					selectedCountHint.Visibility = ViewStates.Visible;
				}
				else
				{
					selectedCountHint.Visibility = ViewStates.Gone;
				}
			}
		}

		public string Hint
		{
			get
			{
				return selectedCountHint.Text;
			}
			set
			{
				selectedCountHint.Text = value;
			}
		}

		public bool ShowCheckBox
		{
			set
			{
				if (value)
				{
					checkBoxItemImg.Visibility = ViewStates.Visible;
				}
				else
				{
					checkBoxItemImg.Visibility = ViewStates.Gone;
				}
			}
		}

		public bool ShowUnderLinde
		{
			set
			{
				if (value)
				{
					underLine.Visibility = ViewStates.Visible;
				}
				else
				{
					underLine.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Hiding here uses Invisible, so the arrow keeps its space; Accessory.None uses Gone
		/// instead. Both setters write the same arrow view, and the last call wins.
		/// </summary>
		public bool IsAccessory
		{
			set
			{
				if (value)
				{
					checkBoxItemRightArrow.Visibility = ViewStates.Visible;

				}
				else
				{
					checkBoxItemRightArrow.Visibility = ViewStates.Invisible;
				}
			}
		}

		/// <summary>
		/// None hides both views and Arrow shows only the arrow. Any other value shows only the
		/// checkmark.
		/// </summary>
		public ListViewItemAccessory Accessory
		{
			set
			{
				if (value == ListViewItemAccessory.None)
				{
					checkBoxItemRightArrow.Visibility = ViewStates.Gone;
					checkBoxItemCheckMark.Visibility = ViewStates.Gone;
				}
				else if (value == ListViewItemAccessory.Arrow)
				{
					checkBoxItemRightArrow.Visibility = ViewStates.Visible;
					checkBoxItemCheckMark.Visibility = ViewStates.Gone;
				}
				else
				{
					checkBoxItemRightArrow.Visibility = ViewStates.Gone;
					checkBoxItemCheckMark.Visibility = ViewStates.Visible;
				}
			}
		}

		/// <summary>
		/// Defaults to false, so the IsSelectedCheckBox setter ignores every write until this is
		/// set to true.
		/// </summary>
		public bool UserInteractionEnabled { get; set; }

		public ListView ListView { get; set; }

		public LORDAVIO.Client.Connector.CXApi.UserFieldOption UFOption { get; set; }

		public TextView CheckBoxItemDetail { get; private set; }

		/// <summary>
		/// Raised with this row as sender and the click's EventArgs. Subscribers must update
		/// IsSelectedCheckBox themselves.
		/// </summary>
		public event EventHandler Checked;

		public CheckBoxListViewItem(Context context) : base(context)
		{
			Initialize();
		}

		public CheckBoxListViewItem(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public CheckBoxListViewItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		public void SetCheckBoxEnable(bool enable)
		{
			checkBoxItemImg.Enabled = enable;
		}

		/// <summary>
		/// Inflating with this as root attaches the layout's views as children, so FindViewById on
		/// this finds them. Every setter dereferences these fields, so this must run before any of
		/// them.
		/// </summary>
		private void Initialize()
		{
			global::Android.Views.View.Inflate(Context, Resource.Layout.widget_checkboxlistviewitem, this);
			checkBoxItemImg = FindViewById<ImageView>(Resource.Id.checkBoxItemImg);
			checkBoxItemTitle = FindViewById<TextView>(Resource.Id.checkBoxItemTitle);
			checkBoxItemRightArrow = FindViewById<ImageView>(Resource.Id.checkBoxItemRightArrow);
			checkBoxItemCheckMark = FindViewById<ImageView>(Resource.Id.checkBoxItemCheckMark);
			selectedCountHint = FindViewById<TextView>(Resource.Id.selectedCountHint);
			underLine = FindViewById(Resource.Id.underLine);

			// With no subscribers, the null-conditional call makes a tap do nothing.
			checkBoxItemImg.Click += (s, e) =>
			{
				Checked?.Invoke(this, e);
			};

			CheckBoxItemDetail = FindViewById<TextView>(Resource.Id.checkBoxItemDetail);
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
				checkBoxItemTitle.Text = _text;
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
				// The Spannable buffer type lets the spans in the ISpanned value, such as
				// highlighting, stay on the title.
				checkBoxItemTitle.SetText(_hightLightText, TextView.BufferType.Spannable);
			}
		}

		bool _textlableisenable;
		/// <summary>
		/// Only switches the title colour between Black and MoreDarkerGray. The row and checkbox
		/// stay clickable.
		/// </summary>
		public bool TextLableIsEnable
		{
			get
			{
				return _textlableisenable;
			}
			set
			{
				_textlableisenable = value;
				if (_textlableisenable)
				{
					checkBoxItemTitle.SetTextColor(Resources.GetColor(Resource.Color.Black));
				}
				else
				{
					checkBoxItemTitle.SetTextColor(Resources.GetColor(Resource.Color.MoreDarkerGray));
				}
			}
		}

		bool _isselectedcheckbox;
		/// <summary>
		/// While UserInteractionEnabled is false, neither the field nor the image changes, and the
		/// getter keeps returning the last accepted value.
		/// </summary>
		public bool IsSelectedCheckBox
		{
			get
			{
				return _isselectedcheckbox;
			}
			set
			{
				if (this.UserInteractionEnabled)
				{
					_isselectedcheckbox = value;
					if (!_isselectedcheckbox)
					{
						checkBoxItemImg.SetImageResource(Resource.Drawable.gui_no_wf);
					}
					else
					{
						checkBoxItemImg.SetImageResource(Resource.Drawable.gui_chb_all);
					}
				}
			}
		}

		/// <summary>
		/// Sets the checkbox image directly without touching _isselectedcheckbox, so
		/// IsSelectedCheckBox may not match what is shown.
		/// </summary>
		public void SetImage(int resId)
		{
			checkBoxItemImg.SetImageResource(resId);
		}
	}
}
