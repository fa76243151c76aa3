/*
 * An editable combo box: a text field, a delete icon, and a down arrow that toggles a popup list
 * of ItemMap keys. ItemMap maps display keys to values, and a list position is its index in the
 * dictionary's enumeration order. When the text matches a key, ignoring case, SpinnerValue holds
 * that key's value; otherwise it holds the raw text. lastSelectIndex records the chosen position
 * so that SpinnerAdapter can highlight it, and HandleItemSelect is raised after a pick from the
 * list. ItemMap must be set before the list is opened or SetSelection is called.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.Util;
using Android.Views;
using Android;
using Android.Graphics;
using static Android.Widget.AdapterView;
using Android.Text;
using System.Linq;

namespace LORDAVIO.Client.Android.Views
{
    public class EditSpinner : LinearLayout, View.IOnClickListener, AdapterView.IOnItemClickListener
    {
        private EditText spinnerEnter;
        private ImageView spinnerDownArrow, spinnerDelete;

        private PopupWindow mPopupWindow;

        private ListView mListView;
        public Dictionary<string, string> ItemMap;
        private SpinnerAdapter adapter;

        public EventHandler HandleItemSelect { get; set; }

        public string SpinnerValue { get; private set; }

        /// <summary>
        /// Enabling or disabling also applies to the text field and to whether the arrow can be
        /// clicked.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                base.Enabled = value;
                spinnerEnter.Enabled = value;
                spinnerDownArrow.Clickable = value;
            }
        }

        /// <summary>
        /// The field always stays clickable, and enabled decides whether it can take focus for
        /// typing. Taps on the field are routed to OnClick, which toggles the popup.
        /// </summary>
        public void TextEnabled(bool enabled)
        {
            spinnerEnter.Clickable = true;
            spinnerEnter.Focusable = enabled;
            spinnerEnter.FocusableInTouchMode = enabled;
            spinnerEnter.SetOnClickListener(this);
        }


        public EditSpinner(Context context)
            : base(context)
        {
            Initialize();
        }

        public EditSpinner(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public EditSpinner(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }
        /// <summary>
        /// -1 means no item from the list is selected. Typed text that matches no key resets it to
        /// -1.
        /// </summary>
        public int lastSelectIndex = -1;

        private void Initialize()
        {
            Inflate(Context, Resource.Layout.edit_spinner, this);
            spinnerEnter = FindViewById<EditText>(Resource.Id.edit_spinner_edit_text);
            spinnerDownArrow = FindViewById<ImageView>(Resource.Id.edit_spinner_drawable_right);
            spinnerDelete = FindViewById<ImageView>(Resource.Id.edit_spinner_drawable_delete);
            spinnerDownArrow.SetOnClickListener(this);

            mListView = new ListView(Context);
            adapter = new SpinnerAdapter(this);
            // 下拉框选项点击监听
            mListView.OnItemClickListener = this;
            mListView.Divider = new ColorDrawable(Color.Gray);
            mListView.SetSelector(Resource.Color.transparent);
            mListView.DividerHeight = 1;
            mListView.Adapter = adapter;
            // Example: with ItemMap {"Open":"1"}, typing "open" sets SpinnerValue to "1" and
            // returns early, leaving lastSelectIndex and the delete icon unchanged. Typing "ope"
            // resets lastSelectIndex to -1 and sets SpinnerValue to "ope".
            spinnerEnter.AfterTextChanged += (s, e) =>
            {
                var key = e.Editable.ToString();
                if (ItemMap != null && ItemMap.Any(item => item.Key.Equals(key, System.StringComparison.InvariantCultureIgnoreCase)))
                {
                    SpinnerValue = ItemMap.First(item => item.Key.Equals(key, System.StringComparison.InvariantCultureIgnoreCase)).Value;
                    return;
                }
                lastSelectIndex = -1;
                SpinnerValue = key;
                if (!string.IsNullOrEmpty(e.Editable.ToString())&&spinnerEnter.IsFocused)
                {
                    spinnerDelete.Visibility = ViewStates.Visible;
                }
                else
                {
                    spinnerDelete.Visibility = ViewStates.Gone;

                }

            };
            // The delete icon is shown only while the field has focus and holds text.
            spinnerEnter.FocusChange += (s, e) =>
            {

                if (e.HasFocus)
                {
                    if (!spinnerEnter.IsCursorVisible)
                    {
                        spinnerEnter.SetCursorVisible(true);
                    }
                }
                if (e.HasFocus&&spinnerEnter.Text.Length>0)
                {
                    spinnerDelete.Visibility = ViewStates.Visible;
                }
                else
                {
                    spinnerDelete.Visibility = ViewStates.Gone;
                }
            };
            // Clearing the text goes through the text handler, which sets SpinnerValue to an empty
            // string.
            spinnerDelete.Click += (s, e) =>
            {
                spinnerEnter.Text = string.Empty;
                spinnerDelete.Visibility = ViewStates.Gone;
            };
            // After a pick from the list the cursor is hidden. The first tap afterwards brings the
            // cursor and the delete icon back.
            spinnerEnter.Click += (s, e) =>
            {
                if (!spinnerEnter.IsCursorVisible)
                {

                    spinnerEnter.SetCursorVisible(true);
                    spinnerDelete.Visibility = ViewStates.Visible;
                }
            };
        }

        public void OnClick(View v)
        {
            // The popup is created on the first click, using the width measured at that moment,
            // and is reused after that. Making it focusable and outside-touchable lets a tap
            // outside close it.
            if (mPopupWindow == null)
            {
                mPopupWindow = new PopupWindow(mListView, MeasuredWidth, ViewGroup.LayoutParams.WrapContent);
                mPopupWindow.SetBackgroundDrawable(new ColorDrawable(Color.White));
                mPopupWindow.Focusable = true;
                // 设置允许在外点击消失
                mPopupWindow.OutsideTouchable = true;
            }

            if (mPopupWindow.IsShowing)
            {
                mPopupWindow.Dismiss();
            }
            else
            {
                // Shows the popup under this view, raised by 4 dip so it overlaps the bottom edge.
                mPopupWindow.ShowAsDropDown(this, 0, -(UIHelper.Utility.dip2px(Context, 4)));
            }

        }

        /// <summary>
        /// parent and view are not read, which lets SetSelection pass nulls. Setting Text first
        /// runs the text handler, which finds the exact key and sets SpinnerValue to its value.
        /// lastSelectIndex is set after that.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            var info = ItemMap.ElementAt(position);
            spinnerEnter.Text = info.Key;
            lastSelectIndex = position;
            spinnerEnter.SetCursorVisible(false);
            spinnerDelete.Visibility = ViewStates.Gone;

            if (mPopupWindow != null)
            {
                mPopupWindow.Dismiss();
            }
            HandleItemSelect?.Invoke(this, null);
        }
        /// <summary>
        /// With no default value, this selects the item at selection through OnItemClick, which
        /// also raises HandleItemSelect; selection must be inside ItemMap's range. With a default
        /// value, a matching value shows its key and records that key's index without raising the
        /// event. A value that matches nothing is shown as raw text.
        /// </summary>
        public void SetSelection(int selection, string defaultValue)
        {
            if (string.IsNullOrEmpty(defaultValue))
            {
                if (ItemMap != null && ItemMap.Count > 0)
                {
                    OnItemClick(null,null, selection, 0);
                }
            }
            else
            {
                if (ItemMap != null && ItemMap.Values.Contains(defaultValue))
                {
                    spinnerEnter.Text= ItemMap.Where(r => r.Value == defaultValue).First().Key;
                    lastSelectIndex = ItemMap.Keys.ToList().IndexOf(spinnerEnter.Text);
                }
                else
                {
                    spinnerEnter.Text = defaultValue;
                }
            }
        }
    }
    /// <summary>
    /// Supplies the popup rows straight from the owning spinner's ItemMap keys, in enumeration
    /// order.
    /// </summary>
    internal class SpinnerAdapter : BaseAdapter
    {
        private EditSpinner spinner;
        public SpinnerAdapter(EditSpinner spinner)
        {
            this.spinner = spinner;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Reuses convertView when it is given. Each row is reset to black before the selected row
        /// is recoloured, so a reused view never keeps the highlight colour.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView tv;

            if (convertView == null)
            {
                tv = (TextView)LayoutInflater.From(spinner.Context).Inflate(Resource.Layout.edit_spinner_item, null);
            }
            else
            {
                tv = (TextView)convertView;
            }
            tv.Text = spinner.ItemMap.Keys.ElementAt(position);
            tv.SetTextColor(spinner.Context.Resources.GetColor(Resource.Color.black));
            if (position == spinner.lastSelectIndex)
            {
                tv.SetTextColor(spinner.Context.Resources.GetColor(Resource.Color.overdue));
            }
            return tv;
        }

        public override int Count
        {
            get
            {
                // A null or empty map gives an empty list.
                if (spinner.ItemMap == null || spinner.ItemMap.Count == 0)
                {
                    return 0;
                }
                return spinner.ItemMap.Count;
            }
        }
    }
}
