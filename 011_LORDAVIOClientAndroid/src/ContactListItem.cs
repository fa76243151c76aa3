/*
 * Builds a contact row by inflating a layout into this LinearLayout. It exposes the row's head and
 * value text views and two tappable text buttons. Every constructor runs the same setup, which
 * wires each button's click to the add or view Action assigned at tap time. A write-only flag
 * shows or hides the underline.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace LORDAVIO.Client.Android
{
    public class ContactListItem : LinearLayout
    {
        View underline;

        public TextView HeadItem { get; set; }
        public TextView ItemValue { get; set; }

        public TextView AddBtn { get; set; }
        public TextView ViewBtn { get; set; }

        public Action AddDistributionHandler { get; set; }
        public Action ViewDistributionHandler { get; set; }

        /// <summary>
        /// Write-only; Gone also drops the line's layout space, unlike Invisible.
        /// </summary>
        public bool IsShowUnderLine
        {
            set
            {
                if (value)
                {
                    underline.Visibility = ViewStates.Visible;
                }
                else
                {
                    underline.Visibility = ViewStates.Gone;
                }
            }
        }

        public ContactListItem(Context context) : base(context)
        {
            Initialize();
        }

        public ContactListItem(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public ContactListItem(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Passing this as root attaches the inflated views to this item, so the lookups below
            // search them; the properties stay null until this runs.
            Inflate(Context, Resource.Layout.contact_list_item, this);

            HeadItem = FindViewById<TextView>(Resource.Id.text_head_item);
            ItemValue = FindViewById<TextView>(Resource.Id.item_value);
            underline = FindViewById(Resource.Id.under_line);

            AddBtn = FindViewById<TextView>(Resource.Id.iv_add);
            ViewBtn = FindViewById<TextView>(Resource.Id.iv_view);

            // The handler is read at tap time, so it may be set or replaced after construction; if
            // unset, the tap does nothing.
            AddBtn.Click += (s, e) =>
            {
                AddDistributionHandler?.Invoke();
            };

            ViewBtn.Click += (s, e) =>
            {
                ViewDistributionHandler?.Invoke();
            };

        }
    }
}
