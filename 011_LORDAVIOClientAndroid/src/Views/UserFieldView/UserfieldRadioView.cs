/*
 * Lists a user field's options as radio rows and records the choice on click. For
 * DocumentListFilterViewFragment and PublicationSpaceSearchFragment, a click toggles the option in
 * SelectedValueList, so several can be picked. For other fragments, a click replaces the selection
 * with that option, hands the list to the fragment and closes. RadioFieldAdapter and the click
 * handler both use the full option list when ForSearchString is empty and FilterOptionList
 * otherwise, so a clicked position indexes the same list its row was drawn from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Android.UIHelper;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Mobile.Common.Manager;

namespace LORDAVIO.Client.Android.Views.UserFieldView
{
    class UserfieldRadioView : UserfieldBaseView
    {
        public UserfieldRadioView(Context context, BaseFragment fragment, UserfieldValue ufValue, bool includeSaveBtn = true) : base(context, fragment, ufValue, includeSaveBtn)
        {
            // Holds the stored code, which the adapter compares against in single-choice mode.
            SelectedValue = UserfieldValue.Value;
            RadioFieldAdapter adapter = new RadioFieldAdapter(this);
            ContentListView.Adapter = adapter;
            ContentListView.ItemClick += HandleItemSelected;
        }

        private void HandleItemSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
            bool isSearch = !string.IsNullOrEmpty(ForSearchString);
            RadioListViewItem itemView = e.View as RadioListViewItem;
            UserFieldOption fieldOption = isSearch ? FilterOptionList[e.Position] : UserfieldValue.FieldOptions[e.Position];

            if (SourceFragment is DocumentListFilterViewFragment || SourceFragment is PublicationSpaceSearchFragment)
            {
                // Options are matched by Code: clicking a selected option removes the first entry
                // with that code, and clicking an unselected one appends it.
                if (SelectedValueList.Select(x => x.Code).Contains(fieldOption.Code))
                {
                    SelectedValueList.Remove(SelectedValueList.FirstOrDefault(x => x.Code == fieldOption.Code));
                    itemView.IsSelectedRadioView = false;
                }
                else
                {
                    SelectedValueList.Add(fieldOption);
                    itemView.IsSelectedRadioView = true;
                }

                // While a search is active, the popup is dismissed and the handler returns right
                // after the toggle.
                if (PopupWindow != null && isSearch)
                {
                    PopupWindow.Dismiss();
                    return;
                }
            }
            else
            {
                SelectedValueList.Clear();
                SelectedValueList.Add(fieldOption);

                // Only visible rows have child views, and a row's child index is its position
                // minus FirstVisiblePosition. With positions 5 to 9 visible, children 0 to 4 are
                // cleared before the clicked row is marked.
                var first = e.Parent.FirstVisiblePosition;
                var last = e.Parent.LastVisiblePosition;
                for (int i = first; i <= last; i++)
                {
                    if ((((ViewGroup)e.Parent).GetChildAt(i - first) as RadioListViewItem) is RadioListViewItem child)
                        child.IsSelectedRadioView = false;
                }
                itemView.IsSelectedRadioView = true;

                DocFormTabFragment docFormTabFragment = SourceFragment as DocFormTabFragment;
                if (docFormTabFragment != null)
                {
                    docFormTabFragment.MyUserFieldRadio = SelectedValueList;
                }
                DocControlListFragment docControlListFragment = SourceFragment as DocControlListFragment;
                if (docControlListFragment != null)
                {
                    docControlListFragment.MyUserFieldRadio = SelectedValueList;
                }
                DocGridTabFragment docTabFragment = SourceFragment as DocGridTabFragment;
                if (docTabFragment != null)
                {
                    docTabFragment.MyUserFieldRadio = SelectedValueList;
                }
                Dismiss();
            }
        }

        public override string GetValueForTitle()
        {
            return UserfieldValue.PrjDocSettingUserField.UserField.Description.ToUpper();
        }

        /// <summary>
        /// Single-choice picks are written to the fragment in HandleItemSelected and multi-choice
        /// picks stay in SelectedValueList, so this method has no body.
        /// </summary>
        public override void SaveUserField()
        {
        }
    }

    class RadioFieldAdapter : BaseAdapter
    {
        private UserfieldBaseView _userfieldView;

        public RadioFieldAdapter(UserfieldBaseView userfieldView)
        {
            _userfieldView = userfieldView;
        }

        /// <summary>
        /// Uses the same list choice as the click handler, so positions agree between drawing and
        /// clicking.
        /// </summary>
        public IList<UserFieldOption> OptionList
        {
            get
            {
                if (string.IsNullOrEmpty(_userfieldView.ForSearchString))
                {
                    return _userfieldView.UserfieldValue.FieldOptions;
                }
                return _userfieldView.FilterOptionList;
            }
        }

        /// <summary>
        /// Item and id are just the position; rows look up their option through OptionList.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            RadioListViewItem item;
            if (convertView != null)
            {
                item = (RadioListViewItem)convertView;
            }
            else
            {
                item = new RadioListViewItem(_userfieldView.SourceFragment.Activity);
            }

            UserFieldOption option = OptionList[position];
            item.Text = option.DisplayText;
            // A recycled row may still show an earlier selection, so the flag is reset before
            // being re-evaluated.
            item.IsSelectedRadioView = false;

            if (!string.IsNullOrEmpty(_userfieldView.ForSearchString))
            {
                item.HightLightText = Utility.HightLightTheKeyword(option.DisplayText, _userfieldView.ForSearchString);
            }

            if (_userfieldView.SourceFragment is DocumentListFilterViewFragment || _userfieldView.SourceFragment is PublicationSpaceSearchFragment)
            {
                // Multi-choice rows are marked when their code is anywhere in SelectedValueList.
                if (_userfieldView.SelectedValueList.Select(x => x.Code).Contains(option.Code))
                {
                    item.IsSelectedRadioView = true;
                }
            }
            else
            {
                // Single-choice rows compare the code to SelectedValue ignoring case, so "abc"
                // matches "ABC"; a null SelectedValue marks no row.
                if (_userfieldView.SelectedValue != null && option.Code.ToLower() == _userfieldView.SelectedValue.ToLower())
                {
                    item.IsSelectedRadioView = true;
                }
            }
            return item;
        }

        public override int Count
        {
            get
            {
                return OptionList.Count;
            }
        }
    }
}
