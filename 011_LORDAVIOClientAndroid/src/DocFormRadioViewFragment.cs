/*
 * Shows the options of one choice field as a list of radio rows and works on a private selection
 * list. OnCreateView fills that list from the codes in SelectedValue, and the adapter marks a row
 * as checked when its Code is in the list. Taps add, remove or replace entries and redraw the
 * rows. In single-choice mode a tap goes straight to HandleDoneClick; in multi-select mode the
 * title bar's Done button does. HandleDoneClick gives a copy of the list to the source screen only
 * when that screen is a DocUserFieldChangeFragment; for any other source it only dismisses the
 * picker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// Picker for option (radio) fields. Filter and search screens toggle several options and hand
    /// them back with Done, unless IsSingleSelect; every other source screen gets a single choice
    /// that is applied at once.
    /// </summary>
    public class DocFormRadioViewFragment : BaseFragment
    {
        /// <summary>
        /// Set once in OnCreate from StrTitle, so StrTitle must be assigned before the fragment is
        /// created; a null or empty StrTitle gives an empty title.
        /// </summary>
        private string _tagTitle;
        private ListView userFieldListView;
        private RadioAdapter adapter;
        /// <summary>
        /// The picker's working selection. Entries are matched by Code, not by reference, so an
        /// option counts as selected whenever any entry has the same Code.
        /// </summary>
        private readonly List<UserFieldOption> selectedValueList = new List<UserFieldOption>();

        public override string TagTitle => _tagTitle;

        public string StrTitle { get; set; }

        public BaseFragment SourceFragment { get; set; }

        public IList<UserFieldOption> UserFieldOptionList { get; set; }

        /// <summary>
        /// The field's value: option codes separated by commas.
        /// </summary>
        public string SelectedValue { get; set; }

        public bool IsSingleSelect { get; set; }

        /// <summary>
        /// True only when IsSingleSelect is false and the source is a filter or search screen. A
        /// DocUserFieldChangeFragment source is always single-choice, whatever IsSingleSelect
        /// holds.
        /// </summary>
        private bool IsMultiSelected => !IsSingleSelect && (SourceFragment is DocumentListFilterViewFragment || SourceFragment is PublicationSpaceSearchFragment);

        public DocFormRadioViewFragment()
        {
            UserFieldOptionList = new List<UserFieldOption>();
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(StyleNormal, global::Android.Resource.Style.ThemeLightNoTitleBar);
            Cancelable = true;
            _tagTitle = !String.IsNullOrEmpty(StrTitle) ? StrTitle : String.Empty;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.DocFormSelectViewLayout, container, false);
            InitCommonTitle(view.FindViewById(Resource.Id.CommonTitle));
            // The layout's own Done button is always hidden; multi-select uses RightText in the
            // common title instead.
            view.FindViewById(Resource.Id.BarBtnDone).Visibility = ViewStates.Gone;
            view.FindViewById(Resource.Id.UnderLine).Visibility = ViewStates.Gone;

            // The options already in the value show as selected.
            if (!String.IsNullOrEmpty(SelectedValue))
            {
                // Codes are split on commas without trimming, so "A, C" yields " C", which matches
                // no option. Codes that are not in UserFieldOptionList are dropped, and the list
                // keeps the options' order: "C,A" over options A, B, C selects A, then C.
                var codes = SelectedValue.Split(',');
                selectedValueList.AddRange(UserFieldOptionList.Where(x => codes.Contains(x.Code)));
            }
            if (IsMultiSelected)
            {
                RightText.Text = "Done";
                RightText.Visibility = ViewStates.Visible;
                // Done is wired up only in multi-select mode; in single-choice mode the item tap
                // finishes the pick.
                RightText.Click += HandleDoneClick;
            }

            userFieldListView = view.FindViewById<ListView>(Resource.Id.UserFieldListView);
            adapter = new RadioAdapter(this);
            userFieldListView.Adapter = adapter;
            userFieldListView.ItemClick += HandleItemSelected;
            return view;
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = _tagTitle;
        }

        protected override void HandleBackPress(object sender, EventArgs e)
        {
            Dismiss();
        }

        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Rows map one-to-one onto UserFieldOptionList, so the click position indexes the list
            // directly.
            UserFieldOption fieldOption = UserFieldOptionList[e.Position];
            if (IsMultiSelected)
            {
                // Tapping an option twice removes it again.
                var selected = selectedValueList.FirstOrDefault(x => x.Code == fieldOption.Code);
                if (selected != null)
                {
                    selectedValueList.Remove(selected);
                }
                else
                {
                    selectedValueList.Add(fieldOption);
                }
                // Redraws the visible rows so that GetView re-checks each row's selected state
                // against the updated list.
                adapter.NotifyDataSetChanged();
                return;
            }

            // Single choice replaces the selection with the tapped option and hands it back at
            // once.
            selectedValueList.Clear();
            selectedValueList.Add(fieldOption);
            adapter.NotifyDataSetChanged();
            HandleDoneClick(sender, e);
        }

        /// <summary>
        /// Hands the selection back to the screen that opened the picker.
        /// </summary>
        private void HandleDoneClick(object sender, EventArgs e)
        {
            if (SourceFragment is DocUserFieldChangeFragment sf)
            {
                // ToList gives the source its own list, so later changes to selectedValueList do
                // not reach it.
                sf.MyUserFieldRadio = selectedValueList.ToList();
            }
            Dismiss();
        }

        private class RadioAdapter : BaseAdapter
        {
            private readonly DocFormRadioViewFragment fragment;

            public RadioAdapter(DocFormRadioViewFragment fragment)
            {
                this.fragment = fragment;
            }

            /// <summary>
            /// Reads the option list live, so the row count follows whatever list the fragment
            /// holds when the view is drawn.
            /// </summary>
            public override int Count => fragment.UserFieldOptionList.Count;

            /// <summary>
            /// No item object is exposed; GetView reads the option by its position instead.
            /// </summary>
            public override Java.Lang.Object GetItem(int position) => null;

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var option = fragment.UserFieldOptionList[position];
                // A recycled view is reused only when it is a RadioListViewItem. Text and selected
                // state are set on every call, so reused rows keep no stale state.
                RadioListViewItem itemView = convertView as RadioListViewItem ?? new RadioListViewItem(parent.Context);
                itemView.Text = option.DisplayText;
                itemView.IsSelectedRadioView = fragment.selectedValueList.Any(x => x.Code == option.Code);
                return itemView;
            }
        }
    }
}
