/*
 * Shows a distribution's attention and CC addresses as a read-only, sectioned list in a dialog.
 * Both lists arrive on ShowDistribution as comma-separated strings. The adapter turns each
 * non-empty string into a section headed "Action" or "Info", with one row per entry. Section 0 is
 * the attention list when it is non-empty and the CC list otherwise; the count, row and header
 * methods all apply this same rule.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using Android.Text.Style;
using Android.Text;
using Java.Lang;


namespace LORDAVIO.Client.Android
{
    public class ShowDistributionFragment: DialogFragment
    {
        DistributinAdapter adapter;
        ListView distributionList;

        public Distribution ShowDistribution { get; set; }
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(DialogFragment.StyleNormal, 16973837);
            this.Cancelable = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.SetWindowAnimations(Resource.Style.dialog_slide_up);
            View view = inflater.Inflate(Resource.Layout.backable_fragment_dialog, container, false);
            InitView(view);
            return view;
        }
        void InitView(View view)
        {
            var commTitle = view.FindViewById<TextView>(Resource.Id.backable_fragment_dialog_comm_title);
            var backButton = view.FindViewById<TextView>(Resource.Id.backable_fragment_dialog_back_button);
            var imgbtnSend = view.FindViewById<ImageView>(Resource.Id.contact_selector_imgbtn_send);
            var outmailIcon = view.FindViewById<ImageView>(Resource.Id.contact_selector_outmail_icon);
            var txtOutmailType = view.FindViewById<TextView>(Resource.Id.contact_selector_txt_outmail_type);
            // The click handler is set on the back button's parent layout, so a tap anywhere on
            // that layout closes the dialog.
            RelativeLayout relativeLayout = ((RelativeLayout)backButton.Parent);
            relativeLayout.Click += (s, e) => {
                this.Dismiss();
            };
            commTitle.Text = "List";
            // The outmail icon and type label in the shared dialog layout are not used by this
            // list, so they are hidden.
            outmailIcon.Visibility = ViewStates.Gone;
            txtOutmailType.Visibility = ViewStates.Gone;
            distributionList = view.FindViewById<ListView>(Resource.Id.backable_fragment_dialog_main_document_contact);
            adapter = new DistributinAdapter(this);
            this.distributionList.Adapter = adapter;
        }
        private class DistributinAdapter : IndexAdapter
        {
            ShowDistributionFragment fragment;
            public DistributinAdapter(ShowDistributionFragment fragment) : base()
            {
                this.fragment = fragment;
            }
            /// <summary>
            /// Every row, header or entry, is display-only and cannot be clicked.
            /// </summary>
            public override bool IsEnabled(int position)
            {
                return false;
            }
            public override int Count
            {
                get
                {
                    // Each section adds one header row to its entries. With AttentionList "a,b"
                    // and CCList "c" there are 2 sections and 2+1 + 1+1 = 5 rows: Action, a, b,
                    // Info, c. A null ShowDistribution gives no sections and therefore no rows.
                    var sectionCount = GetSections().Length;
                    var count = 0;
                    for (var i = 0; i < sectionCount; i++)
                        count += GetRowsInSection(i) + 1; //add an extra row for every section
                    return count;
                }
            }
            public override int GetRowsInSection(int sectionIndex)
            {
                // When the attention list is empty, index 0 means the CC list. The split does not
                // trim, so "a, b" yields a second entry " b".
                if (!string.IsNullOrEmpty(fragment.ShowDistribution.AttentionList) && sectionIndex == 0)
                {
                    var valueArray = fragment.ShowDistribution.AttentionList.Split(',');
                    return valueArray.Length;
                }
                else
                {
                    return fragment.ShowDistribution.CCList.Split(',').Length;
                }
            }
            public override Java.Lang.Object[] GetSections()
            {
                // Only the array's length matters; its elements stay null.
                int size = 0;
                if (fragment.ShowDistribution != null)
                {
                    if (!string.IsNullOrEmpty(fragment.ShowDistribution.AttentionList))
                    {
                        size++;
                    }
                    if (!string.IsNullOrEmpty(fragment.ShowDistribution.CCList))
                    {
                        size++;
                    }
                }
                Java.Lang.Object[] objects = new Java.Lang.Object[size];
                return objects;
            }
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                ContactListItem listItem;
                // A recycled view is reused as a ContactListItem. The header and the value area
                // are both set below because the view may come from either row type.
                if (convertView != null)
                {
                    listItem = convertView as ContactListItem;
                }
                else
                {
                    listItem = new ContactListItem(fragment.Activity);
                }
                listItem.AddBtn.Visibility = ViewStates.Gone;
                listItem.ViewBtn.Visibility = ViewStates.Gone;
                listItem.ItemValue.SetTextColor(fragment.Resources.GetColor(Resource.Color.main_color));
                // getViewType, GetSectionForPosition and GetItemForPosition come from
                // IndexAdapter. As used here, GetItemForPosition gives the entry's index within
                // its section's split list.
                var section = GetSectionForPosition(position);
                if ((((int)getViewType(position))) == ((int)(RowType.RowTypeHeader)))
                {
                    (listItem.ItemValue.Parent as View).Visibility = ViewStates.Gone;
                    listItem.HeadItem.Visibility = ViewStates.Visible;
                    listItem.HeadItem.Text = HeaderTitle(section);
                }
                else
                {
                    listItem.HeadItem.Visibility = ViewStates.Gone;
                    (listItem.ItemValue.Parent as View).Visibility = ViewStates.Visible;
                    var row = GetItemForPosition(position);
                    // This uses the same section rule as GetRowsInSection, so row indexes match
                    // the split entries.
                    if (!string.IsNullOrEmpty(fragment.ShowDistribution.AttentionList) && section == 0)
                    {
                        var valueArray = fragment.ShowDistribution.AttentionList.Split(',');
                        listItem.ItemValue.Text = valueArray[row];
                    }
                    else
                    {
                        listItem.ItemValue.Text = fragment.ShowDistribution.CCList.Split(',')[row];
                    }
                }
                return listItem;
            }
            string HeaderTitle(int section)
            {
                // Section 0 is titled "Action" only when there is an attention list; every other
                // section is "Info".
                if (!string.IsNullOrEmpty(fragment.ShowDistribution.AttentionList) && section == 0)
                {
                    return "Action";
                }
                return "Info";
            }
        }
    }
}
